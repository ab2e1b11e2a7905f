/*
 * Binds LuaConstructor's Call and Destroy into Lua, and takes __tostring from ToLua. Each handler
 * first checks that stack index 1 holds a LuaConstructor and turns any thrown exception into a Lua
 * error.
 */
using System;
using LuaInterface;

public class LuaInterface_LuaConstructorWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.LuaConstructor), typeof(object), null);
		L.RegFunction("Call", new LuaCSFunction(LuaInterface_LuaConstructorWrap.Call));
		L.RegFunction("Destroy", new LuaCSFunction(LuaInterface_LuaConstructorWrap.Destroy));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Call(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaConstructor luaConstructor = (LuaInterface.LuaConstructor)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaConstructor));
			// The constructor reads its own arguments from the stack, and its return value is the
			// count of results it pushed.
			result = luaConstructor.Call(L);
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destroy(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is accepted. Returning 0 tells Lua that nothing was pushed.
			ToLua.CheckArgsCount(L, 1);
			LuaInterface.LuaConstructor luaConstructor = (LuaInterface.LuaConstructor)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaConstructor));
			luaConstructor.Destroy();
			ToLua.Destroy(L);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
