/*
 * Lets Lua scripts use + and - between an EventObject and a Lua function. Each handler changes the
 * event object at stack index 1: it stores the function from index 2 and an Add or Sub operation
 * on it. It then pushes that same object back as the one result, so Lua can write ev = ev +
 * handler.
 */
using System;
using LuaInterface;

public class LuaInterface_EventObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.EventObject), typeof(object), null);
		L.RegFunction("__add", new LuaCSFunction(LuaInterface_EventObjectWrap.op_Addition));
		L.RegFunction("__sub", new LuaCSFunction(LuaInterface_EventObjectWrap.op_Subtraction));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Subtraction(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.EventObject a = (LuaInterface.EventObject)ToLua.CheckObject(L, 1, typeof(LuaInterface.EventObject));
			a.func = ToLua.CheckLuaFunction(L, 2);
			// For example, ev - f stores f and EventOp.Sub on ev itself. If either check fails,
			// toluaL_exception turns the exception into a Lua error.
			a.op = LuaInterface.EventOp.Sub;
			ToLua.Push(L, a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Addition(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.EventObject a = (LuaInterface.EventObject)ToLua.CheckObject(L, 1, typeof(LuaInterface.EventObject));
			a.func = ToLua.CheckLuaFunction(L, 2);
			a.op = LuaInterface.EventOp.Add;
			ToLua.Push(L, a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
