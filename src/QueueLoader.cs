/*
 * Downloads each URL in the url-to-path map in turn, in a coroutine run on RCoroutine.Instance,
 * and writes the bytes to the mapped path. Progress is weighted by the byte sizes in the second
 * map, which must have an entry for every URL. The first failed download stops the queue and
 * raises OnFail. OnComplete fires only after every file has been written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RFramework;
using RFramework.Tool;
using UnityEngine;

/// <summary>
/// Downloads files one after another with WWW and writes each to its path.
/// </summary>
public class QueueLoader
{
    /// <summary>
    /// Percent of the bytes done and the speed in bytes/s, after each file.
    /// </summary>
    public Action<int, int> OnProgress;
    public Action OnComplete;
    public Action OnFail;

    private Dictionary<string, string> _urlToPath;
    private Dictionary<string, int> _urlToSize;

    public QueueLoader(Dictionary<string, string> urlToPath, Dictionary<string, int> urlToSize)
    {
        _urlToPath = urlToPath;
        _urlToSize = urlToSize;
    }

    public void StartLoad()
    {
        RCoroutine.Instance.StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        // The totals are long so that large byte sums cannot overflow an int.
        long total = 0;
        long done = 0;
        foreach (int size in _urlToSize.Values)
        {
            total += size;
        }
        float startTime = Time.realtimeSinceStartup;
        foreach (KeyValuePair<string, string> file in _urlToPath)
        {
            WWW www = new WWW(file.Key);
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("download fail:" + file.Key + " " + www.error);
                www.Dispose();
                if (OnFail != null) OnFail();
                yield break;
            }
            RFile.WriteBytes(file.Value, www.bytes);
            www.Dispose();
            // Progress advances by the size listed for the file, not by the number of bytes
            // actually received.
            done += _urlToSize[file.Key];
            float time = Time.realtimeSinceStartup - startTime;
            if (OnProgress != null)
            {
                // For example, 300 of 1200 bytes done after 2 s reports 25 percent and 150
                // bytes/s. A total of zero reports 100 percent.
                OnProgress(total > 0 ? (int)(done * 100 / total) : 100, time > 0 ? (int)(done / time) : 0);
            }
        }
        if (OnComplete != null) OnComplete();
    }
}
