/*
 * Binds LuaProperty's Get and Set into Lua, plus ToLua's __tostring, in the same pattern as the
 * LuaField wrapper: verify index 1, delegate to the property, and return the count it pushed.
 */
using System;
using LuaInterface;

public class LuaInterface_LuaPropertyWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.LuaProperty), typeof(object), null);
		L.RegFunction("Get", new LuaCSFunction(LuaInterface_LuaPropertyWrap.Get));
		L.RegFunction("Set", new LuaCSFunction(LuaInterface_LuaPropertyWrap.Set));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks these static methods so that ahead-of-time compiled Mono runtimes
	/// can hand them to native Lua as function pointers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaProperty luaProperty = (LuaInterface.LuaProperty)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaProperty));
			result = luaProperty.Get(L);
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Set(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaProperty luaProperty = (LuaInterface.LuaProperty)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaProperty));
			result = luaProperty.Set(L);
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
