using System;
using System.IO;
using System.Linq;
using LuaInterface;
using RFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>LuaApi's helpers, called from Lua through LuaApiWrap as the game's Lua calls them.</summary>
public class LuaApiTests : GameTest
{
    // Lua read from Assets/Lua, as Main sets it in the editor.

    T Put<T>(string name, T o) { Lua[name] = o; return o; }
    /// <summary>
    /// Lua numbers come back as double, so they are narrowed to float here.
    /// </summary>
    float Num(string expr) => (float)(double)Eval(expr);
    /// <summary>
    /// `or 0` lets two-component tables, such as UI points, be read as vectors with z = 0.
    /// </summary>
    Vector3 Vec(string expr) { Lua.DoString("__v = " + expr); return new Vector3(Num("__v.x"), Num("__v.y"), Num("__v.z or 0")); }
    static void Near(Vector3 want, Vector3 got, float within = 0.01f) => Assert.True(Vector3.Distance(want, got) < within, want + " != " + got);
    /// <summary>
    /// The MainCamera tag lets helpers find this camera as the main one; z = -10 puts it in front
    /// of objects at the origin.
    /// </summary>
    static Camera Cam(string name, bool main = true)
    {
        var cam = new GameObject(name).AddComponent<Camera>();
        if (main) cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    [Fact]
    public void HttpRequestPostsTheTableAndCallsBackOnlyOnSuccess()
    {
        var http = Http();
        // Three requests: a table body, a nil body, and a path the stub does not serve.
        Lua.DoString("got = {} local u = 'http://127.0.0.1:" + http.Port + "' " +
            "LuaApi.HttpRequest(u .. '/login.php', {name = 'a', level = 3}, function(t) got.table = t end) " +
            "LuaApi.HttpRequest(u .. '/notice.php', nil, function(t) got.plain = t end) " +
            "LuaApi.HttpRequest(u .. '/gone', {name = 'b'}, function(t) got.failed = t end)");
        Assert.True(Until(() => Eval("got.table") != null && Eval("got.plain") != null));
        // The failed request must never call back; Until returns false after 1 s.
        Assert.False(Until(() => Eval("got.failed") != null, 1));
        var login = http.Requests.Single(r => r.Path == "/login.php");
        Assert.Equal("POST", login.Method);
        Assert.Equal("a", login.Fields["name"]);
        // Table values are posted as form fields in string form, so 3 arrives as "3".
        Assert.Equal("3", login.Fields["level"]);
        Assert.Contains("\"level\":\"3\"", (string)Eval("got.table"));
        Assert.Empty(http.Requests.Single(r => r.Path == "/notice.php").Fields);
        // With no body, no fields are sent and the callback gets "{}".
        Assert.Equal("{}", Eval("got.plain"));
        Assert.Contains(http.Requests, r => r.Path == "/gone");
    }

    [Fact]
    public void FilesKeepTextUnderTheDataPathAndChatUnderChat()
    {
        Lua.DoString("LuaApi.SaveFile('notes/a.txt', 'hi') LuaApi.SavePrivateChatMsg('42', 'hello')");
        Assert.Equal("hi", File.ReadAllText(DataDir + "/notes/a.txt"));
        Assert.Equal("hello", File.ReadAllText(DataDir + "/chat/42.txt"));
        Assert.Equal("hi", Eval("LuaApi.ReadFile('notes/a.txt')"));
        Assert.Equal("hello", Eval("LuaApi.ReadPrivateChatMsg('42')"));
        // A missing file reads as "", but a missing chat reads as nil.
        Assert.Equal("", Eval("LuaApi.ReadFile('none.txt')"));
        Assert.Null(Eval("LuaApi.ReadPrivateChatMsg('43')"));
        // IsExistFile takes a full path, unlike SaveFile and ReadFile.
        Assert.Equal(true, Eval("LuaApi.IsExistFile('" + DataDir + "/chat/42.txt')"));
        Assert.Equal(false, Eval("LuaApi.IsExistFile('" + DataDir + "/chat/43.txt')"));
    }

    [Fact]
    public void TextAndNumberHelpers()
    {
        var text = Put("text", new GameObject("t").AddComponent<Text>());
        text.color = Color.red;
        Put("font", new Font("big"));
        // 'a\\n' reaches the helper as a literal backslash-n, which it turns into a newline. The
        // second call, with empty text, changes nothing: text, size 24 and font all stay.
        Lua.DoString(@"LuaApi.SetUITextValue(text, 'a\\nb', font, '00FF00', 24) LuaApi.SetUITextValue(text, '', nil, 'FF0000', 30)
            LuaApi.SetAlpha(text, 0.25)");
        Assert.Equal("<color=#00FF00FF>a\nb</color>", text.text);
        Assert.Equal(24, text.fontSize);
        Assert.Equal("big", text.font.name);
        // SetAlpha keeps red and only changes alpha, to 0.25.
        Assert.Equal(new Color(1, 0, 0, 0.25f), text.color);
        // One count per ASCII character and two per Chinese character: 1 + 1 + 2 = 4.
        Assert.Equal(4.0, Eval("LuaApi.GetByteLength('ab中')"));
        Assert.Equal("<color=#FF0000FF>hi</color>", Eval("LuaApi.GetColorStr('hi', 'FF0000')"));
        Assert.Equal("Lv 3: a", Eval("LuaApi.FormatContent('Lv {0}: {1}', 3, 'a')"));
        Lua.DoString("c = LuaApi.GetColorByString('#FF000080')");
        Assert.Equal(new[] { 1, 0, 0, 128 / 255f }, new[] { Num("c.r"), Num("c.g"), Num("c.b"), Num("c.a") });
        float f = Num("LuaApi.GetRandomFloat(0.5, 0.75)");
        Assert.InRange(f, 0.5f, 0.75f);
        // From (1,1) to (1,3) points straight up the y axis, which gives 90 degrees.
        Assert.Equal(90, Num("LuaApi.GetAngle({x = 1, y = 1}, {x = 1, y = 3})"), 3);
        // The direction has x = -1 and z = 1; an angle measured from +z toward +x gives -45.
        Assert.Equal(-45, Num("LuaApi.GetAngleY({x = 0, y = 0, z = 0}, {x = -1, y = 0, z = 1})"), 3);
    }

    [Fact]
    public void CoordinatesAndPicking()
    {
        var cam = Put("cam", Cam("main"));
        RCoroutine.Temporary.AddComponent<PanelMgr>();
        // The UI root that PanelMgr creates is used as the canvas.
        var canvas = (RectTransform)PanelMgr.Instance.Parent;
        Put("canvas", canvas);
        // An overlay canvas: a UI object's position is its screen point.
        Near(new Vector3(100, 100), Vec("LuaApi.PositionToUGUIPoint({x = 475, y = 767})"));
        // The main camera's screen-space canvas.
        canvas.GetComponent<Canvas>().worldCamera = cam;
        // The same point on the camera canvas must give the same UI point as on the overlay
        // canvas.
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        // Expected values are the screen point less the screen centre (375, 667): 475 - 375 = 100
        // and 767 - 667 = 100.
        Near(new Vector3(100, 100), Vec("LuaApi.ScreenPointToUIPoint({x = 475, y = 767})"));
        // 175 - 375 = -200 and 717 - 667 = 50.
        Near(new Vector3(-200, 50), Vec("LuaApi.GetUGUIPoint(canvas, {x = 175, y = 717})"));
        Put("p", canvas.TransformPoint(30, -40, 0));
        // worldToUIPoint must undo TransformPoint and return the local (30, -40).
        Near(new Vector3(30, -40), Vec("LuaApi.worldToUIPoint(canvas, cam, p)"));
        var ortho = Put("ortho", Cam("ortho", false));
        ortho.orthographic = true;
        // The top-right screen corner of an orthographic camera with the engine's default size 5
        // lies 5 up and 5 × 750/1334 across; z stays at the camera's -10.
        Near(new Vector3(5 * 750f / 1334, 5, -10), Vec("LuaApi.ScreenPointToWorldPoint(ortho, {x = 750, y = 1334, z = 7})"));

        var hero = Put("hero", new GameObject("hero"));
        Put("heroT", hero.transform);
        var body = new GameObject("body");
        body.transform.SetParent(hero.transform);
        body.AddComponent<SkinnedMeshRenderer>();
        new GameObject("deep").transform.SetParent(body.transform);
        // FindChild searches below direct children: 'deep' sits under body.
        Assert.Same(hero.transform.Find("body/deep"), Eval("LuaApi.FindChild(heroT, 'deep')"));
        Assert.Null(Eval("LuaApi.FindChild(heroT, 'none')"));
        Put("body", body);
        // The mouse and the one touch both point at the screen centre, where the camera ray meets
        // the model.
        Input.mousePosition = new Vector3(375, 667);
        Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(375, 667) } };
        Assert.Equal(false, Eval("LuaApi.IsClickModel(cam, hero)"));
        // The collider lands on the child that holds the SkinnedMeshRenderer; IsClickModel counts
        // a hit on it for hero, but not when body is asked for directly.
        Lua.DoString("LuaApi.AddBoxCollider(hero)");
        Assert.Equal(true, Eval("LuaApi.IsClickModel(cam, hero)"));
        Assert.Equal(false, Eval("LuaApi.IsClickModel(cam, body)"));
        Assert.Same(body.GetComponent<BoxCollider>(), Eval("LuaApi.GetHitInfo(cam).collider"));
        // With finger 0 over UI, the touch is blocked, so nothing is hit.
        EventSystem.current.SetPointerOverGameObject(0, true);
        Assert.Null(Eval("LuaApi.GetHitInfo(cam).collider"));
        Input.touches = new Touch[0];  // the mouse alone
        // With no touches, the mouse is checked instead; it is not yet marked as over UI, so the
        // hit returns.
        Assert.Same(body.GetComponent<BoxCollider>(), Eval("LuaApi.GetHitInfo(cam).collider"));
        EventSystem.current.SetPointerOverGameObject(-1, true);
        Assert.Null(Eval("LuaApi.GetHitInfo(cam).collider"));
        var pillar = new GameObject("pillar").AddComponent<MeshRenderer>();
        pillar.transform.position = new Vector3(5, 0, 0);
        Put("pillar", pillar);
        // A point 0.4 off the pillar's axis counts as inside; one 1.0 off does not.
        Assert.Equal(true, Eval("LuaApi.GetCylinderPosition(pillar, {x = 5.4, y = 0, z = 0})"));
        Assert.Equal(false, Eval("LuaApi.GetCylinderPosition(pillar, {x = 6, y = 0, z = 0})"));
    }

