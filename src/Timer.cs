/*
 * Holds one timer's remaining time and its Lua or C# callback.
 */
using System;
using LuaInterface;

/// <summary>
/// 计时器数据
/// </summary>
public class Timer
{
    public float time;
    public LuaFunction lua_func;
    public Action cs_func;
}
