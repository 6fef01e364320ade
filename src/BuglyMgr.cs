/*
 * Wraps the BuglyAgent crash-reporting calls behind one static switch. Init configures and starts
 * the agent once, and every other method returns at once until Init has run, so reports made
 * earlier are dropped rather than queued.
 */
using System;
using RFramework;
using UnityEngine;

public static class BuglyMgr
{
    /// <summary>
    /// Set to true only as the last step of Init, and never cleared afterwards; it guards both a
    /// repeated Init and every reporting call.
    /// </summary>
    private static bool IsEnabled = false;

    private static string BuglyAppID = string.Empty;

    public static void Init()
    {
        if (IsEnabled)
        {
            return;
        }

        BuglyAppID = "YOUR_BUGLY_APP_ID";

        BuglyAgent.ConfigDebugMode(true);
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
        BuglyAgent.ConfigAutoQuitApplication(false);
        BuglyAgent.InitWithAppId(BuglyAppID);
        BuglyAgent.EnableExceptionHandler();
        IsEnabled = true;
    }

    public static void LogException(Exception e, string msg)
    {
        if (!IsEnabled)
        {
            return;
        }

        BuglyAgent.ReportException(e, msg);
    }

    public static void ConfigDefault(int type)
    {
        if (!IsEnabled)
        {
            return;
        }

        // The channel type number goes to the agent as a string, with the remaining three
        // arguments left null or zero.
        BuglyAgent.ConfigDefault(type.ToString(), null, null, 0);
    }

    public static void LogError(string name, string msg)
    {
        if (!IsEnabled)
        {
            return;
        }

        // Reports through the same exception path as LogException, with an empty string as the
        // middle argument.
        BuglyAgent.ReportException(name, string.Empty, msg);
    }

    public static void SetUserId(string id)
    {
        if (!IsEnabled)
        {
            return;
        }

        BuglyAgent.SetUserId(id);
    }
}
