/*
 * Binds the static ObjUtil helpers into Lua through ToLua, so Lua scripts can move, scale, rotate,
 * show, hide, parent, recolour and animate Unity objects. Register runs once against a LuaState
 * and fills one class table with named entries, each pointing at a static callback below. Each
 * callback reads its arguments off the Lua stack, forwards them to the matching ObjUtil method and
 * pushes any result back. Most callbacks accept either a Component or a GameObject as the target,
 * picking an overload by argument count and then by the types found in each stack slot. The
 * integer a callback returns tells Lua how many results it pushed, and every failure ends as a Lua
 * error rather than a .NET exception.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no fields; every member is static. The callbacks work only on the LuaState pointer they
/// are given, so a call on one state never touches another.
/// </summary>
public class ObjUtilWrap
{
	/// <summary>
	/// Fills the Lua class table for ObjUtil. Every RegFunction must sit between BeginClass and
	/// EndClass, because entries are added to the class that is open at the time. The first string
	/// of each entry is the exact, case-sensitive key Lua code calls; the delegate is the static
	/// callback that serves it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the ObjUtil class with System.Object as its base type, so the following entries
		// land in that class table until EndClass closes it.
		L.BeginClass(typeof(ObjUtil), typeof(System.Object));
		L.RegFunction("SetPos", new LuaCSFunction(ObjUtilWrap.SetPos));
		L.RegFunction("GetPos", new LuaCSFunction(ObjUtilWrap.GetPos));
		L.RegFunction("SetTranslate", new LuaCSFunction(ObjUtilWrap.SetTranslate));
		L.RegFunction("SetSprite", new LuaCSFunction(ObjUtilWrap.SetSprite));
		L.RegFunction("GetSprite", new LuaCSFunction(ObjUtilWrap.GetSprite));
		L.RegFunction("SetImageSprite", new LuaCSFunction(ObjUtilWrap.SetImageSprite));
		L.RegFunction("SetScale", new LuaCSFunction(ObjUtilWrap.SetScale));
		L.RegFunction("GetScale", new LuaCSFunction(ObjUtilWrap.GetScale));
		L.RegFunction("SetOrder", new LuaCSFunction(ObjUtilWrap.SetOrder));
		L.RegFunction("SetUIOrder", new LuaCSFunction(ObjUtilWrap.SetUIOrder));
		L.RegFunction("GetMainCamera", new LuaCSFunction(ObjUtilWrap.GetMainCamera));
		L.RegFunction("CreateScenePlane", new LuaCSFunction(ObjUtilWrap.CreateScenePlane));
		L.RegFunction("ScreenPointToPlane", new LuaCSFunction(ObjUtilWrap.ScreenPointToPlane));
		L.RegFunction("SetFlip", new LuaCSFunction(ObjUtilWrap.SetFlip));
		L.RegFunction("DestroyObj", new LuaCSFunction(ObjUtilWrap.DestroyObj));
		L.RegFunction("SetActive", new LuaCSFunction(ObjUtilWrap.SetActive));
		L.RegFunction("IsActive", new LuaCSFunction(ObjUtilWrap.IsActive));
		L.RegFunction("SetSortingLayer", new LuaCSFunction(ObjUtilWrap.SetSortingLayer));
		L.RegFunction("GetChild", new LuaCSFunction(ObjUtilWrap.GetChild));
		L.RegFunction("SetParent", new LuaCSFunction(ObjUtilWrap.SetParent));
		L.RegFunction("RemoveParent", new LuaCSFunction(ObjUtilWrap.RemoveParent));
		L.RegFunction("SetImageColor", new LuaCSFunction(ObjUtilWrap.SetImageColor));
		L.RegFunction("SetImageAlpha", new LuaCSFunction(ObjUtilWrap.SetImageAlpha));
		L.RegFunction("SetTextColor", new LuaCSFunction(ObjUtilWrap.SetTextColor));
		L.RegFunction("SetTextAlpha", new LuaCSFunction(ObjUtilWrap.SetTextAlpha));
		// Keys are matched exactly, so a script must write GetsizeDelta and SetsizeDelta with this
		// casing; a call spelled another way looks up a different key.
		L.RegFunction("GetsizeDelta", new LuaCSFunction(ObjUtilWrap.GetsizeDelta));
		L.RegFunction("SetsizeDelta", new LuaCSFunction(ObjUtilWrap.SetsizeDelta));
		L.RegFunction("SetText", new LuaCSFunction(ObjUtilWrap.SetText));
		L.RegFunction("Raycast", new LuaCSFunction(ObjUtilWrap.Raycast));
		L.RegFunction("RaycastObj", new LuaCSFunction(ObjUtilWrap.RaycastObj));
		L.RegFunction("GetSceneObj", new LuaCSFunction(ObjUtilWrap.GetSceneObj));
		L.RegFunction("SetRectTransformPos", new LuaCSFunction(ObjUtilWrap.SetRectTransformPos));
		L.RegFunction("GetDir", new LuaCSFunction(ObjUtilWrap.GetDir));
		L.RegFunction("GetCameraEulerAngle", new LuaCSFunction(ObjUtilWrap.GetCameraEulerAngle));
		L.RegFunction("CameraRotateAround", new LuaCSFunction(ObjUtilWrap.CameraRotateAround));
		// Lua sees this entry only under the key PlayAmin; renaming the string here changes what
		// scripts must call, while the delegate name can change without affecting Lua.
		L.RegFunction("PlayAmin", new LuaCSFunction(ObjUtilWrap.PlayAmin));
		L.RegFunction("GetAnimator", new LuaCSFunction(ObjUtilWrap.GetAnimator));
		L.RegFunction("SetAnchoredPosition", new LuaCSFunction(ObjUtilWrap.SetAnchoredPosition));
		L.RegFunction("SetAnchoredPositionX", new LuaCSFunction(ObjUtilWrap.SetAnchoredPositionX));
		L.RegFunction("GetAnchoredPositionX", new LuaCSFunction(ObjUtilWrap.GetAnchoredPositionX));
		L.RegFunction("SetAnchoredPositionY", new LuaCSFunction(ObjUtilWrap.SetAnchoredPositionY));
		L.RegFunction("GetAnchoredPositionY", new LuaCSFunction(ObjUtilWrap.GetAnchoredPositionY));
		L.RegFunction("GetObjByComponet", new LuaCSFunction(ObjUtilWrap.GetObjByComponet));
		L.RegFunction("GetRectWidth", new LuaCSFunction(ObjUtilWrap.GetRectWidth));
		L.RegFunction("GetRectHeight", new LuaCSFunction(ObjUtilWrap.GetRectHeight));
		L.RegFunction("SetTextAlignment", new LuaCSFunction(ObjUtilWrap.SetTextAlignment));
		L.RegFunction("SetEulerAngles", new LuaCSFunction(ObjUtilWrap.SetEulerAngles));
		L.RegFunction("SetBtnSelected", new LuaCSFunction(ObjUtilWrap.SetBtnSelected));
		L.RegFunction("ScreenToWorldPoint", new LuaCSFunction(ObjUtilWrap.ScreenToWorldPoint));
		L.RegFunction("SetLocalPosition", new LuaCSFunction(ObjUtilWrap.SetLocalPosition));
		L.RegFunction("SetPosition", new LuaCSFunction(ObjUtilWrap.SetPosition));
		L.RegFunction("GetName", new LuaCSFunction(ObjUtilWrap.GetName));
		L.RegFunction("SetName", new LuaCSFunction(ObjUtilWrap.SetName));
		L.RegFunction("SetOverrideController", new LuaCSFunction(ObjUtilWrap.SetOverrideController));
		L.RegFunction("SetMotion", new LuaCSFunction(ObjUtilWrap.SetMotion));
		L.RegFunction("SetAnimationClip", new LuaCSFunction(ObjUtilWrap.SetAnimationClip));
		L.RegFunction("GetSpriteRender", new LuaCSFunction(ObjUtilWrap.GetSpriteRender));
		L.RegFunction("ObjectToGameObject", new LuaCSFunction(ObjUtilWrap.ObjectToGameObject));
		L.RegFunction("DOUIMoveX", new LuaCSFunction(ObjUtilWrap.DOUIMoveX));
		L.RegFunction("DOUIMoveY", new LuaCSFunction(ObjUtilWrap.DOUIMoveY));
		L.RegFunction("ProfilerBeginSample", new LuaCSFunction(ObjUtilWrap.ProfilerBeginSample));
		L.RegFunction("ProfilerEndSample", new LuaCSFunction(ObjUtilWrap.ProfilerEndSample));
		L.RegFunction("GetDeviceId", new LuaCSFunction(ObjUtilWrap.GetDeviceId));
		L.RegFunction("GetSystemLanguage", new LuaCSFunction(ObjUtilWrap.GetSystemLanguage));
		L.RegFunction("SetRotation", new LuaCSFunction(ObjUtilWrap.SetRotation));
		// Lua creates an instance with ObjUtil.New(), which is routed to _CreateObjUtil rather
		// than to a method named New.
		L.RegFunction("New", new LuaCSFunction(ObjUtilWrap._CreateObjUtil));
		// Gives the class a __tostring metamethod, so Lua's tostring on an ObjUtil value is
		// answered by ToLua.op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Closes the class opened by BeginClass; entries registered after this call would not
		// belong to ObjUtil.
		L.EndClass();
	}
	/// <summary>
	/// Lua-side constructor. It accepts only a call with no arguments: ObjUtil.New() builds an
	/// ObjUtil, pushes it and reports one result. Calling with colon syntax passes the class table
	/// as an argument, so the count becomes 1 and the call raises the ctor error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateObjUtil(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of values the caller passed, since a fresh callback
			// frame holds only its arguments.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				ObjUtil o = new ObjUtil();
				// PushObject places the new instance on the stack as a Lua value; the return value
				// of 1 tells Lua to take that one value as the result.
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any argument count other than zero is reported as a Lua error whose message
				// names ObjUtil.New.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ObjUtil.New");
			}
		}
		catch (Exception e)
		{
			// Every .NET exception raised while reading arguments or inside ObjUtil is turned into
			// a Lua error here, so no managed exception unwinds through the native Lua call; the
			// same pattern closes every callback.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Dispatches the many SetPos forms of ObjUtil. The argument count picks a group of 3, 4 or 5,
	/// and within it each CheckTypes test runs in the order written, so the first branch whose
	/// types fit wins. Every form only writes state and reports 0 results; an unmatched call raises
	/// the SetPos argument error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPos(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// CheckTypes compares stack slots from index 1 against the listed types. This form
			// needs a Vector3 in slot 2, so a RectTransform with two plain numbers does not stop
			// here and, being a Component, is taken by the next branch instead.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.RectTransform),
				typeof(UnityEngine.Vector3),
				typeof(float)
			}))
			{
				UnityEngine.RectTransform rectT = (UnityEngine.RectTransform)ToLua.ToObject(L, 1);
				// ToVector3 turns the Lua vector value in slot 2 into a Unity Vector3 struct.
				UnityEngine.Vector3 vec = ToLua.ToVector3(L, 2);
				// lua_tonumber yields a double; the cast narrows it to float, so a Lua value such
				// as 0.1 reaches ObjUtil as the nearest float.
				float pers = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetPos(rectT, vec, pers);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetPos(obj, x, y);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetPos(gameObject, x2, y2);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.RectTransform),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				// A RectTransform is also a Component, so its form is tested before the Component one.
				UnityEngine.RectTransform rectT2 = (UnityEngine.RectTransform)ToLua.ToObject(L, 1);
				float x5 = (float)LuaDLL.lua_tonumber(L, 2);
				float y5 = (float)LuaDLL.lua_tonumber(L, 3);
				float z3 = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetPos(rectT2, x5, y5, z3);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj2 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x3 = (float)LuaDLL.lua_tonumber(L, 2);
				float y3 = (float)LuaDLL.lua_tonumber(L, 3);
				float z = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetPos(obj2, x3, y3, z);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x4 = (float)LuaDLL.lua_tonumber(L, 2);
				float y4 = (float)LuaDLL.lua_tonumber(L, 3);
				float z2 = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetPos(gameObject2, x4, y4, z2);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj3 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x6 = (float)LuaDLL.lua_tonumber(L, 2);
				float y6 = (float)LuaDLL.lua_tonumber(L, 3);
				float z4 = (float)LuaDLL.lua_tonumber(L, 4);
				float pers2 = (float)LuaDLL.lua_tonumber(L, 5);
				ObjUtil.SetPos(obj3, x6, y6, z4, pers2);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject3 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x7 = (float)LuaDLL.lua_tonumber(L, 2);
				float y7 = (float)LuaDLL.lua_tonumber(L, 3);
				float z5 = (float)LuaDLL.lua_tonumber(L, 4);
				float pers3 = (float)LuaDLL.lua_tonumber(L, 5);
				ObjUtil.SetPos(gameObject3, x7, y7, z5, pers3);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.RectTransform),
				typeof(float),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.RectTransform rectT3 = (UnityEngine.RectTransform)ToLua.ToObject(L, 1);
				float x8 = (float)LuaDLL.lua_tonumber(L, 2);
				float y8 = (float)LuaDLL.lua_tonumber(L, 3);
				float z6 = (float)LuaDLL.lua_tonumber(L, 4);
				float pers4 = (float)LuaDLL.lua_tonumber(L, 5);
				ObjUtil.SetPos(rectT3, x8, y8, z6, pers4);
				result = 0;
			}
			else
			{
				// Reached when no branch fits, for example SetPos(go, 1) with only two values, or
				// a string in a number slot; the Lua error names ObjUtil.SetPos.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetPos");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Returns a Vector3 position for a Component or a GameObject passed as the only argument. The
	/// result is pushed with ToLua.Push and reported as one value; any other count or type raises
	/// the GetPos error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPos(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 pos = ObjUtil.GetPos(obj);
				// Push converts the Vector3 struct into a Lua-side vector, so later changes to it
				// in Lua do not write back to the object.
				ToLua.Push(L, pos);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 pos2 = ObjUtil.GetPos(gameObject);
				ToLua.Push(L, pos2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetPos");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards two numbers, movSpeed then rotSpeed, to ObjUtil.SetTranslate for a Component or a
	/// GameObject, and reports no results. Both numbers are narrowed from double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTranslate(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float movSpeed = (float)LuaDLL.lua_tonumber(L, 2);
				float rotSpeed = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetTranslate(obj, movSpeed, rotSpeed);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float movSpeed2 = (float)LuaDLL.lua_tonumber(L, 2);
				float rotSpeed2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetTranslate(gameObject, movSpeed2, rotSpeed2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetTranslate");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Hands a Sprite in slot 2 to ObjUtil.SetSprite. The GameObject form is tried before the
	/// Component form; since the two types do not overlap, either order gives the same result.
	/// Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSprite(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Sprite)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite = (UnityEngine.Sprite)ToLua.ToObject(L, 2);
				ObjUtil.SetSprite(gameObject, sprite);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Sprite)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite2 = (UnityEngine.Sprite)ToLua.ToObject(L, 2);
				ObjUtil.SetSprite(obj, sprite2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetSprite");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Fetches the Sprite ObjUtil.GetSprite reports for a single GameObject or Component and pushes
	/// it as the only result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSprite(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite = ObjUtil.GetSprite(gameObject);
				ToLua.Push(L, sprite);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite2 = ObjUtil.GetSprite(obj);
				ToLua.Push(L, sprite2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetSprite");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Four overloads form two pairs: the second argument is either a string path or a Sprite, and
	/// the target is a GameObject or a Component. The string forms are tested first, so a path is
	/// handed to ObjUtil as text and a Sprite value goes to the Sprite overloads. No result is
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetImageSprite(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string)
			}))
			{
				UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				// ToLua.ToString reads slot 2 as text for the path overloads of
				// ObjUtil.SetImageSprite.
				string path = ToLua.ToString(L, 2);
				ObjUtil.SetImageSprite(obj, path);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string)
			}))
			{
				UnityEngine.Component obj2 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string path2 = ToLua.ToString(L, 2);
				ObjUtil.SetImageSprite(obj2, path2);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Sprite)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite = (UnityEngine.Sprite)ToLua.ToObject(L, 2);
				ObjUtil.SetImageSprite(gameObject, sprite);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Sprite)
			}))
			{
				UnityEngine.Component obj3 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Sprite sprite2 = (UnityEngine.Sprite)ToLua.ToObject(L, 2);
				ObjUtil.SetImageSprite(obj3, sprite2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetImageSprite");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes two numbers, x then y, to ObjUtil.SetScale for a Component or a GameObject. There is
	/// no three-number form here, so a call with a z value fails the count test and raises the
	/// SetScale error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetScale(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetScale(obj, x, y);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetScale(gameObject, x2, y2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetScale");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Returns the Vector3 scale that ObjUtil.GetScale reports for a single Component or
	/// GameObject, pushed as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetScale(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 scale = ObjUtil.GetScale(obj);
				ToLua.Push(L, scale);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 scale2 = ObjUtil.GetScale(gameObject);
				ToLua.Push(L, scale2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetScale");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards an integer order to ObjUtil.SetOrder for a Component or a GameObject and pushes
	/// nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOrder(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(int)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				// The cast from double truncates toward zero, so an order of 2.9 arrives as 2 and
				// -2.9 as -2.
				int order = (int)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetOrder(obj, order);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(int)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				int order2 = (int)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetOrder(gameObject, order2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetOrder");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Unlike the overloaded callbacks, this one has a single fixed form. CheckArgsCount demands
	/// exactly two arguments, CheckUnityObject requires a GameObject in slot 1 and luaL_checknumber
	/// a number in slot 2; a failed check raises its own Lua error, caught like any other
	/// exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUIOrder(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The checked number is truncated to an integer the same way as in SetOrder.
			int order = (int)LuaDLL.luaL_checknumber(L, 2);
			ObjUtil.SetUIOrder(go, order);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes no arguments and pushes the Camera returned by ObjUtil.GetMainCamera as its one
	/// result; passing any argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMainCamera(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.Camera o = ObjUtil.GetMainCamera();
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Reads two vectors, org from slot 1 and normal from slot 2, and forwards them to
	/// ObjUtil.CreateScenePlane. Exactly two arguments are required and no result is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateScenePlane(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector3 org = ToLua.ToVector3(L, 1);
			UnityEngine.Vector3 normal = ToLua.ToVector3(L, 2);
			ObjUtil.CreateScenePlane(org, normal);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Converts one Vector3 argument through ObjUtil.ScreenPointToPlane and pushes the returned
	/// Vector3 as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScreenPointToPlane(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Vector3 p = ToLua.ToVector3(L, 1);
			UnityEngine.Vector3 v = ObjUtil.ScreenPointToPlane(p);
			ToLua.Push(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes two flags, flipX then flipY, to ObjUtil.SetFlip for a GameObject or a Component, and
	/// reports no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetFlip(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(bool),
				typeof(bool)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				// lua_toboolean follows Lua truth rules: only nil and false read as false, every
				// other value reads as true.
				bool flipX = LuaDLL.lua_toboolean(L, 2);
				bool flipY = LuaDLL.lua_toboolean(L, 3);
				ObjUtil.SetFlip(gameObject, flipX, flipY);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(bool),
				typeof(bool)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				bool flipX2 = LuaDLL.lua_toboolean(L, 2);
				bool flipY2 = LuaDLL.lua_toboolean(L, 3);
				ObjUtil.SetFlip(obj, flipX2, flipY2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetFlip");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Hands a single Component or GameObject to ObjUtil.DestroyObj. What is destroyed is decided
	/// inside ObjUtil; this callback only picks the overload by type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DestroyObj(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component pObj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				ObjUtil.DestroyObj(pObj);
				result = 0;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject pObj2 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				ObjUtil.DestroyObj(pObj2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.DestroyObj");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards an active flag for a GameObject or a Component to ObjUtil.SetActive; the flag is
	/// read with Lua truth rules and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(bool)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				bool bAct = LuaDLL.lua_toboolean(L, 2);
				ObjUtil.SetActive(gameObject, bAct);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(bool)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				bool bAct2 = LuaDLL.lua_toboolean(L, 2);
				ObjUtil.SetActive(obj, bAct2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetActive");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Asks ObjUtil.IsActive about one Component or GameObject and returns the answer as a Lua
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsActive(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				bool b = ObjUtil.IsActive(obj);
				// lua_pushboolean places a real Lua boolean on the stack, so Lua code can test the
				// result directly.
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				bool b2 = ObjUtil.IsActive(gameObject);
				LuaDLL.lua_pushboolean(L, b2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.IsActive");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes a sorting layer name as text to ObjUtil.SetSortingLayer for a Component or a
	/// GameObject and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSortingLayer(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string layerName = ToLua.ToString(L, 2);
				ObjUtil.SetSortingLayer(obj, layerName);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string layerName2 = ToLua.ToString(L, 2);
				ObjUtil.SetSortingLayer(gameObject, layerName2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetSortingLayer");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Looks up a child either by integer index or by name string, for a GameObject or a Component
	/// parent, giving four overloads. The index forms are tested before the name forms. Each form
	/// pushes the GameObject that ObjUtil.GetChild returns as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChild(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(int)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				// A fractional index is truncated toward zero by the cast, so 1.7 asks for child
				// 1.
				int index = (int)LuaDLL.lua_tonumber(L, 2);
				UnityEngine.GameObject child = ObjUtil.GetChild(gameObject, index);
				ToLua.Push(L, child);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(int)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				int index2 = (int)LuaDLL.lua_tonumber(L, 2);
				UnityEngine.GameObject child2 = ObjUtil.GetChild(obj, index2);
				ToLua.Push(L, child2);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string)
			}))
			{
				UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string name = ToLua.ToString(L, 2);
				UnityEngine.GameObject child3 = ObjUtil.GetChild(gameObject2, name);
				ToLua.Push(L, child3);
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string)
			}))
			{
				UnityEngine.Component obj2 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string name2 = ToLua.ToString(L, 2);
				UnityEngine.GameObject child4 = ObjUtil.GetChild(obj2, name2);
				ToLua.Push(L, child4);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetChild");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Attaches a child to a parent, where each of the two may be a Component or a GameObject,
	/// which gives four overloads. Because the two types never overlap, exactly one branch can
	/// match a given pair. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetParent(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.GameObject parent = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				ObjUtil.SetParent(obj, parent);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj2 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Component parent2 = (UnityEngine.Component)ToLua.ToObject(L, 2);
				ObjUtil.SetParent(obj2, parent2);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.GameObject parent3 = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				ObjUtil.SetParent(gameObject, parent3);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Component parent4 = (UnityEngine.Component)ToLua.ToObject(L, 2);
				ObjUtil.SetParent(gameObject2, parent4);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetParent");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes one GameObject or Component to ObjUtil.RemoveParent and returns nothing; any other
	/// argument shape raises the RemoveParent error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveParent(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				ObjUtil.RemoveParent(go);
				result = 0;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component go2 = (UnityEngine.Component)ToLua.ToObject(L, 1);
				ObjUtil.RemoveParent(go2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.RemoveParent");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Sends a Color to ObjUtil.SetImageColor for a GameObject or a Component; no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetImageColor(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Color)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				// ToColor turns the Lua colour value in slot 2 into a Unity Color struct.
				UnityEngine.Color color = ToLua.ToColor(L, 2);
				ObjUtil.SetImageColor(gameObject, color);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Color)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Color color2 = ToLua.ToColor(L, 2);
				ObjUtil.SetImageColor(obj, color2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetImageColor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes one alpha number, narrowed to float, to ObjUtil.SetImageAlpha for a GameObject or a
	/// Component. The callback places no range on the value; any limit is left to ObjUtil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetImageAlpha(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float a = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetImageAlpha(gameObject, a);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float a2 = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetImageAlpha(obj, a2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetImageAlpha");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards a Color to ObjUtil.SetTextColor for a GameObject or a Component and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTextColor(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.Color)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Color color = ToLua.ToColor(L, 2);
				ObjUtil.SetTextColor(gameObject, color);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.Color)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Color color2 = ToLua.ToColor(L, 2);
				ObjUtil.SetTextColor(obj, color2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetTextColor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes an alpha number, narrowed to float, to ObjUtil.SetTextAlpha. The Component form is
	/// tested first here, the reverse of SetImageAlpha, which gives the same result because a value
	/// cannot be both types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTextAlpha(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float a = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetTextAlpha(obj, a);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float a2 = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetTextAlpha(gameObject, a2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetTextAlpha");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Returns the Vector2 that ObjUtil.GetsizeDelta reports for one Component or GameObject,
	/// pushed as a single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetsizeDelta(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Vector2 v = ObjUtil.GetsizeDelta(obj);
				ToLua.Push(L, v);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Vector2 v2 = ObjUtil.GetsizeDelta(gameObject);
				ToLua.Push(L, v2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetsizeDelta");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards width x and height y, each narrowed to float, to ObjUtil.SetsizeDelta for a
	/// Component or a GameObject, and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetsizeDelta(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetsizeDelta(obj, x, y);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetsizeDelta(gameObject, x2, y2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetsizeDelta");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes a string to ObjUtil.SetText for a GameObject or a Component. The text is read with
	/// ToLua.ToString and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetText(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string text = ToLua.ToString(L, 2);
				ObjUtil.SetText(gameObject, text);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string text2 = ToLua.ToString(L, 2);
				ObjUtil.SetText(obj, text2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetText");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Fixed form that needs exactly a Camera and a vector. ObjUtil.Raycast returns a string, which
	/// is pushed with lua_pushstring as the only result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Raycast(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Camera cam = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			// ToVector3 reads slot 2 without a type check of its own, so only the count and the
			// camera in slot 1 are validated up front; a failed conversion still ends in the catch
			// below.
			UnityEngine.Vector3 pos = ToLua.ToVector3(L, 2);
			string str = ObjUtil.Raycast(cam, pos);
			LuaDLL.lua_pushstring(L, str);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same argument rules as Raycast, but pushes the GameObject that ObjUtil.RaycastObj returns
	/// instead of a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RaycastObj(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Camera cam = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			UnityEngine.Vector3 pos = ToLua.ToVector3(L, 2);
			UnityEngine.GameObject gameObject = ObjUtil.RaycastObj(cam, pos);
			ToLua.Push(L, gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes two strings, a scene name and an object name, each required by CheckString, and pushes
	/// the GameObject returned by ObjUtil.GetSceneObj.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneObj(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string sceneName = ToLua.CheckString(L, 1);
			string objName = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = ObjUtil.GetSceneObj(sceneName, objName);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards two numbers, xPos then yPos, to ObjUtil.SetRectTransformPos for a Component or a
	/// GameObject and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRectTransformPos(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component gameObj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float xPos = (float)LuaDLL.lua_tonumber(L, 2);
				float yPos = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetRectTransformPos(gameObj, xPos, yPos);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObj2 = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float xPos2 = (float)LuaDLL.lua_tonumber(L, 2);
				float yPos2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetRectTransformPos(gameObj2, xPos2, yPos2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetRectTransformPos");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Reads two vectors, start and end, and pushes the Vector3 returned by ObjUtil.GetDir as one
	/// result. Both slots go through ToVector3; only the count is checked in advance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDir(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector3 start = ToLua.ToVector3(L, 1);
			UnityEngine.Vector3 end = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 dir = ObjUtil.GetDir(start, end);
			ToLua.Push(L, dir);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes no arguments and pushes the Vector3 from ObjUtil.GetCameraEulerAngle as the single
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCameraEulerAngle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.Vector3 angle = ObjUtil.GetCameraEulerAngle();
			ToLua.Push(L, angle);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Requires exactly three arguments: a vector pos, then two numbers x and y checked with
	/// luaL_checknumber. The values go to ObjUtil.CameraRotateAround and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CameraRotateAround(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.Vector3 pos = ToLua.ToVector3(L, 1);
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			ObjUtil.CameraRotateAround(pos, x, y);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes one Component or GameObject to ObjUtil.PlayAmin and returns nothing; the Lua key is
	/// PlayAmin, matching this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayAmin(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				ObjUtil.PlayAmin(obj);
				result = 0;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				ObjUtil.PlayAmin(gameObject);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.PlayAmin");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the Animator that ObjUtil.GetAnimator returns for one Component or GameObject as the
	/// single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAnimator(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = ObjUtil.GetAnimator(obj);
				ToLua.Push(L, animator);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = ObjUtil.GetAnimator(gameObject);
				ToLua.Push(L, animator2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetAnimator");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards x and y, each narrowed to float, to ObjUtil.SetAnchoredPosition for a Component or
	/// a GameObject, and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchoredPosition(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetAnchoredPosition(obj, x, y);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetAnchoredPosition(gameObject, x2, y2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetAnchoredPosition");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Sets only the x coordinate through ObjUtil.SetAnchoredPositionX; the target may be a
	/// Component or a GameObject and no result is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchoredPositionX(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetAnchoredPositionX(obj, x);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetAnchoredPositionX(gameObject, x2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetAnchoredPositionX");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Returns the x value from ObjUtil.GetAnchoredPositionX as a Lua number. The float widens to
	/// double exactly, so no precision is lost on the way back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAnchoredPositionX(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float anchoredPositionX = ObjUtil.GetAnchoredPositionX(obj);
				LuaDLL.lua_pushnumber(L, anchoredPositionX);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float anchoredPositionX2 = ObjUtil.GetAnchoredPositionX(gameObject);
				LuaDLL.lua_pushnumber(L, anchoredPositionX2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetAnchoredPositionX");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Sets only the y coordinate through ObjUtil.SetAnchoredPositionY for a Component or a
	/// GameObject and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchoredPositionY(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float y = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetAnchoredPositionY(obj, y);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float y2 = (float)LuaDLL.lua_tonumber(L, 2);
				ObjUtil.SetAnchoredPositionY(gameObject, y2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetAnchoredPositionY");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Returns the y value from ObjUtil.GetAnchoredPositionY as a Lua number, widened from float to
	/// double without loss.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAnchoredPositionY(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float anchoredPositionY = ObjUtil.GetAnchoredPositionY(obj);
				LuaDLL.lua_pushnumber(L, anchoredPositionY);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float anchoredPositionY2 = ObjUtil.GetAnchoredPositionY(gameObject);
				LuaDLL.lua_pushnumber(L, anchoredPositionY2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetAnchoredPositionY");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Fixed form that requires exactly one Component, checked with CheckUnityObject, and pushes
	/// the GameObject that ObjUtil.GetObjByComponet returns. A GameObject argument is not a
	/// Component and fails the check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetObjByComponet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Component obj = (UnityEngine.Component)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Component));
			UnityEngine.GameObject gameObject = ObjUtil.GetObjByComponet(obj);
			ToLua.Push(L, gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the width that ObjUtil.GetRectWidth reports for one Component or GameObject as a Lua
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRectWidth(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float rectWidth = ObjUtil.GetRectWidth(obj);
				LuaDLL.lua_pushnumber(L, rectWidth);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float rectWidth2 = ObjUtil.GetRectWidth(gameObject);
				LuaDLL.lua_pushnumber(L, rectWidth2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetRectWidth");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the height that ObjUtil.GetRectHeight reports for one Component or GameObject as a
	/// Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRectHeight(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float rectHeight = ObjUtil.GetRectHeight(obj);
				LuaDLL.lua_pushnumber(L, rectHeight);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float rectHeight2 = ObjUtil.GetRectHeight(gameObject);
				LuaDLL.lua_pushnumber(L, rectHeight2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetRectHeight");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes a TextAnchor value to ObjUtil.SetTextAlignment for a Component or a GameObject and
	/// returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTextAlignment(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.TextAnchor)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				// The TextAnchor comes back from ToObject as a boxed object, and the cast unboxes
				// it into the enum once CheckTypes has confirmed its type.
				UnityEngine.TextAnchor tf = (UnityEngine.TextAnchor)ToLua.ToObject(L, 2);
				ObjUtil.SetTextAlignment(obj, tf);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.TextAnchor)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.TextAnchor tf2 = (UnityEngine.TextAnchor)ToLua.ToObject(L, 2);
				ObjUtil.SetTextAlignment(gameObject, tf2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetTextAlignment");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards three angles, x, y and z, each narrowed to float, to ObjUtil.SetEulerAngles.
	/// Exactly four arguments are required, so a two-angle call raises the SetEulerAngles error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetEulerAngles(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				float z = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetEulerAngles(obj, x, y, z);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				float z2 = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetEulerAngles(gameObject, x2, y2, z2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetEulerAngles");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Fixed form: exactly two arguments, a Component in slot 1 and a boolean in slot 2 read with
	/// luaL_checkboolean. The pair goes to ObjUtil.SetBtnSelected and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBtnSelected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Component ui = (UnityEngine.Component)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Component));
			bool bSel = LuaDLL.luaL_checkboolean(L, 2);
			ObjUtil.SetBtnSelected(ui, bSel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Converts a screen point given as two numbers into two numbers returned by
	/// ObjUtil.ScreenToWorldPoint, pushed in order x then y, so Lua receives two results, as in
	/// local x, y = ObjUtil.ScreenToWorldPoint(...).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScreenToWorldPoint(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			float screenPosX = (float)LuaDLL.luaL_checknumber(L, 1);
			float screenPosY = (float)LuaDLL.luaL_checknumber(L, 2);
			// The inputs are passed by value before the out parameters are written, so the call
			// sees the original screen values and then the same locals receive the outputs.
			ObjUtil.ScreenToWorldPoint(screenPosX, screenPosY, out screenPosX, out screenPosY);
			LuaDLL.lua_pushnumber(L, (double)screenPosX);
			LuaDLL.lua_pushnumber(L, (double)screenPosY);
			// Returning 2 makes Lua take both pushed numbers as results.
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes x and y, each narrowed to float, to ObjUtil.SetLocalPosition for a Component or a
	/// GameObject, and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLocalPosition(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component tr = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetLocalPosition(tr, x, y);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				ObjUtil.SetLocalPosition(go, x2, y2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetLocalPosition");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes x, y and z, each narrowed to float, to ObjUtil.SetPosition for a Component or a
	/// GameObject. Only the four-argument form exists, so a two-number call raises the SetPosition
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPosition(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component tr = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				float z = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetPosition(tr, x, y, z);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				float z2 = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetPosition(go, x2, y2, z2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetPosition");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the string from ObjUtil.GetName for one Component or GameObject as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetName(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string name = ObjUtil.GetName(obj);
				LuaDLL.lua_pushstring(L, name);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string name2 = ObjUtil.GetName(gameObject);
				LuaDLL.lua_pushstring(L, name2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetName");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards a name string to ObjUtil.SetName for a Component or a GameObject and returns
	/// nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetName(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string name = ToLua.ToString(L, 2);
				ObjUtil.SetName(obj, name);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string name2 = ToLua.ToString(L, 2);
				ObjUtil.SetName(gameObject, name2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetName");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Passes an AnimatorOverrideController to ObjUtil.SetOverrideController for a Component or a
	/// GameObject target and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOverrideController(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(UnityEngine.AnimatorOverrideController)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.AnimatorOverrideController overrideController = (UnityEngine.AnimatorOverrideController)ToLua.ToObject(L, 2);
				ObjUtil.SetOverrideController(obj, overrideController);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(UnityEngine.AnimatorOverrideController)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.AnimatorOverrideController overrideController2 = (UnityEngine.AnimatorOverrideController)ToLua.ToObject(L, 2);
				ObjUtil.SetOverrideController(gameObject, overrideController2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetOverrideController");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes three arguments: a Component or GameObject target, an action string and an
	/// AnimationClip. They are forwarded to ObjUtil.SetMotion in that order and no result is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMotion(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(string),
				typeof(UnityEngine.AnimationClip)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				string action = ToLua.ToString(L, 2);
				UnityEngine.AnimationClip motion = (UnityEngine.AnimationClip)ToLua.ToObject(L, 3);
				ObjUtil.SetMotion(obj, action, motion);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(string),
				typeof(UnityEngine.AnimationClip)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				string action2 = ToLua.ToString(L, 2);
				UnityEngine.AnimationClip motion2 = (UnityEngine.AnimationClip)ToLua.ToObject(L, 3);
				ObjUtil.SetMotion(gameObject, action2, motion2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetMotion");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Fixed form with only a GameObject target: CheckArgsCount requires three arguments, then
	/// CheckUnityObject and CheckString validate the GameObject, the string and the AnimationClip
	/// one by one before ObjUtil.SetAnimationClip runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnimationClip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string str = ToLua.CheckString(L, 2);
			UnityEngine.AnimationClip motion = (UnityEngine.AnimationClip)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.AnimationClip));
			ObjUtil.SetAnimationClip(obj, str, motion);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Pushes the SpriteRenderer that ObjUtil.GetSpriteRender returns for one Component or
	/// GameObject as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSpriteRender(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				UnityEngine.SpriteRenderer spriteRender = ObjUtil.GetSpriteRender(obj);
				ToLua.Push(L, spriteRender);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject)
			}))
			{
				UnityEngine.GameObject gameObject = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				UnityEngine.SpriteRenderer spriteRender2 = ObjUtil.GetSpriteRender(gameObject);
				ToLua.Push(L, spriteRender2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.GetSpriteRender");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Accepts any UnityEngine.Object in its one slot, checked with CheckUnityObject, and pushes
	/// the GameObject that ObjUtil.ObjectToGameObject produces from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ObjectToGameObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Object obj = ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.GameObject gameObject = ObjUtil.ObjectToGameObject(obj);
			ToLua.Push(L, gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Requires exactly four arguments: a RectTransform, the numbers startX and toX, and an
	/// autoKill boolean. ObjUtil.DOUIMoveX returns a DOTween Tweener, which is pushed so Lua can
	/// hold the tween and act on it later.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOUIMoveX(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.RectTransform rt = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.RectTransform));
			float startX = (float)LuaDLL.luaL_checknumber(L, 2);
			float toX = (float)LuaDLL.luaL_checknumber(L, 3);
			bool autoKill = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener val = ObjUtil.DOUIMoveX(rt, startX, toX, autoKill);
			// PushObject hands the Tweener to Lua as an object value, matching how the constructor
			// pushes a new ObjUtil.
			ToLua.PushObject(L, val);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Same rules as DOUIMoveX but with startY and toY, forwarding to ObjUtil.DOUIMoveY and pushing
	/// the returned Tweener as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOUIMoveY(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.RectTransform rt = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.RectTransform));
			float startY = (float)LuaDLL.luaL_checknumber(L, 2);
			float toY = (float)LuaDLL.luaL_checknumber(L, 3);
			bool autoKill = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener val = ObjUtil.DOUIMoveY(rt, startY, toY, autoKill);
			ToLua.PushObject(L, val);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes exactly one string, checked with CheckString, and passes it to
	/// ObjUtil.ProfilerBeginSample; nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ProfilerBeginSample(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string content = ToLua.CheckString(L, 1);
			ObjUtil.ProfilerBeginSample(content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes no arguments and returns none; it only calls ObjUtil.ProfilerEndSample, and any
	/// argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ProfilerEndSample(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ObjUtil.ProfilerEndSample();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes no arguments and pushes the string from ObjUtil.GetDeviceId as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDeviceId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string deviceId = ObjUtil.GetDeviceId();
			LuaDLL.lua_pushstring(L, deviceId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes no arguments and pushes the int from ObjUtil.GetSystemLanguage with lua_pushinteger,
	/// so Lua receives an integer value rather than a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSystemLanguage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			int systemLanguage = ObjUtil.GetSystemLanguage();
			LuaDLL.lua_pushinteger(L, systemLanguage);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Forwards x, y and z, each narrowed to float, to ObjUtil.SetRotation for a Component or a
	/// GameObject; exactly four arguments are required and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRotation(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.Component),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.Component obj = (UnityEngine.Component)ToLua.ToObject(L, 1);
				float x = (float)LuaDLL.lua_tonumber(L, 2);
				float y = (float)LuaDLL.lua_tonumber(L, 3);
				float z = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetRotation(obj, x, y, z);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(UnityEngine.GameObject),
				typeof(float),
				typeof(float),
				typeof(float)
			}))
			{
				UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.ToObject(L, 1);
				float x2 = (float)LuaDLL.lua_tonumber(L, 2);
				float y2 = (float)LuaDLL.lua_tonumber(L, 3);
				float z2 = (float)LuaDLL.lua_tonumber(L, 4);
				ObjUtil.SetRotation(go, x2, y2, z2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ObjUtil.SetRotation");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
