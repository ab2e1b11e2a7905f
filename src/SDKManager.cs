/*
 * Singleton bridge between game code and platform SDK scripts. Init stores the SDK type and, for
 * the two Android variants, adds the matching SDK component. login and logout dispatch on that
 * type, while the other calls go straight to SDKScript's static methods. The lowercase ...Cb
 * methods forward a message string to the delegate the game has assigned, and do nothing when none
 * is set.
 */
using UnityEngine;
public class SDKManager : MonoBehaviour
{
	static SDKManager _Instance = null;
	/// <summary>
	/// Created on first access on a GameObject named SDKManager and kept across scene loads.
	/// </summary>
	public static SDKManager Instance {
		get {
			if (null == _Instance) {
				GameObject resGo = new GameObject ();
				resGo.name = "SDKManager";
				GameObject.DontDestroyOnLoad (resGo);
				_Instance = resGo.AddComponent<SDKManager> ();
			}
			return _Instance;
		}
	}
	/// <summary>
	/// Every callback delegate type takes a single message string.
	/// </summary>
	public delegate void DelegateVoidInitSDKCB (string msg);
	public delegate void DelegateVoidLoginSDKCB (string msg);
	public delegate void DelegateVoidLogoutSDKCB (string msg);
	public delegate void DelegateVoidSwitchAccountCB (string msg);
	public delegate void DelegateVoidPayCB (string msg);
	public delegate void DelegateVoidExitSDKCB (string msg);
	public delegate void DelegateVoidYYBLoginSDKCB (string msg);
	public DelegateVoidInitSDKCB InitSDKCB;
	public DelegateVoidLoginSDKCB LoginSDKCB;
	public DelegateVoidLogoutSDKCB LogoutSDKCB;
	public DelegateVoidSwitchAccountCB SwitchAccountCB;
	public DelegateVoidPayCB PayCB;
	public DelegateVoidExitSDKCB ExitSDKCB;
	public DelegateVoidYYBLoginSDKCB YYBLoginSDKCB;


	/// <summary>
	/// Defaults to None until Init runs; with None, login and logout do nothing.
	/// </summary>
	ESDKTYPE m_eSdkType;
	public delegate int DelegateGetSDKType ();
	public DelegateGetSDKType GetSDKType;

	/// <summary>
	/// nType is cast straight to ESDKTYPE, so 1 adds SDKScript and 2 adds SDKScript_ForeignAndroid.
	/// For example, Init(2) selects Foreign_Android; any other value adds no component.
	/// </summary>
	public void Init (int nType)
	{
		m_eSdkType = (ESDKTYPE)nType;
		if (m_eSdkType == ESDKTYPE.China_Android) {
			gameObject.AddComponent (typeof(SDKScript));
		}
		else if (m_eSdkType == ESDKTYPE.Foreign_Android) {
			gameObject.AddComponent (typeof(SDKScript_ForeignAndroid));
		}
	}

	/// <summary>
	/// Always asks SDKScript, whatever m_eSdkType is.
	/// </summary>
	public int isFunctionSupported (string funname)
	{
		return	SDKScript.isFunctionSupported (funname);
	}


	/// <summary>
	/// strLogin is passed on only on the Foreign_Android path.
	/// </summary>
	public void login (string strLogin)
	{
		if (m_eSdkType == ESDKTYPE.China_Android) {
			SDKScript.login ();
		}
		else if (m_eSdkType == ESDKTYPE.Foreign_Android) {
			SDKScript_ForeignAndroid.login (strLogin);	
		}
	}

	/// <summary>
	/// Like switchAccount, exitSdk, enterPlatform, pay, the toolbar calls and the stat calls, this
	/// goes to SDKScript regardless of m_eSdkType.
	/// </summary>
	public void wxLogin ()
	{
		SDKScript.wxLogin ();
	}


	public void logout ()
	{
		if (m_eSdkType == ESDKTYPE.China_Android) {
			SDKScript.logout ();
		}
		else if (m_eSdkType == ESDKTYPE.Foreign_Android) {
			SDKScript_ForeignAndroid.logout ();
		}
	}

