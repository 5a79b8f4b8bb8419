/// <summary>
/// Holds one CSV user row's fields; _active defaults to 0.
/// </summary>
public class CsvUserData
{
	public int _active=0;
	public double _value;
	public float _uid;

	public string _name;
}
