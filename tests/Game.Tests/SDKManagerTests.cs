/*
 * Runs the SDK bridge through three SDK types in a single test. Each call is expected in the log
 * as a static call with its arguments, and the device's replies are expected at the login and pay
 * callbacks. Init adds the script component for the type, and a frame runs so that it starts. The
 * replies arrive a frame later.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestEnv;

// The platform SDK bridge, on the device stand-in that logs each call.
public class SDKManagerTests
{
    [Fact]
    public void ChinaThenForeignThenNoSdk()
    {
        SDKManager mgr = SDKManager.Instance;
        List<string> listLogin = new List<string>();
        List<string> listPay = new List<string>();
        // The singleton keeps these callbacks across the Init calls below, so every SDK type
        // reports into the same lists.
        mgr.LoginSDKCB = delegate (string msg) { listLogin.Add(msg); };
        mgr.PayCB = delegate (string msg) { listPay.Add(msg); };

        mgr.Init((int)ESDKTYPE.China_Android);
        SDKScript script = mgr.gameObject.GetComponent<SDKScript>();
        Assert.NotNull(script);
        TestEnv.Frames(1);

        string strLog = Log(delegate
        {
            // The China script drops the argument: the log shows login() with nothing between the
            // brackets.
            mgr.login("unused");
            mgr.wxLogin();
            mgr.logout();
            mgr.switchAccount();
            mgr.exitSdk();
            mgr.enterPlatform();
            mgr.pay("p1", "gem", "desc", 6, 2, 10, "u1", "bob", 7, 100, "s1", "ext");
            // BottomRight reaches the static call as the number 3.
            mgr.showToolBar((int)SDKScript.ToolBarPlace.BottomRight);
            mgr.hideToolBar();
            mgr.createRoleStat("r1", "bob", "7", "s1", "one");
            mgr.enterGameStat("r2", "bob", "8", "s1", "one");
            mgr.recordRoleInf("r3", "bob", "9", "s1", "one");
            Assert.Equal(0, mgr.isFunctionSupported("pay"));
        });
        // Each call must appear as "CallStatic", its name, and its arguments joined with ", ".
        foreach (string strCall in new string[] { " login()", " wxLogin()", " logout()", " switchAccount()", " exitSdk()", " enterPlatform()",
            " pay(p1, gem, desc, 6, 2, 10, u1, bob, 7, 100, s1, ext)", " showToolBar(3)", " hideToolBar()",
            " createRoleStat(r1, bob, 7, s1, one)", " enterGameStat(r2, bob, 8, s1, one)", " recordRoleInf(r3, bob, 9, s1, one)",
            " isFunctionSupported(pay)" })
        {
            Assert.Contains("CallStatic" + strCall, strLog);
        }

        // The device answers in a later frame, by SendMessage to the SDKManager object: not
        // signed in, unpaid.
        Assert.Empty(listLogin);
        TestEnv.Frames(1);
        // The China login reply begins with "0 " and has four space-separated fields; the pay
        // reply has two.
        Assert.Contains(listLogin, m => m.StartsWith("0 ") && m.Split(' ').Length == 4);
        Assert.True(Assert.Single(listPay).StartsWith("0 ") && listPay[0].Split(' ').Length == 2);

        // The script drops a reply without its four fields.
        listLogin.Clear();
        mgr.gameObject.SendMessage("loginCb", "1 uin token ok");
        Assert.Contains("1 uin token ok", listLogin);
        listLogin.Clear();
        // A three-field reply is dropped, while the same path through SendMessage with four fields
        // reached the callback.
        script.loginCb("1 uin ok");
        Assert.Empty(listLogin);

        mgr.Init((int)ESDKTYPE.Foreign_Android);
        SDKScript_ForeignAndroid foreign = mgr.gameObject.GetComponent<SDKScript_ForeignAndroid>();
        Assert.NotNull(foreign);
        TestEnv.Frames(1);
        // Unlike the China script, the foreign script passes login's argument through.
        Assert.Contains("CallStatic login(google)", Log(delegate { mgr.login("google"); }));
        listLogin.Clear();
        TestEnv.Frames(1);
        Assert.StartsWith("0 ", Assert.Single(listLogin));
        // The foreign script passes a three-field reply on.
        foreign.login_cb("1 foreign ok");
        Assert.Contains("1 foreign ok", listLogin);
        // A dictionary argument is logged as a Java HashMap with its entry count, here one.
        Assert.Contains("CallStatic open_page(java.util.HashMap(1))", Log(delegate
        {
            SDKScript_ForeignAndroid.agent_call_static("open_page", new Dictionary<string, object> { { "url", "u" } });
        }));

        mgr.Init((int)ESDKTYPE.None);
        // With no SDK, calls reach no static call at all.
        Assert.DoesNotContain("CallStatic", Log(delegate { mgr.login("google"); mgr.logout(); }));
    }
}
