// Replacement for the tolua runtime's value conversions (not tolua's code), written over KeraLua
// (Lua 5.4). C# objects travel as userdata holding a handle; numbers, strings and booleans as Lua
// values; Vector2/Vector3 as tables {x=, y=, z=}, Color as {r=, g=, b=, a=}; an array as a Lua
// sequence of its converted elements; enums as boxed objects.
using System;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        internal static LuaException ArgError(IntPtr L, int pos, string strExpected)
        {
            Lua l = LuaDLL.Get(L);
            string strGot = l.Type(pos) == LuaType.UserData && ToObject(L, pos) != null
                ? ToObject(L, pos).GetType().FullName : l.TypeName(l.Type(pos));
            return new LuaException(string.Format("bad argument #{0} to '{1}' ({2} expected, got {3})",
                pos, LuaState.s_strFunc, strExpected, strGot));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("wrong number of arguments to '{0}': {1} given, {2} expected",
                    LuaState.s_strFunc, n, count));
            }
        }

        /// <summary>
        /// The C# object at pos if it is of type t; nil gives null for reference types.
        /// </summary>
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            if (!TypeChecker.CheckType(L, pos, t)) throw ArgError(L, pos, t.FullName);
            return ToObject(L, pos);
        }

        public static UnityEngine.Object CheckUnityObject(IntPtr L, int pos, Type t)
        {
            UnityEngine.Object o = (UnityEngine.Object)CheckObject(L, pos, t);
            return o == null ? null : o;
        }

        /// <summary>
        /// nil gives null, a userdata its C# object, a number a double, a table a LuaTable and a
        /// function a LuaFunction.
        /// </summary>
        public static object ToObject(IntPtr L, int pos)
        {
            Lua l = LuaDLL.Get(L);
            switch (l.Type(pos))
            {
                case LuaType.Boolean: return l.ToBoolean(pos);
                case LuaType.Number: return l.ToNumber(pos);
                case LuaType.String: return l.ToString(pos, false);
                case LuaType.UserData: return LuaState.Get(L).GetObject(L, pos);
                case LuaType.Table: return new LuaTable(L, pos);
                case LuaType.Function: return new LuaFunction(L, pos);
                default: return null;
            }
        }

        public static string CheckString(IntPtr L, int pos)
        {
            LuaType t = LuaDLL.Get(L).Type(pos);
            if (t != LuaType.String && t != LuaType.Number && t != LuaType.Nil && t != LuaType.None) throw ArgError(L, pos, "string");
            return ToString(L, pos);
        }

        public static string ToString(IntPtr L, int pos)
        {
            Lua l = LuaDLL.Get(L);
            if (l.Type(pos) == LuaType.String) return l.ToString(pos, false);
            if (l.Type(pos) != LuaType.Number) return null;
            // A copy, since Lua turns a number it converts into a string in place.
            l.PushCopy(pos);
            string str = l.ToString(-1, false);
            l.Pop(1);
            return str;
        }

        public static Vector2 ToVector2(IntPtr L, int pos)
        {
            return new Vector2(Field(L, pos, "x", 0), Field(L, pos, "y", 0));
        }

        public static Vector3 ToVector3(IntPtr L, int pos)
        {
            return new Vector3(Field(L, pos, "x", 0), Field(L, pos, "y", 0), Field(L, pos, "z", 0));
        }

        public static Color ToColor(IntPtr L, int pos)
        {
            return new Color(Field(L, pos, "r", 0), Field(L, pos, "g", 0), Field(L, pos, "b", 0), Field(L, pos, "a", 1));
        }

        static float Field(IntPtr L, int pos, string strKey, float fDefault)
        {
            Lua l = LuaDLL.Get(L);
            if (l.Type(pos) != LuaType.Table) return fDefault;
            pos = l.AbsIndex(pos);
            l.PushString(strKey);
            float f = l.RawGet(pos) == LuaType.Number ? (float)l.ToNumber(-1) : fDefault;
            l.Pop(1);
            return f;
        }

        public static void Push(IntPtr L, object o)
        {
            Lua l = LuaDLL.Get(L);
            switch (o)
            {
                case null: l.PushNil(); break;
                case bool b: l.PushBoolean(b); break;
                case string s: l.PushString(s); break;
                case Enum: PushObject(L, o); break;
                case sbyte or byte or short or ushort or int or uint or long: l.PushInteger(Convert.ToInt64(o)); break;
                case float or double or decimal: l.PushNumber(Convert.ToDouble(o)); break;
                // Vector2, Vector3 and Color go out as plain tables with no metatable, whereas
                // tolua pushes them through its Lua-side Vector2, Vector3 and Color classes, so
                // the Lua methods of those classes are not on these tables.
                case Vector2 v2: PushTable(l, "x", v2.x, "y", v2.y); break;
                case Vector3 v3: PushTable(l, "x", v3.x, "y", v3.y, "z", v3.z); break;
                case Color c: PushTable(l, "r", c.r, "g", c.g, "b", c.b, "a", c.a); break;
                case LuaBaseRef r: r.Push(L); break;
                case Array a:
                    // An array becomes a new Lua table of converted elements, so Lua writes to
                    // that table never reach the C# array; tolua instead pushes the array itself
                    // as a userdata with its array metatable.
                    l.CreateTable(a.Length, 0);
                    for (int i = 0; i < a.Length; i++) { Push(L, a.GetValue(i)); l.RawSetInteger(-2, i + 1); }
                    break;
                case UnityEngine.Object u when u == null: l.PushNil(); break;
                default: PushObject(L, o); break;
            }
        }

        static void PushTable(Lua l, params object[] kv)
        {
            l.CreateTable(0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                l.PushNumber((float)kv[i + 1]);
                l.SetField(-2, (string)kv[i]);
            }
        }

        /// <summary>
        /// Pushes o as a userdata carrying the object (nil for null), whatever its type.
        /// </summary>
        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) LuaDLL.Get(L).PushNil();
            else LuaState.Get(L).PushUserData(L, o);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int pos)
        {
            return (LuaFunction)CheckObject(L, pos, typeof(LuaFunction));
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos)
        {
            return LuaDLL.Get(L).Type(pos) == LuaType.Function ? new LuaFunction(L, pos) : null;
        }

        public static LuaTable CheckLuaTable(IntPtr L, int pos)
        {
            return (LuaTable)CheckObject(L, pos, typeof(LuaTable));
        }

        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            Lua l = LuaDLL.Get(L);
            if (l.Type(pos) == LuaType.Nil) return null;
            if (l.Type(pos) != LuaType.String) throw ArgError(L, pos, "string");
            return l.ToBuffer(pos, false);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        /// <summary>
        /// Cuts the userdata at index 1 from its C# object.
        /// </summary>
        public static void Destroy(IntPtr L)
        {
            LuaState.Get(L).Free(L, 1, true);
        }

        // The value at pos as type t, for reflection arguments and delegate results.
        internal static object ToType(IntPtr L, int pos, Type t)
        {
            if (!TypeChecker.CheckType(L, pos, t)) throw ArgError(L, pos, t.FullName);
            if (t == typeof(Vector2)) return ToVector2(L, pos);
            if (t == typeof(Vector3)) return ToVector3(L, pos);
            if (t == typeof(Color)) return ToColor(L, pos);
            object o = ToObject(L, pos);
            return o is double d && t != typeof(object) ? Convert.ChangeType(d, t) : o;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i])) return false;
            }
            return true;
        }

        internal static bool CheckType(IntPtr L, int pos, Type t)
        {
            if (t == typeof(object)) return true;
            switch (LuaDLL.Get(L).Type(pos))
            {
                case LuaType.Nil:
                case LuaType.None:
                    return !t.IsValueType;
                case LuaType.Number:
                    return t.IsPrimitive && Type.GetTypeCode(t) >= TypeCode.SByte && Type.GetTypeCode(t) <= TypeCode.Double;
                case LuaType.String: return t == typeof(string);
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Table: return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(LuaTable);
                case LuaType.Function: return t == typeof(LuaFunction);
                case LuaType.UserData:
                    object o = LuaState.Get(L).GetObject(L, pos);
                    return o == null ? !t.IsValueType : t.IsInstanceOfType(o);
                default: return false;
            }
        }
    }
}
