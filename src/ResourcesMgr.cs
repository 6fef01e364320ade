/*
 * Keeps a registry of asset bundles in memory, keyed by path, together with each bundle's
 * dependency list, and answers asset requests from it. Loading itself goes through AssetsLoader,
 * and bundles and dependency lists enter the registry through AddAssetBundle and
 * AddAssetDependencies. The Load and LoadAll methods read only bundles already registered and
 * return null when one is missing. UnloadAssetBundle takes one reference from a bundle and from
 * each of its listed dependencies, and drops any entry whose count reaches zero. UnloadAll
 * releases every bundle at once.
 */
using System;
using LuaInterface;
using RFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;
using System.Collections.Generic;

public class ResourcesMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance is null until this component has awoken, and a later instance
    /// replaces an earlier one.
    /// </summary>
    private static ResourcesMgr _instance;
    /// <summary>
    /// 已被使用的ab记录
    /// 格式
    /// name:path
    /// info:AssetBundleInfo
    /// </summary>
    private Dictionary<string, AssetBundleInfo> _loadedAssetsDict;
    /// <summary>
    /// 依赖资源者记录
    /// key:asset bundle path
    /// string[] dependencies paths
    /// </summary>
    private Dictionary<string, string[]> _assetDependenciesDict;
    private Dictionary<string, FilePath> _localFileDict;

    /// <summary>
    /// Set by UnloadAll; while true, the Action overload of LoadAssetBundle starts no load.
    /// </summary>
    private bool _unloading;

    /// <summary>
    /// 获取实例
    /// </summary>
    public static ResourcesMgr Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        _instance = this;
        _unloading = false;

        _loadedAssetsDict = new Dictionary<string, AssetBundleInfo>();
        _assetDependenciesDict = new Dictionary<string, string[]>();
    }

    /// <summary>
    /// 加载资源清单
    /// </summary>
    public void LoadManifest(string manifestName, Action finish)
    {
        // The download URL from LuaTools.GetAssetLoadPath is handed to AssetsLoader before the
        // manifest load is started, and finish is passed through unchanged.
        AssetsLoader.SetDownloadUrl(LuaTools.GetAssetLoadPath());
        AssetsLoader.LoadManifest(manifestName, finish);
    }

    /// <summary>
    /// 增加已加载资源到缓存列表
    /// </summary>
    public void AddAssetBundle(string abName, AssetBundleInfo info)
    {
        //如果资源已存在则互斥
        if (_loadedAssetsDict.ContainsKey(abName))
        {
            RDebug.LogWarning("assetbundle is already exist:" + abName);
            return;
        }

        // The key is stored as given, but every lookup first passes the name through
        // GetRealAssetPath, so callers must register the resolved path for the bundle to be found.
        // A duplicate keeps the first info and only logs a warning.
        _loadedAssetsDict.Add(abName, info);
    }

    /// <summary>
    /// 加载ab 数据存放在memory
    /// </summary>
    /// <param name="abName"></param>
    /// <param name="finish"></param>
    public void LoadAssetBundle(string abName, Action finish)
    {
        // After UnloadAll this overload returns without loading and without calling finish; the
        // LuaFunction overloads below do not check the flag.
        if (_unloading)
        {
            return;
        }

        abName = AssetsLoader.GetRealAssetPath(abName);

        AssetsLoader.LoadAssetBundle(abName, finish);
    }
    
    public void LoadAssetBundle(string abName, LuaFunction finish)
    {
        abName = AssetsLoader.GetRealAssetPath(abName);

        // The Lua callback is wrapped in an Action; a null finish still loads the bundle, but
        // nothing is called back.
        AssetsLoader.LoadAssetBundle(abName, () =>
        {
            if (finish != null)
            {
                finish.Call();
            }
        });
    }

    /// <summary>
    /// Takes the same path as the LuaFunction overload of LoadAssetBundle: resolve the name, load
    /// the bundle, then call finish if one was given.
    /// </summary>
    public void Preloaded(string abName, LuaFunction finish)
    {
        abName = AssetsLoader.GetRealAssetPath(abName);

        AssetsLoader.LoadAssetBundle(abName, () =>
        {
            if (finish != null)
            {
                finish.Call();
            }
        });
    }

    //======================================读取指定资源
    /// <summary>
    /// 同步加载assets
    /// 获取对应asset bundle中的asset
    /// </summary>
    /// <param name="abName"></param>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public T Load<T>(string abName, string assetName) where T : Object
    {
        // Only bundles already in the registry are used; nothing here loads a missing bundle, so a
        // caller that has not loaded it first gets null.
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAsset<T>(assetName);
    }


    public Object Load(string abName, string assetName)
    {
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAsset(assetName);
    }


    /// <summary>
    /// The one name serves as both the bundle name and the asset name, so this fits bundles that
    /// hold an asset under their own name.
    /// </summary>
    public Object Load(string name)
    {
        AssetBundle ab = GetAssetBundle(name);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAsset(name);
    }

    public Object LoadSprite(string abName, string assetName)
    {
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        // Also returns null when the bundle has no Sprite with that name.
        return ab.LoadAsset<Sprite>(assetName);
    }

    public T[] LoadAll<T>(string abName) where T : Object
    {

        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAllAssets<T>();

    }

    public object LoadAll(string abName)
    {

        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAllAssets();

    }

    public object LoadAllSprite(string abName)
    {
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return null;
        }

        return ab.LoadAllAssets<Sprite>();

    }

    public void LoadAllAsync(string abName, LuaFunction luaFunc)
    {
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return;
        }

        // The coroutine runs on RCoroutine.Instance, not on this component. When it ends, the Lua
        // function gets the asset array as its one argument and is then disposed, so each luaFunc
        // serves a single call. If the bundle is missing, luaFunc is never called.
        RCoroutine.Instance.StartCoroutine(OnLoadAllAsync(ab, (objs)=>
        {
			if (luaFunc != null)
            {				
                luaFunc.Call(new object[] { objs });
                luaFunc.Dispose();
			}	
        }));

    }

    public void LoadAllSpriteAsync(string abName, LuaFunction luaFunc)
    {
        AssetBundle ab = GetAssetBundle(abName);

        if (ab == null)
        {
            return;
        }

        // Same as LoadAllAsync, but passes isSprite so that only Sprite assets are gathered.
        RCoroutine.Instance.StartCoroutine(OnLoadAllAsync(ab, (objs) =>
        {
			if (luaFunc != null)
            {				
                luaFunc.Call(new object[] { objs });
                luaFunc.Dispose();
			}
		}, true));

    }


    /// <summary>
    /// 异步加载目标资源
    /// </summary>
    /// <param name="loader"></param>
    /// <param name="finish"></param>
    /// <param name="isSprite"></param>
    /// <returns></returns>
    private IEnumerator OnLoadAllAsync(AssetBundle loader, Action<Object[]> finish, bool isSprite = false)
    {
        AssetBundleRequest request;

        if (isSprite)
        {
            request = loader.LoadAllAssetsAsync<Sprite>();
        }
        else
        {
            request = loader.LoadAllAssetsAsync();
        }

        // Yielding the request resumes the coroutine once Unity has finished loading, so allAssets
        // is read only after that.
        yield return request;

        finish.Invoke(request.allAssets);
    }


    /// <summary>
    /// 卸载assets
    /// </summary>
    public void UnloadAssetBundle(string abName, bool isThorough = true)
    {
        //isThorough 为true时完全销毁数据，包括asset数据 若此时存在引用则产生error
        abName = AssetsLoader.GetRealAssetPath(abName);

        // The bundle is released before its dependencies, each by one reference. Example: bundle A
        // counted 2 with dependency list [B]: the first call leaves A at 1 and takes one from B
        // while keeping A's list; the second call removes A, takes another from B, and then drops
        // the list.
        UnloadAssetBundleInternal(abName, isThorough);
        UnloadDependencies(abName, isThorough);

        RDebug.Log(_loadedAssetsDict.Count + " assetbundle(s) in memory after unloading:" + abName);
    }

    /// <summary>
    /// 卸载所有资源
    /// </summary>
    public void UnloadAll()
    {
        // From here on, the Action overload of LoadAssetBundle refuses new loads.
        _unloading = true;
        foreach (var key in _loadedAssetsDict.Keys)
        {
            var bundle = _loadedAssetsDict[key];
            if (bundle.assetBundle != null)
            {                
                // Unload(false) frees the bundles but leaves assets already loaded from them
                // alive; reference counts are ignored and both dictionaries are emptied.
                bundle.assetBundle.Unload(false);                
            }
        }

        _loadedAssetsDict.Clear();
        _assetDependenciesDict.Clear();
    }

    /// <summary>
    /// 卸载依赖资源
    /// </summary>
    /// <param name="abName"></param>
    /// <param name="isThorough"></param>
    private void UnloadDependencies(string abName, bool isThorough)
    {
        string[] dependencies = null;

        if (!_assetDependenciesDict.TryGetValue(abName, out dependencies))
        {
            return;
        }

        foreach (var dependency in dependencies)
        {
            // Each dependency loses one reference, whether or not the bundle itself was removed.
            UnloadAssetBundleInternal(dependency, isThorough);
        }

        // The list is kept while the bundle has users left, so each of their unloads releases the
        // dependencies once.
        if (GetAssetBundleInfo(abName) == null)
        {
            _assetDependenciesDict.Remove(abName);
        }
    }



    private void UnloadAssetBundleInternal(string abName, bool isThorough)
    {
        AssetBundleInfo info = GetAssetBundleInfo(abName);

        if (info == null)
        {
            return;

        }

        // The count drops by one on every call. Example: a count of 1 reaches 0 and the bundle is
        // freed, while a count of 2 only becomes 1.
        if (--info.referencedCount <= 0)
        {
            // A bundle that AssetsLoader still reports as loading keeps its entry, with its count
            // already lowered, and is not unloaded here.
            if (AssetsLoader.IsLoading(abName))
            {
                return;
            }

            if (info.assetBundle != null)
            {
                info.assetBundle.Unload(isThorough);
            }

            _loadedAssetsDict.Remove(abName);

            RDebug.Log(abName + " has been unloaded successfully");
        }
    }

    /// <summary>
    /// 获取asset bundle
    /// </summary>
    /// <param name="abName"></param>
    /// <returns></returns>
    public AssetBundle GetAssetBundle(string abName)
    {
        // Logs and returns null when the name is not registered; a registered info whose
        // assetBundle is null is returned as null without a warning.
        AssetBundleInfo info = GetAssetBundleInfo(abName);
        if (info == null)
        {
            RDebug.LogWarning("get assetbundle:" + abName + " not exist");
            return null;
        }

        return info.assetBundle;
    }

    /// <summary>
    /// 获取 asset bundle info
    /// </summary>
    /// <param name="abName"></param>
    /// <returns></returns>
    public AssetBundleInfo GetAssetBundleInfo(string abName)
    {
        // Lookup is by the resolved path from GetRealAssetPath, the same form UnloadAssetBundle
        // resolves to.
        string realName = AssetsLoader.GetRealAssetPath(abName);

        if (!_loadedAssetsDict.ContainsKey(realName))
        {
            return null;
        }

        return _loadedAssetsDict[realName];
    }

    public void AddAssetDependencies(string abName, string[] dependencies)
    {
        // A second list for the same bundle is ignored with a warning, and the first one stays
        // until UnloadDependencies removes it after the bundle is gone.
        if (_assetDependenciesDict.ContainsKey(abName))
        {
            RDebug.LogWarning("dependencies is already exist:" + abName);
            return;
        }

        _assetDependenciesDict.Add(abName, dependencies);
    }

}
