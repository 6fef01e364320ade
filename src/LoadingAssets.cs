/*
 * Drives the startup loading screen: it checks the server for changed files and downloads them,
 * then preloads fixed lists of battle and panel bundles while a progress bar and an animated icon
 * show each phase. loadIndex marks the phase: 0 before the update, 1 downloading, 2 battle
 * bundles, 3 panel bundles, 4 done. It selects the slice of progressData that the phase's own
 * percentage is scaled into. Init must run first so the bundle lists and panel widgets exist.
 * LoadBattleAsset is started separately, chains into the panel bundles, and LoadFinish hands
 * control to the Lua Game module.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RFramework;

public class LoadingAssets : MonoBehaviour
{
    private static LoadingAssets _instance = null;
    /// <summary>
    /// Created lazily on a new hidden GameObject the first time it is read.
    /// </summary>
    public static LoadingAssets Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("LoadingAssets");
                _instance = obj.AddComponent<LoadingAssets>();
                obj.hideFlags = HideFlags.HideInHierarchy;
            }
            return _instance;
        }
    }

    private GameObject _loadingObj;
    private Text _loadingMsg;
    private Image _loadingProgress;
    private Image _loadingIcon;

    private int _index;
    private Sprite[] _sprites;
    /// <summary>
    /// Bar percentage at which each phase starts; phase n fills from progressData[n] to
    /// progressData[n + 1].
    /// </summary>
    private int[] progressData = new int[] { 0, 6, 40, 70, 90, 100 };
    private string _loadEffectName = "UILoadingEffect";
    private string _logoImageName = "Logo";

    private Text _progress;
    private QueueLoader _loader;

    private int loadedCount;
    private int tempCount;
    private int totalCount;

    private string[] panelAssets;
    private string[] battleAssets;

    private void InitAsset()
    {
        panelAssets = new string[] { "MainFight","MainTitle","MainMenu","MainBag", "MainPet" ,
                                     "MainRole","msgbox","MainCity","playerguide","store"};
        battleAssets = new string[] { "BattleAssets","BattleEffect", "BattleUI", "FrameUI", "ItemIcon0", "ItemIcon1", "ItemIcon2",
            "ItemIcon3","ItemIcon4","ItemIcon5","ItemIcon6", "CommonUI", "SkillIcon", "RoleIcon", "RelicIcon","PetSkillIcon","PetIcon","PetBigIcon","PlotDialogueIcon" };
    }

    public void Init()
    {
        InitAsset();
        LoadPanel();
        StartUpdateAsset();
    }

    private int loadIndex;
    private float curProgress;

    /// <summary>
    /// Moves the bar toward the end of the current phase at 4 percent per second between real
    /// progress reports; during the download phase only OnUpdateAssets moves it.
    /// </summary>
    void Update()
    {
        if (loadIndex == 1) return;
        curProgress += Time.deltaTime * 4;
        int endProgress = progressData[loadIndex + 1];
        if (curProgress > endProgress)
        {
            curProgress = endProgress;
        }
        int showProgress = Mathf.FloorToInt(curProgress);
        ShowProgress(Language.GetContent(loadIndex), showProgress);
    }

    private void LoadPanel()
    {
        // The panel stays hidden until the logo bundle loads and a random texture from it is
        // shown.
        GameObject loadRes = Resources.Load<GameObject>("Panel/LoadingPanel");
        GameObject go = Instantiate(loadRes);
        PanelMgr panelMgr = LuaHelper.GetPanelManager();
        _loadingObj = go;
        _loadingObj.SetActive(false);
        panelMgr.SetParent(go, PanelLayer.Alert);
        _loadingMsg = go.transform.FindChild("msg").GetComponent<Text>();
        _loadingProgress = go.transform.FindChild("ScrollItem/scroll").GetComponent<Image>();
        _progress = go.transform.FindChild("progress").GetComponent<Text>();
        _loadingIcon = go.transform.FindChild("Icon").GetComponent<Image>();
        _logo = go.transform.FindChild("bg").GetComponent<RawImage>();
        _logo.gameObject.SetActive(false);

        ResourcesMgr.Instance.LoadAssetBundle(_logoImageName, () =>
        {
            var tex = ResourcesMgr.Instance.LoadAll<Texture2D>(_logoImageName);
            var index = UnityEngine.Random.Range(0, tex.Length);
            if (_logo != null && tex.Length > 0)
            {
                _logo.texture = tex[index];
                _logo.gameObject.SetActive(true);
                _loadingObj.SetActive(true);
            }
        });

        ResourcesMgr.Instance.LoadAssetBundle(_loadEffectName, () =>
        {
            _index = 0;
            _sprites = ResourcesMgr.Instance.LoadAll<Sprite>(_loadEffectName);
            StartCoroutine(ShowLoadingEffect());
        });
    }

    /// <summary>
    /// Cycles the effect sprites every 0.02 seconds for as long as the icon exists.
    /// </summary>
    IEnumerator ShowLoadingEffect()
    {
        _loadingIcon.gameObject.SetActive(true);
        while (_loadingIcon != null)
        {
            _loadingIcon.sprite = _sprites[_index];
            yield return new WaitForSeconds(0.02f);
            _index = (_index + 1) % _sprites.Length;
        }
    }

    private void ShowProgress(string msg, int progress)
    {
        // Download callbacks can arrive after this component is destroyed, because the update
        // coroutine runs on RCoroutine rather than here.
        if (_isDestroy)
        {
            return;
        }
        _loadingMsg.text = msg;
        _loadingProgress.fillAmount = progress / 100.00f;
        _progress.text = progress + "%";
    }

    /// <summary>
    /// Scales a download percentage into the current phase. For example, in phase 1 at 50 percent
    /// the slice is 40 - 6 = 34, giving floor(0.5 * 34) + 6 = 23. When no update ran and the report
    /// is 100, loadIndex stays 0 and the bar lands at 6.
    /// </summary>
    private void OnUpdateAssets(int progress, int speed, bool isUpdate)
    {
        if (progress != 100 && isUpdate)
        {
            loadIndex = 1;
        }
        else if (progress == 100)
        {
            GameMgr.Instance.UpdateAssetsFinish();
        }

        int tempProgress = progress;
        int partProgress = progressData[loadIndex + 1] - progressData[loadIndex];
        progress = Mathf.FloorToInt((progress / 100.00f) * partProgress) + progressData[loadIndex];
        curProgress = progress;
        // Speed is formatted as bytes per second; a speed of zero shows nothing.
        string spdStr = speed == 0 ? string.Empty : GetSizeStr(speed) + "/s";
        ShowProgress(string.Format(Language.GetContent(loadIndex), tempProgress, spdStr), progress);
    }

    public void LoadBattleAsset()
    {
        loadIndex = 2;
        loadedCount = 0;
        tempCount = 0;
        totalCount = battleAssets.Length;
        // Two calls start two independent chains, so at most two bundles load at a time, and each
        // completion starts the next.
        for (int i = 0; i < 2; i++)
        {
            LoadAsset();
        }
    }

    void LoadPanelAssets()
    {
        loadIndex = 3;
        loadedCount = 0;
        tempCount = 0;
        totalCount = panelAssets.Length;
        for (int i = 0; i < 2; i++)
        {
            LoadAsset();
        }
    }

    /// <summary>
    /// When every bundle of the phase has completed, the battle phase moves on to panels and the
    /// panel phase finishes. A chain that finds the whole list already requested simply stops.
    /// </summary>
    private void LoadAsset()
    {
        if (loadedCount == totalCount)
        {
            if (loadIndex == 2)
            {
                LoadPanelAssets();
            }
            else if (loadIndex == 3)
            {
                LoadFinish();
            }
            return;
        }

        string[] assets = loadIndex == 2 ? battleAssets : panelAssets;
        if (tempCount == assets.Length) return;
        string abname = assets[tempCount];
        tempCount++;
        ResourcesMgr.Instance.LoadAssetBundle(abname, OnComplete);
    }

    private void OnComplete()
    {
        loadedCount += 1;
        // Uses integer math: 5 of 19 battle bundles gives 500 / 19 = 26, which SetProgress maps to
        // floor(0.26 * 30) + 40 = 47.
        int progress = Mathf.FloorToInt(loadedCount * 100 / totalCount);
        SetProgress(progress);
        LoadAsset();
    }

    private void SetProgress(int progress)
    {
        int partProgress = progressData[loadIndex + 1] - progressData[loadIndex];
        progress = Mathf.FloorToInt((progress / 100.00f) * partProgress) + progressData[loadIndex];
        // Only raises the target, so the bar never drops below what Update has already shown.
        if (progress > curProgress)
        {
            curProgress = progress;
        }
    }

    private void LoadFinish()
    {
        loadIndex = 4;
        LuaTools.CallMethod("Game", "LoadAssetsFinish");
    }

    public void Destroy()
    {
        // At phase 4 this maps to 100, the top of the last slice.
        SetProgress(100);
        // Teardown waits half a second so the full bar is seen. Inside the callback, Destroy with
        // an argument resolves to UnityEngine.Object.Destroy, not this method.
        TimerMgr.Instance.Add(0.5f, () =>
        {
            StopCoroutine(ShowLoadingEffect());
            ResourcesMgr.Instance.UnloadAssetBundle(_loadEffectName, false);
            Destroy(_loadingObj);
            Destroy(this);
        });
    }

    private RawImage _logo;

    bool _isDestroy = false;
    private void OnDestroy()
    {
        _isDestroy = true;
    }

    public void StartUpdateAsset()
    {
        RCoroutine.Instance.StartCoroutine(OnUpdateResource());
    }

    /// <summary>
    /// Detaches the loader callbacks first so late events no longer reach this component, then
    /// reports completion at 100 percent.
    /// </summary>
    private void OnUpdateFinish(bool isUpdate = true)
    {
        if (_loader != null)
        {
            _loader.OnComplete = null;
            _loader.OnProgress -= OnProgress;
            _loader.OnFail = null;
            _loader = null;
        }
        OnUpdateAssets(100, 0, isUpdate);
    }

    IEnumerator OnUpdateResource()
    {
        // With update mode off, or on any early exit below, startup continues with the files
        // already on disk.
        if (!LuaConfig.UpdateMode)
        {
            OnUpdateFinish(false);
            yield break;
        }
        Debug.LogError("OnUpdateResource");
        string dataPath = LuaTools.DataPath;  //数据目录
        string url = "http://" + DomainConfig.Assets_Server_IP + "/" + LuaTools.ManifestPath + "/";
        // The time-based query value makes the list URL differ between runs.
        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        string listUrl = url + "files.txt?v=" + random;


        WWW www = new WWW(listUrl);
        yield return www;

        if (www.error != null)
        {
            OnUpdateFinish(false);
            www.Dispose();
            yield break;
        }
        // Both lists carry the version on their first line, followed by entries split on '|'.
        string filesText = File.ReadAllText(dataPath + "files.txt");
        string[] localFiles = filesText.Split('\n');
        string[] webFiles = www.text.Split('\n');

        LuaConfig.LocalVersion = localFiles[0];
        LuaConfig.WebVersion = webFiles[0];

        Debug.LogError(GameMgr.Instance.IsHighVersion());

        // Files are compared only when GameMgr reports the server version as higher.
        if (!GameMgr.Instance.IsHighVersion())
        {
            OnUpdateFinish(false);
            www.Dispose();
            yield break;
        }

        Dictionary<string, string> loadDict = new Dictionary<string, string>();
        Dictionary<string, int> sizeDict = new Dictionary<string, int>();
        int fileSize = GetUpdateFilesDict(loadDict, sizeDict, localFiles, webFiles);
        if (loadDict.Count == 0)
        {
            OnUpdateFinish(false);
            www.Dispose();
            yield break;
        }
        // On a mobile data connection the player is asked first, with the total size shown.
        // Declining restarts the game when the update is forced and otherwise skips the update.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            string content = LuaApi.FormatContent(Language.GetContent(11), GetSizeStr(fileSize));
            MNP.ShowDialog(Language.GetContent(10), content, "确定", "取消", result =>
            {
                if (result == MNDialogResult.OK_OR_YES)
                {
                    StartLoadAssets(sizeDict, loadDict, www);
                }
                else
                {
                    www.Dispose();
                    if (GameMgr.Instance.IsForceUpdate())
                    {
                        GameMgr.Instance.NeedRestartGame();
                    }
                    else
                    {
                        OnUpdateFinish(false);
                    }
                }
            });
        }
        else
        {
            StartLoadAssets(sizeDict, loadDict, www);
        }
    }


    /// <summary>
    /// Input is in bytes: 500000 gives 488KB, and 3145728 gives 3072 KB, shown as 3.0M.
    /// </summary>
    string GetSizeStr(int size)
    {
        int kb = size / 1024;
        if (kb < 1024)
        {
            return kb + "KB";
        }
        else
        {
            return (kb / 1024.0f).ToString("0.0") + "M";
        }
    }

    /// <summary>
    /// The new file list overwrites the local one only after every file has downloaded, so a failed
    /// update leaves the old md5 values for the next comparison.
    /// </summary>
    private void StartLoadAssets(Dictionary<string, int> fileSizeDict, Dictionary<string, string> updateFileDict, WWW www)
    {
        _loader = new QueueLoader(updateFileDict, fileSizeDict);

        _loader.OnProgress += OnProgress;
        _loader.OnComplete = () =>
        {
            File.WriteAllBytes(LuaTools.DataPath + "files.txt", www.bytes);
            www.Dispose();
            OnUpdateFinish();
        };
        _loader.OnFail = () =>
        {
            www.Dispose();
            if (GameMgr.Instance.IsForceUpdate())
            {
                MNP.ShowMessage(Language.GetContent(12), () =>
                {
                    GameMgr.Instance.NeedRestartGame();
                });
            }
            else
            {
                OnUpdateFinish(false);
            }
        };
        _loader.StartLoad();
    }

    /// <summary>
    /// Fills download URL to local path and download URL to byte size from the server list, and
    /// returns the total bytes. A file is fetched when it is missing locally or is not a .unity3d
    /// bundle; an existing bundle is fetched only when its md5 differs from the local list. Bundle
    /// URLs insert the md5 before the extension, so a.unity3d with md5 m becomes a_m.unity3d on the
    /// mirror. Other files get _m and the version query on the main server. A name repeated in the
    /// local list throws on Add.
    /// </summary>
    private int GetUpdateFilesDict(Dictionary<string, string> loadDict, Dictionary<string, int> sizeDict, string[] localFiles, string[] files)
    {
        int size = 0;
        string mirrorUrl = "http://assets-mirror.example/" + LuaTools.ManifestPath + "/";
        string listUrl = "http://" + DomainConfig.Assets_Server_IP + "/" + LuaTools.ManifestPath + "/";
        string random = DateTime.Now.ToString("yyyymmddhhmmss");

        Dictionary<string, string> localFileDict = new Dictionary<string, string>();
        for (int j = 1; j < localFiles.Length; j++)
        {
            if (string.IsNullOrEmpty(localFiles[j]))
            {
                continue;
            }
            string[] keyValue = localFiles[j].Split('|');
            localFileDict.Add(keyValue[0], keyValue[1]);
        }

        for (int i = 1; i < files.Length; i++)
        {
            if (string.IsNullOrEmpty(files[i]))
            {
                continue;
            }
            string[] keyValue = files[i].Split('|');
            string f = keyValue[0];
            string md5 = keyValue[1];
            string localfile = (LuaTools.DataPath + f).Trim();

            string path = Path.GetDirectoryName(localfile);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            bool canUpdate = !File.Exists(localfile) || !f.Contains(".unity3d");
            if (!canUpdate)
            {
                string oldMd5 = localFileDict.ContainsKey(f) ? localFileDict[f] : string.Empty;
                canUpdate = !md5.Equals(oldMd5);
            }
            if (canUpdate)
            {
                string furl = mirrorUrl + f;
                int fsize = int.Parse(keyValue[2]);
                furl = furl.Replace(".unity3d", "_" + md5 + ".unity3d");
                if (!furl.Contains(".unity3d"))
                {
                    furl = listUrl + f + "_" + md5 + "?v=" + random;
                }
                loadDict.Add(furl, localfile);
                sizeDict.Add(furl, fsize);
                size += fsize;
            }
        }

        return size;
    }

    /// <summary>
    /// 监听进度
    /// </summary>
    private void OnProgress(int percent, int speed)
    {
        if (percent == 100)
        {
            return;
        }

        OnUpdateAssets(percent, speed, true);
    }
}
