/*
 * Runs three kinds of timers from the singleton's Update. Keyed timers call a Lua function once.
 * Unkeyed timers hold a Lua function or a C# Action and also fire once. Keyed countdowns call Lua
 * each elapsed second with the seconds left. Countdowns tick first, then keyed timers, then the
 * list. Adding under an existing key replaces that entry, and Remove or RemoveCountdown cancels
 * one; list entries cannot be cancelled and leave only after firing.
 */
using System;
using System.Collections.Generic;
using RFramework;
using LuaInterface;

/// <summary>
/// 计时器管理器
/// </summary>
public class TimerMgr : RMonoSingleton<TimerMgr>
{
    #region  全局变量

    #region  字段

    /// <summary>
    /// 计时器kv
    /// </summary>
    private Dictionary<string, Timer> _timerDict = new Dictionary<string, Timer>();

    /// <summary>
    /// Unkeyed timers; this is the only store whose C# Action gets called.
    /// </summary>
    private List<Timer> _timerList = new List<Timer>();

    /// <summary>
    /// 倒计时kv
    /// </summary>
    private Dictionary<string, Timer> _countdownDict = new Dictionary<string, Timer>();

    #endregion

    #region  帮助方法

    /// <summary>
    /// 计时器
    /// </summary>
    void Update()
    {
        CountdownUpdate();

        //计时器
        string[] keyArray = new string[_timerDict.Count];
        // Walking a snapshot of the keys lets callbacks add or remove timers without breaking
        // enumeration. Keys added during this pass are first ticked on the next frame.
        _timerDict.Keys.CopyTo(keyArray, 0);
        foreach (var key in keyArray)
        {
            // Skips keys that an earlier callback in this pass removed.
            if (!_timerDict.ContainsKey(key))
            {
                continue;
            }
            Timer timer = _timerDict[key];
            timer.time -= UnityEngine.Time.deltaTime;
            // A start time of zero or less fires on the first Update. Only lua_func is called
            // here, because keyed timers are created with a Lua function only.
            if (timer.time <= 0)
            {
                if (timer.lua_func != null)
                {
                    timer.lua_func.Call();
                }
                // The callback may have added a new timer under the same key; that one stays.
                if (_timerDict.ContainsKey(key) && _timerDict[key] == timer)
                {
                    Remove(key);
                }
            }
        }

        //不能移除
        for(int i=_timerList.Count-1;i>=0; i--)
        {
            // Walking backwards means removing this entry shifts no unvisited one. Timers a
            // callback appends land past the current index and wait for the next frame.
            Timer timer = _timerList[i];
            timer.time -= UnityEngine.Time.deltaTime;
            if (timer.time <= 0)
            {
                if (timer.lua_func != null)
                {
                    timer.lua_func.Call();
                }
                if (timer.cs_func != null)
                {
                    timer.cs_func();
                }
                // Callbacks are cleared before removal, so the Timer object holds no reference to
                // them afterwards.
                timer.cs_func =  null;
                timer.lua_func = null;
                _timerList.Remove(timer);
            }
        }
    }

    /// <summary>
    /// One accumulator is shared by all countdowns, so a countdown added mid-second gets its first
    /// tick sooner than a full second.
    /// </summary>
    float countDownTime;
    /// <summary>
    /// 倒计时
    /// </summary>
    void CountdownUpdate()
    {
        countDownTime += UnityEngine.Time.deltaTime;
        if (countDownTime < 1)
        {
            return;
        }
        // Reset to 0 rather than reduced by 1, so overshoot is not carried: frames of 0.4 reach
        // 1.2, tick, and the extra 0.2 is lost.
        countDownTime = 0;

        string[] keyArray = new string[_countdownDict.Count];
        _countdownDict.Keys.CopyTo(keyArray, 0);
        foreach (var key in keyArray)
        {
            if (!_countdownDict.ContainsKey(key))
            {
                continue;
            }
            Timer timer = _countdownDict[key];
            // Example: AddCountdown with 3 calls Lua with 3 at once, then with 2, 1 and 0 on later
            // ticks, and removes the entry after the 0 call. Starting at 2.5 gives 2.5, 1.5, 0.5
            // and -0.5.
            timer.time--;
            if (timer.lua_func != null)
            {
                timer.lua_func.Call(timer.time);
            }
            // The identity check keeps a countdown that the callback restarted under the same key.
            if (timer.time <= 0 && _countdownDict.ContainsKey(key) && _countdownDict[key] == timer)
            {
                RemoveCountdown(key);
            }
        }
    }

    void RemoveTimerDict(string key)
    {
        if (_timerDict.ContainsKey(key))
        {
            _timerDict[key].lua_func = null;
            _timerDict.Remove(key);
        }
    }

    /// <summary>
    /// 增加
    /// </summary>
    /// <param name="key"></param>
    /// <param name="time"></param>
    /// <param name="func"></param>
    public void Add(string key, float time, LuaFunction func)
    {
        // Cancels any existing timer for the key first and detaches its callback, so that callback
        // can no longer fire.
        Remove(key);
        Timer timer = new Timer();
        timer.time = time;
        timer.lua_func = func;
        if (_timerDict.ContainsKey(key))
            _timerDict[key] = timer;
        else
            _timerDict.Add(key, timer);
    }

    /// <summary>
    /// Unkeyed timers cannot be cancelled once added.
    /// </summary>
    public void Add(float time, LuaFunction func)
    {
        Timer timer = new Timer();
        timer.time = time;
        timer.lua_func = func;
        _timerList.Add(timer);
    }

    public void Add(float time, Action csFunc)
    {
        Timer timer = new Timer();
        timer.time = time;
        timer.cs_func = csFunc;
        _timerList.Add(timer);
    }

    public void AddCountdown(string key, float time, LuaFunction func)
    {
        RemoveCountdown(key);
        Timer timer = new Timer();
        timer.time = time;
        timer.lua_func = func;
        if (func != null)
        {
            // The callback sees the starting value at once, before the first one-second tick.
            func.Call(time);
        }
        if (_countdownDict.ContainsKey(key))
            _countdownDict[key] = timer;
        else
            _countdownDict.Add(key, timer);
    }

    public void RemoveCountdown(string key)
    {
        if (_countdownDict.ContainsKey(key))
        {
            Timer timer = _countdownDict[key];
            timer.lua_func = null;
            timer.cs_func = null;
            _countdownDict.Remove(key);
        }
    }

    public void Remove(string key)
    {
        if (_timerDict.ContainsKey(key))
        {
            Timer timer = _timerDict[key];
            // Touches only keyed timers; countdowns need RemoveCountdown, and list timers cannot
            // be removed.
            timer.lua_func = null;
            timer.cs_func = null;
            _timerDict.Remove(key);
        }
    }

    #endregion

    #endregion
}
