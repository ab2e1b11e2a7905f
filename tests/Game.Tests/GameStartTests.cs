/*
 * Starts the game through a GameStart component on a new GameObject, with a one-row resource
 * config and a small main script written into bundles, and captures the log of the run. The tests
 * check that Main runs once, that an error raised in Main only appears in the log, and that frames
 * still advance a scheduled countdown afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The host adds GameStart to a GameObject and runs frames.
public class GameStartTests
{
    static string StartGame(string strScript, int nFrames)
    {
        // The config goes into the AssetBundle folder, while the script bundle is written under
        // the Android folder, where this test expects the script row to be read from.
        TestEnv.WriteBundle(Application.streamingAssetsPath + "/AssetBundle/resourceconfig", "Assets/Resource/resourceconfig.txt",
            TestEnv.Config(3, TestEnv.Row(0, "start_lua", ResType.Script, "Assets/Lua/start_main.lua")));
        TestEnv.WriteBundle(Application.streamingAssetsPath + "/Android/start_lua", "Assets/Lua/start_main.lua", strScript);
        // Dropping everything loaded by earlier tests makes the game read this config and script
        // afresh.
        Resource.Instance.ReleaseAll();

        return TestEnv.Log(delegate
        {
            GameObject go = new GameObject();
            go.name = "GameStart";
            go.AddComponent<GameStart>();
            TestEnv.Frames(nFrames);
        });
    }

    static Text CountDown(string strName)
    {
        GameObject go = new GameObject();
        Text text = go.AddComponent<Text>();
        UITextTimer timer = new UITextTimer();
        // A 3 s countdown shows "00:03" at once; eleven frames are expected to carry it past one
        // second to "00:02".
        timer.Init(text, 3.0f);
        SchedulingMgr.Instance.AddScheduling(strName, timer);
        return text;
    }

    [Fact]
    public void StartRunsTheMainScriptAndPumpsTheManagers()
    {
        string strLog = StartGame("started = 0\nfunction Main() started = started + 1; Method.DebugLog('main ran', '00FF00') end", 1);

        Assert.Contains("Resource Init", strLog);
        Assert.Contains("LoadResConfig OK", strLog);
        Assert.Contains("main ran", strLog);
        // Convert lets the check accept whatever numeric type the bridge returns for a Lua number.
        Assert.Equal(1.0, Convert.ToDouble(LuaManager.GetMainState().DoString("return started")[0]));

        // Nothing but GameMgr calls SchedulingMgr.LogicUpdate: the countdown moves with the frames.
        Text text = CountDown("start_timer");
        Assert.Equal("00:03", text.text);
        TestEnv.Frames(11);
        Assert.Equal("00:02", text.text);
    }

    [Fact]
    public void AMainScriptErrorIsLoggedAndTheFramesGoOn()
    {
        string strLog = StartGame("function Main() error('broken main script') end", 1);

        Assert.Contains("broken main script", strLog);
        Text text = CountDown("start_timer_after_error");
        TestEnv.Frames(11);
        Assert.Equal("00:02", text.text);
    }
}
