/*
 * Exercises four scene components on simulated engine frames. They are a NavAgent walking to a way
 * point, the ChangeBattlePos formation swapped by mouse drags, CameraScale zoomed by pinches and
 * taps read through RInput, and PlayVideoEvent with its skip button and fading overlay. Helpers
 * build each component's object tree, publish the parts to Lua as globals, and drive input by
 * setting Input state. They then run Host frames, either one at a time or for a span of simulated
 * seconds. Dispose restores the screen size and the video length that tests change, so later tests
 * see 750x1334 and a length of 1.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The 3D scene helpers on the engine's frames: navigation, the battle formation, the camera zoom, the video.</summary>
public class SceneTests : GameTest
{
    public override void Dispose()
    {
        Screen.width = 750; Screen.height = 1334;
        MediaPlayerCtrl.Length = 1;
        base.Dispose();
    }

    // --- NavAgent: a walker, and a way point whose first child is where it heads first.
    static readonly Vector3 Stand = new Vector3(0, 0, 30);

    /// <summary>
    /// Places the point with its child at Stand; the walker starts at the origin, 30 m from the
    /// child. The three Lua callbacks work as follows: finish and arrive append to events in the
    /// order they fire, and the third counts calls in near, which stays nil if it never fires.
    /// </summary>
    NavAgent Walker(Vector3 point)
    {
        var p = new GameObject("point").transform; p.position = point;
        var c = new GameObject("stand").transform; c.SetParent(p); c.position = Stand;
        var agent = new GameObject("player").AddComponent<NavAgent>();
        Lua["agent"] = agent; Lua["point"] = p; Lua["child"] = c;
        Lua.DoString("events = {} near = nil agent:AddEvent(function() table.insert(events, 'finish') end, " +
            "function() table.insert(events, 'arrive') end, function() near = (near or 0) + 1 end)");
        return agent;
    }

    int Events => Convert.ToInt32(Eval("#events"));

    static float FromStand(NavAgent a) => Vector3.Distance(a.transform.position, Stand);

    [Fact]
    public void NavAgentWalksToThePointsChildThenToThePointAndFacesIt()
    {
        var point = new Vector3(-6, 0, 36);
        var agent = Walker(point);
        Lua.DoString("agent:Search(point, false)");
        Assert.True(Until(() => Eval("near") != null));
        // The first distance call comes at roughly 15 m from the child.
        Assert.InRange(FromStand(agent), 15f - 0.8f, 15f - 0.4f);  // checked before this frame's 0.4 m step
        Assert.True(Until(() => Events == 1));
        Assert.Equal("arrive", Eval("events[1]"));
        // At arrival the agent may be up to 0.2 + 12/30 = 0.6 m from the child.
        Assert.InRange(FromStand(agent), 0f, 0.2f + 12f / 30);
        Assert.True(Until(() => Events == 2));
        Assert.Equal("finish", Eval("events[2]"));
        // The agent then stands on the point and faces along (-1,0,1). That is the direction from
        // the child at (0,0,30) to the point at (-6,0,36). Its NavMeshAgent is disabled at the
        // end.
        Assert.InRange(Vector3.Distance(agent.transform.position, point), 0f, 0.01f);
        Assert.InRange(Vector3.Angle(agent.transform.forward, new Vector3(-1, 0, 1)), 0f, 1f);
        Assert.False(agent.GetComponent<NavMeshAgent>().enabled);
    }

    [Theory]
    [InlineData("agent:Search(point, true)", 6f, false)]   // a defence: arrives within 6, no distance calls
    [InlineData("agent:Search(point, child)", 12f, true)]  // an NPC: arrives within 12
    public void NavAgentArrivesEarlyForADefenceOrAnNpcAndStillFacesFromTheChild(string search, float within, bool distanceCalls)
    {
        // The point lies 6 m along +x from the child, so the facing asserted below is straight +x
        // whichever way the walk came in.
        var agent = Walker(new Vector3(6, 0, 30));
        Lua.DoString(search);
        Assert.True(Until(() => Events == 1));
        Assert.Equal("arrive", Eval("events[1]"));
        // Arrive fires between within-1 and within metres from the child; for a defence that is 5
        // to 6 m.
        Assert.InRange(FromStand(agent), within - 1, within);
        Assert.True(Until(() => Events == 2));
        // It came in at a slant, yet it ends facing from the child toward the point (+x).
        Assert.InRange(Vector3.Angle(agent.transform.forward, Vector3.right), 0f, 1f);
        // near is set only if the distance callback fired at least once.
        Assert.Equal(distanceCalls, Eval("near") != null);
    }

    [Fact]
    public void NavAgentSearchPosFinishesAtOneStopAtTheSpeedSetAgentGives()
    {
        var agent = Walker(new Vector3(6, 0, 30));
        Lua["to"] = new Vector3(0, 0, 6);
        // An earlier search for the point is dropped; its target must not turn the agent at the end.
        Lua.DoString("agent:Search(point, false) agent:StopSearch() agent:SetAgent(1, 0.3, 3) agent:SearchPos(to)");
        // After one simulated second the agent is about 3 m along +z, half way to (0,0,6), so it
        // walks at about 3 m/s.
        Host.Run(1);
        Assert.InRange(agent.transform.position.z, 2.9f, 3.1f);
        Assert.True(Until(() => Events == 1));
        Assert.Equal("finish", Eval("events[1]"));
        // It stops on the target within a centimetre and still faces +z, its walking direction.
        Assert.InRange(agent.transform.position.z, 5.99f, 6.01f);
        Assert.InRange(Vector3.Angle(agent.transform.forward, Vector3.forward), 0f, 1f);
    }

    [Fact]
    public void NavAgentStopSearchStopsTheWalkAndItsCallbacks()
    {
        // Point and child both sit at Stand. The walk is stopped after 0.2 s, and over two more
        // seconds neither the position nor any callback may change.
        var agent = Walker(Stand);
        Lua.DoString("agent:Search(point, false)");
        Host.Run(0.2f);
        Lua.DoString("agent:StopSearch()");
        var at = agent.transform.position;
        Host.Run(2);
        Assert.Equal(at, agent.transform.position);
        Assert.Equal(0, Events);
        Assert.Null(Eval("near"));
    }

    // --- ChangeBattlePos: three slots (a hero holder and a hero-sized trigger box each) and two cameras.
    static readonly float[] SlotY = { 1.28f, 0.24f, -0.8f };

    /// <summary>
    /// Builds three slots at x = -2, 0 and 2, at the heights in SlotY, with scales 0.5, 0.55 and
    /// 0.6. Each slot has an empty holder named -1 as its first child and a trigger box raised 1.66
    /// above it; the main camera sits 10 back. One frame runs before the formation is used, and
    /// OnChange stores its argument in the Lua global changed.
    /// </summary>
    ChangeBattlePos Formation()
    {
        var root = new GameObject("ChangeBattlePos");
        for (int i = 0; i < 3; i++)
        {
            var slot = new GameObject(i.ToString()).transform;
            slot.SetParent(root.transform);
            slot.localPosition = new Vector3(2 * i - 2, SlotY[i], 0);
            slot.localScale = Vector3.one * (0.5f + 0.05f * i);
            new GameObject("-1").transform.SetParent(slot, false);
            var box = new GameObject("collider", typeof(Rigidbody), typeof(PosCollider)).transform;
            box.SetParent(slot, false);
            box.localPosition = new Vector3(0, 1.66f, 0);
            box.localScale = new Vector3(1.2f, 3.32f, 1);
        }
        new GameObject("Camera", typeof(Camera)).transform.SetParent(root.transform, false);
        root.transform.Find("Camera").localPosition = new Vector3(0, 0, -10);
        new GameObject("RenderCamera", typeof(Camera)).transform.SetParent(root.transform, false);
        var formation = root.AddComponent<ChangeBattlePos>();
        Lua["formation"] = formation;
        Lua.DoString("changed = nil formation.OnChange = function(s) changed = s end");
        Host.Frame();
        return formation;
    }

    static Transform Slot(ChangeBattlePos f, int child) => f.transform.GetChild(child);

    // The mouse over the middle of a slot's box.
    static void MouseOn(ChangeBattlePos f, int child)
    {
        var cam = f.transform.Find("Camera").GetComponent<Camera>();
        // Projects the centre of the slot's box through the main camera, so the mouse lands on
        // that box wherever the slot now is.
        Vector3 p = cam.WorldToScreenPoint(Slot(f, child).Find("collider").position);
        Input.mousePosition = new Vector3(p.x, p.y);
    }

    /// <summary>
    /// Sets the left button and runs one frame, so a press and a release are each seen in a frame
    /// of their own.
    /// </summary>
    static void Mouse(bool pressed) { Input.SetMouseButton(0, pressed); Host.Frame(); }

    [Fact]
    public void ChangeBattlePosSwapsTwoSlotsByDragAndSendsTheNewOrder()
    {
        var f = Formation();
        var hero = new GameObject("hero");
        Lua["hero"] = hero;
        // The hero goes into slot 0's holder; the two nil calls leave the other slots without an
        // object.
        Lua.DoString("formation:SetBattleObj(hero, 0, 0) formation:SetBattleObj(nil, 1, 1) formation:SetBattleObj(nil, 2, 2)");
        Assert.Same(Slot(f, 0).GetChild(0), hero.transform.parent);
        MouseOn(f, 0); Mouse(true);
        MouseOn(f, 1); Host.Frame();
        // Holding the button over another slot sends nothing; the swap happens only on release.
        Assert.Null(Eval("changed"));
        Mouse(false);
        // Slot names follow the places, so the sent string gives each slot's new place in child
        // order. Dragged child 0 now holds place 1, and child 1 holds place 0.
        Assert.Equal("1|0|2", Eval("changed"));
        // The dragged slot took the middle place, the other one its place; each scaled for its height.
        Assert.Equal("1", Slot(f, 0).name);
        Assert.Equal(new Vector3(0, 0.24f, 0), Slot(f, 0).position);
        Assert.Equal(0.55f, Slot(f, 0).localScale.x, 3);
        Assert.Equal("0", Slot(f, 1).name);
        Assert.Equal(new Vector3(-2, 1.28f, 0), Slot(f, 1).position);
        Assert.Equal(0.5f, Slot(f, 1).localScale.x, 3);
    }

    [Fact]
    public void ChangeBattlePosScalesWithHeightWhileDraggingAndAReleaseWithoutASwapSendsNothing()
    {
        var f = Formation();
        Input.mousePosition = new Vector3(700, 1300); Mouse(true);   // a press on no slot drags nothing
        Input.mousePosition = new Vector3(100, 100); Host.Frame(); Mouse(false);
        // The stray drag moved no slot.
        for (int i = 0; i < 3; i++) Assert.Equal(new Vector3(2 * i - 2, SlotY[i], 0), Slot(f, i).position);
        MouseOn(f, 0); Mouse(true);
        // Dragging slot 0 to the screen's bottom scales it to 0.6 and to the top to 0.5. This is
        // the same range the slots span from the lowest place to the highest.
        Input.mousePosition = new Vector3(Input.mousePosition.x, 0); Host.Frame();
        Assert.Equal(0.6f, Slot(f, 0).localScale.x, 3);
        Input.mousePosition = new Vector3(Input.mousePosition.x, Screen.height); Host.Frame();
        Assert.Equal(0.5f, Slot(f, 0).localScale.x, 3);
        Mouse(false);
        // Released over no slot, the slot goes back to its place and name, and no change is sent.
        Assert.Equal(new Vector3(-2, 1.28f, 0), Slot(f, 0).position);
        Assert.Equal("0", Slot(f, 0).name);
        Assert.Null(Eval("changed"));
    }

    [Fact]
    public void ChangeBattlePosMakesItsRenderTextureAndDestroysItWithItself()
    {
        var f = Formation();
        // GetTexture returns a 1024-wide texture that is also the render camera's target. After
        // the formation is destroyed and two frames run, the texture compares equal to null.
        var tex = (RenderTexture)Eval("formation:GetTexture()");
        Assert.Equal(1024, tex.width);
        Assert.Same(tex, f.transform.Find("RenderCamera").GetComponent<Camera>().targetTexture);
        UnityEngine.Object.Destroy(f.gameObject);
        Host.Frame(); Host.Frame();
        Assert.True(tex == null);
    }

    // --- CameraScale and RInput: the camera of a 3D scene under the game's UI root.
    CameraScale Zoom()
    {
        RFramework.RCoroutine.Temporary.AddComponent<PanelMgr>();
        var cam = new GameObject("MainCamera", typeof(Camera)).GetComponent<Camera>();
        // 75 is the starting field of view, and the value a double tap or Reset brings back.
        cam.fieldOfView = 75;
        var zoom = cam.gameObject.AddComponent<CameraScale>();
        Lua["zoom"] = zoom;
        Host.Frame();
        return zoom;
    }

    static float Fov(CameraScale z) => z.GetComponent<Camera>().fieldOfView;

    // Each finger moves `spread` px outward (inward if negative) per frame.
    static void Pinch(float spread)
    {
        // Two fingers 150 px apart at y 600 move apart by spread each, so their gap is 150 +
        // 2*spread; a negative spread pinches in.
        Input.touches = new[] {
            new Touch { fingerId = 0, position = new Vector2(300 - spread, 600), deltaPosition = new Vector2(-spread, 0), phase = TouchPhase.Moved },
            new Touch { fingerId = 1, position = new Vector2(450 + spread, 600), deltaPosition = new Vector2(spread, 0), phase = TouchPhase.Moved } };
    }

    /// <summary>
    /// With no touches for a second, the view settles back inside 45..90 after overshooting to 35
    /// or 100 during a pinch.
    /// </summary>
    static void Lift() { Input.touches = new Touch[0]; Host.Run(1); }

    static void Tap(int framesAfter)
    {
        // One Began touch for a single frame, then framesAfter empty frames. At 1/30 s a frame,
        // Tap(15) puts the next tap 16 frames, about 0.53 s, later.
        Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(375, 667), phase = TouchPhase.Began } };
        Host.Frame();
        Input.touches = new Touch[0];
        for (int i = 0; i < framesAfter; i++) Host.Frame();
    }

    // A double tap ends RInput's sequence; a held touch after it clears its per-frame answer.
    static void Hold()
    {
        Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(375, 667), phase = TouchPhase.Stationary } };
        Host.Frame();
        Input.touches = new Touch[0];
    }

    [Fact]
    public void CameraScalePinchZoomsWithinItsLimitsAndADoubleTapResets()
    {
        var zoom = Zoom();
        Pinch(75); Host.Run(1);
        // Pinching out by 75 px per finger gives RInput.Scale 0.2 and narrows the view to 35 while
        // the fingers stay down. Once they lift it settles at 45; pinching in reaches 100 and
        // settles at 90.
        Assert.Equal(0.2, (double)Eval("RInput.Scale"), 4);
        Assert.InRange(Fov(zoom), 35f, 35.01f);
        Lift();
        Assert.InRange(Fov(zoom), 44.99f, 45.01f);
        Pinch(-60); Host.Run(1);
        Assert.InRange(Fov(zoom), 99.99f, 100f);
        Lift();
        Assert.InRange(Fov(zoom), 89.99f, 90.01f);
        // Tap(3) then Tap(0) are two taps 4 frames, about 0.13 s, apart.
        Tap(3); Tap(0); Hold(); Host.Run(1);
        Assert.InRange(Fov(zoom), 74.99f, 75.01f);
    }

    [Fact]
    public void CameraScaleResetsOnlyOnASecondTapWithin0_3Seconds()
    {
        var zoom = Zoom();
        Lua.DoString("zoom:SetFieldOfView(60)");
        Host.Run(1);
        Tap(15); Tap(3);   // 0.53 s apart
        Assert.InRange(Fov(zoom), 59.99f, 60.01f);
        Tap(0); Hold(); Host.Run(1);   // 0.13 s after the last
        Assert.InRange(Fov(zoom), 74.99f, 75.01f);
    }

    [Fact]
    public void CameraScaleIgnoresATouchOverTheUI()
    {
        var zoom = Zoom();
        // With finger 0 marked as over a UI object the pinch leaves the view at 75. Once cleared,
        // the same held touches narrow it to 35.
        EventSystem.current.SetPointerOverGameObject(0, true);
        Pinch(75); Host.Run(1);
        Assert.Equal(75f, Fov(zoom));
        EventSystem.current.SetPointerOverGameObject(0, false);
        Host.Run(1);
        Assert.InRange(Fov(zoom), 35f, 35.01f);
    }

    [Theory]
    [InlineData(30, 45)]
    [InlineData(120, 90)]
    [InlineData(50, 50)]
    public void CameraScaleSetFieldOfViewClampsAndResetGoesBackTo75(float set, float fov)
    {
        var zoom = Zoom();
        // SetFieldOfView keeps the view within 45..90: 30 gives 45, 120 gives 90, and 50 stays 50.
        Lua.DoString("zoom:SetFieldOfView(" + set + ")");
        Host.Run(1);
        Assert.InRange(Fov(zoom), fov - 0.01f, fov + 0.01f);
        Lua.DoString("zoom:Reset()");
        Host.Run(1);
        Assert.InRange(Fov(zoom), 74.99f, 75.01f);
    }

    // --- PlayVideoEvent: the video object with its player as a child, over the game's UI root.
    int finished;

    /// <summary>
    /// Builds the video object with a MediaPlayerCtrl child playing intro.mp4 from the data folder.
    /// With fileExists false the file is absent, which the error test uses to make the player fail.
    /// OnPlayFinish counts into finished.
    /// </summary>
    PlayVideoEvent Video(bool fileExists)
    {
        RFramework.RCoroutine.Temporary.AddComponent<PanelMgr>();
        Directory.CreateDirectory(DataDir);
        string file = Path.Combine(DataDir, "intro.mp4");
        if (fileExists) File.WriteAllBytes(file, new byte[16]);
        var video = new GameObject("PlayVideo").AddComponent<PlayVideoEvent>();
        var player = new GameObject("Video").AddComponent<MediaPlayerCtrl>();
        player.FileName = file;
        player.transform.SetParent(video.transform);
        video.OnPlayFinish = () => finished++;
        return video;
    }

    static Image Overlay() => GameObject.Find("AlphaAnim")?.GetComponent<Image>();

    [Fact]
    public void PlayVideoEventEndsWithTheVideoFadingTheOverlayAndGoes()
    {
        var video = Video(true);
        // With length 1 the video has not finished at 0.9 s, and it finishes within one second
        // more.
        Host.Run(0.9f);
        Assert.Equal(0, finished);
        Assert.True(Until(() => finished == 1, 1));
        Host.Frame();
        // One frame after finishing the video object is gone. An AlphaAnim image under Top covers
        // the canvas and fades from near opaque to removed in about 1.1 s.
        Assert.True(video == null);
        Assert.Equal("Top", Overlay().transform.parent.name);
        Assert.Equal(new Vector2(750, 1334), Overlay().rectTransform.sizeDelta);  // the whole canvas
        Assert.InRange(Overlay().color.a, 0.9f, 1f);
        Host.Run(0.5f);
        Assert.InRange(Overlay().color.a, 0.3f, 0.6f);
        Host.Run(0.6f);
        Assert.Null(Overlay());
        Assert.Equal(1, finished);
    }

    [Theory]
    [InlineData(false)]  // the video errs
    [InlineData(true)]   // the video errs in the frame the skip button is clicked
    public void PlayVideoEventEndsOnceOnAnError(bool clickToo)
    {
        // The mouse sits near the bottom right, over the skip button. With clickToo the press
        // falls in the same frame the missing file makes the video fail; it must still finish once
        // and leave a single overlay.
        Input.mousePosition = new Vector3(700, 50);
        if (clickToo) Mouse(true);
        var video = Video(false);
        Input.SetMouseButton(0, false);
        Host.Frame();
        Assert.True(video == null);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Image>(), i => i.name == "AlphaAnim");
        Host.Run(2);
        Assert.Equal(1, finished);
    }

    [Theory]
    [InlineData(750, 1334, 611, 79, true)]     // the 120x60 button, 20 px in from the corner
    [InlineData(750, 1334, 609, 50, false)]
    [InlineData(750, 1334, 700, 19, false)]
    [InlineData(1080, 1920, 1059, 105, true)]  // scaled by min(1080/750, 1920/1334)
    [InlineData(1080, 1920, 1061, 50, false)]
    [InlineData(1334, 750, 1250, 50, true)]    // landscape: scaled by the height's 0.56
    [InlineData(1334, 750, 1240, 50, false)]
    public void PlayVideoEventSkipButtonSitsBottomRightScaledToTheScreen(int width, int height, float x, float y, bool skips)
    {
        // Length 100 keeps the video from ending by itself, so only the skip button can finish it.
        // As the rows imply, the 20 px margin stays fixed while the 120x60 size is scaled. At
        // 1080x1920 (factor about 1.44) the button spans x 887 to 1060 and y 20 to 106. At
        // 1334x750 it spans x 1246 to 1314.
        Screen.width = width; Screen.height = height;
        MediaPlayerCtrl.Length = 100;
        var video = Video(true);
        Host.Frame();
        Input.mousePosition = new Vector3(x, y);
        // Press and release take a frame each, and one more frame lets the skip take effect before
        // the checks.
        Mouse(true); Mouse(false); Host.Frame();
        Assert.Equal(skips ? 1 : 0, finished);
        Assert.Equal(skips, video == null);
    }
}
