using UnityEngine;

/// <summary>
/// 动画事件（LuaFramework中碰到公用方法用不了，请用这种方法来做）
/// </summary>
public class AnimationEvent : MonoBehaviour 
{
    /// <summary>
    /// 龙珠替换成金龙光
    /// </summary>
    public void OnChangeDiceImg()
    {
        // Called by name from an animation event and passed on to the Lua panel, so renaming
        // either side breaks the event.
        LuaTools.CallMethod("SecretAreaPanel", "OnChangeDiceImg");
    }
}
