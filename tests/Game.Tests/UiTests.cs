/*
 * These tests build UI either through the managers, as Lua uses them, or by hand with Node and
 * Prefab, then drive frames and pointer events through Host and read back transforms, mesh
 * vertices and Lua globals. Ui writes encrypted bundles and a manifest text into DataDir, loads
 * BagLua, adds PanelMgr, ResourcesMgr and SoundMgr to the kept object, and waits for the manifest.
 * OpenBag builds on Ui to make the Bag panel. The constructor swaps in a test key used by Encrypt,
 * and Dispose waits for pending loads before restoring the key and the screen size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Panels, UI events and the UI components, on the engine's frames with pointer events sent to the objects.</summary>
public class UiTests : GameTest
{
    /// <summary>
    /// This holds the key in place before the test, so Dispose can put it back.
    /// </summary>
    readonly byte[] key = LuaConfig.SecretKey;

    const string BagLua = @"ui = {}
BagPanel = {}
function BagPanel.Awake(go) ui.awake = go end
function BagPanel.Start() ui.start = true end
function BagPanel.OnDestroy() ui.destroyed = true end
";

    public UiTests()
    {
        // Bundle encrypts with whatever key is set, so AssetsLoader reads these files back only
        // while this same key is in place.
        LuaConfig.SecretKey = Enumerable.Range(1, 32).Select(i => (byte)(i * 37)).ToArray();
        // Lua from Assets/Lua, as Main sets it in the editor.
    }

    public override void Dispose()
    {
        // AssetsLoader keeps its loads in flight across scenes: let them end.
        Until(() => !new[] { "bag", "sd_click", "fx" }.Any(n => AssetsLoader.IsLoading(n + ".unity3d")), 5);
        // The key and the 750 by 1334 screen are restored because several tests change them.
        LuaConfig.SecretKey = key;
        Screen.width = 750; Screen.height = 1334;
        base.Dispose();
    }

    void Bundle(string name, string text) =>
        File.WriteAllBytes(LuaTools.DataPath + name + ".unity3d", AssetsLoader.Encrypt(Encoding.UTF8.GetBytes(text)));

    /// <summary>The panel, sound and effect bundles in DataDir, and the managers as LuaStart makes them, the manifest loaded.</summary>
    void Ui()
    {
        Directory.CreateDirectory(DataDir);
        // The manifest text lists the three bundles Ui writes next.
        File.WriteAllText(LuaTools.DataPath + "Android", "@asset AssetBundleManifest AssetBundleManifest\nbag.unity3d:\nsd_click.unity3d:\nfx.unity3d:\n");
        Bundle("bag", "@asset BagPanel GameObject\n: RectTransform\nbtn: Image\n");
        Bundle("sd_click", "@asset sd_click AudioClip\n0.5\n");
        Bundle("fx", "@asset fx_0 Sprite\n32 32\n@asset fx_1 Sprite\n64 64\n@asset fx_2 Sprite\n16 16\n");
        Lua.DoString(BagLua);
        GameObject go = RCoroutine.Temporary;
        go.AddComponent<PanelMgr>();
        go.AddComponent<ResourcesMgr>();
        go.AddComponent<SoundMgr>();
        bool loaded = false;
        // The manifest loads asynchronously, so the callback sets a flag that Until polls.
        ResourcesMgr.Instance.LoadManifest(LuaTools.ManifestPath, () => loaded = true);
        Assert.True(Until(() => loaded));
    }

    GameObject OpenBag()
    {
        Ui();
        // CreatePanel('Bag') loads the bag bundle. BagPanel.Start sets ui.start after Awake, so
        // waiting for it means the panel is fully up.
        Lua.DoString("PanelMgr.Instance:CreatePanel('Bag', function(go) ui.made = go end)");
        Assert.True(Until(() => Lua["ui.start"] != null));
        return (GameObject)Lua["ui.made"];
    }

    static GameObject Node(string name, Transform parent, params Type[] components)
    {
        // The RectTransform lets callers cast transform to set sizes. SetParent with false keeps
        // the local values, and every node starts at 200 by 200.
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        foreach (var t in components) go.AddComponent(t);
        ((RectTransform)go.transform).sizeDelta = new Vector2(200, 200);
        return go;
    }

    /// <summary>A component whose fields are set before it wakes, as a prefab's are.</summary>
    static T Prefab<T>(Vector2 size, Action<T> fields = null) where T : Component
    {
        var go = Node(typeof(T).Name, null);
        ((RectTransform)go.transform).sizeDelta = size;
        // The object is inactive while the component is added, so its Awake waits until
        // SetActive(true), after the fields are set. UIAdapt and UIBackGround act on their fields
        // when woken.
        go.SetActive(false);
        var c = go.AddComponent<T>();
        fields?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    static List<UIVertex> Stream(Graphic g)
    {
        var list = new List<UIVertex>();
        // GetUIVertexStream returns a triangle list of three vertices per triangle, so counts are
        // triangles times three. The gradient test's 18 is three glyph quads.
        g.mesh.GetUIVertexStream(list);
        return list;
    }

    static Vector3 Vert(Graphic g, int i)
    {
        var v = new UIVertex();
        // PopulateUIVertex reads one indexed vertex, unlike the triangle stream used by Stream.
        g.mesh.PopulateUIVertex(ref v, i);
        return v.position;
    }

    static void Near(Vector2 expected, Vector3 actual)
    {
        // This compares to 3 decimal places, so float rounding in mesh positions passes.
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
    }

    /// <summary>
    /// Data builds a pointer event with a horizontal delta and a chosen button for drag and click
    /// tests.
    /// </summary>
    static PointerEventData Data(float dx = 0, PointerEventData.InputButton button = PointerEventData.InputButton.Left) =>
        new PointerEventData(EventSystem.current) { delta = new Vector2(dx, 0), button = button };

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CreatePanelWakesLuaAndClosePanelDestroysItAndItsBundle(bool isUnload)
    {
        // The panel sits under the Basis layer, which sits under PanelMgr.Parent, and carries a
        // LuaBehaviour.
        GameObject panel = OpenBag();
        Assert.Same(panel, Lua["ui.awake"]);
        Assert.Equal("Basis", panel.transform.parent.name);
        Assert.Same(PanelMgr.Instance.Parent, panel.transform.parent.parent);
        Assert.NotNull(panel.GetComponent<LuaBehaviour>());
        Lua.DoString("PanelMgr.Instance:ClosePanel('Bag', " + (isUnload ? "true" : "false") + ")");
        Host.Frame();
        Assert.True(panel == null);
        Assert.Equal(true, Lua["ui.destroyed"]);
        // With isUnload true, ClosePanel also unloads the bag bundle, so its info is gone. With
        // false the bundle stays.
        Assert.Equal(isUnload, ResourcesMgr.Instance.GetAssetBundleInfo("bag") == null);
    }

    [Fact]
    public void ASecondCreatePanelWhileLoadingIsIgnoredAndClosePanelFindsItInAnyLayer()
    {
        Ui();
        // The second CreatePanel comes while the first is still loading. Its callback never runs,
        // even after 0.2 s more, and only one panel exists.
        Lua.DoString("PanelMgr.Instance:CreatePanel('Bag', function(go) ui.made = go end)\n"
            + "PanelMgr.Instance:CreatePanel('Bag', function(go) ui.second = go end)");
        Assert.True(Until(() => Lua["ui.start"] != null));
        Host.Run(0.2f);
        Assert.Null(Lua["ui.second"]);
        Assert.Single(PanelMgr.Instance.Parent.GetComponentsInChildren<LuaBehaviour>());
        // After the panel moves to the Top layer, ClosePanel still finds it and destroys it.
        Lua.DoString("PanelMgr.Instance:SetParent(ui.made, PanelLayer.Top)\nPanelMgr.Instance:ClosePanel('Bag', true)");
        Host.Frame();
        Assert.True((GameObject)Lua["ui.made"] == null);
    }

    [Theory]
    [InlineData("Bottom")]
    [InlineData("Basis")]
    [InlineData("Middle")]
    [InlineData("Alert")]
    [InlineData("Top")]
    public void SetParentPutsTheObjectUnderItsLayer(string layer)
    {
        Ui();
        var go = new GameObject("x", typeof(RectTransform));
        Lua["x"] = go;
        Lua.DoString("PanelMgr.Instance:SetParent(x, PanelLayer." + layer + ")");
        // Each layer is a child named after its PanelLayer value, directly under PanelMgr.Parent.
        Assert.Equal(layer, go.transform.parent.name);
        Assert.Same(PanelMgr.Instance.Parent, go.transform.parent.parent);
    }

    [Fact]
    public void TheCanvasFollowsTheScreenAndShowsOrHides()
    {
        Screen.width = 1080; Screen.height = 2340;
        Ui();
        Lua.DoString("local m = PanelMgr.Instance\nui.w, ui.h, ui.p = m.CanvasWidth, m.CanvasHeight, m.Parent\nm:ShowCanvas(false)\nm:ShowBG(true)");
        // The canvas width stays at 750 and the height follows the screen: 2340 × 750 / 1080 =
        // 1625.
        Assert.Equal(750.0, Lua["ui.w"]);
        Assert.Equal(1625.0, (double)Lua["ui.h"], 3);
        var canvas = PanelMgr.Instance.Parent.GetComponent<Canvas>();
        Assert.Same(canvas.transform, Lua["ui.p"]);
        // ShowCanvas switches Canvas.enabled, and ShowBG switches the BG child's active state.
        Assert.False(canvas.enabled);
        Assert.True(canvas.transform.Find("BG").gameObject.activeSelf);
        Lua.DoString("PanelMgr.Instance:ShowCanvas(true)\nPanelMgr.Instance:ShowBG(false)");
        Assert.True(canvas.enabled);
        Assert.False(canvas.transform.Find("BG").gameObject.activeSelf);
    }

    [Fact]
    public void AddClickCallsLuaWithTheButtonAndPlaysTheClickSound()
    {
        Ui();
        // The panel's Lua wires its button when it wakes, through the engine's wraps.
        Lua.DoString("function BagPanel.Awake(go)\n local lb = go:GetComponent(LuaHelper.GetType('LuaBehaviour', 'Assembly-CSharp'))\n"
            + " lb:AddClick(LuaApi.FindChild(go.transform, 'btn').gameObject, function(b) ui.clicked = b end)\nend\n"
            + "PanelMgr.Instance:CreatePanel('Bag', function(go) ui.made = go end)");
        Assert.True(Until(() => Lua["ui.start"] != null));
        GameObject btn = ((GameObject)Lua["ui.made"]).transform.Find("btn").gameObject;
        // The click reaches the Lua handler with the button itself as its argument. The click
        // sound then plays on an AudioSource whose clip is sd_click.
        Host.Pointer(btn, PointerEvent.Click);
        Assert.Same(btn, Lua["ui.clicked"]);
        Assert.True(Until(() => UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(a => a.clip != null && a.clip.name == "sd_click" && a.isPlaying)));
    }

    [Fact]
    public void AddingTheSameObjectTwiceIsAnErrorAndRemoveClickStopsTheCalls()
    {
        GameObject panel = OpenBag();
        GameObject btn = panel.transform.Find("btn").gameObject;
        Lua["lb"] = panel.GetComponent<LuaBehaviour>();
        Lua["btn"] = btn;
        // The second AddClick for the same object throws an error mentioning "same key", caught by
        // pcall. The first handler stays and fires once per click until RemoveClick.
        Lua.DoString("ui.n = 0\nlb:AddClick(btn, function() ui.n = ui.n + 1 end)\n"
            + "ui.ok, ui.err = pcall(lb.AddClick, lb, btn, function() ui.second = true end)");
        Assert.Equal(false, Lua["ui.ok"]);
        Assert.Contains("same key", (string)Lua["ui.err"]);
        Host.Pointer(btn, PointerEvent.Click);
        Assert.Equal(1.0, Lua["ui.n"]);
        Assert.Null(Lua["ui.second"]);
        Lua.DoString("lb:RemoveClick(btn)");
        Host.Pointer(btn, PointerEvent.Click);
        Assert.Equal(1.0, Lua["ui.n"]);
    }

    [Fact]
    public void PointerEventsReachTheDelegateAndEveryListedHandler()
    {
        var go = Node("b", null);
        Lua["b"] = go;
        // onClick is the single delegate set from Lua. The lists hold extra handlers, two per
        // event, and each list runs them in the order they were added.
        Lua.DoString("ui = {}\nEventTriggerListener.Get(b).onClick = function(g) ui.click = g end");
        var listener = EventTriggerListener.Get(go);
        var got = new List<string>();
        var lists = new[] { ("down", listener.onDownList), ("enter", listener.onEnterList), ("exit", listener.onExitList), ("up", listener.onUpList), ("click", listener.onClickList) };
        foreach (var (n, list) in lists)
            for (int i = 1; i <= 2; i++) { string s = n + i; list.Add(g => got.Add(s)); }
        listener.onSelectList.Add((g, on) => got.Add("select" + on));
        foreach (var e in new[] { PointerEvent.Down, PointerEvent.Enter, PointerEvent.Exit, PointerEvent.Up, PointerEvent.Click, PointerEvent.Select })
            Host.Pointer(go, e);
        // A Select event passes true to the select handlers.
        Assert.Equal(new[] { "down1", "down2", "enter1", "enter2", "exit1", "exit2", "up1", "up2", "click1", "click2", "selectTrue" }, got);
        Assert.Same(go, Lua["ui.click"]);
    }

    static GameObject Pressable()
    {
        var go = Node("b", null);
        go.AddComponent<TweenPosition>();
        go.AddComponent<TweenRotation>();
        var s = go.AddComponent<TweenScale>();
        // The scale tween presses to 0.8 over 0.1 s. After runs 0.3 s, so each tween has finished
        // before the scale is read.
        s.to = Vector3.one * 0.8f;
        s.duration = 0.1f;
        go.AddComponent<ButtonEffect>();
        return go;
    }

    static float After(GameObject go, PointerEvent e)
    {
        Host.Pointer(go, e);
        Host.Run(0.3f);
        return go.transform.localScale.x;
    }

    [Fact]
    public void ButtonEffectPressesInOnDownAndOutOnUp()
    {
        var go = Pressable();
        Assert.Equal(0.8f, After(go, PointerEvent.Down), 3);
        Assert.Equal(1f, After(go, PointerEvent.Up), 3);
    }

    [Fact]
    public void ButtonEffectFollowsOnlyAPressThatBeganOnTheObject()
    {
        var go = Pressable();
        // Enter and Up without a prior Down leave the scale alone. Down presses. Exit releases
        // while the pointer is still held. Enter presses again during that same press. Exit and Up
        // then leave it at 1.
        Assert.Equal(1f, After(go, PointerEvent.Enter), 3);
        Assert.Equal(1f, After(go, PointerEvent.Up), 3);
        Assert.Equal(0.8f, After(go, PointerEvent.Down), 3);
        Assert.Equal(1f, After(go, PointerEvent.Exit), 3);
        Assert.Equal(0.8f, After(go, PointerEvent.Enter), 3);
        Assert.Equal(1f, After(go, PointerEvent.Exit), 3);
        Assert.Equal(1f, After(go, PointerEvent.Up), 3);
    }

    [Theory]
    [InlineData(typeof(UIButton))]
    [InlineData(typeof(UIToggle))]
    public void GoingDisabledDimsTextsAndStopsImageRaycastsUntilEnabledAgain(Type type)
    {
        var go = Node("b", null, typeof(Image));
        var control = (Selectable)go.AddComponent(type);
        var label = Node("label", go.transform, typeof(Text)).GetComponent<Text>();
        var lockMsg = Node("lockMsg", go.transform, typeof(Text)).GetComponent<Text>();
        var icon = Node("icon", go.transform, typeof(Image)).GetComponent<Image>();
        var deco = Node("deco", go.transform, typeof(Image)).GetComponent<Image>();
        // deco's raycast is off before the control is disabled. After enabling, it must stay off,
        // while icon and the control's own Image return to on.
        deco.raycastTarget = false;
        control.interactable = false;
        // Texts dim to half alpha when the control is disabled, except the one named lockMsg,
        // which keeps full alpha.
        Assert.Equal(0.5f, label.color.a);
        Assert.Equal(1f, lockMsg.color.a);
        Assert.False(icon.raycastTarget);
        Assert.False(go.GetComponent<Image>().raycastTarget);
        control.interactable = true;
        Assert.Equal(1f, label.color.a);
        Assert.True(icon.raycastTarget);
        Assert.True(go.GetComponent<Image>().raycastTarget);
        Assert.False(deco.raycastTarget);
    }

    [Fact]
    public void ASecondToggleClickWithinPointThreeSecondsAndARightClickAreDropped()
    {
        var toggle = Node("t", null, typeof(Image)).AddComponent<UIToggle>();
        // The first click turns the toggle on at time 0.
        Host.Pointer(toggle.gameObject, PointerEvent.Click);
        Assert.True(toggle.isOn);
        Host.Run(0.2f);
        // A click at 0.2 s falls inside the 0.3 s window and is dropped.
        Host.Pointer(toggle.gameObject, PointerEvent.Click);
        Assert.True(toggle.isOn);
        Host.Run(0.15f);
        // This click at 0.35 s is taken, even though it is only 0.15 s after the dropped one, so
        // the window counts from the last accepted click.
        Host.Pointer(toggle.gameObject, PointerEvent.Click);
        Assert.False(toggle.isOn);
        Host.Run(0.4f);
        // A right click is dropped even 0.4 s later, and the next left click is taken.
        Host.Pointer(toggle.gameObject, PointerEvent.Click, Data(0, PointerEventData.InputButton.Right));
        Assert.False(toggle.isOn);
        Host.Pointer(toggle.gameObject, PointerEvent.Click);
        Assert.True(toggle.isOn);
    }

    [Fact]
    public void GradientColoursFromBottomToTop()
    {
        var text = Node("t", null, typeof(Text)).GetComponent<Text>();
        text.font = new Font("f");
        text.fontSize = 10;
        ((RectTransform)text.transform).sizeDelta = new Vector2(100, 30);
        // Three lines in a 30-high rect give three glyph quads, with vertex y running from -15 at
        // the bottom to 15 at the top.
        text.text = "a\nb\nc";
        text.gameObject.AddComponent<Gradient>();
        Host.Frame();
        var verts = Stream(text);
        Assert.Equal(18, verts.Count);
        // Red grows linearly with height: (y + 15) / 30 × 255. For example, y = 5 gives 170, and
        // the bottom, y = -15, gives 0.
        Assert.All(verts, v => Assert.Equal((int)Math.Round((v.position.y + 15) / 30 * 255), (int)v.color.r));
        Assert.Contains(verts, v => v.color.r == 0);
        Assert.Contains(verts, v => v.color.r == 170);
    }

    [Fact]
    public void PolygonImageUsesTheSpritesOwnVertices()
    {
        var sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        // The sprite's own triangle is given in 100 by 100 pixel space, with indices 0, 2, 1.
        sprite.OverrideGeometry(new[] { new Vector2(0, 0), new Vector2(100, 0), new Vector2(50, 100) }, new ushort[] { 0, 2, 1 });
        var image = Node("p", null, typeof(Image), typeof(PolygonImage)).GetComponent<Image>();
        image.sprite = sprite;
        Host.Frame();
        var verts = Stream(image);
        Assert.Equal(3, verts.Count);
        // On the 200 by 200 Image the pixel points scale by 2 about the centre: (0,0) to
        // (-100,-100), (50,100) to (0,100), (100,0) to (100,-100). The index order sets the stream
        // order.
        Near(new Vector2(-100, -100), verts[0].position);
        Near(new Vector2(0, 100), verts[1].position);
        Near(new Vector2(100, -100), verts[2].position);
        // The top vertex samples the middle of the sprite's top edge.
        Assert.Equal(new Vector2(0.5f, 1), verts[1].uv0);
    }

    [Theory]
    [InlineData(true, 0f)]
    [InlineData(false, 0.8f)]
    public void RadarChartDrawsAQuadAndALinePerSpoke(bool isFill, float inner)
    {
        var go = Node("radar", null);
        var chart = go.AddComponent<UIRadarChart>();
        // There are four spokes on a 100 radius, so value 1 on spoke 0 lands at (100,0) and 0.5 on
        // spoke 1 at (0,50).
        chart.values = new[] { 1f, 0.5f, 0.5f, 1f };
        chart.isFill = isFill;
        var dot = Node("0", go.transform);
        Host.Frame();
        // 32 vertices are four spokes at 8 each: a 4-vertex quad from the inner ring to the value,
        // plus a 4-vertex line.
        Assert.Equal(32, chart.mesh.currentVertCount);
        Near(new Vector2(100, 0), Vert(chart, 0));
        // Filled, the quad starts at the centre. Unfilled, it starts at 0.8 of the value's
        // distance.
        Near(new Vector2(100 * inner, 0), Vert(chart, 1));
        Near(new Vector2(0, 50 * inner), Vert(chart, 2));
        Near(new Vector2(0, 50), Vert(chart, 3));
        // The line edge from (100,0) to (0,50) runs along (-100,50). Its perpendicular (1,2),
        // normalised and scaled by 0.5, gives the half width added to one side and taken from the
        // other.
        var side = new Vector2(1, 2).normalized * 0.5f;
        Near(new Vector2(100, 0) + side, Vert(chart, 4));
        Near(new Vector2(0, 50) - side, Vert(chart, 6));
        Near(new Vector2(100, 0), Vert(chart, 27));
        // Vertex 27 returns to spoke 0, closing the outline. The child named "0" is moved to spoke
        // 0's point.
        Near(new Vector2(100, 0), dot.transform.localPosition);
    }

    [Fact]
    public void SetRadarChartFillsTheSpokesFromALuaArrayOnTheScale()
    {
        var chart = Node("radar", null).AddComponent<UIRadarChart>();
        chart.values = new float[6];
        Lua["radar"] = chart.gameObject;
        Lua.DoString("LuaApi.SetRadarChart(radar, {1, 550, 5000, 0, 100, 1000})");
        // Each raw number is mapped onto 0 to 1. Here 5000 gives 1 and 0 gives 0.
        Assert.Equal(new[] { 0.625f, 0.25f, 1f, 0f, 0.75f, 0.5f }, chart.values);
        Host.Frame();
        // Spoke 0's 0.625 puts vertex 0 at 62.5 on the 100 radius.
        Near(new Vector2(62.5f, 0), Vert(chart, 0));
    }

    [Fact]
    public void Empty4RaycastDrawsNothingButIsTheObjectUnderThePointer()
    {
        Ui();
        Transform layer = PanelMgr.Instance.Parent.Find("Basis");
        Node("image", layer, typeof(Image));
        var hit = Node("hit", layer, typeof(Empty4Raycast)).GetComponent<Empty4Raycast>();
        Host.Frame();
        Assert.Equal(0, hit.mesh.currentVertCount);
        // The pointer is 50 px right of the screen centre, inside the 200-wide hit node. The
        // Empty4Raycast added after the Image is returned, although it draws no vertices.
        Input.mousePosition = new Vector3(Screen.width / 2f + 50, Screen.height / 2f);
        Lua.DoString("ui.hit = PanelMgr.Instance:GetRaycastObjList()");
        Assert.Same(hit.gameObject, Lua["ui.hit"]);
        // Near the screen corner nothing is under the pointer, and GetRaycastObjList returns null.
        Input.mousePosition = new Vector3(10, 10);
        Assert.Null(PanelMgr.Instance.GetRaycastObjList());
    }

    [Fact]
    public void SpriteGraphicRegistersWithItsRectMask2DAndLeavesIt()
    {
        var mask = Node("mask", null, typeof(RectMask2D));
        var go = Node("sg", mask.transform, typeof(SpriteGraphic));
        Host.Frame();
        var renderer = go.GetComponent<CanvasRenderer>();
        Assert.True(renderer.hasRectClipping);
        // SpriteGraphic takes its clip rect from the parent RectMask2D's canvasRect. Once the
        // component is destroyed the renderer no longer clips.
        Assert.Equal(mask.GetComponent<RectMask2D>().canvasRect, renderer.clipRect);
        UnityEngine.Object.Destroy(go.GetComponent<SpriteGraphic>());
        Host.Run(0.1f);
        Assert.False(renderer.hasRectClipping);
    }

    [Theory]
    [InlineData(2048, 1536, true, true)]
    [InlineData(2048, 1536, true, false)]
    [InlineData(1536, 2048, true, true)]
    [InlineData(1080, 1444, true, true)]
    [InlineData(1080, 1445, false, true)]
    [InlineData(750, 1334, false, true)]
    public void UIAdaptScalesAndMovesOnAFourByThreeScreenOnly(int width, int height, bool adapted, bool scaleModel)
    {
        Screen.width = width; Screen.height = height;
        var adapt = Prefab<UIAdapt>(new Vector2(100, 100), a =>
        {
            a.ipadScale = 0.8f; a.ScaleModel = scaleModel; a.ScaleOffset = new Vector2(0.5f, 0.7f);
            a.isSetPos = true; a.IpadPos = new Vector2(5, 6); a.SetOffsetMin = true; a.OffsetMin = new Vector2(-40, -30);
        });
        var rt = (RectTransform)adapt.transform;
        // Adapted screens use ipadScale on both axes when ScaleModel is set, or ScaleOffset per
        // axis when it is not. 1080 by 1444 still adapts but 1080 by 1445 does not, and 2048 by
        // 1536 adapts in either orientation.
        Assert.Equal(!adapted ? 1f : scaleModel ? 0.8f : 0.5f, rt.localScale.x);
        Assert.Equal(!adapted ? 1f : scaleModel ? 0.8f : 0.7f, rt.localScale.y);
        // The 100-square rect centred has offsets ±50. Adapting sets offsetMin to OffsetMin, and
        // shifts offsetMax by IpadPos: 50 + 5, 50 + 6.
        Assert.Equal(adapted ? new Vector2(-40, -30) : new Vector2(-50, -50), rt.offsetMin);
        Assert.Equal(adapted ? new Vector2(55, 56) : new Vector2(50, 50), rt.offsetMax);
    }

    [Theory]
    [InlineData(750, 1334, 750, 1334)]
    [InlineData(1536, 2048, 750, 1334)]
    [InlineData(1080, 2340, 913.61f, 1625)]
    public void UIBackGroundSizesToKeepSevenFiftyByThirteenThirtyFour(int width, int height, float w, float h)
    {
        Screen.width = width; Screen.height = height;
        var rt = (RectTransform)Prefab<UIBackGround>(new Vector2(10, 10)).transform;
        // The size keeps the 750 by 1334 shape on the canvas height. For 1080 by 2340 the height
        // is 1625, and 1625 × 750 / 1334 ≈ 913.61. A 1536 by 2048 screen is wider than that shape,
        // so it stays at 750 by 1334.
        Assert.Equal(w, rt.sizeDelta.x, 1);
        Assert.Equal(h, rt.sizeDelta.y, 1);
        Assert.Equal(Vector2.zero, rt.anchoredPosition);
    }

    class Rebuilds : BaseMeshEffect
    {
        public int Count;
        /// <summary>
        /// Each ModifyMesh call marks one rebuild of the Text's mesh, which is how the font test
        /// counts refreshes.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) => Count++;
    }

    [Fact]
    public void UIFontDirtyRefreshesTheTextsOfEachFontRebuiltInTheFrame()
    {
        Font rebuilt = new Font("a"), also = new Font("b"), other = new Font("c");
        var texts = new[] { rebuilt, also, other }.Select(f =>
        {
            var t = Node("t", null, typeof(Text), typeof(Rebuilds)).GetComponent<Text>();
            t.font = f; t.text = "hi";
            return t.GetComponent<Rebuilds>();
        }).ToArray();
        new GameObject("fonts").AddComponent<UIFontDirty>();
        Host.Frame();
        // The first frame builds every text, so the counts are zeroed before the fonts change.
        texts[0].Count = texts[1].Count = texts[2].Count = 0;
        rebuilt.RequestCharactersInTexture("xyz");
        also.RequestCharactersInTexture("xyz");
        Host.Frame();
        // Only texts whose font had characters requested this frame are rebuilt, once each. The
        // text on the third font is left alone.
        Assert.Equal(new[] { 1, 1, 0 }, texts.Select(t => t.Count));
    }

    [Theory]
    [InlineData(false, 1f)]
    [InlineData(true, 0f)]
    public void LogoFadesAfterPointSixSeconds(bool isBlack, float alpha)
    {
        var image = Node("logo", null, typeof(RawImage)).GetComponent<RawImage>();
        image.color = new Color(1, 1, 1, alpha);
        image.gameObject.AddComponent<Logo>().isBlack = isBlack;
        image.GetComponent<Logo>().rawImage = image;
        // Nothing changes in the first 0.5 s. By 0.8 s the alpha has moved, and after 10 s it has
        // reached the other end: 1 to 0 when isBlack is false, 0 to 1 when it is true.
        Host.Run(0.5f);
        Assert.Equal(alpha, image.color.a);
        Host.Run(0.3f);
        Assert.NotEqual(alpha, image.color.a);
        Host.Run(10f);
        Assert.Equal(1 - alpha, image.color.a, 1);
    }

    [Fact]
    public void MapDragDragsWithinItsLimitsAndGlidesToAStop()
    {
        var map = Prefab<MapDrag>(new Vector2(2000, 100)).gameObject;
        var rt = (RectTransform)map.transform;
        Host.Pointer(map, PointerEvent.Drag, Data(-300));
        Assert.Equal(-300f, rt.anchoredPosition.x);
        Host.Pointer(map, PointerEvent.Drag, Data(-2000));
        // A 2000-wide map against the 750 design width can move left at most 2000 − 750 = 1250,
        // and never right past 0.
        Assert.Equal(-1250f, rt.anchoredPosition.x);
        Host.Pointer(map, PointerEvent.Drag, Data(5000));
        Assert.Equal(0f, rt.anchoredPosition.x);
        Host.Pointer(map, PointerEvent.Drag, Data(-500));
        // From -500, the end-of-drag delta makes the map glide on and settle near -656 within 5 s.
        Host.Pointer(map, PointerEvent.EndDrag, Data(-10));
        Host.Run(5);
        Assert.InRange(rt.anchoredPosition.x, -657f, -655f);
        Host.Pointer(map, PointerEvent.EndDrag, Data(-10));
        Host.Frame();
        // A Down after the next end of drag stops any glide, so the position holds over a whole
        // second.
        Host.Pointer(map, PointerEvent.Down, Data());
        float x = rt.anchoredPosition.x;
        Host.Run(1);
        Assert.Equal(x, rt.anchoredPosition.x);
    }

    [Fact]
    public void AMapNoWiderThanTheDesignWidthDoesNotDrag()
    {
        var map = Prefab<MapDrag>(new Vector2(750, 100)).gameObject;
        Host.Pointer(map, PointerEvent.Drag, Data(-300));
        Host.Pointer(map, PointerEvent.EndDrag, Data(-10));
        Host.Run(1);
        // A map 750 wide has no room to move, so dragging and gliding leave it at 0.
        Assert.Equal(0f, ((RectTransform)map.transform).anchoredPosition.x);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CreateUIEffectPlaysTheSpritesThenDestroysTheImage(bool isUnload)
    {
        Ui();
        // The trailing false keeps the fx bundle loaded after the effect ends, and the default
        // unloads it.
        Lua.DoString("ui.fx = LuaApi.CreateUIEffect('fx', {x = 10, y = 20}, PanelLayer.Top" + (isUnload ? ")" : ", false)"));
        ((UIEffect)Eval("ui.fx")).SetScale(2);  // no wrap reaches SetScale from Lua
        Transform layer = PanelMgr.Instance.Parent.Find("Top");
        // The effect loads asynchronously, so its image appears in the Top layer some frames
        // later.
        Assert.True(Until(() => layer.childCount > 0));
        var image = layer.GetChild(0).GetComponent<Image>();
        Assert.Equal(new Vector2(10, 20), image.rectTransform.anchoredPosition);
        Assert.False(image.raycastTarget);
        var shown = new List<string>();
        // Each frame shows the next sprite at its own pixel size with the scale of 2 kept. The
        // loop is capped at 30 frames and stops once the image is destroyed after fx_2.
        for (int i = 0; i < 30 && image != null; i++)
        {
            shown.Add(image.sprite.name + ":" + image.rectTransform.sizeDelta.x + ":" + image.transform.localScale.x);
            Host.Frame();
        }
        Assert.True(image == null);
        Assert.Equal(new[] { "fx_0:32:2", "fx_1:64:2", "fx_2:16:2" }, shown);
        Assert.Equal(isUnload, ResourcesMgr.Instance.GetAssetBundleInfo("fx") == null);
    }
}
