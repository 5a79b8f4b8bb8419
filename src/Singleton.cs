/// <summary>
/// MonoBehaviour 가 아닌 클래스의 싱글톤. 처음 읽을 때 만든다.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
