/*
 * Compile-time constants and mutable static settings shared across the game, plus a language
 * choice kept in PlayerPrefs.
 */
using UnityEngine;

public class LuaConfig
{
    public const int FrameRate = 30;            //游戏帧频
    public const string GameName = "luna";      //游戏名字
    public const string FrameworkName = "LuaFramework";     //框架名字
    public const string LuaTempDir = "AssetBundles/Lua/";      //自定义lua下载缓存地址

    public const string GamePrefix = "luna_";    //打包资源前缀
    public const string ExtName = ".unity3d";    //资源的后缀
    public const string MD5_File = "files.txt";     //MD5记录文件名
    public const string LocalFileName = "localFile.asset";		//本地文件记录

    public static bool DebugMode = true;    //调试模式
    public static bool UpdateMode = false;  //更新模式
    public static bool LuaBundleMode = true;//Lua代码AssetBundle模式,更新模式也是使用AssetBundle模式
    public static string LocalVersion = "0.0.0";//本地版本号
    public static string WebVersion = "0.0.0";//远端版本号
    public static int Language = 1;      //语言（0简体 1繁体）
    public static bool Extranet = false;
    public static bool IsLog = false;
    public static string Host = string.Empty;
    public static string Port = string.Empty;
    public static int PlayerId = 0;
    public static string LoginKey = string.Empty;
    public static int LoginUid = 0;
    public static int ServerId = 0;
    public static bool useIAP = false;
    public static bool showVip = true;
    public static bool UseSDK = false;
    public static byte[] SecretKey = new byte[32];//加密Key
    public static bool UseAssetBundle = true;   //是否使用AB包更新资源
    public static bool ExtranetTest = true;	//外网测试
    public static string ServerName = string.Empty;

    public static string FrameworkRoot
    {
        get
        {
            // Built under Application.dataPath, so in the editor it points inside the project's
            // Assets folder.
            return Application.dataPath + "/" + FrameworkName;
        }
    }

    public static void SetLanguage(int type)
    {
        // Only stores the choice; Language itself changes the next time GetLanguage runs.
        PlayerPrefs.SetInt("game_language", type);
    }

    public static void GetLanguage()
    {
        // Loads the saved choice into Language and returns nothing; with no saved key, Language
        // keeps its current value, which defaults to 1.
        if (PlayerPrefs.HasKey("game_language"))
        {
            Language = PlayerPrefs.GetInt("game_language");
        }
    }
}
