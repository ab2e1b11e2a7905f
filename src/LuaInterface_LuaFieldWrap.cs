/*
 * Binds LuaField's Get and Set into Lua, plus ToLua's __tostring. Each handler checks that index 1
 * holds a LuaField and lets that field read or write the rest of the stack. It returns the field's
 * pushed-value count, and exceptions become Lua errors.
 */
using System;
using LuaInterface;

public class LuaInterface_LuaFieldWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.LuaField), typeof(object), null);
		L.RegFunction("Get", new LuaCSFunction(LuaInterface_LuaFieldWrap.Get));
		L.RegFunction("Set", new LuaCSFunction(LuaInterface_LuaFieldWrap.Set));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaField luaField = (LuaInterface.LuaField)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaField));
			// All stack work is left to LuaField, so how many values come back depends on its Get.
			result = luaField.Get(L);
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
			LuaInterface.LuaField luaField = (LuaInterface.LuaField)ToLua.CheckObject(L, 1, typeof(LuaInterface.LuaField));
			result = luaField.Set(L);
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
