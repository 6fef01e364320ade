/*
 * Runs a web-page payment. Qay builds a URL from the player and product ids, opens it in
 * PayWebView, and ignores further Qay calls until the page answers through OnIappQay. OnIappQay
 * closes the view and raises OnQay with a QayState number. The singleton sits on a GameObject
 * hidden from the hierarchy, and its name is handed to the page as the reply target.
 */
using System.Collections.Generic;
using UnityEngine;

public class IappPayMgr : MonoBehaviour
{
    public System.Action<int> OnQay;

    private static IappPayMgr _instance = null;

    public static IappPayMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("IappPayMgr");
                obj.hideFlags = HideFlags.HideInHierarchy;
                _instance = obj.AddComponent<IappPayMgr>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// True from opening the page until any reply arrives. A reply other than "0", "1" or "2" still
    /// clears it and closes the view, but raises no event.
    /// </summary>
    private bool _isPaying = false;
    private static Dictionary<string, int> _stateDict;
    
    private void Awake()
    {
        _isPaying = false;
    }

    private void OpenQayView(string url)
    {
        // The page answers through OnIappQay on this GameObject.
        PayWebView.Open(url, gameObject.name);
    }

    private void CloseQayView()
    {
        PayWebView.Close();
    }

    private void SendPayEvent(QayState state)
    {
        if (OnQay != null)
        {
            OnQay((int) state);
        }
    }

    /// <summary>
    /// 外部浏览器返回回调
    /// </summary>
    /// <param name="result"></param>
    private void OnIappQay(string result)
    {
        // Cleared before anything else, so a new payment can start even if a listener throws.
        _isPaying = false;
        CloseQayView();
        switch (result)
        {
            case "0":
                SendPayEvent(QayState.Fail);
                break;
            case "1":
                SendPayEvent(QayState.Success);
                break;
            case "2":
                SendPayEvent(QayState.Cancel);
                break;
        }
    }
    
    public void Qay(int shopId, int playerId)
    {
        if (_isPaying)
        {
            return;
        }

        // Example: playerId 7 and shopId 3 append "?player_id=7&product_id=3" to the configured
        // pay URL.
        string url = ServerConfig.IAPPPayUrl + "?player_id={0}&product_id={1}";
        url = string.Format(url, playerId, shopId);
        OpenQayView(url);
        _isPaying = true;
    }
}
