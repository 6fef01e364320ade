/// <summary>
/// Plain singleton made on first use. Global, as Main.cs uses it without a using.
/// </summary>
public class RSingleton<T> where T : class, new()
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
