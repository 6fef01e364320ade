/*
 * Ties a GameObject's Unity lifecycle to Lua functions looked up by the object's name, and keeps
 * the Lua click handlers it registers so they can be disposed. On destruction it clears the
 * handlers, notifies Lua, then optionally unloads the matching asset bundle.
 */
using System;
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;

public class LuaBehaviour : MonoBehaviour
{
    private Dictionary<GameObject, LuaFunction> buttons = new Dictionary<GameObject, LuaFunction>();
    /// <summary>
    /// When true, destruction unloads the bundle derived from the name and clears Lua memory.
    /// </summary>
    public bool IsUnload = true;
    protected void Awake()
    {
        LuaTools.CallMethod(name, "Awake", gameObject);
    }

    // Use this for initialization
    protected void Start()
    {
        LuaTools.CallMethod(name, "Start");
    }

    public void AddClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null || luafunc == null) return;
        // Dictionary.Add throws if go is already registered, so call RemoveClick first.
        buttons.Add(go, luafunc);
        EventTriggerListener.Get(go).onClick = delegate (GameObject obj)
        {
            // Plays the click sound, then calls Lua with the registered object.
            SoundMgr.Instance.Play("sd_click", "sd_click");
            luafunc.Call(go);
        };
    }

    public void RemoveClick(GameObject go)
    {
        if (go == null) return;
        LuaFunction luafunc = null;
        if (buttons.TryGetValue(go, out luafunc))
        {
            luafunc.Dispose();
            luafunc = null;
            buttons.Remove(go);
            EventTriggerListener.Get(go).onClick = null;
        }
    }

    public void ClearClick()
    {
        // Disposes the Lua references and takes the onClick delegates off the listeners still alive.
        foreach (var de in buttons)
        {
            if (de.Value != null)
            {
                de.Value.Dispose();
            }
            if (de.Key != null)
            {
                EventTriggerListener.Get(de.Key).onClick = null;
            }
        }
        buttons.Clear();
    }

    public void Hide()
    {
        // Lua receives OnHide before Hide.
        OnHide();
        LuaTools.CallMethod(name, "Hide");
    }
    public void OnHide()
    {
        LuaTools.CallMethod(name, "OnHide");
    }

    protected void OnDestroy()
    {
        ClearClick();
        LuaTools.CallMethod(name, "OnDestroy");

        if (IsUnload)
        {
            //这里我为了方便定义 资源下载包名与预设的名字是一样的
            string bundleName = name.ToLower().Replace("panel", string.Empty);
            ResourcesMgr.Instance.UnloadAssetBundle(bundleName, true);
            LuaTools.ClearMemory();
        }
        RDebug.Log("~" + name + " was destroy!");
    }
}
