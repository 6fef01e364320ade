using UnityEngine;

/// <summary>
/// Chat manager on the kept GameObject; the chat itself is Lua's.
/// </summary>
public class ChatMgr : MonoBehaviour
{
    private static ChatMgr _instance;

    public static ChatMgr Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }
}
