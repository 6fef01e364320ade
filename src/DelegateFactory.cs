using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using LuaInterface;

/// <summary>
/// Makes a delegate of any delegate type that calls a Lua function (with the table as self when
/// given). One stub per delegate type is emitted: (LuaDelegate d, args...) => (R)Call(d, args, typeof(R)),
/// bound to the LuaDelegate, so the delegate's Target is the LuaDelegate the wraps look for.
/// </summary>
public static class DelegateFactory
{
	static readonly Dictionary<Type, DynamicMethod> stubs = new Dictionary<Type, DynamicMethod>();

	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		return CreateDelegate(t, func, null);
	}

	public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
	{
		DynamicMethod dm;

		lock (stubs)
		{
			if (!stubs.TryGetValue(t, out dm)) stubs[t] = dm = Emit(t);
		}

		return dm.CreateDelegate(t, new LuaDelegate(func, self));
	}

	static DynamicMethod Emit(Type t)
	{
		MethodInfo inv = t.GetMethod("Invoke");
		ParameterInfo[] ps = inv.GetParameters();
		Type[] args = new Type[ps.Length + 1];
		args[0] = typeof(LuaDelegate);
		for (int i = 0; i < ps.Length; i++) args[i + 1] = ps[i].ParameterType;
		DynamicMethod dm = new DynamicMethod("Lua_" + t.Name, inv.ReturnType, args, typeof(DelegateFactory), true);
		ILGenerator il = dm.GetILGenerator();
		il.Emit(OpCodes.Ldarg_0);
		il.Emit(OpCodes.Ldc_I4, ps.Length);
		il.Emit(OpCodes.Newarr, typeof(object));

		for (int i = 0; i < ps.Length; i++)
		{
			il.Emit(OpCodes.Dup);
			il.Emit(OpCodes.Ldc_I4, i);
			il.Emit(OpCodes.Ldarg, (short)(i + 1));
			if (args[i + 1].IsValueType) il.Emit(OpCodes.Box, args[i + 1]);
			il.Emit(OpCodes.Stelem_Ref);
		}

		il.Emit(OpCodes.Ldtoken, inv.ReturnType);
		il.Emit(OpCodes.Call, typeof(Type).GetMethod("GetTypeFromHandle"));
		il.Emit(OpCodes.Call, typeof(DelegateFactory).GetMethod("Call", BindingFlags.NonPublic | BindingFlags.Static));
		if (inv.ReturnType == typeof(void)) il.Emit(OpCodes.Pop);
		else il.Emit(OpCodes.Unbox_Any, inv.ReturnType);
		il.Emit(OpCodes.Ret);
		return dm;
	}

	static object Call(LuaDelegate d, object[] args, Type ret)
	{
		if (d.self != null)
		{
			object[] a = new object[args.Length + 1];
			a[0] = d.self;
			args.CopyTo(a, 1);
			args = a;
		}

		object[] r = d.func.Call(args);
		object o = r != null && r.Length > 0 ? r[0] : null;
		if (ret == typeof(void) || ret.IsInstanceOfType(o)) return o;
		if (o == null) return ret.IsValueType ? Activator.CreateInstance(ret) : null;
		if (ret.IsEnum) return Enum.ToObject(ret, Convert.ToInt64(o));
		if (ret == typeof(char)) return (char)Convert.ToInt32(o);
		return Convert.ChangeType(o, ret);
	}
}
