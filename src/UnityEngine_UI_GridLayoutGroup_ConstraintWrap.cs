/*
 * Exposes the GridLayoutGroup.Constraint enum to Lua. Register builds an enum table holding three
 * read-only values and an IntToEnum function. Each callback pushes one enum value onto the Lua
 * stack.
 */
using UnityEngine;
using System;
using LuaInterface;

public class UnityEngine_UI_GridLayoutGroup_ConstraintWrap
{
	public static void Register(LuaState L)
	{
		// Entries registered between BeginEnum and EndEnum go into this enum's table.
		L.BeginEnum(typeof(UnityEngine.UI.GridLayoutGroup.Constraint));
		// The setter is null, so Lua gets only a getter.
		L.RegVar("Flexible", Get_Flexible, null);
		L.RegVar("FixedColumnCount", Get_FixedColumnCount, null);
		L.RegVar("FixedRowCount", Get_FixedRowCount, null);
		L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_Flexible(System.IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.Flexible);
		// Returning 1 tells Lua that one result was left on the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_FixedColumnCount(System.IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedColumnCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_FixedRowCount(System.IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedRowCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The cast truncates the first Lua argument toward zero, so 2.7 becomes 2. The enum cast
		// below does no range check, so any integer is accepted.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.UI.GridLayoutGroup.Constraint o = (UnityEngine.UI.GridLayoutGroup.Constraint)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
