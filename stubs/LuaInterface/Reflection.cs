// Replacement for the tolua runtime's reflection wrappers (not tolua's code), written over KeraLua
// (Lua 5.4). Each is called from Lua with colon syntax, so index 1 holds the wrapper itself; for
// instance members the target object follows at index 2, then the arguments or the new value.
using System;
using System.Reflection;

namespace LuaInterface
{
    /// <summary>
    /// Each wrapper holds one reflected field, property, method or constructor and exposes it as a
    /// function taking a Lua state. The target comes from CheckObject unless the member is static.
    /// Arguments are count-checked and converted with ToLua.ToType, and results are pushed with
    /// ToLua.Push.
    /// </summary>
    public class LuaField
    {
        FieldInfo m_Field;

        public LuaField(FieldInfo field) { m_Field = field; }

        public int Get(IntPtr L)
        {
            object o = m_Field.IsStatic ? null : ToLua.CheckObject(L, 2, m_Field.DeclaringType);
            ToLua.Push(L, m_Field.GetValue(o));
            return 1;
        }

        public int Set(IntPtr L)
        {
            object o = m_Field.IsStatic ? null : ToLua.CheckObject(L, 2, m_Field.DeclaringType);
            m_Field.SetValue(o, ToLua.ToType(L, m_Field.IsStatic ? 2 : 3, m_Field.FieldType));
            return 0;
        }
    }

    public class LuaProperty
    {
        PropertyInfo m_Prop;

        public LuaProperty(PropertyInfo prop) { m_Prop = prop; }

        bool IsStatic { get { return (m_Prop.GetMethod ?? m_Prop.SetMethod).IsStatic; } }

        public int Get(IntPtr L)
        {
            object o = IsStatic ? null : ToLua.CheckObject(L, 2, m_Prop.DeclaringType);
            ToLua.Push(L, m_Prop.GetValue(o));
            return 1;
        }

        public int Set(IntPtr L)
        {
            object o = IsStatic ? null : ToLua.CheckObject(L, 2, m_Prop.DeclaringType);
            m_Prop.SetValue(o, ToLua.ToType(L, IsStatic ? 2 : 3, m_Prop.PropertyType));
            return 0;
        }
    }

    public class LuaMethod
    {
        MethodInfo m_Method;

        public LuaMethod(MethodInfo method) { m_Method = method; }

        public int Call(IntPtr L)
        {
            object o = m_Method.IsStatic ? null : ToLua.CheckObject(L, 2, m_Method.DeclaringType);
            object[] args = Args(L, m_Method.IsStatic ? 2 : 3, m_Method.GetParameters());
            object ret = m_Method.Invoke(o, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (m_Method.ReturnType == typeof(void)) return 0;
            ToLua.Push(L, ret);
            return 1;
        }

        public void Destroy() { m_Method = null; }

        internal static object[] Args(IntPtr L, int nFirst, ParameterInfo[] ps)
        {
            ToLua.CheckArgsCount(L, nFirst - 1 + ps.Length);
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) args[i] = ToLua.ToType(L, nFirst + i, ps[i].ParameterType);
            return args;
        }
    }

    public class LuaConstructor
    {
        ConstructorInfo m_Ctor;

        public LuaConstructor(ConstructorInfo ctor) { m_Ctor = ctor; }

        public int Call(IntPtr L)
        {
            object[] args = LuaMethod.Args(L, 2, m_Ctor.GetParameters());
            ToLua.Push(L, m_Ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, args, null));
            return 1;
        }

        public void Destroy() { m_Ctor = null; }
    }
}
