// Stands in for the App Store purchase plugin and the iApppay pay web view: both answer unpaid ("0") unless a test set Answer.
using UnityEngine;

public static class IAPStore
{
    public static string Answer = "0";
    public static string LastProduct;

    // OnIAPResult(Answer) reaches the GameObject named listenerName on the next frame.
    public static void Buy(string productId, string listenerName)
    {
        LastProduct = productId;
        PluginTicker.After(0, () => Send(listenerName, "OnIAPResult", Answer));
    }

    internal static void Send(string listenerName, string method, string answer)
    {
        var go = GameObject.Find(listenerName);
        if (go != null) go.SendMessage(method, answer);
        else Debug.Log("no listener " + listenerName + " for " + method);
    }
}

public static class PayWebView
{
    public static string Answer = "0";
    public static string Url;
    public static bool IsOpen;

    // While still open on the next frame, OnIappQay(Answer) reaches the GameObject named listenerName.
    public static void Open(string url, string listenerName)
    {
        Url = url;
        IsOpen = true;
        PluginTicker.After(0, () => { if (IsOpen) IAPStore.Send(listenerName, "OnIappQay", Answer); });
    }

    public static void Close() => IsOpen = false;
}
