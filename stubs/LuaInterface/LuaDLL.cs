// Replacement for the tolua runtime's native API surface (not tolua's code), written over KeraLua
// (Lua 5.4). The check functions throw a LuaException instead of raising a Lua error, and
// luaL_throw / toluaL_exception leave the error marker that the Lua-side wrapper raises.
using System;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public static class LuaDLL
    {
        internal static Lua Get(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            l.Encoding = Encoding.UTF8;
            return l;
        }

        public static int lua_gettop(IntPtr L) { return Get(L).GetTop(); }
        public static double lua_tonumber(IntPtr L, int idx) { return Get(L).ToNumber(idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return Get(L).ToBoolean(idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)Get(L).Type(idx); }
        public static void lua_pushboolean(IntPtr L, bool b) { Get(L).PushBoolean(b); }
        public static void lua_pushinteger(IntPtr L, long n) { Get(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { Get(L).PushNumber(n); }

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) Get(L).PushNil(); else Get(L).PushString(str);
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            if (!Get(L).IsNumber(idx)) throw ToLua.ArgError(L, idx, "number");
            return Get(L).ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (Get(L).Type(idx) != LuaType.Boolean) throw ToLua.ArgError(L, idx, "boolean");
            return Get(L).ToBoolean(idx);
        }

        /// <summary>
        /// Leaves the error marker and the message as the function's two results; the Lua wrapper
        /// around the registered function raises the message with error().
        /// </summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua l = Get(L);
            l.GetField(LuaRegistry.Index, LuaState.ERR_KEY);
            l.PushString(msg ?? "error");
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }

        public static void tolua_pushint64(IntPtr L, long n) { Get(L).PushInteger(n); }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            Lua l = Get(L);
            if (l.IsInteger(idx)) return l.ToInteger(idx);
            return (long)luaL_checknumber(L, idx);
        }
    }
}
