using System;
using System.Collections;
using UnityEngine;

namespace RFramework.Net
{
    /// <summary>
    /// HTTP requests with WWW on a coroutine.
    /// </summary>
    public static class RHttp
    {
        /// <summary>
        /// POSTs the form (GET without one); ok gets the text, fail the error.
        /// </summary>
        public static void Send(string url, WWWForm form, Action<string> ok, Action<string> fail = null)
        {
            RCoroutine.Instance.StartCoroutine(Request(url, form, ok, fail));
        }

        static IEnumerator Request(string url, WWWForm form, Action<string> ok, Action<string> fail)
        {
            WWW www = form == null ? new WWW(url) : new WWW(url, form);
            yield return www;
            if (www.error == null)
            {
                if (ok != null) ok(www.text);
            }
            else if (fail != null)
            {
                fail(www.error);
            }
            www.Dispose();
        }

        public static bool IsConnect()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }
}
