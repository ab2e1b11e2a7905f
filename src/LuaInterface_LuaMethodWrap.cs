/*
 * Binds LuaMethod's Destroy and Call into Lua, plus ToLua's __tostring. Both handlers check that
 * index 1 holds a LuaMethod and turn exceptions into Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class LuaInterface_LuaMethodWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.LuaMethod), typeof(object), null);
		L.RegFunction("Destroy", new LuaCSFunction(LuaInterface_LuaMethodWrap.Destroy));
		L.RegFunction("Call", new LuaCSFunction(LuaInterface_LuaMethodWrap.Call));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaInterface.LuaMethod luaMethod = (LuaInterface.LuaMethod)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaMethod));
			luaMethod.Destroy();
			// A call with other than one argument is refused first. The method's own Destroy then
			// runs before ToLua.Destroy receives the stack.
			ToLua.Destroy(L);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Call(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaMethod luaMethod = (LuaInterface.LuaMethod)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaMethod));
			// The returned count is whatever LuaMethod.Call pushed.
			result = luaMethod.Call(L);
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
