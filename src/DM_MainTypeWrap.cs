/// <summary>
/// Exposes the DM_MainType enum to Lua through ToLua. Register builds an enum table whose members
/// are read-only properties, and each getter pushes its enum value onto the Lua stack. IntToEnum
/// turns a Lua number back into a DM_MainType.
/// </summary>
public class DM_MainTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegVar and RegFunction call must sit between BeginEnum and EndEnum so it lands in
		// the DM_MainType table.
		L.BeginEnum(typeof(DM_MainType));
		// The null setter leaves the field read-only from Lua.
		L.RegVar("ActiveDevice", get_ActiveDevice, null);
		L.RegVar("NewRegisterAccount", get_NewRegisterAccount, null);
		L.RegVar("NewRegisterCharacter", get_NewRegisterCharacter, null);
		L.RegVar("EnterGame", get_EnterGame, null);
		L.RegVar("Online", get_Online, null);
		L.RegVar("Recharge", get_Recharge, null);
		L.RegVar("Login", get_Login, null);
		L.RegVar("NodeChanges", get_NodeChanges, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ActiveDevice(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.ActiveDevice);
		// The return value tells Lua how many results were pushed, here one.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NewRegisterAccount(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.NewRegisterAccount);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NewRegisterCharacter(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.NewRegisterCharacter);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EnterGame(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.EnterGame);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Online(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.Online);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Recharge(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.Recharge);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Login(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.Login);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NodeChanges(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, DM_MainType.NodeChanges);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// The argument is read as a double and cast to int, so 2.7 becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does not check for a defined member, so any integer gives a DM_MainType value.
		DM_MainType o = (DM_MainType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
