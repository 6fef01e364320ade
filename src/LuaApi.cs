/*
 * Static helpers called from Lua, each a thin wrapper over Unity, DOTween or one of the game's
 * manager singletons. They fall into loose groups that rarely call each other: coordinate
 * conversion against the PanelMgr panel root, text and colour formatting, random numbers and
 * tweens, HTTP form posting, GPS, radar chart scaling, screenshots and text files under
 * LuaTools.DataPath, and raycast picking. File reads and writes first pass their path through
 * IsInsideFolder. SaveToGallery relies on CaptureCamera having written its JPEG before it hands
 * the path on.
 */
using LuaInterface;
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Text;
using RFramework.Net;
using UnityEngine.UI.Extensions;
using RFramework.Tool;
using DG.Tweening;

public class LuaApi {

    private static Action<string> hk;

    /// <summary>
    /// Returns the UIEffect at once, before the asset bundle has loaded. Create and EffectName are
    /// only applied inside the load callback, so a caller that reads them straight away sees an
    /// unfilled effect.
    /// </summary>
    public static UIEffect CreateUIEffect(string effectName, Vector2 pos, PanelLayer layer)
    {
        UIEffect effect = new UIEffect();

        ResourcesMgr.Instance.LoadAssetBundle(effectName, () =>
        {
            // Passes every Sprite loaded under effectName to Create.
            effect.Create(ResourcesMgr.Instance.LoadAll<Sprite>(effectName), pos, layer);
            effect.EffectName = effectName;
        });

        return effect;
    }

    /// <summary>
    /// Same as the overload above, except that the load callback also stores IsUnload on the
    /// effect.
    /// </summary>
    public static UIEffect CreateUIEffect(string effectName, Vector2 pos, PanelLayer layer, bool IsUnload)
    {
        UIEffect effect = new UIEffect();

        ResourcesMgr.Instance.LoadAssetBundle(effectName, () =>
        {
            effect.Create(ResourcesMgr.Instance.LoadAll<Sprite>(effectName), pos, layer);
            effect.EffectName = effectName;
            effect.IsUnload = IsUnload;
        });

        return effect;
    }



    //把右键坐标转换成UGUI UI界面坐标
    public static Vector2 ScreenPointToUIPoint(Vector2 screenPos)
    {
        Vector2 localPos;
        // Uses Camera.main as the canvas camera, so the result matches only when the panel root's
        // canvas renders through that camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(PanelMgr.Instance.Parent as RectTransform, screenPos, Camera.main, out localPos);
        return localPos;
    }

    //把物体中心坐标转换成UGUI UI界面坐标
    public static Vector2 PositionToUGUIPoint(Vector2 position)
    {
        Vector2 localPos;
        // Passes a null camera, which is how RectTransformUtility treats a Screen Space Overlay
        // canvas; position must already be in screen pixels.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(PanelMgr.Instance.Parent as RectTransform, position, null, out localPos);
        return localPos;
    }

    public static Vector2 GetUGUIPoint(RectTransform rectrf, Vector2 position)
    {
        Vector2 localPos;

        // Like ScreenPointToUIPoint, but against any given rect and still using Camera.main.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectrf, position, Camera.main, out localPos);

        return localPos;
    }

    //世界坐标转换成UI界面坐标
    public static Vector2 worldToUIPoint(RectTransform tager, Camera cam, Vector3 tagerPos)
    {
        Vector2 uiPos;
        // Projects the world point to screen pixels with cam, then maps those pixels into tager's
        // local space using the same cam.
        Vector3 screenPos = cam.WorldToScreenPoint(tagerPos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(tager, screenPos, cam, out uiPos);
        return uiPos;
    }

    public static Vector3 ScreenPointToWorldPoint(Camera cam, Vector3 screenPoint)
    {
        // The input z is dropped and a depth of 0 is used, so the result lies at zero distance in
        // front of the camera rather than somewhere in the scene.
        return cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
    }

    public static void SetAlpha(UnityEngine.UI.Graphic graphic, float value)
    {
        // Keeps the current RGB and replaces only the alpha; a new Color is built because
        // Graphic.color returns a copy of the struct.
        graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, value);
    }

