// Stands in for Bugly's crash-report agent: keeps every setting and report it is given (BuglyAgent.Kept) and logs it.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LogSeverity { LogDebug, LogInfo, LogWarning, LogAssert, LogError, LogException }

public static class BuglyAgent
{
    // All the agent was given, one line each, oldest first.
    public static readonly List<string> Kept = new List<string>();
    static bool handling;
    static LogSeverity autoLevel = LogSeverity.LogException;

    static void Keep(string s)
    {
        Kept.Add(s);
        Debug.Log("Bugly: " + s);
    }

    public static void ConfigDebugMode(bool enable) => Keep("ConfigDebugMode " + enable);
    public static void ConfigAutoReportLogLevel(LogSeverity level) { autoLevel = level; Keep("ConfigAutoReportLogLevel " + level); }
    public static void ConfigAutoQuitApplication(bool autoQuit) => Keep("ConfigAutoQuitApplication " + autoQuit);
    public static void ConfigDefault(string channel, string version, string user, long delay) => Keep($"ConfigDefault {channel} {version} {user} {delay}");
    public static void InitWithAppId(string appId) => Keep("InitWithAppId " + appId);
    public static void SetUserId(string userId) => Keep("SetUserId " + userId);
    public static void ReportException(Exception e, string message) => Keep($"ReportException {message}: {e}");
    public static void ReportException(string name, string reason, string stackTrace) => Keep($"ReportException {name}: {reason} {stackTrace}");

    // From now on uncaught exceptions, logged exceptions and logs at the auto-report level or above are reported too.
    public static void EnableExceptionHandler()
    {
        Keep("EnableExceptionHandler");
        if (handling) return;
        handling = true;
        AppDomain.CurrentDomain.UnhandledException += (s, e) => Keep("Unhandled " + e.ExceptionObject);
        Application.logMessageReceived += (msg, stack, type) =>
        {
            var sev = type == LogType.Exception ? LogSeverity.LogException : type == LogType.Error ? LogSeverity.LogError
                : type == LogType.Assert ? LogSeverity.LogAssert : type == LogType.Warning ? LogSeverity.LogWarning : LogSeverity.LogInfo;
            if (sev >= autoLevel && !(msg ?? "").StartsWith("Bugly: ")) Keep($"{sev} {msg} {stack}");
        };
    }
}
