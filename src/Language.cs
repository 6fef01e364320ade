/// <summary>
/// Loading texts by index: 0-4 the stages (1 takes percent and speed), 10 title, 11 size prompt, 12 failure.
/// </summary>
public static class Language
{
    // Per LanguageType: simplified Chinese, traditional Chinese, English; indices 0-4 then 10-12.
    private static readonly string[][] Texts =
    {
        new[] { "正在检查资源", "正在更新资源 {0}% {1}", "正在加载战斗资源", "正在加载界面资源", "正在进入游戏",
                "提示", "本次更新需要下载{0}，是否使用流量更新？", "资源更新失败，将重新启动游戏" },
        new[] { "正在檢查資源", "正在更新資源 {0}% {1}", "正在載入戰鬥資源", "正在載入介面資源", "正在進入遊戲",
                "提示", "本次更新需要下載{0}，是否使用流量更新？", "資源更新失敗，將重新啟動遊戲" },
        new[] { "Checking resources", "Updating resources {0}% {1}", "Loading battle resources", "Loading interface", "Entering the game",
                "Notice", "This update needs {0} of download. Use mobile data?", "Update failed. The game will restart." },
    };

    public static string GetContent(int index)
    {
        int language = LuaConfig.Language == (int)Main.LanguageType.TraditionalChinese ? 1
            : LuaConfig.Language == (int)Main.LanguageType.English ? 2 : 0;
        return Texts[language][index < 10 ? index : index - 5];
    }
}