    [Fact]
    public void GoldEffectFliesPooledCoinsFromStartToEndAndBackToThePool()
    {
        var pool = RCoroutine.Temporary.AddComponent<ObjectPoolMgr>();
        RCoroutine.Temporary.AddComponent<PanelMgr>();
        Put("parent", new GameObject("parent"));
        // Coins fly from (-100, 0) to (200, 300).
        Lua.DoString("LuaApi.CreateGoldEffect(parent, {x = -100, y = 0}, {x = 200, y = 300})");
        var coins = UnityEngine.Object.FindObjectsOfType<RectTransform>().Where(t => t.name == "gold").ToArray();
        // The coin count varies from 8 to 12, so only the range is checked.
        Assert.InRange(coins.Length, 8, 12);
        Assert.All(coins, c => Assert.Equal(new Vector2(-100, 0), c.anchoredPosition));
        Host.Run(0.3f);
        // Still flying at 0.3 s; by 1.0 s each coin is inactive, back under the pool, and at the
        // end point.
        Assert.All(coins, c => Assert.True(c.gameObject.activeSelf));
        Host.Run(0.7f);
        Assert.All(coins, c => { Assert.False(c.gameObject.activeSelf); Assert.Same(pool.transform, c.parent); Near(new Vector3(200, 300), c.localPosition); });
        Lua.DoString("LuaApi.CreateGoldEffect(parent, {x = 0, y = 0}, {x = 10, y = 10})");
        // The second burst may have a different count, so the overlap is at most the smaller
        // count.
        var again = UnityEngine.Object.FindObjectsOfType<RectTransform>().Where(t => t.name == "gold").ToArray();
        // The returned coins are used again before new ones are made.
        Assert.Equal(Math.Min(coins.Length, again.Length), again.Intersect(coins).Count());
    }