    /// <summary>
    /// 格式化文本
    /// </summary>
    /// <returns>The content.</returns>
    /// <param name="text">Text.</param>
    /// <param name="args">Arguments.</param>
    public static string FormatContent(string text, params object[] args)
    {
        // Uses composite placeholders such as {0}; a placeholder with no matching argument throws
        // FormatException.
        return String.Format(text, args);
    }

    /// <summary>
    /// 创建动画
    /// </summary>
    /// <param name="graphic">Graphic.</param>
    /// <param name="pos">Position.</param>
    /// <param name="pos1">Position1.</param>
    /// <param name="time">Time.</param>
    public static void FlyTo(GameObject graphic, Vector3 pos, Vector3 pos1, float time)
    {
        Vector3[] path = new Vector3[] { pos, pos1 };
        // DOLocalPath starts from the object's current local position, so the object curves
        // through pos and ends at pos1 over time seconds; both points are in the parent's local
        // space.
        graphic.transform.DOLocalPath(path, time, PathType.CatmullRom);
    }

    public static bool IsExistAnimaton(Animator animator, string name)
    {
        AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
        // Linear scan that compares clip names with exact, case-sensitive equality.
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == name)
            {
                return true;
            }
        }
        return false;
    }

    public static object GetAnimNameList(Animator animator)
    {
        AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
        // The string array is returned typed as object, in the same order as animationClips.
        string[] animNames = new string[clips.Length];
        for (int i = 0; i < clips.Length; i++)
        {
            animNames[i] = clips[i].name;
        }
        return animNames;
    }

    public static void SetUITextValue(UnityEngine.UI.Text targetText, string value, Font font, string color16 = "", int fontSize = 18, float alpha = 1)
    {
        // A null Text, or a null or empty value, leaves the Text untouched, so passing an empty
        // string never clears it.
        if (targetText == null)
        {
            return;
        }
        if (String.IsNullOrEmpty(value))
        {
            return;
        }
        value = GetColorStr(value, color16);
        // Turns the two-character sequence backslash-n into a real line break.
        targetText.text = value.Replace("\\n", "\n");
        targetText.fontSize = fontSize;
        // A null font keeps the current font, while fontSize is always overwritten and defaults to
        // 18.
        if (font != null)
        {
            targetText.font = font;
        }
    }

    /// <summary>
    /// 根据颜色值返回16进制颜色代码
    /// </summary>
    /// <returns></returns>
    public static string GetColorStr(string text, string colorStr)
    {
        if (string.IsNullOrEmpty(colorStr))
        {
            return text;
        }
        // Wraps the text in a rich-text color tag and appends FF as the alpha, so colorStr is six
        // hex digits: GetColorStr("Hi", "FF0000") gives <color=#FF0000FF>Hi</color>.
        return "<color=#" + colorStr + "FF>" + text + "</color>";
    }

    /// <summary>
    /// 请求Http
    /// </summary>
    public static void HttpRequest(string url, object parms, LuaFunction luaFunction)
    {
        WWWForm form = null;
        // Only a LuaTable builds a form; for any other parms, form is still null when it is passed
        // to RHttp.Send.
        if (parms is LuaTable)
        {
            //针对LuaTable字典结构的方法(没有在数组table中测试）
            LuaDictTable luaDict = new LuaDictTable((LuaTable)parms);
            Hashtable ht = luaDict.ToHashtable();

            form = new WWWForm();

            foreach (object key in ht.Keys)
            {
                object item = ht[key];
                if (item is string)
                {
                    // Keys must be strings or the cast throws; string values are added as text
                    // fields.
                    form.AddField((string)key, (string)item);
                }
                else
                {
                    // Every non-string value goes through Convert.ToInt32, which rounds Lua
                    // numbers to the nearest integer and sends ties to even: 2.6 becomes 3, 2.5
                    // becomes 2.
                    form.AddField((string)key, Convert.ToInt32(item));
                }
            }

        }
        // The response message is passed to luaFunction when one was given.
        RHttp.Send(url, form, msg =>
        {
            if (luaFunction != null)
                luaFunction.Call(msg);
        }, error =>
        {
        });
    }

    /// <summary>
    /// 获取字符串的长度，1个汉字为2个长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int GetByteLength(string str)
    {
        if (str.Length == 0) return 0;
        ASCIIEncoding ascii = new ASCIIEncoding();
        int tempLen = 0;
        // ASCIIEncoding replaces each non-ASCII character with 63, so each such character counts 2
        // and every other character counts 1: two Latin letters plus one Chinese character give 1
        // + 1 + 2 = 4.
        byte[] s = ascii.GetBytes(str);
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == 63)  //?是ascii编码后显示为63，可以被截
            {
                tempLen += 2;
            }
            else
            {
                tempLen += 1;
            }
        }
        return tempLen;
    }

    /// <summary>
    /// 根据最大 最小值随机生成数
    /// </summary>

    public static int GetRandom(int min, int max)
    {
        // Unity's int Range excludes max, so adding 1 makes both bounds inclusive: GetRandom(1, 6)
        // returns 1 to 6.
        return UnityEngine.Random.Range(min, max + 1);
    }

   public static float GetRandomFloat(float min, float max)
    {
        // The float overload of Range already includes both bounds, so no adjustment is made.
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// 4人对战粒子效果
    /// </summary>
    public static void CreateGoldEffect(GameObject parent, Vector2 startPos, Vector2 endPos)
    {
        // The int Range excludes 13, which gives 8 to 12 coins.
        int coinCount = UnityEngine.Random.Range(8, 13);
        for (int i = 0; i < coinCount; i++)
        {
            // Each coin is taken from the "gold" pool and placed on the Basis layer.
            GameObject obj = ObjectPoolMgr.Instance.Get("gold");
            PanelMgr.Instance.SetParent(obj, PanelLayer.Basis);
            RectTransform rt = obj.GetComponent<RectTransform>();
            rt.anchoredPosition = startPos;
            float offsetX = UnityEngine.Random.Range(-200f, 200f);
            float offsetY = UnityEngine.Random.Range(0f, 40f);
            // The path first goes to a random point up to 200 units to either side of the start
            // and 0 to 40 units above it, then goes on to endPos.
            Vector3[] path = new Vector3[] { startPos + new Vector2(offsetX, offsetY), endPos };
            // Staggers arrival: coin 0 takes 0.4 s and coin 11 takes 0.95 s.
            float time = 0.4f + i * 0.05f;
            rt.DOLocalPath(path, time, PathType.Linear).OnComplete(() =>
            {
                // Each coin returns to the pool when its own tween completes; obj is captured
                // separately on each iteration.
                ObjectPoolMgr.Instance.Remove("gold", obj);
            });
        }
    }

    /// <summary>
    /// 得到角度
    /// </summary>
    public static float GetAngle(Vector2 pos1, Vector2 pos2)
    {
        // Unsigned angle from the +x axis to pos2 - pos1, between 0 and 180 degrees, so directions
        // above and below the axis give the same value: (0,1) and (0,-1) both give 90.
        return Vector2.Angle(new Vector2(1, 0), pos2 - pos1);
    }

    /// <summary>
    /// 遍历寻找子节点
    /// </summary>
    public static Transform FindChild(Transform parent, string childName)
    {
        // GetComponentsInChildren includes parent itself and skips inactive objects. The first
        // match in hierarchy order wins, and null means nothing matched.
        Transform[] trans = parent.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
            if (tran.name == childName)
            {
                return tran;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取颜色16进制
    /// </summary>
    /// <param name="htmlString"></param>
    /// <returns></returns>
    public static Color GetColorByString(string htmlString)
    {
        Color resultColor = Color.white;
        ColorUtility.TryParseHtmlString(htmlString, out resultColor);
        return resultColor;
    }

    /// <summary>
    /// 获得通过摄像机发射出去的射线
    /// </summary>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static RaycastHit GetHitInfo(Camera camera)
    {
        // The default RaycastHit has a null collider and is returned both when the pointer is over
        // UI and when the ray hits nothing, so callers test collider.
        RaycastHit hit = new RaycastHit();

        // Touch 0 when there is one, else the mouse (-1), decides whether the pointer is over the UI.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
        {
            return hit;
        }
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        Physics.Raycast(ray, out hit);
        return hit;
    }

    /// <summary>
    /// 开启雾效果
    /// </summary>
    /// <param name="isOpen"></param>
    public static void OpenFog(bool isOpen)
    {
        RenderSettings.fog = isOpen;
    }

    /// <summary>
    /// 获得GPS坐标
    /// </summary>
    public static Vector2 GetGpsPoint()
    {
        // x is the longitude, y the latitude; zero until the location service runs.
        if (Input.location.status == LocationServiceStatus.Stopped)
        {
            // Start is only called from Stopped. A Failed status is neither Stopped nor Running,
            // so after a failure the service is not retried and the result stays zero.
            Input.location.Start();
        }
        if (Input.location.status != LocationServiceStatus.Running)
        {
            return Vector2.zero;
        }
        LocationInfo info = Input.location.lastData;
        return new Vector2(info.longitude, info.latitude);
    }

    /// <summary>
    /// 得到两点之间的距离
    /// </summary>
    /// <param name="curGps">自身经纬度</param>
    /// <param name="targetGps">目标点的经纬度</param>
    /// <returns></returns>
    public static float GetGpsDistance(Vector2 curGps, Vector2 targetGps)
    {
        // Haversine on a sphere of the earth's mean radius (6371 km); x longitude, y latitude, in degrees.
        double rad = Math.PI / 180;
        double lat1 = curGps.y * rad;
        double lat2 = targetGps.y * rad;
        double sinLat = Math.Sin((lat2 - lat1) / 2);
        double sinLon = Math.Sin((targetGps.x - curGps.x) * rad / 2);
        double h = sinLat * sinLat + Math.Cos(lat1) * Math.Cos(lat2) * sinLon * sinLon;
        // The result is in metres: two points one degree of latitude apart on the same longitude
        // give h = sin²(0.5°), and the distance is 2 × 6371000 × 0.5 × π/180 ≈ 111195 m.
        return (float)(2 * 6371000 * Math.Asin(Math.Sqrt(h)));
    }


    /// <summary>
    /// 设置英雄的雷达图的属性变换
    /// </summary>
    public static void SetRadarChart(GameObject go, object parms)
    {
        UIRadarChart chart = go.GetComponent<UIRadarChart>();
        if (chart == null)
        {
            return;
        }
        // Maps the Lua table's 1-based position to a chart slot: entry 1 fills slot 1, entry 2
        // slot 0, entry 5 slot 5 and entry 6 slot 4. The table must hold at most six entries.
        int[] indexs = new int[] { 1, 0, 2, 3, 5, 4 };
        if (parms is LuaTable)
        {
            LuaArrayTable table = new LuaArrayTable((LuaTable)parms);
            for (int i = 1; i <= table.Length; i++)
            {
                int index = indexs[i - 1];
                chart.values[index] = GetRadarRadio(Convert.ToInt32(table[i]));
            }
            // Marks the chart graphic dirty so it is rebuilt with the new values; parms that are
            // not a table leave the chart unchanged.
            chart.SetAllDirty();
        }
    }

    static float GetRadarRadio(int value)
    {
        // Piecewise-linear scale: each band between the thresholds 0, 1, 100, 1000 and 5000 covers
        // a quarter of the range 0 to 1, and 5000 or more gives 1.
        int[] values = new int[] { 0, 1, 100, 1000, 5000 };
        for (int i = 4; i >= 0; i--)
        {
            if (value >= values[i])
            {
                if (i == 4)
                {
                    return 1f;
                }
                int max = values[i + 1];
                int min = values[i];
                // Interpolates inside the band found while scanning down from the top: 550 lies in
                // [100, 1000) with i = 2, giving 0.5 + 450 × 0.25 / 900 = 0.625, while a value of
                // 0 gives 0.
                return i * 0.25f + (value - min) * 0.25f / (max - min);
            }
        }
        return 0.25f;
    }

    public static string GetBundleIdentifier()
    {
        return Application.bundleIdentifier;
    }

    public static Texture2D GetBarcode(string url)
    {
        return ZXingTools.GetBarcode(url);
    }

    /// <summary>
    /// 摄像机截屏
    /// </summary>
    public static string CaptureCamera()
    {
        Camera camera = Camera.main;
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        string fileName = "Screenshot.jpg";
        // The render target is sized to the full screen and has no depth buffer.
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        // 将图片信息渲染到RT中,这个RT就是当前摄像机画面渲染出来的图片
        camera.targetTexture = rt;
        camera.Render();
        // 激活这个rt, 并从中中读取像素。
        RenderTexture.active = rt;
        // RGB24 drops alpha; the texture matches the rect, so ReadPixels copies the whole frame
        // from the active render texture.
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // 读取屏幕像素信息并存储为纹理数据，
        screenShot.ReadPixels(rect, 0, 0);
        // 应用
        screenShot.Apply();

        // 释放
        UnityEngine.Object.Destroy(rt);
        // Setting targetTexture back to null lets the camera draw to the screen again.
        camera.targetTexture = null;
        RenderTexture.active = null;
        byte[] bytes = screenShot.EncodeToJPG();
        UnityEngine.Object.Destroy(screenShot);
        string path = Application.temporaryCachePath + "/" + fileName;
        // The file name is fixed, so each capture overwrites the previous one in the temporary
        // cache folder.
        RFile.WriteBytes(path, bytes);
        return path;
    }

    public static void SavePrivateChatMsg(string playerID, string msg)
    {
        // playerID becomes part of the path, so the resolved path must stay inside DataPath/chat;
        // if the check fails, nothing is written.
        string path = LuaTools.DataPath + "/chat/" + playerID + ".txt";
        if (!IsInsideFolder(LuaTools.DataPath + "/chat", path))
        {
            return;
        }
        RFile.Write(path, msg);
    }

    public static string ReadPrivateChatMsg(string playerID)
    {
        // Returns null both when the path falls outside the chat folder and when no file exists
        // yet.
        string path = LuaTools.DataPath + "/chat/" + playerID + ".txt";
        if (!IsInsideFolder(LuaTools.DataPath + "/chat", path))
        {
            return null;
        }
        if (File.Exists(path))
        {
            return RFile.Read(path);
        }

        return null;
    }

    /// <summary>
    /// 保存文件
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="msg"></param>
    public static void SaveFile(string fileName, string msg)
    {
        string path = LuaTools.DataPath + "/" + fileName;
        // fileName may include subfolders, but after normalisation the path must stay under
        // DataPath; otherwise nothing is written.
        if (!IsInsideFolder(LuaTools.DataPath + "/", path))
        {
            return;
        }
        RFile.Write(path, msg);
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="fileName"></param>
    public static string ReadFile(string fileName)
    {
        string path = LuaTools.DataPath + "/" + fileName;
        // For a refused path or a missing file this returns string.Empty, not null as
        // ReadPrivateChatMsg does.
        if (!IsInsideFolder(LuaTools.DataPath + "/", path))
        {
            return string.Empty;
        }
        if (File.Exists(path))
        {
            return RFile.Read(path);
        }
        return string.Empty;
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        // Normalises the base, strips trailing slashes and adds exactly one separator, so a
        // sibling folder such as chatlog never passes as being inside chat.
        string root = Path.GetFullPath(baseDir).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    public static bool IsExistFile(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// 设置TweenPosition
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="pos1"></param>
    /// <param name="pos2"></param>
    public static void SetTweenPosition(TweenPosition tween, Vector3 pos1, Vector3 pos2)
    {
        if (tween != null)
        {
            // Only the endpoints are set; the tween is not restarted here.
            tween.from = pos1;
            tween.to = pos2;
        }
    }

    /// <summary>
    /// 反向播放
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="isTrue"></param>
    public static void TweenBack(TweenPosition tween, bool isTrue)
    {
        if (tween != null)
        {
            // Hands the flag straight to Play, which uses it to pick the direction.
            tween.Play(isTrue);
        }
    }


    public static bool GetCylinderPosition(MeshRenderer tagerMR, Vector3 pos)
    {
        if (tagerMR != null)
        {
            // Tests against the renderer's world-space axis-aligned bounding box, so points in the
            // box's corners outside a round mesh still count as inside.
            return tagerMR.bounds.Contains(pos);
        }
        return false;
    }


    public static void SetTweenDelay(UITweener tweener, float delay)
    {
        if (tweener == null)
        {
            return;
        }
        tweener.delay = delay;
    }


    public static void ScriptsEnabled(MonoBehaviour mono, bool enabled)
    {
        if (mono == null)
        {
            return;
        }
        mono.enabled = enabled;
    }

    public static void SetNewScaleForAdapt(GameObject obj)
    {
        // Looks for the nearest UIAdapt on this object or its ancestors; if there is none, the
        // tween is left unchanged.
        UIAdapt uiAdapt = obj.transform.GetComponentInParent<UIAdapt>();
        if (uiAdapt == null)
        {
            return;
        }
        float nowUIScaleX = uiAdapt.transform.localScale.x;
        float nowUIScaleY = uiAdapt.transform.localScale.y;
        TweenScale tweenScale = obj.GetComponent<TweenScale>();
        if (tweenScale == null)
        {
            return;
        }
        // Divides x and y of both endpoints by the adapter's scale and leaves z untouched: with a
        // scale of 0.5, from 1 and to 2 become 2 and 4. Each call divides again, so calling twice
        // compounds.
        tweenScale.from = new Vector3(tweenScale.from.x / nowUIScaleX, tweenScale.from.y / nowUIScaleY, tweenScale.from.z);
        tweenScale.to = new Vector3(tweenScale.to.x / nowUIScaleX, tweenScale.to.y / nowUIScaleY, tweenScale.to.z);
    }

    /// <summary>
    /// 得到Y轴的角度
    /// </summary>
    public static float GetAngleY(Vector3 form, Vector3 to)
    {
        Vector3 dirc = to - form;
        // Takes the angle from +z to the direction (0 to 180) and signs it by x: (1,0,0) gives 90,
        // (-1,0,0) gives -90 and straight back with x = 0 gives -180. The full 3D direction is
        // used, so a height difference also changes the angle.
        float angleY = Vector3.Angle(Vector3.forward, dirc);
        angleY = dirc.x > 0 ? angleY : -angleY;
        return angleY;
    }
    /// <summary>
    /// 添加模型组件
    /// </summary>
    /// <param name="obj"></param>
    public static void AddBoxCollider(GameObject obj)
    {
        SkinnedMeshRenderer[] rends = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < rends.Length; i++)
        {
            // Adds one BoxCollider to each active object that holds a SkinnedMeshRenderer; every
            // further call adds another collider to each.
            rends[i].gameObject.AddComponent<BoxCollider>();
        }
    }

    /// <summary>
    /// 判断是否点击了这个模型
    /// </summary>
    public static bool IsClickModel(Camera camera, GameObject obj)
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            Transform tag = hit.collider.transform;
            // Matches only when obj is the root of the hit collider's hierarchy, so a click can
            // never match an obj that has a parent.
            if (GetTopParent(tag) == obj)
            {
                return true;
            }
        }
        return false;
    }


    static GameObject GetTopParent(Transform transfrom)
    {
        // Walks parents recursively up to the scene root, reaching the same object as
        // transform.root.
        if (transfrom.parent == null)
        {
            return transfrom.gameObject;
        }
        return GetTopParent(transfrom.parent);
    }

    public static void SaveToGallery(string fileName, Action<bool> finish)
    {
        // Takes a fresh screenshot, then passes its file path and the finish callback to
        // GalleryMgr.
        GalleryMgr.Instance.SaveImage(CaptureCamera(), finish);
    }

    public static int GetChannel()
    {
        // The channel stays 0 unless the bundle identifier matches. On Android one identifier
        // gives 2 and another gives 3, iOS always gives 0, and other platforms, the editor
        // included, give 3 only for that second identifier.
        int channel = 0;
        string bundleID = GetBundleIdentifier();
        if (Application.platform == RuntimePlatform.Android)
        {
            if (bundleID == "com.selrovo.luna")
            {
                channel = 2;
            }
            else if (bundleID == "com.selrovo.lunapk")
            {
                channel = 3;
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else
        {
            if (bundleID == "com.selrovo.lunapk")
            {
                channel = 3;
            }
        }
        return channel;
    }
    /// <summary>
    /// 打开网页
    /// </summary>
    /// <param name="strWeb"></param>
    public static void OpenWeb(string strWeb)
    {
        Application.OpenURL(strWeb);
        Debug.LogError(strWeb);
    }

   public static void LookSmooth(Transform trans1,Transform trans2)
    {
        LookAtSmooth.Instance.SetTransform(trans1, trans2);
    }
}
