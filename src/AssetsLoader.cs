/*
 * Downloads asset bundles by URL, XOR-decodes their bytes and registers them with ResourcesMgr,
 * loading every dependency listed in the manifest first. SetDownloadUrl sets the base URL.
 * LoadManifest must finish before any bundle load or path lookup, because both read the cached
 * manifest. Loads run as coroutines on RCoroutine and share one static table of bundles in flight.
 * A request that arrives mid-download adds to that table's count and waits, and the count becomes
 * the bundle's reference count once it is registered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RFramework;

public class AssetsLoader
{
    /// <summary>
    /// Maps a bundle name to the number of requests made while it downloads; an entry exists only
    /// while its download runs.
    /// </summary>
    private static Dictionary<string, int> _onLoadAssetsDict = new Dictionary<string, int>();
    private const float _timeOut = 10f;

    private static string _downloadingUrl = string.Empty;

    public static void SetDownloadUrl(string url)
    {
        _downloadingUrl = url;
    }

    public static void LoadAssetBundle(string abName, System.Action finish)
    {
        RCoroutine.Instance.StartCoroutine(OnLoadAssetBundle(abName, finish));
    }

    private static string[] _allManifest = null;
    private static AssetBundleManifest _assetBundleManifest = null;

    public static void LoadManifest(string manifestName, System.Action finish)
    {
        RCoroutine.Instance.StartCoroutine(OnLoadManifest(manifestName, (AssetBundle bundle) =>
        {
            // The bundle is unloaded with false right after this callback, which frees the bundle
            // but keeps the loaded manifest object usable.
            _assetBundleManifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            _allManifest = _assetBundleManifest.GetAllAssetBundles();
            finish();
        }));
    }

    static IEnumerator OnLoadManifest(string manifestName, System.Action<AssetBundle> finish)
    {
        string url = _downloadingUrl + manifestName;
        WWW download = new WWW(url);
        yield return download;
        if (download.error != null)
        {
            RDebug.LogError("load fail:" + url);
            download.Dispose();
            yield break;
        }
        AssetBundle assetObj = download.assetBundle;
        if (assetObj != null)
        {
            finish(assetObj);
            assetObj.Unload(false);
        }
        else
        {
            RDebug.LogWarning("loaded assetBundle not exist:" + url);
        }
        download.Dispose();
        download = null;
    }

    /// <summary>
    /// Counts one more user of a bundle in flight; the request that starts the download is counted
    /// as 1.
    /// </summary>
    static void AddToLoadingDict(string abName)
    {
        if (_onLoadAssetsDict.ContainsKey(abName))
        {
            _onLoadAssetsDict[abName]++;
        }
        else
        {
            _onLoadAssetsDict.Add(abName, 1);
        }
    }

    /// <summary>
    /// Dependencies are handled one by one before the bundle itself. A registered dependency gains
    /// a reference, and one in flight gains a count and is waited for. Any other dependency is
    /// loaded recursively with no callback, so they download one after another.
    /// </summary>
    static IEnumerator OnLoadAssetBundle(string abName, System.Action finish)
    {
        string[] dependencies = _assetBundleManifest.GetAllDependencies(abName);
        if (dependencies.Length > 0)
        {
            ResourcesMgr.Instance.AddAssetDependencies(abName, dependencies);
            for (int i = 0; i < dependencies.Length; i++)
            {
                string depName = dependencies[i];
                AssetBundleInfo bundleInfo = ResourcesMgr.Instance.GetAssetBundleInfo(depName);
                if (bundleInfo != null)
                {
                    bundleInfo.referencedCount++;
                }
                else if (IsLoading(depName))
                {
                    AddToLoadingDict(depName);
                    yield return RCoroutine.Instance.StartCoroutine(WaitLoading(depName));
                }
                else
                {
                    yield return RCoroutine.Instance.StartCoroutine(OnLoadAssetBundle(depName, null));
                }
            }
        }
        AssetBundleInfo assetInfo = ResourcesMgr.Instance.GetAssetBundleInfo(abName);
        if (assetInfo != null)
        {
            assetInfo.referencedCount++;
        }
        else if (IsLoading(abName))
        {
            // A waiter is one more user: the loader takes the count when the bundle is in.
            AddToLoadingDict(abName);
            yield return RCoroutine.Instance.StartCoroutine(WaitLoading(abName));
        }
        else
        {
            // For example, if a second request arrives while this download runs, the count reaches
            // 2 and the bundle is registered with referencedCount 2.
            AddToLoadingDict(abName);
            string url = _downloadingUrl + abName;
            WWW download = new WWW(url);
            yield return download;

            // A failed download loads nothing; finish still runs, and the bundle stays unregistered.
            if (download.error != null)
            {
                RDebug.LogError("load fail:" + url);
            }
            AssetBundleCreateRequest request = download.error != null ? null : AssetBundle.LoadFromMemoryAsync(Decrypte(download.bytes));
            yield return request;
            if (request != null && request.assetBundle != null)
            {
                AssetBundleInfo info = new AssetBundleInfo(request.assetBundle);
                info.referencedCount = _onLoadAssetsDict[abName];
                ResourcesMgr.Instance.AddAssetBundle(abName, info);
            }
            download.Dispose();
            download = null;
            // The entry is removed even on failure, so a later request starts a fresh download.
            _onLoadAssetsDict.Remove(abName);
        }
        if (finish != null) finish();
    }

    /// <summary>
    /// XORs the bytes with LuaConfig.SecretKey in place, up to the shorter of the two lengths, and
    /// returns the same array; bytes past the key length stay as they are. Applying XOR twice
    /// restores the input, so Encrypt and Decrypte undo each other.
    /// </summary>
    public static byte[] Decrypte(byte[] bytes)
    {
        int count = LuaConfig.SecretKey.Length;
        for (int i = 0; i < count && i < bytes.Length; i++)
        {
            bytes[i] = (byte)(bytes[i] ^ LuaConfig.SecretKey[i]);
        }
        return bytes;
    }


    public static byte[] Encrypt(byte[] bytes)
    {
        int count = LuaConfig.SecretKey.Length;
        for (int i = 0; i < count && i < bytes.Length; i++)
        {
            bytes[i] = (byte)(bytes[i] ^ LuaConfig.SecretKey[i]);
        }
        return bytes;
    }

    /// <summary>
    /// 等待加载结束
    /// </summary>
    static IEnumerator WaitLoading(string abName)
    {
        float curTime = 0;
        while (curTime < _timeOut)
        {
            if (ResourcesMgr.Instance.GetAssetBundleInfo(abName) != null)
            {
                yield break;
            }
            yield return new WaitForFixedUpdate();
            curTime += Time.deltaTime;
        }

        RDebug.LogWarning("wait load asset time out:" + abName);
    }

    /// <summary>
    /// 取得ABname在manifest实际对应路径
    /// </summary>
    public static string GetRealAssetPath(string abName)
    {
        if (abName.Equals(LuaTools.ManifestPath))
        {
            return abName;
        }
        abName = abName.ToLower();
        if (!abName.EndsWith(".unity3d"))
        {
            abName = abName + ".unity3d";
        }
        if (abName.Contains("/"))
        {
            return abName;
        }
        for (int i = 0; i < _allManifest.Length; i++)
        {
            int index = _allManifest[i].LastIndexOf('/');
            string path = _allManifest[i].Remove(0, index + 1);
            if (path.Equals(abName))
            {
                return _allManifest[i];
            }
        }
        Debug.LogError("get assetbundle path error:" + abName);
        return null;
    }

    public static bool IsLoading(string abName)
    {
        return _onLoadAssetsDict.ContainsKey(abName);
    }
}
