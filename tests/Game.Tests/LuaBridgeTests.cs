/*
 * Drives the Lua bridge from a test Lua state: calls Method helpers and compares their results,
 * passes a C# list and an event object into Lua functions, checks that bad arguments surface as
 * exceptions while the state keeps working, and hands Lua field, property, method and constructor
 * wrappers built by reflection over the nested Target class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;
using Xunit;

// Lua calls Method, the reflection wrappers and the enum table in the main state.
public class LuaBridgeTests
{
    public class Target
    {
        public int m_nValue;
        public string Name { get; set; }

        public Target(int nValue) { m_nValue = nValue; }

        public int Add(int nAdd) { m_nValue += nAdd; return m_nValue; }
    }

    /// <summary>
    /// Lua numbers may arrive as any numeric type, so every check converts them to double first.
    /// </summary>
    static double Num(object o)
    {
        return Convert.ToDouble(o);
    }

    [Fact]
    public void MethodFunctionsAndTheEnumTable()
    {
        LuaState L = TestEnv.Lua();
        // Moving from (0,0) toward (3,4) by 2 follows the unit direction (0.6,0.8), giving
        // (1.2,1.6); rotating (1,0) by 90 about the origin gives (0,1); the direction from (0,0)
        // to (0,-1) is 270; Rab(180) is π and Angle(π) is 180.
        object[] r = L.DoString(@"
            local v = Method.MoveTowards(0, 0, 3, 4, 2)
            local p = Method.PointRotate(1, 0, 0, 0, 90)
            return Method.GetAngleByTwoPoint(0, 0, 0, -1, false), v.x, v.y, p.x, p.y, Method.Rab(180), Method.Angle(math.pi)");
        Assert.Equal(270, Num(r[0]), 3);
        Assert.Equal(1.2, Num(r[1]), 3);
        Assert.Equal(1.6, Num(r[2]), 3);
        Assert.Equal(0, Num(r[3]), 3);
        Assert.Equal(1, Num(r[4]), 3);
        Assert.Equal(Math.PI, Num(r[5]), 3);
        Assert.Equal(180, Num(r[6]), 3);

        // 44 is the character code of the comma that joins the list into "a,b".
        L.DoString("function bridge_join(l) return Method.StringBuilder(l, 44) end");
        Assert.Equal("a,b", L.GetFunction("bridge_join").Call(new List<string> { "a", "b" })[0]);
        // LuaDoString returns the chunk's results as a table, read from index 1.
        r = L.DoString("local t = Method.LuaDoString('return 5, \"x\"') return t[1], t[2]");
        Assert.Equal(5, Num(r[0]));
        Assert.Equal("x", r[1]);

        r = L.DoString(@"local C = UnityEngine.UI.GridLayoutGroup.Constraint
            return C.IntToEnum(2) == C.FixedRowCount, C.IntToEnum(2) == C.FixedColumnCount");
        Assert.Equal(new object[] { true, false }, r);
    }

    [Fact]
    public void WrongCallsRaiseLuaErrorsAndTheStateGoesOn()
    {
        LuaState L = TestEnv.Lua();
        // A missing argument raises an error whose message names Rab.
        Exception e = Assert.ThrowsAny<Exception>(() => L.DoString("return Method.Rab()"));
        Assert.Contains("Rab", e.Message);
        // Passing the number 1 where a boolean is wanted raises an error mentioning boolean.
        e = Assert.ThrowsAny<Exception>(() => L.DoString("return Method.GetAngleByTwoPoint(0, 0, 0, -1, 1)"));
        Assert.Contains("boolean", e.Message);
        // After both errors the same state still evaluates calls normally.
        Assert.Equal(90, Num(L.DoString("return Method.Angle(math.pi / 2)")[0]), 3);
    }

    [Fact]
    public void ReflectionWrappersAndEventObjectActFromLua()
    {
        LuaState L = TestEnv.Lua();
        L.DoString(@"function bridge_reflect(field, prop, method, ctor, obj)
                field:Set(obj, 5)
                prop:Set(obj, 'bob')
                local n = method:Call(obj, 2)
                local made = ctor:Call(9)
                return field:Get(obj), prop:Get(obj), n, field:Get(made)
            end
            function bridge_event(e) e = e + function() end return e end");
        Target target = new Target(0);
        object[] r = L.GetFunction("bridge_reflect").Call(
            new LuaField(typeof(Target).GetField("m_nValue")),
            new LuaProperty(typeof(Target).GetProperty("Name")),
            new LuaMethod(typeof(Target).GetMethod("Add")),
            new LuaConstructor(typeof(Target).GetConstructor(new Type[] { typeof(int) })),
            target);
        // The field is set to 5, Add(2) makes it 7, and the constructor called with 9 gives a new
        // Target whose field is 9.
        Assert.Equal(new double[] { 7, 7, 9 }, new double[] { Num(r[0]), Num(r[2]), Num(r[3]) });
        Assert.Equal("bob", r[1]);
        Assert.Equal(7, target.m_nValue);
        Assert.Equal("bob", target.Name);

        EventObject ev = new EventObject();
        // Adding a function to the event object in Lua records the Add operation and the function
        // on it.
        L.GetFunction("bridge_event").Call(ev);
        Assert.Equal(EventOp.Add, ev.op);
        Assert.NotNull(ev.func);
    }
}