    [Fact]
    public void EffectsAndTweensRunOnTheFrames()
    {
        var go = Put("go", new GameObject("go"));
        // A 0.5 s flight: at 0.2 s it is partway, and by 0.6 s it has arrived at 20.
        Lua.DoString("LuaApi.FlyTo(go, {x = 10, y = 0, z = 0}, {x = 20, y = 0, z = 0}, 0.5)");
        Host.Run(0.2f);
        Assert.InRange(go.transform.localPosition.x, 1f, 19f);
        Host.Run(0.4f);
        Near(new Vector3(20, 0, 0), go.transform.localPosition);

        var tween = Put("tween", new GameObject("tw").AddComponent<TweenPosition>());
        tween.enabled = false;
        // The 0.5 s delay keeps the tween at its start at 0.4 s; by 1.6 s it reaches 100;
        // TweenBack(false) then plays it back to 0.
        Lua.DoString("LuaApi.SetTweenPosition(tween, {x = 0, y = 0, z = 0}, {x = 100, y = 0, z = 0}) LuaApi.SetTweenDelay(tween, 0.5) LuaApi.TweenBack(tween, true)");
        Host.Run(0.4f);
        Near(Vector3.zero, tween.transform.localPosition);
        Host.Run(1.2f);
        Near(new Vector3(100, 0, 0), tween.transform.localPosition);
        Lua.DoString("LuaApi.TweenBack(tween, false)");
        Host.Run(1.6f);
        Near(Vector3.zero, tween.transform.localPosition);

        var adapt = new GameObject("adapt", typeof(RectTransform)).AddComponent<UIAdapt>();
        adapt.transform.localScale = new Vector3(2, 4, 1);
        var scaled = Put("scaled", new GameObject("scaled"));
        scaled.transform.SetParent(adapt.transform);
        var scale = scaled.AddComponent<TweenScale>();
        scale.to = new Vector3(2, 2, 1);
        Lua.DoString("LuaApi.SetNewScaleForAdapt(scaled) LuaApi.ScriptsEnabled(tween, false) LuaApi.OpenFog(true)");
        // Under a parent scaled (2, 4, 1), from becomes 1/scale = (0.5, 0.25, 1), and to (2, 2, 1)
        // becomes to/scale = (1, 0.5, 1).
        Near(new Vector3(0.5f, 0.25f, 1), scale.from);
        Near(new Vector3(1, 0.5f, 1), scale.to);
        Assert.False(tween.enabled);
        Assert.True(RenderSettings.fog);

        var animator = Put("animator", new GameObject("a").AddComponent<Animator>());
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "idle" }, new AnimationClip { name = "run" } } };
        // Clip names are matched exactly; the list keeps the controller's order.
        Assert.Equal(true, Eval("LuaApi.IsExistAnimaton(animator, 'run')"));
        Assert.Equal(false, Eval("LuaApi.IsExistAnimaton(animator, 'fly')"));
        Assert.Equal("idle,run", Eval("table.concat(LuaApi.GetAnimNameList(animator), ',')"));

        var target = Put("target", new GameObject("target").transform);
        Put("goT", go.transform);
        target.position = new Vector3(10, 0, 10);
        // The target is at 45 degrees from the start facing (+z). After 0.1 s it has turned
        // partway; after 2 more seconds it is within 0.5 degrees.
        Lua.DoString("LuaApi.LookSmooth(goT, target)");
        Host.Run(0.1f);
        Assert.InRange(Vector3.Angle(go.transform.forward, target.position - go.transform.position), 5f, 44f);
        Host.Run(2);
        Assert.InRange(Vector3.Angle(go.transform.forward, target.position - go.transform.position), 0f, 0.5f);
    }

    [Fact]
    public void DeviceHelpers()
    {
        Cam("main");
        // The capture is synchronous and returns a path; the gallery save reports through a
        // callback checked after frames run.
        Lua.DoString("saved = nil shot = LuaApi.CaptureCamera() LuaApi.SaveToGallery('x', function(ok) saved = ok end)");
        string shot = (string)Eval("shot");
        Assert.Equal(Application.temporaryCachePath + "/Screenshot.jpg", shot);
        byte[] jpg = File.ReadAllBytes(shot);
        // FF D8 is the JPEG start marker; the capture is the full 750×1334 screen.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg.Take(2));
        using (var image = new System.Drawing.Bitmap(new MemoryStream(jpg))) Assert.Equal(new[] { 750, 1334 }, new[] { image.Width, image.Height });
        Assert.True(Until(() => Eval("saved") != null));
        Assert.Equal(true, Eval("saved"));
        Assert.True(File.Exists(UnityEngine.Android.GalleryPlugin.Folder + "/Screenshot.jpg"));

        // The QR code is decoded back with ZXing to prove it holds the given text.
        var qr = (Texture2D)Eval("LuaApi.GetBarcode('https://example.com/invite?id=42')");
        var px = qr.GetPixels32();
        var rgb = new byte[px.Length * 3];
        for (int i = 0; i < px.Length; i++)
        {
            // Texture rows run from the bottom; an image's from the top.
            var c = px[(qr.height - 1 - i / qr.width) * qr.width + i % qr.width];
            rgb[i * 3] = c.r; rgb[i * 3 + 1] = c.g; rgb[i * 3 + 2] = c.b;
        }
        var result = new ZXing.QrCode.QRCodeReader().decode(new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(
            new ZXing.RGBLuminanceSource(rgb, qr.width, qr.height, ZXing.RGBLuminanceSource.BitmapFormat.RGB24))));
        Assert.Equal("https://example.com/invite?id=42", result.Text);

        Input.location.SetLocation(39.9042f, 116.4074f);
        // SetLocation takes latitude then longitude; the point comes back as x = longitude, y =
        // latitude.
        Near(new Vector3(116.4074f, 39.9042f), Vec("LuaApi.GetGpsPoint()"));
        // The distance is in metres, and the range allows a few kilometres around the great-circle
        // distance between the two points.
        Assert.InRange(Num("LuaApi.GetGpsDistance({x = 116.4074, y = 39.9042}, {x = 121.4737, y = 31.2304})"), 1062000, 1072000);
        Application.bundleIdentifier = "com.selrovo.luna";
        Assert.Equal("com.selrovo.luna", Eval("LuaApi.GetBundleIdentifier()"));
        Lua.DoString("LuaApi.OpenWeb('https://example.com/help')");
        Assert.Equal(new[] { "https://example.com/help" }, Application.OpenedURLs);
    }

    /// <summary>
    /// Only Android maps both identifiers; the editor maps only the second; iPhone and other
    /// identifiers give 0.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.Android, "com.selrovo.luna", 2)]
    [InlineData(RuntimePlatform.Android, "com.selrovo.lunapk", 3)]
    [InlineData(RuntimePlatform.Android, "com.other", 0)]
    [InlineData(RuntimePlatform.IPhonePlayer, "com.selrovo.lunapk", 0)]
    [InlineData(RuntimePlatform.LinuxEditor, "com.selrovo.lunapk", 3)]
    [InlineData(RuntimePlatform.LinuxEditor, "com.selrovo.luna", 0)]
    public void ChannelComesFromPlatformAndIdentifier(RuntimePlatform platform, string id, int channel)
    {
        Application.platform = platform;
        Application.bundleIdentifier = id;
        Assert.Equal((double)channel, Eval("LuaApi.GetChannel()"));
    }

    [Theory]
    [InlineData("SaveFile", "ReadFile", "../{d}.txt", "")]
    [InlineData("SaveFile", "ReadFile", "a/../../{d}.txt", "")]
    [InlineData("SaveFile", "ReadFile", "../{d}2/x.txt", "")]
    [InlineData("SavePrivateChatMsg", "ReadPrivateChatMsg", "../{d}", null)]
    [InlineData("SavePrivateChatMsg", "ReadPrivateChatMsg", "../../{d}", null)]
    public void NamesThatClimbOutOfTheirFolderAreRefused(string save, string read, string name, string refused)
    {
        // {d} becomes the data folder's own name, so each name points at a file beside or around
        // the data folder.
        name = name.Replace("{d}", Path.GetFileName(DataDir));
        // This is where the name would land outside its folder. Chat names get ".txt" and sit
        // under chat/.
        string outside = Path.GetFullPath(DataDir + (save == "SaveFile" ? "/" : "/chat/") + name + (save == "SaveFile" ? "" : ".txt"));
        Directory.CreateDirectory(Path.GetDirectoryName(outside));
        File.WriteAllText(outside, "kept");
        try
        {
            // The save must leave the outside file as "kept", and the read must give the helper's
            // not-found value: "" for files, nil for chat.
            Lua.DoString("LuaApi." + save + "('" + name + "', 'bad')");
            Assert.Equal("kept", File.ReadAllText(outside));
            Assert.Equal(refused, Eval("LuaApi." + read + "('" + name + "')"));
        }
        finally
        {
            File.Delete(outside);
            // Only the "{d}2/" case created a folder of its own, next to the data folder, so only
            // that folder is removed.
            if (name.Contains("2/")) Directory.Delete(Path.GetDirectoryName(outside));
        }
    }

    [Theory]
    [InlineData("", 0)]
    [InlineData("abc", 3)]
    [InlineData("ab中", 4)]
    [InlineData("中文字", 6)]
    [InlineData("a?", 3)]
    public void ByteLengthCountsAChineseCharacterAsTwo(string text, int length)
    {
        Assert.Equal((double)length, Eval("LuaApi.GetByteLength('" + text + "')"));
    }

    [Fact]
    public void RadarValuesGoToTheirSpokesOnTheBandedScale()
    {
        // Six spokes, all starting at 0.
        var chart = new GameObject("chart", typeof(RectTransform)).AddComponent<UIRadarChart>();
        chart.values = new float[6];
        Put("chart", chart.gameObject);
        // The expected fractions are not in input order: each value goes to its own spoke on the
        // banded scale, so both its placement and its band are pinned.
        Lua.DoString("LuaApi.SetRadarChart(chart, {0, 1, 550, 1000, 3000, 9000})");
        Assert.Equal(new[] { 0.25f, 0, 0.625f, 0.75f, 1, 0.875f }, chart.values);
    }

    [Fact]
    public void RandomNumbersReachBothBounds()
    {
        // 300 draws of GetRandom(1, 6) must include both bounds, so the upper bound is inclusive.
        var seen = Enumerable.Range(0, 300).Select(_ => (int)Num("LuaApi.GetRandom(1, 6)")).Distinct().OrderBy(i => i);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, seen);
        Assert.Equal(4.0, Eval("LuaApi.GetRandom(4, 4)"));
        Assert.All(Enumerable.Range(0, 100), _ => Assert.InRange(Num("LuaApi.GetRandomFloat(-1, 1)"), -1f, 1f));
    }
}
