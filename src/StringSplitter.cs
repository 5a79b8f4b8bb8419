/// <summary>
/// Splits a string into the pieces between separators; Results holds exactly the pieces of the
/// last Split, so Results.Length is their count ("a,,b" gives "a", "", "b").
/// </summary>
public class StringSplitter
{
    public string[] Results;

    // capacity: the number of pieces the caller expects.
    public StringSplitter(int capacity)
    {
        Results = new string[0];
    }

    public void Split(string text, char separator)
    {
        Results = text.Split(separator);
    }

    public void Split(string text, string separator)
    {
        Results = text.Split(separator);
    }
}
