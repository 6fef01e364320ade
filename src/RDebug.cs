using UnityEngine;

/// <summary>
/// Debug logging, on only while Enable is set.
/// </summary>
public static class RDebug
{
    public static bool Enable = false;

    public static void Log(object message)
    {
        if (Enable) Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (Enable) Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (Enable) Debug.LogError(message);
    }
}
