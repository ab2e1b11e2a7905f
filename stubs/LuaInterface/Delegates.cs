// Replacement for the tolua runtime's function, table and delegate glue (not tolua's code),
// written over KeraLua (Lua 5.4): LuaFunction and LuaTable hold registry references; DelegateFactory
// makes a delegate of any delegate type that calls a Lua function.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

namespace LuaInterface
{
    using KeraLua;

    public class LuaBaseRef
    {
        internal LuaState m_State;
        int m_nRef;

        internal LuaBaseRef(IntPtr L, int pos)
        {
            Lua l = LuaDLL.Get(L);
            m_State = LuaState.Get(L);
            l.PushCopy(pos);
            m_nRef = l.Ref(LuaRegistry.Index);
        }

        internal void Push(IntPtr L) { LuaDLL.Get(L).RawGetInteger(LuaRegistry.Index, m_nRef); }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(IntPtr L, int pos) : base(L, pos) { }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(IntPtr L, int pos) : base(L, pos) { }

        /// <summary>
        /// Calls the function with the arguments converted by ToLua.Push; returns its results
        /// converted by ToLua.ToObject. A Lua error is thrown as a LuaException.
        /// </summary>
        public object[] Call(params object[] args)
        {
            Lua l = m_State.m_Lua;
            int nTop = l.GetTop();
            Push(l.Handle);
            foreach (object o in args) ToLua.Push(l.Handle, o);
            return m_State.PCall(nTop, args.Length);
        }
    }

    public enum EventOp
    {
        None,
        Add,
        Sub,
    }

    /// <summary>
    /// What a script's event + func or event - func leaves: the function and the operation.
    /// </summary>
    public class EventObject
    {
        public LuaFunction func;
        public EventOp op;
    }
}

public static class DelegateFactory
{
    /// <summary>
    /// A delegate of type t that calls func (with self first when given), its arguments pushed by
    /// ToLua.Push and, for non-void delegates, the first result converted to the return type.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self = null)
    {
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        Expression call = Expression.Call(Expression.Constant(new LuaDelegate { m_Func = func, m_Self = self, m_tRet = invoke.ReturnType }),
            typeof(LuaDelegate).GetMethod("Invoke"), args);
        Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
        return Expression.Lambda(t, body, ps).Compile();
    }

    class LuaDelegate
    {
        internal LuaFunction m_Func;
        internal LuaTable m_Self;
        internal Type m_tRet;

        public object Invoke(object[] args)
        {
            object[] results = m_Func.Call(m_Self == null ? args : new object[] { m_Self }.Concat(args).ToArray());
            if (m_tRet == typeof(void)) return null;
            if (results.Length == 0 || results[0] == null) return m_tRet.IsValueType ? Activator.CreateInstance(m_tRet) : null;
            // The result goes back on the stack to be read as the return type.
            KeraLua.Lua l = m_Func.m_State.m_Lua;
            int nTop = l.GetTop();
            ToLua.Push(l.Handle, results[0]);
            try { return ToLua.ToType(l.Handle, nTop + 1, m_tRet); }
            finally { l.SetTop(nTop); }
        }
    }
}
