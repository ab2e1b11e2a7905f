/*
 * Checks from a Lua state that EventTriggerListener.Get adds a listener to a GameObject and
 * returns that same component on later calls, that Lua functions stored in its onClick, onDrag and
 * onDown fields run when its pointer handlers are called from C# or from script, and that storing
 * a non-function throws and leaves the earlier handler in place.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class EventTriggerListenerTests
{
    [Fact]
    public void LuaHandlersRunOnPointerEvents()
    {
        LuaState L = TestEnv.Lua();
        L.DoString(@"
function EtlHook(go)
  local l = EventTriggerListener.Get(go)
  l.onClick = function(o) etlClicked = o end
  l.onDrag = function(o, d) etlDragObj = o; etlDragData = d end
  l.onDown = EventTriggerListener.VoidDelegate(function(o) etlDown = o end)
end
function EtlPress(go, data)
  EventTriggerListener.Get(go):OnPointerDown(data)
end");
        GameObject go = new GameObject("button");
        // Calling the hook from C# adds the listener, which is then fetched as a component to
        // drive it directly.
        L.GetFunction("EtlHook").Call(go);
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        PointerEventData data = new PointerEventData();

        // As the event system sends them.
        listener.OnPointerClick(data);
        // The drag handler gets the event data as a second argument, checked below to be the very
        // same object.
        listener.OnDrag(data);
        Assert.Same(go, L.DoString("return etlClicked")[0]);
        object[] r = L.DoString("return etlDragObj, etlDragData");
        Assert.Same(go, r[0]);
        Assert.Same(data, r[1]);

        // A handler built with the VoidDelegate constructor, fired from the script.
        L.GetFunction("EtlPress").Call(go, data);
        Assert.Same(go, L.DoString("return etlDown")[0]);
    }

    [Fact]
    public void GetReusesListenerAndRejectsNonFunctionHandler()
    {
        LuaState L = TestEnv.Lua();
        L.DoString(@"
function EtlTwice(go)
  local a = EventTriggerListener.Get(go)
  a.onClick = function(o) end
  return a, EventTriggerListener.Get(go)
end
function EtlBad(go)
  EventTriggerListener.Get(go).onClick = 5
end");
        GameObject go = new GameObject("panel");
        object[] r = L.GetFunction("EtlTwice").Call(go);
        Assert.Same(r[0], r[1]);
        Assert.Same(go.GetComponent<EventTriggerListener>(), r[0]);

        EventTriggerListener.VoidDelegate before = ((EventTriggerListener)r[0]).onClick;
        // 5 is not a function, so the assignment raises an error instead of replacing onClick, as
        // the next line confirms.
        Assert.ThrowsAny<System.Exception>(() => L.GetFunction("EtlBad").Call(go));
        Assert.Same(before, ((EventTriggerListener)r[0]).onClick);
    }
}
