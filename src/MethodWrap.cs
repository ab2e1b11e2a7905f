/// <summary>
/// Exposes the static helpers of Method, plus a no-argument constructor, to Lua through ToLua.
/// Register must first be run against a LuaState: it opens a class table for Method, binds each
/// Lua-visible name to one of the private callbacks below, and then closes that table. Each
/// callback reads its arguments from the Lua stack by position and checks their count and types. It
/// then forwards them to the matching Method member and pushes any result back. It returns how many
/// values it pushed, and any .NET exception it catches is turned into a Lua error by
/// toluaL_exception.
/// </summary>
public class MethodWrap
{
	public MethodWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass names Method as the bound type with object as its base, and each RegFunction
		// before EndClass adds a field to that class table, so the Begin, Reg, End order must be
		// kept.
		L.BeginClass(typeof(Method), typeof(object), null);
		L.RegFunction("LuaDoString", new LuaInterface.LuaCSFunction(LuaDoString));
		L.RegFunction("IF_UNITY_IOS", new LuaInterface.LuaCSFunction(IF_UNITY_IOS));
		L.RegFunction("IF_UNITY_ANDROID", new LuaInterface.LuaCSFunction(IF_UNITY_ANDROID));
		L.RegFunction("IF_UNITY_EDITOR", new LuaInterface.LuaCSFunction(IF_UNITY_EDITOR));
		L.RegFunction("MoveTowards", new LuaInterface.LuaCSFunction(MoveTowards));
		L.RegFunction("TimeCostBegin", new LuaInterface.LuaCSFunction(TimeCostBegin));
		L.RegFunction("TimeCostEnd", new LuaInterface.LuaCSFunction(TimeCostEnd));
		L.RegFunction("GetAngleByTwoPoint", new LuaInterface.LuaCSFunction(GetAngleByTwoPoint));
		L.RegFunction("GetPosByAngle", new LuaInterface.LuaCSFunction(GetPosByAngle));
		L.RegFunction("Rab", new LuaInterface.LuaCSFunction(Rab));
		L.RegFunction("Angle", new LuaInterface.LuaCSFunction(Angle));
		L.RegFunction("PointRotate", new LuaInterface.LuaCSFunction(PointRotate));
		L.RegFunction("DebugLog", new LuaInterface.LuaCSFunction(DebugLog));
		L.RegFunction("StringBuilder", new LuaInterface.LuaCSFunction(StringBuilder));
		// Lua code builds a Method by calling Method.New(), which is backed by _CreateMethod, not
		// by the C# constructor.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateMethod));
		// Registering __tostring as a metamethod makes tostring() on a pushed Method use ToLua's
		// shared op_ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks each callback as a LuaCSFunction that native Lua
	/// code can call back into.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateMethod(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed, so New() yields one Method while
			// New(x) takes the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Method obj = new Method();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the Lua error, and its return value only keeps the int
				// signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Method.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaDoString(System.IntPtr L)
	{
		try
		{
			// A call with any other number of arguments is rejected here, before the string is
			// read.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string str = LuaInterface.ToLua.CheckString(L, 1);
			object[] o = Method.LuaDoString(str);
			// The object[] is pushed through the System.Array overload as one value, so Lua
			// receives a single result rather than several return values.
			LuaInterface.ToLua.Push(L, (System.Array)o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IF_UNITY_IOS(System.IntPtr L)
	{
		try
		{
			// No arguments are accepted, and the bool from Method is pushed as a Lua boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Method.IF_UNITY_IOS();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IF_UNITY_ANDROID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Method.IF_UNITY_ANDROID();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IF_UNITY_EDITOR(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = Method.IF_UNITY_EDITOR();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MoveTowards(System.IntPtr L)
	{
		try
		{
			// The arguments are positional: start x, start y, target x, target y, then the step
			// limit. Each is checked as a Lua number and narrowed to float.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			float x1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float y1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float x2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float y2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float maxDistanceDelta = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			UnityEngine.Vector2 o = Method.MoveTowards(x1, y1, x2, y2, maxDistanceDelta);
			// The Vector2 result is pushed through ToLua's Vector2 conversion, not as two separate
			// numbers.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TimeCostBegin(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Method.TimeCostBegin();
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TimeCostEnd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			float o = Method.TimeCostEnd();
			// The float from Method.TimeCostEnd is widened back to a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAngleByTwoPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			float x1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float y1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float x2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float y2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			// The fifth argument is read with luaL_checkboolean rather than the number check used
			// for the four coordinates.
			bool b3D = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			float o = Method.GetAngleByTwoPoint(x1, y1, x2, y2, b3D);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPosByAngle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// The first argument is taken as a single Vector2 value through ToVector2, while angle
			// and len are plain numbers.
			UnityEngine.Vector2 point = LuaInterface.ToLua.ToVector2(L, 1);
			float angle = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float len = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector2 o = Method.GetPosByAngle(point, angle, len);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Rab(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// One number goes in and one number comes out. The float narrowing on both sides can
			// lose precision that the Lua double had.
			float r = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float o = Method.Rab(r);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Angle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			float r = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float o = Method.Angle(r);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PointRotate(System.IntPtr L)
	{
		try
		{
			// The argument order is x1, y1, x2, y2, then angle, all read as numbers. How they are
			// combined is left to Method.PointRotate.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			float x1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			float y1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float x2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float y2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float angle = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			UnityEngine.Vector2 o = Method.PointRotate(x1, y1, x2, y2, angle);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DebugLog(System.IntPtr L)
	{
		try
		{
			// The message and the color are both required strings, and the call returns no values
			// to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string str = LuaInterface.ToLua.CheckString(L, 1);
			string color = LuaInterface.ToLua.CheckString(L, 2);
			Method.DebugLog(str, color);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StringBuilder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The first argument must be a List<string> that was already handed to Lua as a C#
			// object, and CheckObject raises an argument error for any other value.
			System.Collections.Generic.List<string> arr = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<string>));
			// The separator arrives as a numeric character code that is truncated to ushort and
			// then cast to char. For example, 44 becomes ',', 124 becomes '|', and 44.9 also
			// becomes ','.
			char split = (char)(ushort)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string o = Method.StringBuilder(arr, split);
			// The joined string is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
