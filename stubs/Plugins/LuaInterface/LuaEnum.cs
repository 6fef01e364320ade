/*
 * Lua tool enums: event operation kinds and thread status codes 1 to 5.
 */
namespace LuaInterface
{
    #region LuaToolsDefs
    public enum EventOp
    {
        None,
        Add,
        Sub
    }

    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5
    }
    #endregion
}
