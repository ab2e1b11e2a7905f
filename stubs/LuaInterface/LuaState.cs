// Replacement for the tolua runtime (not tolua's code), written over KeraLua (Lua 5.4): the Lua
// state that the game's wraps register into, with its class tables and its C# object handles.
// No Lua error ever longjmps through C#: every registered C# function runs inside a small Lua
// wrapper, and a failed call returns a marker with its message, which the wrapper raises with
// error() on the Lua side.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// The constructor runs the BOOT chunk with native __gc, __eq and __tostring functions, keeps
    /// the chunk's helper table in the registry, and stores the error marker under ERR_KEY for
    /// luaL_throw. BeginClass makes or finds the table at the dotted path and makes it current, so
    /// RegFunction and RegVar add to the class begun last. EndClass then links every class begun so
    /// far to its nearest registered ancestor. PushUserData gives each C# object an integer slot in
    /// m_lObjects and writes it into a four-byte userdata whose metatable is the nearest registered
    /// class table, or the generic one. The weak ubox table returns the same userdata for the same
    /// object while Lua still holds it, and __gc frees the slot for reuse. m_lKeep keeps the native
    /// callbacks referenced so the garbage collector does not reclaim delegates that Lua still
    /// points to.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string strMsg) : base(strMsg) { }
    }

    public static class Debugger
    {
        /// <summary>
        /// Writes to standard output, whereas tolua's Debugger.Log writes to Unity's console
        /// through Debug.Log.
        /// </summary>
        public static void Log(string str) { Console.Out.WriteLine(str); }
    }

    public class LuaState
    {
        // Class tables, instance lookups through registered getters/setters and base tables, and
        // the wrapper that turns a C# function's error marker into a Lua error.
        const string BOOT = @"
local ERR, gc, eq, tostr = ...
local rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring, pack, unpack, gmatch =
    rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring, table.pack, table.unpack, string.gmatch
local info = {}
local function wrap(f)
    return function(...)
        local r = pack(f(...))
        if rawequal(r[1], ERR) then error(r[2], 2) end
        return unpack(r, 1, r.n)
    end
end
local function find(c, k)
    while c do
        local v = rawget(c, k)
        if v ~= nil then return v end
        local i = info[c]
        local g = i.get[k]
        if g then return nil, g end
        c = i.base
    end
end
local function set(c, o, k, v)
    while c do
        local i = info[c]
        local s = i.set[k]
        if s then
            local e, m = s(o, v)
            if rawequal(e, ERR) then error(m, 3) end
            return true
        end
        if i.get[k] then error(""property '"" .. tostring(k) .. ""' is read-only"", 3) end
        c = i.base
    end
end
local function get(g, o)
    local v, m = g(o)
    if rawequal(v, ERR) then error(m, 3) end
    return v
end
local function index(o, k)
    local v, g = find(getmetatable(o), k)
    if g then return (get(g, o)) end
    return v
end
local function newindex(o, k, v)
    if not set(getmetatable(o), o, k, v) then error(""field or property '"" .. tostring(k) .. ""' does not exist"", 2) end
end
local smeta = {
    __index = function(t, k) local v, g = find(t, k) if g then return (get(g, nil)) end return v end,
    __newindex = function(t, k, v) if not set(t, nil, k, v) then rawset(t, k, v) end end,
}
local H = { ERR = ERR, generic = { __eq = eq, __tostring = tostr, __gc = gc }, ubox = setmetatable({}, { __mode = 'v' }) }
function H.class(path)
    local t = _G
    for part in gmatch(path, '[^%.]+') do
        local n = rawget(t, part)
        if n == nil then n = {} rawset(t, part, n) end
        t = n
    end
    if not info[t] then
        info[t] = { get = {}, set = {} }
        t.__index, t.__newindex, t.__eq, t.__tostring, t.__gc = index, newindex, eq, tostr, gc
        setmetatable(t, smeta)
    end
    return t
end
function H.reg(c, k, f) rawset(c, k, wrap(f)) end
function H.var(c, k, g, s) info[c].get[k] = g info[c].set[k] = s end
function H.base(c, b) info[c].base = b end
return H";

        internal const string ERR_KEY = "LuaInterface.error";
        static readonly Dictionary<IntPtr, LuaState> s_dStates = new Dictionary<IntPtr, LuaState>();
        // The name of the registered function running now, for argument error messages.
        internal static string s_strFunc;

        internal Lua m_Lua;
        IntPtr m_pMain;
        readonly List<KeraLua.LuaFunction> m_lKeep = new List<KeraLua.LuaFunction>();
        readonly List<object> m_lObjects = new List<object>();
        readonly Stack<int> m_sFree = new Stack<int>();
        readonly Dictionary<object, int> m_dIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> m_dClass = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> m_dBase = new Dictionary<Type, Type>();
        int m_nHelpers, m_nGeneric, m_nUBox, m_nClass;

        public LuaState()
        {
            m_Lua = new Lua();
            m_Lua.Encoding = Encoding.UTF8;
            m_pMain = m_Lua.Handle;
            s_dStates[m_pMain] = this;
            m_Lua.LoadString(BOOT, "LuaInterface");
            m_Lua.NewTable();
            MakeFunction("__gc", L => { Free(L, 1, false); return 0; });
            MakeFunction("__eq", L => { LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2))); return 1; });
            MakeFunction("__tostring", ToLua.op_ToString);
            Run(4, 1);
            m_Lua.GetField(-1, "ERR");
            m_Lua.SetField((int)LuaRegistry.Index, ERR_KEY);
            m_Lua.GetField(-1, "generic");
            m_nGeneric = m_Lua.Ref(LuaRegistry.Index);
            m_Lua.GetField(-1, "ubox");
            m_nUBox = m_Lua.Ref(LuaRegistry.Index);
            m_nHelpers = m_Lua.Ref(LuaRegistry.Index);
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            Helper("class");
            m_Lua.PushString(name ?? t.FullName.Replace('+', '.'));
            Run(1, 1);
            m_nClass = m_Lua.Ref(LuaRegistry.Index);
            m_dClass[t] = m_nClass;
            m_dBase[t] = baseType;
        }

        public void EndClass()
        {
            // Each class falls back to the nearest registered ancestor of its declared base.
            foreach (KeyValuePair<Type, Type> kv in m_dBase)
            {
                Type tBase = kv.Value;
                while (tBase != null && !m_dClass.ContainsKey(tBase)) tBase = tBase.BaseType;
                Helper("base");
                m_Lua.RawGetInteger(LuaRegistry.Index, m_dClass[kv.Key]);
                if (tBase == null) m_Lua.PushNil(); else m_Lua.RawGetInteger(LuaRegistry.Index, m_dClass[tBase]);
                Run(2, 0);
            }
        }

        public void BeginEnum(Type t) { BeginClass(t, null); }
        public void EndEnum() { EndClass(); }

        public void RegFunction(string name, LuaCSFunction func)
        {
            Helper("reg");
            m_Lua.RawGetInteger(LuaRegistry.Index, m_nClass);
            m_Lua.PushString(name);
            MakeFunction(name, func);
            Run(3, 0);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Helper("var");
            m_Lua.RawGetInteger(LuaRegistry.Index, m_nClass);
            m_Lua.PushString(name);
            if (get == null) m_Lua.PushNil(); else MakeFunction(name, get);
            if (set == null) m_Lua.PushNil(); else MakeFunction(name, set);
            Run(4, 0);
        }

        /// <summary>
        /// Runs the chunk in protected mode and returns its results; a failure is thrown as a
        /// LuaException carrying the Lua message, and the state stays usable.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "LuaState.cs")
        {
            int nTop = m_Lua.GetTop();
            if (m_Lua.LoadString(chunk, chunkName) != LuaStatus.OK) Fail(nTop);
            return PCall(nTop, 0);
        }

        /// <summary>
        /// The global function of that name, or null when the global is not a function.
        /// </summary>
        public LuaFunction GetFunction(string name)
        {
            LuaFunction func = m_Lua.GetGlobal(name) == LuaType.Function ? new LuaFunction(m_pMain, -1) : null;
            m_Lua.Pop(1);
            return func;
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (s_dStates.TryGetValue(L, out state)) return state;
            s_dStates.TryGetValue(LuaDLL.Get(L).MainThread.Handle, out state);
            return state;
        }

        // Calls the function lying under its nArgs arguments above nTop; returns all its results.
        internal object[] PCall(int nTop, int nArgs)
        {
            if (m_Lua.PCall(nArgs, -1, 0) != LuaStatus.OK) Fail(nTop);
            object[] results = new object[m_Lua.GetTop() - nTop];
            for (int i = 0; i < results.Length; i++) results[i] = ToLua.ToObject(m_pMain, nTop + 1 + i);
            m_Lua.SetTop(nTop);
            return results;
        }

        void Fail(int nTop)
        {
            string strMsg = m_Lua.ToString(-1, false);
            m_Lua.SetTop(nTop);
            throw new LuaException(strMsg);
        }

        void Helper(string strName)
        {
            m_Lua.RawGetInteger(LuaRegistry.Index, m_nHelpers);
            m_Lua.GetField(-1, strName);
            m_Lua.Remove(-2);
        }

        void Run(int nArgs, int nResults)
        {
            if (m_Lua.PCall(nArgs, nResults, 0) != LuaStatus.OK) Fail(m_Lua.GetTop() - 1);
        }

        // Pushes a native function for func; any exception it lets out becomes the error marker.
        void MakeFunction(string strName, LuaCSFunction func)
        {
            KeraLua.LuaFunction fn = L =>
            {
                string strPrev = s_strFunc;
                s_strFunc = strName;
                try { return func(L); }
                catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
                finally { s_strFunc = strPrev; }
            };
            m_lKeep.Add(fn);
            m_Lua.PushCFunction(fn);
        }

        internal void PushUserData(IntPtr L, object o)
        {
            Lua l = LuaDLL.Get(L);
            int nId;
            if (m_dIds.TryGetValue(o, out nId))
            {
                l.RawGetInteger(LuaRegistry.Index, m_nUBox);
                if (l.RawGetInteger(-1, nId) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(2);
            }
            if (m_sFree.Count > 0) { nId = m_sFree.Pop(); m_lObjects[nId] = o; }
            else { nId = m_lObjects.Count; m_lObjects.Add(o); }
            m_dIds[o] = nId;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), nId);
            Type t = o.GetType();
            while (t != null && !m_dClass.ContainsKey(t)) t = t.BaseType;
            l.RawGetInteger(LuaRegistry.Index, t == null ? m_nGeneric : m_dClass[t]);
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, m_nUBox);
            l.PushCopy(-2);
            l.RawSetInteger(-2, nId);
            l.Pop(1);
        }

        internal object GetObject(IntPtr L, int nPos)
        {
            IntPtr p = LuaDLL.Get(L).ToUserData(nPos);
            int nId = p == IntPtr.Zero ? -1 : Marshal.ReadInt32(p);
            return nId >= 0 && nId < m_lObjects.Count ? m_lObjects[nId] : null;
        }

        // Forgets the object of the userdata at nPos; bDetach also cuts the userdata from it.
        internal void Free(IntPtr L, int nPos, bool bDetach)
        {
            IntPtr p = LuaDLL.Get(L).ToUserData(nPos);
            int nId = p == IntPtr.Zero ? -1 : Marshal.ReadInt32(p);
            if (nId < 0 || nId >= m_lObjects.Count) return;
            object o = m_lObjects[nId];
            int nCur;
            if (o != null && m_dIds.TryGetValue(o, out nCur) && nCur == nId) m_dIds.Remove(o);
            m_lObjects[nId] = null;
            m_sFree.Push(nId);
            if (bDetach) Marshal.WriteInt32(p, -1);
        }
    }
}
