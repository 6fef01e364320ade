/*
 * Exposes a fixed set of C# types and delegate constructors to a Lua state. Bind opens a nested
 * chain of Lua modules, has each per-type wrap class register itself into whichever module is
 * open, and registers the static functions below under delegate names. Lua code calls those
 * functions to turn a Lua function, optionally paired with a table, into a typed C# delegate that
 * can then be handed to C# events and APIs. Each function reads its arguments from the Lua stack,
 * builds the delegate through DelegateFactory, pushes it back as one result, and turns a managed
 * exception into a Lua error. Lua can only find these names after Bind has run on that state.
 */
using System;
using System.Reflection;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds no state: every member is static. Bind is the only public entry point, and the other
/// methods are reached only through the function entries Bind creates, so the signature of each
/// must stay `int (IntPtr)` to match LuaCSFunction.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Registers every binding into L in one pass. Registration always targets the innermost module
    /// opened by BeginModule and not yet closed by EndModule, so where a line sits between those
    /// calls decides the Lua path of what it registers. Moving a Register or RegFunction line
    /// across a BeginModule or EndModule changes that path.
    /// </summary>
    public static void Bind(LuaState L)
    {
        // Captures the start time in seconds so the log line at the end can report how long the
        // whole registration took.
        float t = Time.realtimeSinceStartup;
        // Opens the outermost, unnamed module. Its matching close is the last EndModule in this
        // method. Wraps registered before the DG block therefore sit at that outer level rather
        // than under any named prefix.
        L.BeginModule(null);
        // Each Register call adds one C# type's members to the currently open module. A type left
        // out of this list cannot be reached by name from Lua through this binder, even if its
        // wrap class exists.
        LuaInterface_DebuggerWrap.Register(L);
        RDebugWrap.Register(L);
        System_Collections_Generic_Queue_stringWrap.Register(L);
        LuaHelperWrap.Register(L);
        LuaBehaviourWrap.Register(L);
        PanelMgrWrap.Register(L);
        ResourcesMgrWrap.Register(L);
        SoundMgrWrap.Register(L);
        PanelLayerWrap.Register(L);
        EventTriggerListenerWrap.Register(L);
        InlieTextWrap.Register(L);
        RInputWrap.Register(L);
        EventDelegateWrap.Register(L);
        LuaApiWrap.Register(L);
        DragListenerWrap.Register(L);
        SocketMgrWrap.Register(L);
        UIAnimationTypeWrap.Register(L);
        EffectEventWrap.Register(L);
        NativeApiWrap.Register(L);
        TimerMgrWrap.Register(L);
        NavAgentWrap.Register(L);
        ObjectPoolMgrWrap.Register(L);
        LuaConfigWrap.Register(L);
        ChatMessageWrap.Register(L);
        ChatMgrWrap.Register(L);
        ChannelMessageWrap.Register(L);
        GameMgrWrap.Register(L);
        LoadingAssetsWrap.Register(L);
        UIDepthWrap.Register(L);
        QuickMgrWrap.Register(L);
        ServerConfigWrap.Register(L);
        StatisticalMgrWrap.Register(L);
        DM_MainTypeWrap.Register(L);
        CameraScaleWrap.Register(L);
        SDKConfigWrap.Register(L);
        ShareMgrWrap.Register(L);
        IAPMgrWrap.Register(L);
        IappPayMgrWrap.Register(L);
        ChangeBattlePosWrap.Register(L);
        BuglyMgrWrap.Register(L);
        TDGAAccountWrap.Register(L);
        TalkingDataMgrWrap.Register(L);
        RobotSocketMgrWrap.Register(L);
        SdkEngineScriptWrap.Register(L);
        // These two wraps take their names from generic singleton bases and are registered at the
        // outer level, next to the concrete managers above them.
        RMonoSingleton_TimerMgrWrap.Register(L);
        RSingleton_StatisticalMgrWrap.Register(L);
        // Opens DG and then Tweening inside it, so the nine wraps that follow and the
        // TweenCallback function land under DG.Tweening.
        L.BeginModule("DG");
        L.BeginModule("Tweening");
        DG_Tweening_EaseWrap.Register(L);
        DG_Tweening_DOTweenWrap.Register(L);
        DG_Tweening_TweenWrap.Register(L);
        DG_Tweening_SequenceWrap.Register(L);
        DG_Tweening_TweenerWrap.Register(L);
        DG_Tweening_LoopTypeWrap.Register(L);
        DG_Tweening_PathModeWrap.Register(L);
        DG_Tweening_PathTypeWrap.Register(L);
        DG_Tweening_RotateModeWrap.Register(L);
        // Registered after the Tweening wraps and before Core opens, so Lua reaches it as
        // DG.Tweening.TweenCallback. The name string is what Lua sees; the method reference is the
        // C# entry point that runs when Lua calls it.
        L.RegFunction("TweenCallback", new LuaCSFunction(DG_Tweening_TweenCallback));
        // Opens Core inside DG.Tweening. The 28 functions below form 14 getter/setter pairs, one
        // pair per value type DOTween can animate through these delegates: float, double, int,
        // uint, long, ulong, string, Vector2, Vector3, Vector4, Quaternion, Color, Rect and
        // RectOffset.
        L.BeginModule("Core");
        L.RegFunction("DOGetter_float", new LuaCSFunction(DG_Tweening_Core_DOGetter_float));
        L.RegFunction("DOSetter_float", new LuaCSFunction(DG_Tweening_Core_DOSetter_float));
        L.RegFunction("DOGetter_double", new LuaCSFunction(DG_Tweening_Core_DOGetter_double));
        L.RegFunction("DOSetter_double", new LuaCSFunction(DG_Tweening_Core_DOSetter_double));
        L.RegFunction("DOGetter_int", new LuaCSFunction(DG_Tweening_Core_DOGetter_int));
        L.RegFunction("DOSetter_int", new LuaCSFunction(DG_Tweening_Core_DOSetter_int));
        L.RegFunction("DOGetter_uint", new LuaCSFunction(DG_Tweening_Core_DOGetter_uint));
        L.RegFunction("DOSetter_uint", new LuaCSFunction(DG_Tweening_Core_DOSetter_uint));
        L.RegFunction("DOGetter_long", new LuaCSFunction(DG_Tweening_Core_DOGetter_long));
        L.RegFunction("DOSetter_long", new LuaCSFunction(DG_Tweening_Core_DOSetter_long));
        L.RegFunction("DOGetter_ulong", new LuaCSFunction(DG_Tweening_Core_DOGetter_ulong));
        L.RegFunction("DOSetter_ulong", new LuaCSFunction(DG_Tweening_Core_DOSetter_ulong));
        L.RegFunction("DOGetter_string", new LuaCSFunction(DG_Tweening_Core_DOGetter_string));
        L.RegFunction("DOSetter_string", new LuaCSFunction(DG_Tweening_Core_DOSetter_string));
        L.RegFunction("DOGetter_UnityEngine_Vector2", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Vector2));
        L.RegFunction("DOSetter_UnityEngine_Vector2", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Vector2));
        L.RegFunction("DOGetter_UnityEngine_Vector3", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Vector3));
        L.RegFunction("DOSetter_UnityEngine_Vector3", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Vector3));
        L.RegFunction("DOGetter_UnityEngine_Vector4", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Vector4));
        L.RegFunction("DOSetter_UnityEngine_Vector4", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Vector4));
        L.RegFunction("DOGetter_UnityEngine_Quaternion", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Quaternion));
        L.RegFunction("DOSetter_UnityEngine_Quaternion", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Quaternion));
        L.RegFunction("DOGetter_UnityEngine_Color", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Color));
        L.RegFunction("DOSetter_UnityEngine_Color", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Color));
        L.RegFunction("DOGetter_UnityEngine_Rect", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_Rect));
        L.RegFunction("DOSetter_UnityEngine_Rect", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_Rect));
        L.RegFunction("DOGetter_UnityEngine_RectOffset", new LuaCSFunction(DG_Tweening_Core_DOGetter_UnityEngine_RectOffset));
        L.RegFunction("DOSetter_UnityEngine_RectOffset", new LuaCSFunction(DG_Tweening_Core_DOSetter_UnityEngine_RectOffset));
        // Three closes in a row unwind Core, then Tweening, then DG, returning to the outer
        // module. Removing one would leave UnityEngine and everything after it nested inside
        // DG.Tweening.
        L.EndModule();
        L.EndModule();
        L.EndModule();
        // Opens UnityEngine under the outer module. The Unity types registered next sit directly
        // under it, and nested modules for UI, Events and others follow before it closes.
        L.BeginModule("UnityEngine");
        UnityEngine_ComponentWrap.Register(L);
        UnityEngine_TransformWrap.Register(L);
        UnityEngine_LightWrap.Register(L);
        UnityEngine_RigidbodyWrap.Register(L);
        UnityEngine_CameraWrap.Register(L);
        UnityEngine_AudioSourceWrap.Register(L);
        UnityEngine_RectTransformWrap.Register(L);
        UnityEngine_CanvasGroupWrap.Register(L);
        UnityEngine_MaterialWrap.Register(L);
        UnityEngine_BehaviourWrap.Register(L);
        UnityEngine_MonoBehaviourWrap.Register(L);
        UnityEngine_GameObjectWrap.Register(L);
        UnityEngine_ApplicationWrap.Register(L);
        UnityEngine_TimeWrap.Register(L);
        UnityEngine_TextureWrap.Register(L);
        UnityEngine_RendererWrap.Register(L);
        UnityEngine_ScreenWrap.Register(L);
        UnityEngine_AsyncOperationWrap.Register(L);
        UnityEngine_AnimatorWrap.Register(L);
        UnityEngine_RuntimeAnimatorControllerWrap.Register(L);
        UnityEngine_AnimationClipWrap.Register(L);
        UnityEngine_AnimationStateWrap.Register(L);
        UnityEngine_SpaceWrap.Register(L);
        UnityEngine_AnimationWrap.Register(L);
        UnityEngine_WrapModeWrap.Register(L);
        UnityEngine_RenderSettingsWrap.Register(L);
        UnityEngine_RenderTextureWrap.Register(L);
        UnityEngine_RenderTextureFormatWrap.Register(L);
        UnityEngine_FontWrap.Register(L);
        UnityEngine_RectWrap.Register(L);
        UnityEngine_SpriteWrap.Register(L);
        UnityEngine_ResourcesWrap.Register(L);
        UnityEngine_RectOffsetWrap.Register(L);
        UnityEngine_TextAnchorWrap.Register(L);
        UnityEngine_MotionWrap.Register(L);
        UnityEngine_TrackedReferenceWrap.Register(L);
        // Opens UI inside UnityEngine for the uGUI component wraps. Graphic, MaskableGraphic,
        // Selectable and LayoutGroup are registered alongside the concrete components that derive
        // from them.
        L.BeginModule("UI");
        UnityEngine_UI_ImageWrap.Register(L);
        UnityEngine_UI_GraphicWrap.Register(L);
        UnityEngine_UI_TextWrap.Register(L);
        UnityEngine_UI_ButtonWrap.Register(L);
        UnityEngine_UI_RawImageWrap.Register(L);
        UnityEngine_UI_ToggleWrap.Register(L);
        UnityEngine_UI_InputFieldWrap.Register(L);
        UnityEngine_UI_ScrollRectWrap.Register(L);
        UnityEngine_UI_GridLayoutGroupWrap.Register(L);
        UnityEngine_UI_SliderWrap.Register(L);
        UnityEngine_UI_DropdownWrap.Register(L);
        UnityEngine_UI_MaskableGraphicWrap.Register(L);
        UnityEngine_UI_SelectableWrap.Register(L);
        UnityEngine_UI_LayoutGroupWrap.Register(L);
        // A module named after a UI class holds that class's nested C# types, mirroring the C#
        // nesting. Button.ButtonClickedEvent is registered here, inside a module named Button
        // within UI.
        L.BeginModule("Button");
        UnityEngine_UI_Button_ButtonClickedEventWrap.Register(L);
        L.EndModule();
        // GridLayoutGroup gets its own module for its three nested enums: Corner, Axis and
        // Constraint.
        L.BeginModule("GridLayoutGroup");
        UnityEngine_UI_GridLayoutGroup_CornerWrap.Register(L);
        UnityEngine_UI_GridLayoutGroup_AxisWrap.Register(L);
        UnityEngine_UI_GridLayoutGroup_ConstraintWrap.Register(L);
        L.EndModule();
        L.BeginModule("Slider");
        UnityEngine_UI_Slider_SliderEventWrap.Register(L);
        L.EndModule();
        L.BeginModule("Dropdown");
        UnityEngine_UI_Dropdown_OptionDataWrap.Register(L);
        L.EndModule();
        L.BeginModule("Toggle");
        UnityEngine_UI_Toggle_ToggleEventWrap.Register(L);
        L.EndModule();
        // InputField's module holds only a delegate constructor, no wrap class. Lua reaches it as
        // UnityEngine.UI.InputField.OnValidateInput.
        L.BeginModule("InputField");
        L.RegFunction("OnValidateInput", new LuaCSFunction(UnityEngine_UI_InputField_OnValidateInput));
        L.EndModule();
        // Closes UI. The Events module that follows is therefore a sibling of UI under
        // UnityEngine, not a child of it.
        L.EndModule();
        // Registers UnityEvent wraps for the generic argument types used by the UI components
        // above: Vector2 for scroll rects, string for input fields, float for sliders and bool for
        // toggles. The UnityAction constructors registered after them let Lua build listeners for
        // those events.
        L.BeginModule("Events");
        UnityEngine_Events_UnityEvent_UnityEngine_Vector2Wrap.Register(L);
        UnityEngine_Events_UnityEvent_stringWrap.Register(L);
        UnityEngine_Events_UnityEventWrap.Register(L);
        UnityEngine_Events_UnityEventBaseWrap.Register(L);
        UnityEngine_Events_UnityEvent_floatWrap.Register(L);
        UnityEngine_Events_UnityEvent_boolWrap.Register(L);
        // These five names live in UnityEngine.Events. Each one pairs with a UnityEvent wrap
        // registered just above, by argument type, except the non-generic UnityAction, which pairs
        // with the plain UnityEvent.
        L.RegFunction("UnityAction", new LuaCSFunction(UnityEngine_Events_UnityAction));
        L.RegFunction("UnityAction_float", new LuaCSFunction(UnityEngine_Events_UnityAction_float));
        L.RegFunction("UnityAction_UnityEngine_Vector2", new LuaCSFunction(UnityEngine_Events_UnityAction_UnityEngine_Vector2));
        L.RegFunction("UnityAction_string", new LuaCSFunction(UnityEngine_Events_UnityAction_string));
        L.RegFunction("UnityAction_bool", new LuaCSFunction(UnityEngine_Events_UnityAction_bool));
        L.EndModule();
        L.BeginModule("EventSystems");
        UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
        L.EndModule();
        // Two nested opens and two closes. DirectorPlayer ends up under
        // UnityEngine.Experimental.Director, and control returns to UnityEngine afterwards.
        L.BeginModule("Experimental");
        L.BeginModule("Director");
        UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
        L.EndModule();
        L.EndModule();
        // Camera, RectTransform, Application and Font each get a module holding only the delegate
        // types nested in those Unity classes. The class wraps themselves were registered earlier
        // in the UnityEngine block.
        L.BeginModule("Camera");
        L.RegFunction("CameraCallback", new LuaCSFunction(UnityEngine_Camera_CameraCallback));
        L.EndModule();
        L.BeginModule("RectTransform");
        L.RegFunction("ReapplyDrivenProperties", new LuaCSFunction(UnityEngine_RectTransform_ReapplyDrivenProperties));
        L.EndModule();
        L.BeginModule("Application");
        L.RegFunction("LogCallback", new LuaCSFunction(UnityEngine_Application_LogCallback));
        L.RegFunction("AdvertisingIdentifierCallback", new LuaCSFunction(UnityEngine_Application_AdvertisingIdentifierCallback));
        L.EndModule();
        L.BeginModule("Font");
        L.RegFunction("FontTextureRebuildCallback", new LuaCSFunction(UnityEngine_Font_FontTextureRebuildCallback));
        L.EndModule();
        // Closes UnityEngine and returns to the outer module, where quicksdk, System and the
        // project delegate modules are opened next.
        L.EndModule();
        L.BeginModule("quicksdk");
        quicksdk_QuickSDKListenerWrap.Register(L);
        L.EndModule();
        // Opens System with Reflection nested inside it. The six Action variants are registered
        // directly in System, and MemberFilter and TypeFilter under System.Reflection.
        L.BeginModule("System");
        L.RegFunction("Action", new LuaCSFunction(System_Action));
        L.RegFunction("Action_UnityEngine_Font", new LuaCSFunction(System_Action_UnityEngine_Font));
        L.RegFunction("Action_bool", new LuaCSFunction(System_Action_bool));
        L.RegFunction("Action_int_string", new LuaCSFunction(System_Action_int_string));
        L.RegFunction("Action_int", new LuaCSFunction(System_Action_int));
        L.RegFunction("Action_string", new LuaCSFunction(System_Action_string));
        L.BeginModule("Reflection");
        L.RegFunction("MemberFilter", new LuaCSFunction(System_Reflection_MemberFilter));
        L.RegFunction("TypeFilter", new LuaCSFunction(System_Reflection_TypeFilter));
        L.EndModule();
        L.EndModule();
        // Back at the outer module, EventTriggerListener, EventDelegate and SdkEngineScript each
        // get a module holding only their nested delegate types. These modules share names with
        // the wrap classes registered at the top of this method.
        L.BeginModule("EventTriggerListener");
        L.RegFunction("VoidDelegate", new LuaCSFunction(EventTriggerListener_VoidDelegate));
        L.RegFunction("BoolDelegate", new LuaCSFunction(EventTriggerListener_BoolDelegate));
        L.RegFunction("PointEventDelegate", new LuaCSFunction(EventTriggerListener_PointEventDelegate));
        L.EndModule();
        L.BeginModule("EventDelegate");
        L.RegFunction("Callback", new LuaCSFunction(EventDelegate_Callback));
        L.EndModule();
        L.BeginModule("SdkEngineScript");
        L.RegFunction("LoginSuccessHandler", new LuaCSFunction(SdkEngineScript_LoginSuccessHandler));
        L.RegFunction("LogoutSuccessHandler", new LuaCSFunction(SdkEngineScript_LogoutSuccessHandler));
        L.RegFunction("PaySuccessHandler", new LuaCSFunction(SdkEngineScript_PaySuccessHandler));
        L.RegFunction("PayCompleteHandler", new LuaCSFunction(SdkEngineScript_PayCompleteHandler));
        L.RegFunction("PayFailHandler", new LuaCSFunction(SdkEngineScript_PayFailHandler));
        L.RegFunction("PayCancelHandler", new LuaCSFunction(SdkEngineScript_PayCancelHandler));
        L.EndModule();
        // Closes the unnamed module opened at the start. After this no module is open, which is
        // why this EndModule must stay paired with the BeginModule(null) call.
        L.EndModule();
		// Logs the elapsed seconds as a float. For example, a start of 2.50 and an end of 2.58
		// logs about 0.08.
		Debugger.Log("Register lua type cost time: {0}", Time.realtimeSinceStartup - t);
    }

    /// <summary>
    /// Lua-callable constructor registered as DG.Tweening.TweenCallback. It takes a Lua function,
    /// and optionally a table, and returns a DOTween TweenCallback delegate built from them. The
    /// attribute marks the static method as callable from native code, which ahead-of-time compiled
    /// runtimes require before a method can be handed to the native Lua library as a callback.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_TweenCallback(IntPtr L)
    {
        // Everything that can throw, including argument checks, delegate creation and the push,
        // sits inside the try. A managed exception is then turned into a Lua error here instead of
        // propagating out through the native Lua call frames.
        try
        {
            // The stack height equals the number of arguments Lua passed. `TweenCallback(f)` gives
            // 1, and `TweenCallback(f, obj)` gives 2.
            int count = LuaDLL.lua_gettop(L);

            // Only a count of exactly one selects the function-only form. Zero, two, three or more
            // all take the second branch.
            if (count == 1)
            {
                // Index 1 must hold a Lua function; CheckLuaFunction rejects any other value
                // there, and the call fails before a delegate is made.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                // DelegateFactory receives the target delegate type, so one factory call can
                // produce whichever delegate signature this entry stands for.
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.TweenCallback), arg0);
                // Leaves the new delegate on top of the stack as the single value Lua receives.
                ToLua.Push(L, o);
            }
            else
            {
                // With zero arguments, this branch fails at the index 1 check before it ever looks
                // for a table. With three or more arguments, only indices 1 and 2 are read, and
                // the rest are ignored.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                // Passes the table along with the function, so the delegate is created in its
                // table-bound form rather than the plain form built in the first branch.
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.TweenCallback), arg0, arg1);
                ToLua.Push(L, o);
            }

            // Returns 1, the number of values pushed for Lua: the delegate from whichever branch
            // ran.
            return 1;
        }
        catch(Exception e)
        {
            // toluaL_exception converts e into a Lua error on L, and its return value is handed
            // back as this function's result.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_float. It produces a DOGetter&lt;float&gt;, the
    /// delegate DOTween calls to read a property's current value, backed by the Lua function passed
    /// in.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_float(IntPtr L)
    {
        try
        {
            // `DOGetter_float(function() return x end)` puts one value on the stack and takes the
            // plain branch.
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<float>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                // For a method-style Lua getter, `DOGetter_float(obj.GetAlpha, obj)` yields count
                // 2 and reaches this table-bound call.
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<float>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_float. It produces a DOSetter&lt;float&gt;, the
    /// delegate DOTween calls with each newly computed value, so the Lua function passed in
    /// receives that float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_float(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument gives a setter bound to the function alone; any other count requires a
            // table at index 2.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<float>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<float>), arg0, arg1);
                ToLua.Push(L, o);
            }

            // Exactly one value, the DOSetter<float>, is returned; a getter and a setter of
            // matching type are normally paired in one tween.
            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_double, the double-precision counterpart of
    /// DOGetter_float. It wraps a Lua function returning the current value in a
    /// DOGetter&lt;double&gt;.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_double(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // With `DOGetter_double(f)` the stack height is 1, so the table check is never
            // reached.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<double>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // A non-function at index 1 fails here, before the table at index 2 is examined.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<double>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_double. It builds a DOSetter&lt;double&gt; that
    /// DOTween calls with each interpolated double.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_double(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Passing `(f, t)` leaves 2 on the stack and selects the table-bound form; passing
            // `(f)` selects the plain form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<double>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<double>), arg0, arg1);
                ToLua.Push(L, o);
            }

            // One result is reported regardless of which branch created the delegate.
            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_int. It builds a DOGetter&lt;int&gt; over a Lua
    /// function that supplies the current integer value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_int(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A single Lua function argument selects the plain form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<int>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // Index 2 must be a table in this form; a number or string there is rejected by
                // CheckLuaTable.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<int>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_int. It builds a DOSetter&lt;int&gt; that DOTween
    /// calls with each integer step of a tween.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_int(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `DOSetter_int(f)` has height 1; `DOSetter_int(f, self)` has height 2 and binds the
            // table.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<int>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<int>), arg0, arg1);
                ToLua.Push(L, o);
            }

            // The pushed delegate is the only value returned to Lua.
            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_uint. It builds a DOGetter&lt;uint&gt; from a Lua
    /// function, for tweening unsigned integer values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_uint(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The count decides only which factory overload is used; the delegate type is the same
            // DOGetter<uint> in both branches.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<uint>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<uint>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            // An exception from either branch ends up here and becomes a Lua error instead of a
            // returned delegate.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_uint. It builds a DOSetter&lt;uint&gt; that receives
    /// each unsigned value DOTween computes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_uint(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument selects the plain form; zero arguments fall through to the else
            // branch and fail its index 1 check.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<uint>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<uint>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_long. It builds a DOGetter&lt;long&gt; backed by a
    /// Lua function that reports the current 64-bit value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_long(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A height of 1 means only the function was passed.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<long>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // The table-bound form needs both values: the function at 1 and the table at 2.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<long>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_long. It builds a DOSetter&lt;long&gt; that DOTween
    /// calls with each new 64-bit value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_long(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Calls such as `DOSetter_long(f, obj, extra)` give height 3 and take the else branch,
            // where `extra` is never read.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<long>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<long>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_ulong. It builds a DOGetter&lt;ulong&gt; from the
    /// Lua function passed at index 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_ulong(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A single argument yields a getter bound to the function alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<ulong>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<ulong>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_ulong. It builds a DOSetter&lt;ulong&gt; that
    /// receives each unsigned 64-bit value of a tween.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_ulong(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Any count other than one requires a valid table at index 2.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<ulong>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<ulong>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_string. It builds a DOGetter&lt;string&gt;, which
    /// DOTween's string tweens use to read the starting text from the Lua function passed in.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_string(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `DOGetter_string(function() return label end)` takes this plain branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<string>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<string>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_string. It builds a DOSetter&lt;string&gt; that
    /// DOTween calls with each intermediate string of a text tween.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_string(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A height of 2, function plus table, selects the table-bound delegate below.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<string>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<string>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Vector2. It builds a
    /// DOGetter&lt;Vector2&gt; that reads the current 2D value through a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Vector2(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only the function argument is present when the height is 1.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Vector2. It builds a
    /// DOSetter&lt;Vector2&gt; that receives each interpolated 2D value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Vector2(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument gives the plain delegate, and two give the table-bound one.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Vector3. It builds a
    /// DOGetter&lt;Vector3&gt;, for example to feed a position tween from a Lua-side value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Vector3(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `DOGetter_UnityEngine_Vector3(f)` leaves 1 on the stack and uses the single-argument
            // factory call.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Vector3. It builds a
    /// DOSetter&lt;Vector3&gt; that DOTween calls with each new 3D value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Vector3(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A table at index 2 is required whenever the height is not exactly 1.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Vector4. It builds a
    /// DOGetter&lt;Vector4&gt; over a Lua function returning the current four-component value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Vector4(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The plain form needs only index 1.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Vector4. It builds a
    /// DOSetter&lt;Vector4&gt; that receives each interpolated four-component value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Vector4(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 gives the plain setter; other heights go to the table-bound form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Quaternion. It builds a
    /// DOGetter&lt;Quaternion&gt; that reads the current rotation through Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `DOGetter_UnityEngine_Quaternion(f)` passes one argument and takes this branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Quaternion. It builds a
    /// DOSetter&lt;Quaternion&gt; that receives each rotation DOTween computes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // When a table follows the function, the else branch binds both.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Color. It builds a DOGetter&lt;Color&gt;
    /// used to read a colour's current value from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Color(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument selects the function-only delegate.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Color. It builds a DOSetter&lt;Color&gt;
    /// that DOTween calls with each blended colour.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Color(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `DOSetter_UnityEngine_Color(f, widget)` has height 2 and binds the widget table.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_Rect. It builds a DOGetter&lt;Rect&gt;
    /// over a Lua function returning the current rectangle.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_Rect(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A single function argument takes the plain path.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_Rect. It builds a DOSetter&lt;Rect&gt;
    /// that receives each interpolated rectangle.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_Rect(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Any height but 1 means index 2 must be a table.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOGetter_UnityEngine_RectOffset. It builds a
    /// DOGetter&lt;RectOffset&gt;; RectOffset is a class, unlike the struct types above, so the
    /// getter hands back an object reference.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 selects the single-argument factory overload.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as DG.Tweening.Core.DOSetter_UnityEngine_RectOffset, the last of the 28 Core
    /// entries. It builds a DOSetter&lt;RectOffset&gt; that receives each new offset object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // With one argument no table is read; with two or more, index 2 must be a table.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.UI.InputField.OnValidateInput. It builds the InputField's
    /// per-character validation delegate, which receives the text, the insert position and the
    /// added character and returns the character to insert, from a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_UI_InputField_OnValidateInput(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `OnValidateInput(f)` gives height 1, so the validator is bound to the function
            // alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.UI.InputField.OnValidateInput), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // Passing a table as the second argument creates the table-bound validator in the
                // else branch.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.UI.InputField.OnValidateInput), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Events.UnityAction. It builds the parameterless UnityAction used
    /// by the plain UnityEvent, such as a button's click event, from a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A lone function argument produces an unbound listener.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // `UnityAction(f, self)` reaches this branch, and the table at index 2 goes into
                // the factory call.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Events.UnityAction_float. It builds a UnityAction&lt;float&gt;,
    /// the listener type for UnityEvent&lt;float&gt;, which is used by slider value events.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction_float(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 builds the listener from the function alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<float>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<float>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Events.UnityAction_UnityEngine_Vector2. It builds a
    /// UnityAction&lt;Vector2&gt;, the listener type for UnityEvent&lt;Vector2&gt;, which is used
    /// by scroll rect value events.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction_UnityEngine_Vector2(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument selects the plain listener; other counts need a table at index 2.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Events.UnityAction_string. It builds a UnityAction&lt;string&gt;,
    /// the listener for UnityEvent&lt;string&gt;, which is used by input field events.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction_string(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `UnityAction_string(f)` takes this branch with height 1.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Events.UnityAction_bool. It builds a UnityAction&lt;bool&gt;, the
    /// listener for UnityEvent&lt;bool&gt;, which is used by toggle value events.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction_bool(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A second argument, if present, must be a table, or the else branch rejects the call.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<bool>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<bool>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Camera.CameraCallback. It builds Unity's per-camera callback
    /// delegate, which receives a Camera, from a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Camera_CameraCallback(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 builds the callback from the function alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Camera.CameraCallback), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.RectTransform.ReapplyDrivenProperties. It builds the delegate
    /// Unity invokes with a RectTransform whose driven properties need to be reapplied.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_RectTransform_ReapplyDrivenProperties(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument gives the plain delegate; two give the table-bound one.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Application.LogCallback. It builds the delegate Unity calls with a
    /// log message, its stack trace and its LogType, backed by a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Application_LogCallback(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `LogCallback(f)` passes only the function and takes this branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // With a logger table as the second argument, the table-bound delegate is built
                // here.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.LogCallback), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Application.AdvertisingIdentifierCallback. It builds the delegate
    /// that receives the advertising identifier, the tracking flag and an error message, backed by
    /// a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Application_AdvertisingIdentifierCallback(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument selects the function-only form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as UnityEngine.Font.FontTextureRebuildCallback. It builds the parameterless
    /// delegate Unity's Font type uses to signal a texture rebuild.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Font_FontTextureRebuildCallback(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A height of 1 means no table was passed.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Font.FontTextureRebuildCallback), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(UnityEngine.Font.FontTextureRebuildCallback), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action. It builds a parameterless System.Action from a Lua function,
    /// for C# APIs that accept a plain callback.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `System.Action(f)` puts one value on the stack and takes the plain branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // `System.Action(f, obj)` reaches this branch; a non-table `obj` is rejected at
                // index 2.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action_UnityEngine_Font. It builds an Action&lt;Font&gt;, the delegate
    /// shape Unity's Font uses for its texture-rebuilt notification.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action_UnityEngine_Font(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument builds the delegate from the function only.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Font>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.Font>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action_bool. It builds an Action&lt;bool&gt; that passes one boolean to
    /// the Lua function passed in.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action_bool(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 selects the unbound form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<bool>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<bool>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action_int_string. It builds an Action&lt;int, string&gt;, the only
    /// two-parameter Action exposed here, so the Lua function receives an integer followed by a
    /// string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action_int_string(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `Action_int_string(f)` has height 1 and uses the plain factory call.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int, string>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                // With two or more arguments, index 2 must be a table regardless of the delegate's
                // own parameter count.
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int, string>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action_int. It builds an Action&lt;int&gt; around a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action_int(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A single argument gives the plain delegate.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<int>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Action_string. It builds an Action&lt;string&gt; around a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Action_string(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument avoids the table check.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<string>), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Action<string>), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Reflection.MemberFilter. It builds a MemberFilter, whose Lua function
    /// receives a MemberInfo and a filter criteria object and returns a bool, for reflection
    /// searches that take a filter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Reflection_MemberFilter(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `MemberFilter(f)` takes the plain branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Reflection.MemberFilter), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Reflection.MemberFilter), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as System.Reflection.TypeFilter. It builds a TypeFilter, whose Lua function
    /// receives a Type and a criteria object and returns a bool.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Reflection_TypeFilter(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 builds the filter from the function alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Reflection.TypeFilter), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(System.Reflection.TypeFilter), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as EventTriggerListener.VoidDelegate. It builds that nested delegate type from a
    /// Lua function, for callbacks assigned to an EventTriggerListener.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventTriggerListener_VoidDelegate(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument gives the plain delegate; any other count needs a table at index 2.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as EventTriggerListener.BoolDelegate. It builds that nested delegate type from a
    /// Lua function, and optionally a table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventTriggerListener_BoolDelegate(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `BoolDelegate(f)` leaves height 1 and takes this branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.BoolDelegate), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.BoolDelegate), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as EventTriggerListener.PointEventDelegate, the third EventTriggerListener
    /// delegate constructor. It builds that nested delegate type from a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventTriggerListener_PointEventDelegate(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A lone function selects the unbound form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.PointEventDelegate), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.PointEventDelegate), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as EventDelegate.Callback. It builds the Callback delegate nested in
    /// EventDelegate from the Lua function at index 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventDelegate_Callback(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Height 1 means only the function was supplied.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.LoginSuccessHandler, the first of six SdkEngineScript handler
    /// constructors that Lua uses to supply login, logout and payment result callbacks.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_LoginSuccessHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `LoginSuccessHandler(f)` builds the handler from the function alone.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LoginSuccessHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LoginSuccessHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.LogoutSuccessHandler. It builds that nested handler type from
    /// a Lua function, and optionally a table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_LogoutSuccessHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // One argument selects the plain form.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LogoutSuccessHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LogoutSuccessHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.PaySuccessHandler. It builds that nested handler type around
    /// the Lua function passed in.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_PaySuccessHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // With height 1 no table is read.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PaySuccessHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PaySuccessHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.PayCompleteHandler. It builds that nested handler type from a
    /// Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_PayCompleteHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A single argument gives the unbound handler.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCompleteHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCompleteHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.PayFailHandler. It builds that nested handler type from a Lua
    /// function, and optionally a table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_PayFailHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // `PayFailHandler(f, self)` gives height 2 and goes to the table-bound branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayFailHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayFailHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Registered as SdkEngineScript.PayCancelHandler, the last function Bind registers. It builds
    /// that nested handler type from a Lua function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SdkEngineScript_PayCancelHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument selects the plain form; zero arguments fail at the index 1
            // check in the else branch.
            if (count == 1)
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCancelHandler), arg0);
                ToLua.Push(L, o);
            }
            else
            {
                LuaFunction arg0 = ToLua.CheckLuaFunction(L, 1);
                LuaTable arg1 = ToLua.CheckLuaTable(L, 2);
                Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCancelHandler), arg0, arg1);
                ToLua.Push(L, o);
            }

            // As in each constructor here, one value, the handler delegate, is returned to Lua.
            return 1;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