	public void switchAccount ()
	{
		SDKScript.switchAccount ();
	}

	public void exitSdk ()
	{
		SDKScript.exitSdk ();
	}

	public void enterPlatform ()
	{
		SDKScript.enterPlatform ();
	}

	public void pay (string pid, string pname, string pdesc, int pprice,                ///<产品总价格
	                int pcount,                  	///<产品数量
	                int prate,
	                string uid,
	                string uname,
	                int ulevel,
	                int ubanlance,
	                string serverId,
	                string ext
	)
	{
		// All twelve arguments pass through unchanged and in the same order.
		SDKScript.pay (pid, pname, pdesc, pprice, pcount, prate, uid, uname, ulevel, ubanlance, serverId, ext);
	}

	public void showToolBar (int place)
	{
		SDKScript.showToolBar (place);
	}

	public void hideToolBar ()
	{
		SDKScript.hideToolBar ();
	}

	/// <param name="RoleId">角色id， 必传- 如果没有，传"0"</param>
	/// <param name="RoleName">角色名称，必传- 如果没有，传"0"</param>
	/// <param name="RoleLevel">角色等级，必传- 如果没有，传"0"</param>
	/// <param name="ServerId">服务器id，必传- 如果没有，传"0"</param>
	/// <param name="ServerName">服务器名称，必传- 如果没有，传"0"</param>
	public void createRoleStat (string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
	{
		SDKScript.createRoleStat (RoleId, RoleName, RoleLevel, ServerId, ServerName);
	}

	/// <param name="RoleId">角色id， 必传- 如果没有，传"0"</param>
	/// <param name="RoleName">角色名称，必传- 如果没有，传"0"</param>
	/// <param name="RoleLevel">角色等级，必传- 如果没有，传"0"</param>
	/// <param name="ServerId">服务器id，必传- 如果没有，传"0"</param>
	/// <param name="ServerName">服务器名称，必传- 如果没有，传"0"</param>
	public void enterGameStat (string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
	{
		SDKScript.enterGameStat (RoleId, RoleName, RoleLevel, ServerId, ServerName);
	}


	/// <param name="RoleId">角色id， 必传- 如果没有，传"0"</param>
	/// <param name="RoleName">角色名称，必传- 如果没有，传"0"</param>
	/// <param name="RoleLevel">角色等级，必传- 如果没有，传"0"</param>
	/// <param name="ServerId">服务器id，必传- 如果没有，传"0"</param>
	/// <param name="ServerName">服务器名称，必传- 如果没有，传"0"</param>
	public void recordRoleInf (string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName)
	{
		SDKScript.recordRoleInf (RoleId, RoleName, RoleLevel, ServerId, ServerName);
	}

	/// <summary>
	/// The null check means a message that arrives with no delegate assigned is dropped; the other
	/// ...Cb methods behave the same way.
	/// </summary>
	public void initCb (string msg)
	{
		if (InitSDKCB != null) {
			InitSDKCB (msg);
		}
	}

	public void loginCb (string msg)
	{
		if (LoginSDKCB != null) {
			LoginSDKCB (msg);
		}

	}

	/// <summary>
	/// This forwards only to YYBLoginSDKCB; no call in this class starts a matching login.
	/// </summary>
	public void YYBLoginCb (string msg)
	{
		if (YYBLoginSDKCB != null) {
			YYBLoginSDKCB (msg);
		}
	}

	public void logoutCb (string msg)
	{
		if (LogoutSDKCB != null) {
			LogoutSDKCB (msg);
		}
	}

	public void switchAccountCb (string msg)
	{
		if (SwitchAccountCB != null) {
			SwitchAccountCB (msg);
		}
	}

	public void payCb (string msg)
	{
		if (PayCB != null) {
			PayCB (msg);
		}

	}

	public void exitSdkCb (string msg)
	{
		if (ExitSDKCB != null) {
			ExitSDKCB (msg);
		}
	}
}

/// <summary>
/// Implicit numbering makes China_Android 1 and Foreign_Android 2, the integers Init expects.
/// </summary>
public enum ESDKTYPE
{
	None = 0,
	China_Android,
	Foreign_Android,
}
