/*
 * Exposes the EventTriggerListener component to Lua scripts through the ToLua binding layer. Lua
 * can fetch a listener for a GameObject, call its pointer, selection and drag handlers directly,
 * and read or replace its callback fields. Register builds the Lua class table and binds each Lua
 * name to one of the static callbacks below, which then run whenever Lua touches the matching
 * member. Each callback reads its arguments from the Lua stack by position, calls into the
 * component, pushes any result and returns how many values it pushed. A caught exception goes to
 * toluaL_exception, so C# errors are reported back to Lua instead of escaping into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and keeps no state between calls, so each call depends only on the
/// Lua stack it is given.
/// </summary>
public class EventTriggerListenerWrap
{
	/// <summary>
	/// Runs against one LuaState during class registration. The RegFunction and RegVar calls bind
	/// names into the class opened by BeginClass, so any new binding belongs between BeginClass and
	/// EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base type links this class to the wrapped base class, so
		// Lua can still reach members that are inherited rather than declared here.
		L.BeginClass(typeof(EventTriggerListener), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Get", new LuaCSFunction(EventTriggerListenerWrap.Get));
		L.RegFunction("OnPointerClick", new LuaCSFunction(EventTriggerListenerWrap.OnPointerClick));
		L.RegFunction("OnPointerDown", new LuaCSFunction(EventTriggerListenerWrap.OnPointerDown));
		L.RegFunction("OnPointerEnter", new LuaCSFunction(EventTriggerListenerWrap.OnPointerEnter));
		L.RegFunction("OnPointerExit", new LuaCSFunction(EventTriggerListenerWrap.OnPointerExit));
		L.RegFunction("OnPointerUp", new LuaCSFunction(EventTriggerListenerWrap.OnPointerUp));
		L.RegFunction("OnSelect", new LuaCSFunction(EventTriggerListenerWrap.OnSelect));
		L.RegFunction("OnUpdateSelected", new LuaCSFunction(EventTriggerListenerWrap.OnUpdateSelected));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(EventTriggerListenerWrap.OnBeginDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(EventTriggerListenerWrap.OnEndDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(EventTriggerListenerWrap.OnDrag));
		L.RegFunction("OnDrop", new LuaCSFunction(EventTriggerListenerWrap.OnDrop));
		// Binding __eq sends Lua's == through op_Equality below, so two wrappers are compared with
		// Unity's object equality rather than by raw userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(EventTriggerListenerWrap.op_Equality));
		// __tostring uses the shared ToLua helper instead of a method from this class.
		L.RegFunction("__tostring", new LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter. Reading listener.onClick in Lua calls
		// get_onClick, and assigning to it calls set_onClick.
		L.RegVar("onClick", new LuaCSFunction(EventTriggerListenerWrap.get_onClick), new LuaCSFunction(EventTriggerListenerWrap.set_onClick));
		L.RegVar("onDown", new LuaCSFunction(EventTriggerListenerWrap.get_onDown), new LuaCSFunction(EventTriggerListenerWrap.set_onDown));
		L.RegVar("onEnter", new LuaCSFunction(EventTriggerListenerWrap.get_onEnter), new LuaCSFunction(EventTriggerListenerWrap.set_onEnter));
		L.RegVar("onExit", new LuaCSFunction(EventTriggerListenerWrap.get_onExit), new LuaCSFunction(EventTriggerListenerWrap.set_onExit));
		L.RegVar("onUp", new LuaCSFunction(EventTriggerListenerWrap.get_onUp), new LuaCSFunction(EventTriggerListenerWrap.set_onUp));
		L.RegVar("onSelect", new LuaCSFunction(EventTriggerListenerWrap.get_onSelect), new LuaCSFunction(EventTriggerListenerWrap.set_onSelect));
		L.RegVar("onUpdateSelect", new LuaCSFunction(EventTriggerListenerWrap.get_onUpdateSelect), new LuaCSFunction(EventTriggerListenerWrap.set_onUpdateSelect));
		L.RegVar("onBeginDrag", new LuaCSFunction(EventTriggerListenerWrap.get_onBeginDrag), new LuaCSFunction(EventTriggerListenerWrap.set_onBeginDrag));
		// onDrop, onDrag and onEndDrag hold VoidEventDelegate, while the other eight fields hold
		// VoidDelegate. The getter and setter for each field must use the matching delegate type.
		L.RegVar("onDrop", new LuaCSFunction(EventTriggerListenerWrap.get_onDrop), new LuaCSFunction(EventTriggerListenerWrap.set_onDrop));
		L.RegVar("onDrag", new LuaCSFunction(EventTriggerListenerWrap.get_onDrag), new LuaCSFunction(EventTriggerListenerWrap.set_onDrag));
		L.RegVar("onEndDrag", new LuaCSFunction(EventTriggerListenerWrap.get_onEndDrag), new LuaCSFunction(EventTriggerListenerWrap.set_onEndDrag));
		// These two names let Lua build a typed delegate explicitly, for example
		// EventTriggerListener.VoidDelegate(f), before assigning it to a field.
		L.RegFunction("VoidEventDelegate", new LuaCSFunction(EventTriggerListenerWrap.EventTriggerListener_VoidEventDelegate));
		L.RegFunction("VoidDelegate", new LuaCSFunction(EventTriggerListenerWrap.EventTriggerListener_VoidDelegate));
		L.EndClass();
	}

	/// <summary>
	/// Lua call EventTriggerListener.Get(go). It takes exactly one argument, which must be a
	/// GameObject, and pushes whatever EventTriggerListener.Get returns as the single result. The
	/// attribute marks the method as a native Lua callback, which ahead-of-time compiled platforms
	/// require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			// A call with zero or two arguments fails here, before anything is read from the
			// stack.
			ToLua.CheckArgsCount(L, 1);
			// CheckUnityObject rejects a value that is not a GameObject, such as a Transform or a
			// component.
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			EventTriggerListener o = EventTriggerListener.Get(go);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// Any failure, including a wrong argument count or a wrong argument type, goes through
			// toluaL_exception, and its return value becomes this callback's result count.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lets Lua fire the click handler by hand. Argument 1 is the listener and argument 2 must be
	/// PointerEventData. Nothing is pushed, so the call yields 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required. The colon form listener:OnPointerClick(data)
			// satisfies this because it passes the listener as argument 1.
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// CheckObject refuses values that are not PointerEventData, so a plain BaseEventData
			// fails here even though the select handlers accept it.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerClick(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnPointerClick: listener at 1, PointerEventData at 2, no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnPointerClick for the enter handler. Both arguments are checked before the
	/// component is called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerEnter(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnPointerClick for the exit handler: listener at 1, PointerEventData at 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerExit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnPointerClick for the pointer-up handler. The call returns 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnPointerUp(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Differs from the pointer methods: argument 2 is checked only as BaseEventData. Any event
	/// data derived from it, PointerEventData included, is therefore accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSelect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			// The type passed to CheckObject must match the parameter type of the component method
			// being called, here BaseEventData.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			eventTriggerListener.OnSelect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnSelect: argument 2 only needs to be BaseEventData, and nothing is returned to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdateSelected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			eventTriggerListener.OnUpdateSelected(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Starts a drag by hand from Lua. It requires exactly the listener and a PointerEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnBeginDrag for the end of a drag. The call returns 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like OnBeginDrag for each drag step: listener at 1, PointerEventData at 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Works like the drag methods for a drop. Argument 2 must be PointerEventData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrop(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)ToLua.CheckObject(L, 1, typeof(EventTriggerListener));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			eventTriggerListener.OnDrop(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The __eq metamethod. Both operands are fetched with ToObject, with no type check, and then
	/// cast to UnityEngine.Object. An operand of another C# type makes the cast throw, and the
	/// error is reported to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is Unity's overloaded ==, under which a destroyed object compares equal to
			// null. The result therefore reflects whether the native objects are alive and the
			// same, not only whether the references match.
			bool b = obj == obj2;
			// The boolean is the one value pushed, so the method returns 1.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Getter behind listener.onClick. Argument 1 is the listener, and the current VoidDelegate is
	/// pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onClick(IntPtr L)
	{
		// obj is declared outside the try block so the catch block can tell whether argument 1
		// resolved to null.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If argument 1 resolved to null, the cast still succeeds and the field read below
			// throws NullReferenceException. If argument 1 is some other type, the cast itself
			// throws InvalidCastException.
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onClick = eventTriggerListener.onClick;
			ToLua.Push(L, onClick);
			result = 1;
		}
		catch (Exception arg)
		{
			// Only the null case gets the Lua-style message "attempt to index onClick on a nil
			// value". Other failures keep the exception's own text.
			string message = (obj == null) ? "attempt to index onClick on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick, reading the onDown field and using its own nil message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDown(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onDown = eventTriggerListener.onDown;
			ToLua.Push(L, onDown);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDown on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick for onEnter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onEnter = eventTriggerListener.onEnter;
			ToLua.Push(L, onEnter);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onEnter on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick for onExit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onExit = eventTriggerListener.onExit;
			ToLua.Push(L, onExit);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onExit on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick for onUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onUp = eventTriggerListener.onUp;
			ToLua.Push(L, onUp);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onUp on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick for onSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onSelect = eventTriggerListener.onSelect;
			ToLua.Push(L, onSelect);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onSelect on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick. The Lua name onUpdateSelect matches the field name, not the
	/// OnUpdateSelected method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUpdateSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onUpdateSelect = eventTriggerListener.onUpdateSelect;
			ToLua.Push(L, onUpdateSelect);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onUpdateSelect on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_onClick for onBeginDrag, which is typed VoidDelegate even though the
	/// other drag fields are not.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onBeginDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate onBeginDrag = eventTriggerListener.onBeginDrag;
			ToLua.Push(L, onBeginDrag);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onBeginDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Reads onDrop, which is typed VoidEventDelegate. The local variable must use that type for
	/// the read to compile.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDrop(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate onDrop = eventTriggerListener.onDrop;
			ToLua.Push(L, onDrop);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDrop on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as get_onDrop, reading the VoidEventDelegate held in onDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate onDrag = eventTriggerListener.onDrag;
			ToLua.Push(L, onDrag);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as get_onDrop, reading the VoidEventDelegate held in onEndDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate onEndDrag = eventTriggerListener.onEndDrag;
			ToLua.Push(L, onEndDrag);
			result = 1;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onEndDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Setter behind listener.onClick = value. Argument 1 is the listener and argument 2 is the new
	/// handler, and nothing is pushed. The handler is stored with plain assignment, not combined
	/// with +=.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onClick(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			// Worked case: listener.onClick = function(go) end puts a Lua function at index 2, so
			// this branch wraps it as a VoidDelegate through DelegateFactory. A delegate built
			// earlier with EventTriggerListener.VoidDelegate(f) arrives as userdata and takes the
			// else branch.
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				// CheckObject fails for any value that is neither a Lua function nor a
				// VoidDelegate. The error is then reported with the exception's message, because
				// obj is not null.
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onClick = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			// The null-listener case is reported the same way as in the getter, so reading and
			// writing a field on a missing listener give the same message.
			string message = (obj == null) ? "attempt to index onClick on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onDown. A Lua function is wrapped, and anything else
	/// must already be a VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDown(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onDown = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDown on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onEnter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEnter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onEnter = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onEnter on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onExit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onExit = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onExit on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onUp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onUp = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onUp on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onSelect = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onSelect on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onUpdateSelect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUpdateSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onUpdateSelect = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onUpdateSelect on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onClick but stores into onBeginDrag, still as a VoidDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onBeginDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func) as EventTriggerListener.VoidDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			}
			eventTriggerListener.onBeginDrag = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onBeginDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Setter for onDrop. Unlike the VoidDelegate setters, both the wrap step and the type check
	/// use VoidEventDelegate, so a VoidDelegate built from Lua is rejected here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDrop(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory is asked for a VoidEventDelegate, and the as cast keeps the
				// result only if it is that type.
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidEventDelegate), func) as EventTriggerListener.VoidEventDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidEventDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidEventDelegate));
			}
			eventTriggerListener.onDrop = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDrop on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onDrop but stores the VoidEventDelegate into onDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidEventDelegate), func) as EventTriggerListener.VoidEventDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidEventDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidEventDelegate));
			}
			eventTriggerListener.onDrag = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Same as set_onDrop but stores the VoidEventDelegate into onEndDrag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EventTriggerListener eventTriggerListener = (EventTriggerListener)obj;
			EventTriggerListener.VoidEventDelegate handler;
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				handler = (DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidEventDelegate), func) as EventTriggerListener.VoidEventDelegate);
			}
			else
			{
				handler = (EventTriggerListener.VoidEventDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidEventDelegate));
			}
			eventTriggerListener.onEndDrag = handler;
			result = 0;
		}
		catch (Exception arg)
		{
			string message = (obj == null) ? "attempt to index onEndDrag on a nil value" : arg.Message;
			result = LuaDLL.toluaL_exception(L, arg, message);
		}
		return result;
	}

	/// <summary>
	/// Lua constructor EventTriggerListener.VoidEventDelegate(f [, self]). Argument 1 must be a
	/// function. An optional table at index 2 is bound as the self value that the Lua function
	/// receives.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventTriggerListener_VoidEventDelegate(IntPtr L)
	{
		int result;
		try
		{
			// The stack height picks the form. VoidEventDelegate(f) gives num = 1 and builds a
			// plain delegate, while VoidEventDelegate(f, obj) gives num = 2 and takes the self
			// path.
			int num = LuaDLL.lua_gettop(L);
			// With no arguments at all, this check on index 1 fails before num is ever compared.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidEventDelegate), func);
				ToLua.Push(L, o);
			}
			else
			{
				// In the self path argument 2 must be a table. Arguments after the second are
				// never read.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidEventDelegate), func, self);
				ToLua.Push(L, o);
			}
			// Either branch pushes exactly one delegate, so the result count is 1 in both.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua constructor for VoidDelegate. It follows the same rules as the VoidEventDelegate
	/// constructor above: a function at 1, an optional self table at 2, and one delegate pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventTriggerListener_VoidDelegate(IntPtr L)
	{
		int result;
		try
		{
			// For example, VoidDelegate(f) yields num = 1 and no self, while VoidDelegate(f, t)
			// yields num = 2 and binds t.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func);
				ToLua.Push(L, o);
			}
			else
			{
				// Any num other than 1 reaches this branch, so a non-table second argument makes
				// the call fail here.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o = DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), func, self);
				ToLua.Push(L, o);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
