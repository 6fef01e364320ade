using UnityEngine;

/// <summary>
/// Component singleton: made on the kept GameObject on first use, so its Update runs.
/// </summary>
public class RMonoSingleton<T> : MonoBehaviour where T : RMonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = RFramework.RCoroutine.Temporary.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected void Awake()
    {
        _instance = (T)this;
    }
}
