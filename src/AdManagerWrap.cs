/// <summary>
/// Exposes AdManager to Lua through ToLua. Register builds a Lua class table in which each function
/// and field name maps to a static callback defined here. Each callback receives the raw Lua state,
/// reads its arguments by stack slot, calls the matching AdManager member, pushes any result and
/// returns how many values it pushed. For instance members, slot 1 holds the AdManager itself,
/// since a Lua colon call passes self first. Exceptions are caught and turned into Lua errors, and
/// property accessors report a nil-index message when no instance could be read from slot 1.
/// </summary>
public class AdManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call below must fall between BeginClass and EndClass so
		// that it lands in this class's table. Passing MonoBehaviour as the base type lets Lua
		// look up members that AdManager itself does not register through the base class.
		L.BeginClass(typeof(AdManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetLoginTime", new LuaInterface.LuaCSFunction(AdManagerWrap.SetLoginTime));
		L.RegFunction("GetServerTimeSecond", new LuaInterface.LuaCSFunction(AdManagerWrap.GetServerTimeSecond));
		L.RegFunction("WriteAllBytes", new LuaInterface.LuaCSFunction(AdManagerWrap.WriteAllBytes));
		L.RegFunction("PathOfArchive", new LuaInterface.LuaCSFunction(AdManagerWrap.PathOfArchive));
		L.RegFunction("AddAdData", new LuaInterface.LuaCSFunction(AdManagerWrap.AddAdData));
		L.RegFunction("DeleteAllAdData", new LuaInterface.LuaCSFunction(AdManagerWrap.DeleteAllAdData));
		L.RegFunction("DownLoadPic", new LuaInterface.LuaCSFunction(AdManagerWrap.DownLoadPic));
		L.RegFunction("BeginDown", new LuaInterface.LuaCSFunction(AdManagerWrap.BeginDown));
		L.RegFunction("CallBack", new LuaInterface.LuaCSFunction(AdManagerWrap.CallBack));
		L.RegFunction("ShowUrlPic", new LuaInterface.LuaCSFunction(AdManagerWrap.ShowUrlPic));
		L.RegFunction("GetAdTexture", new LuaInterface.LuaCSFunction(AdManagerWrap.GetAdTexture));
		L.RegFunction("GetToShowCount", new LuaInterface.LuaCSFunction(AdManagerWrap.GetToShowCount));
		L.RegFunction("GetToShowAdInfos", new LuaInterface.LuaCSFunction(AdManagerWrap.GetToShowAdInfos));
		L.RegFunction("RunWork", new LuaInterface.LuaCSFunction(AdManagerWrap.RunWork));
		L.RegFunction("DeleteWebView", new LuaInterface.LuaCSFunction(AdManagerWrap.DeleteWebView));
		L.RegFunction("AddWebview", new LuaInterface.LuaCSFunction(AdManagerWrap.AddWebview));
		// Lua's == on two AdManager values goes to op_Equality, which compares them as
		// UnityEngine.Object rather than as raw userdata.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(AdManagerWrap.op_Equality));
		// tostring on an AdManager uses ToLua's shared helper, so no custom formatting is defined
		// here.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so a Lua read such as mgr.AdPics calls the
		// get_ callback and an assignment calls the set_ callback.
		L.RegVar("AdPics", new LuaInterface.LuaCSFunction(AdManagerWrap.get_AdPics), new LuaInterface.LuaCSFunction(AdManagerWrap.set_AdPics));
		L.RegVar("_isAd", new LuaInterface.LuaCSFunction(AdManagerWrap.get__isAd), new LuaInterface.LuaCSFunction(AdManagerWrap.set__isAd));
		L.RegVar("OnCompleted", new LuaInterface.LuaCSFunction(AdManagerWrap.get_OnCompleted), new LuaInterface.LuaCSFunction(AdManagerWrap.set_OnCompleted));
		L.RegVar("strAdTime", new LuaInterface.LuaCSFunction(AdManagerWrap.get_strAdTime), new LuaInterface.LuaCSFunction(AdManagerWrap.set_strAdTime));
		L.RegVar("tempUrls", new LuaInterface.LuaCSFunction(AdManagerWrap.get_tempUrls), new LuaInterface.LuaCSFunction(AdManagerWrap.set_tempUrls));
		L.RegVar("m_lAds", new LuaInterface.LuaCSFunction(AdManagerWrap.get_m_lAds), new LuaInterface.LuaCSFunction(AdManagerWrap.set_m_lAds));
		L.RegVar("m_lAdToShow", new LuaInterface.LuaCSFunction(AdManagerWrap.get_m_lAdToShow), new LuaInterface.LuaCSFunction(AdManagerWrap.set_m_lAdToShow));
		// The setter is null, so Instance is read-only from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(AdManagerWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so it can be handed to the Lua C library
	/// under ahead-of-time compilation; every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLoginTime(System.IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are expected: self and the time. A colon call such as
			// mgr:SetLoginTime(t) supplies exactly two, while a dot call without self fails this
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// The time is read as a 64-bit integer, so the full long range is kept rather than
			// narrowed to a double.
			long time = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			adManager.SetLoginTime(time);
			// Returning 0 tells Lua that nothing was pushed, so the Lua call yields no values.
			result = 0;
		}
		catch (System.Exception e)
		{
			// The exception becomes a Lua error, and the value from toluaL_exception is passed
			// back as the callback's result; every method below uses this same pattern.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetServerTimeSecond(System.IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected, because GetServerTimeSecond takes no parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			long seconds = adManager.GetServerTimeSecond();
			// pushint64 keeps the full 64-bit second count on the Lua side instead of converting
			// it to a double.
			LuaInterface.LuaDLL.tolua_pushint64(L, seconds);
			// One value (the seconds) was pushed.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteAllBytes(System.IntPtr L)
	{
		int result;
		try
		{
			// Three slots are checked in order: self, the path string and the byte data.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			// The bytes come from slot 3 as a byte array and are passed straight to
			// AdManager.WriteAllBytes along with the path.
			byte[] bytes = LuaInterface.ToLua.CheckByteBuffer(L, 3);
			adManager.WriteAllBytes(path, bytes);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PathOfArchive(System.IntPtr L)
	{
		int result;
		try
		{
			// PathOfArchive is static, so zero arguments are required; it must be called as
			// AdManager.PathOfArchive() with a dot, because a colon call would add self and fail
			// the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string s = AdManager.PathOfArchive();
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddAdData(System.IntPtr L)
	{
		int result;
		try
		{
			// Self plus one content string; the string is handed to AddAdData unchanged.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			string content = LuaInterface.ToLua.CheckString(L, 2);
			adManager.AddAdData(content);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteAllAdData(System.IntPtr L)
	{
		int result;
		try
		{
			// Only self is required, and nothing is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			adManager.DeleteAllAdData();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DownLoadPic(System.IntPtr L)
	{
		int result;
		try
		{
			// Self only; Lua gets no return value from this call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			adManager.DownLoadPic();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BeginDown(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// Slot 2 must hold a C# List<GameAdInfo> object, such as one returned by the m_lAds or
			// m_lAdToShow getters, or CheckObject raises an error.
			System.Collections.Generic.List<GameAdInfo> ga = (System.Collections.Generic.List<GameAdInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GameAdInfo>));
			adManager.BeginDown(ga);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallBack(System.IntPtr L)
	{
		int result;
		try
		{
			// Six slots in order: self, texture, name, index, text and image name.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// CheckUnityObject requires slot 2 to hold a UnityEngine.Texture.
			UnityEngine.Texture t = (UnityEngine.Texture)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture));
			string name = LuaInterface.ToLua.CheckString(L, 3);
			// luaL_checknumber returns a double, and the cast truncates toward zero: 2.9 becomes 2
			// and -1.5 becomes -1.
			int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string text = LuaInterface.ToLua.CheckString(L, 5);
			string imageName = LuaInterface.ToLua.CheckString(L, 6);
			adManager.CallBack(t, name, index, text, imageName);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowUrlPic(System.IntPtr L)
	{
		int result;
		try
		{
			// Three slots: self, a Unity Component and a number.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			UnityEngine.Component c = (UnityEngine.Component)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Component));
			// The number is truncated to int the same way as the index in CallBack, so 3.7 becomes
			// 3.
			int num = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			adManager.ShowUrlPic(c, num);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAdTexture(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// The id is truncated from the Lua number before the lookup, so 4.0 and 4.9 both
			// request id 4.
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			AdTexture adTexture = adManager.GetAdTexture(id);
			// The AdTexture returned by AdManager is pushed as one userdata value.
			LuaInterface.ToLua.PushObject(L, adTexture);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetToShowCount(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			int num = adManager.GetToShowCount();
			// The count is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetToShowAdInfos(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// Nothing is pushed after this call, so Lua receives no value from it.
			adManager.GetToShowAdInfos();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RunWork(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			// Slot 2 must already be a C# IEnumerator object; a Lua function or table fails the
			// type check.
			System.Collections.IEnumerator ie = (System.Collections.IEnumerator)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.IEnumerator));
			adManager.RunWork(ie);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteWebView(System.IntPtr L)
	{
		int result;
		try
		{
			// Self only, with no value returned.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			adManager.DeleteWebView();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddWebview(System.IntPtr L)
	{
		int result;
		try
		{
			// Four slots: self, a Component and two strings, passed to AddWebview in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			AdManager adManager = (AdManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdManager));
			UnityEngine.Component c = (UnityEngine.Component)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Component));
			string text = LuaInterface.ToLua.CheckString(L, 3);
			string s = LuaInterface.ToLua.CheckString(L, 4);
			adManager.AddWebview(c, text, s);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject reads both operands without a type check. If either slot holds something
			// that is not a UnityEngine.Object, the cast throws and the catch below turns that
			// into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == overload is used here, so an object Unity has destroyed compares equal to
			// nil, and two references to the same object compare equal.
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AdPics(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether slot 1 produced an
		// instance.
		object obj = null;
		int result;
		try
		{
			// Field access passes the table value in slot 1, so ToObject is used with no argument
			// count check; setters find the new value in slot 2.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 was nil, obj is null and the member access below throws. The catch then
			// reports the nil-index message instead of the exception text.
			AdManager adManager = (AdManager)obj;
			System.Collections.Generic.List<AdTexture> adPics = adManager.AdPics;
			LuaInterface.ToLua.PushObject(L, adPics);
			result = 1;
		}
		catch (System.Exception e)
		{
			// When obj was read, the real exception message is reported; otherwise the message
			// names the field that was indexed on nil.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AdPics on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get__isAd(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// The bool is pushed as a native Lua boolean.
			bool _isAd = adManager._isAd;
			LuaInterface.LuaDLL.lua_pushboolean(L, _isAd);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index _isAd on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnCompleted(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			System.Action onCompleted = adManager.OnCompleted;
			// The field is pushed as a Delegate so that ToLua's delegate overload handles it.
			LuaInterface.ToLua.Push(L, (System.Delegate)onCompleted);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnCompleted on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_strAdTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			string strAdTime = adManager.strAdTime;
			// The field string is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, strAdTime);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index strAdTime on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_tempUrls(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			System.Collections.Generic.List<string> tempUrls = adManager.tempUrls;
			// The list is pushed as a userdata object, not converted to a Lua table.
			LuaInterface.ToLua.PushObject(L, tempUrls);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tempUrls on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_lAds(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			System.Collections.Generic.List<GameAdInfo> mLAds = adManager.m_lAds;
			// Same pattern as tempUrls: the List<GameAdInfo> is pushed as a userdata object.
			LuaInterface.ToLua.PushObject(L, mLAds);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_lAds on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_lAdToShow(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			System.Collections.Generic.List<GameAdInfo> mLAdToShow = adManager.m_lAdToShow;
			// Same pattern as m_lAds, reading m_lAdToShow instead.
			LuaInterface.ToLua.PushObject(L, mLAdToShow);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_lAdToShow on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		int result;
		try
		{
			// Instance is static, so no self is read from the stack. The cast selects ToLua's Push
			// overload for Unity objects.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)AdManager.Instance);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AdPics(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// The new value in slot 2 must be a List<AdTexture> object; the list then replaces the
			// field as a whole.
			System.Collections.Generic.List<AdTexture> adPics = (System.Collections.Generic.List<AdTexture>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<AdTexture>));
			adManager.AdPics = adPics;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AdPics on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set__isAd(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// luaL_checkboolean requires slot 2 to be a boolean.
			bool _isAd = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			adManager._isAd = _isAd;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index _isAd on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_OnCompleted(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			System.Action onCompleted;
			// The new value can come in two forms. A Lua function is wrapped into a System.Action,
			// and anything else must already be a System.Action object.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				onCompleted = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				// ToLuaFunction takes a reference to the Lua function, and DelegateFactory then
				// builds an Action that calls it.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The as cast yields null if the factory returns a delegate of another type, and
				// that null is then stored in OnCompleted.
				onCompleted = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			// The assignment replaces any earlier OnCompleted delegate rather than adding to it.
			adManager.OnCompleted = onCompleted;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnCompleted on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_strAdTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// CheckString requires slot 2 to be a string before the field is overwritten.
			string strAdTime = LuaInterface.ToLua.CheckString(L, 2);
			adManager.strAdTime = strAdTime;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index strAdTime on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_tempUrls(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// Slot 2 must be a List<string> object, which replaces tempUrls.
			System.Collections.Generic.List<string> tempUrls = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			adManager.tempUrls = tempUrls;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tempUrls on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_lAds(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// Slot 2 must be a List<GameAdInfo> object, which replaces m_lAds.
			System.Collections.Generic.List<GameAdInfo> mLAds = (System.Collections.Generic.List<GameAdInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GameAdInfo>));
			adManager.m_lAds = mLAds;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_lAds on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_lAdToShow(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AdManager adManager = (AdManager)obj;
			// Slot 2 must be a List<GameAdInfo> object, which replaces m_lAdToShow; the same list
			// type is also accepted by BeginDown.
			System.Collections.Generic.List<GameAdInfo> mLAdToShow = (System.Collections.Generic.List<GameAdInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GameAdInfo>));
			adManager.m_lAdToShow = mLAdToShow;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_lAdToShow on a nil value");
		}
		return result;
	}
}
