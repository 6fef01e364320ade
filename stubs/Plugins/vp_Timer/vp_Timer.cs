// Stands in for UFPS's vp_Timer: calls back after a delay, on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class vp_Timer
{
    public delegate void Callback();

    public static void In(float delay, Callback callback) => PluginTicker.After(delay, () => callback());
}

// A hidden kept object whose Update runs the plugins' time-based work (gone with every object on Host.Reset).
sealed class PluginTicker : MonoBehaviour
{
    static PluginTicker inst;
    readonly List<Func<bool>> steps = new List<Func<bool>>();

    static PluginTicker Inst
    {
        get
        {
            if (inst == null)
            {
                var go = new GameObject("PluginTicker") { hideFlags = HideFlags.HideInHierarchy };
                DontDestroyOnLoad(go);
                inst = go.AddComponent<PluginTicker>();
            }
            return inst;
        }
    }

    // Calls step once a frame until it returns true.
    internal static void Each(Func<bool> step) => Inst.steps.Add(step);

    // Runs action on a later frame, once delay seconds of game time have passed.
    internal static void After(float delay, Action action)
    {
        float due = Time.time + delay;
        int f = Time.frameCount;
        Each(() =>
        {
            if (Time.frameCount <= f || Time.time + 1e-4f < due) return false;
            action();
            return true;
        });
    }

    void Update()
    {
        foreach (var s in steps.ToArray())
        {
            steps.Remove(s);
            if (!s()) steps.Add(s);
        }
    }
}
