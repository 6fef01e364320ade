/// <summary>
/// Game-wide flags.
/// </summary>
public static class GameConst
{
    public static bool IsLogin = false;
}
