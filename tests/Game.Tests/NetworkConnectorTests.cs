// NetworkConnector against the stand-in game server on loopback, events pumped by NetUpdate.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Util;
using Xunit;

/// <summary>
/// The tests share the NetworkConnector singleton, so the constructor and Dispose reset it. Events
/// and log messages land in this test object's lists for the assertions.
/// </summary>
public class NetworkConnectorTests : IDisposable
{
    readonly NetworkConnector m_Net = NetworkConnector.Instance;
    readonly StandInServer m_Server = new StandInServer(0);
    /// <summary>
    /// Event type names in arrival order, appended by the listener callback; PumpUntil counts
    /// matches here.
    /// </summary>
    readonly List<string> m_lEvents = new List<string>();
    /// <summary>
    /// Keys are made by Collect in the constructor, so every level has a list even when nothing was
    /// logged.
    /// </summary>
    readonly Dictionary<string, List<string>> m_Logs = new Dictionary<string, List<string>>();

    public NetworkConnectorTests()
    {
        m_Net.Disconnect();
        m_Net.Release();
        // Drains payloads an earlier test left queued, so GetNextByteArray starts empty.
        while (m_Net.GetNextByteArray() != null) { }
        // The callbacks are set again each time because the singleton outlives the test object;
        // the new lambdas write into this test's lists.
        m_Net.SetListenerCallBack(strType => m_lEvents.Add(strType));
        m_Net.SetDebugCallBack(Collect("debug"));
        m_Net.SetInfoCallBack(Collect("info"));
        m_Net.SetWarnCallBack(Collect("warn"));
        m_Net.SetErrorCallBack(Collect("error"));
    }

    public void Dispose()
    {
        m_Net.Disconnect();
        m_Net.Release();
        m_Server.Stop();
    }

    UnityEngine.Events.UnityAction<string> Collect(string strLevel)
    {
        m_Logs[strLevel] = new List<string>();
        // The closure looks the list up by key on each message.
        return strMsg => m_Logs[strLevel].Add(strMsg);
    }

    // Pumps NetUpdate until the listener has seen nCount events of the type (at most 5 seconds).
    void PumpUntil(string strType, int nCount = 1)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (m_lEvents.FindAll(s => s == strType).Count < nCount)
        {
            Assert.True(sw.ElapsedMilliseconds < 5000, "no " + strType + " event; got: " + string.Join(",", m_lEvents));
            // NetUpdate hands queued events to the callbacks on this thread; without it the
            // listener never fires.
            m_Net.NetUpdate();
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void SessionConnectsLogsInEchoesPayloadsAndLoses()
    {
        m_Net.SendLogin("u", "p", "zone", new ByteArray(new byte[] { 9 }));
        // Before any connection, SendLogin counts no sent bytes.
        Assert.Equal(0, m_Net.GetSendByte());

        m_Net.Connect("127.0.0.1", m_Server.Port, "zone");
        PumpUntil(SFSEvent.CONNECTION);
        Assert.Equal("True", m_Net.GetEventParamsToString("success"));
        // A parameter the event lacks reads back as null.
        Assert.Null(m_Net.GetEventParamsToString("user"));

        m_Net.SendLogin("hero", "pw", "zone", new ByteArray(new byte[] { 1, 2, 3 }));
        PumpUntil(SFSEvent.LOGIN);
        Assert.Equal("hero", m_Net.GetEventParamsToString("user"));
        Assert.Equal("1", m_Net.GetEventParamsToString("id"));
        Assert.Equal(new byte[] { 1, 2, 3 }, m_Net.GetEventParamsToByteArray("logininfo").Bytes);

        m_Net.Send(1, new ByteArray(new byte[] { 10, 11 }));
        m_Net.Send(1, new ByteArray(new byte[] { 12, 13, 14, 15 }));
        PumpUntil(SFSEvent.EXTENSION_RESPONSE, 2);
        Assert.Equal("1", m_Net.GetEventParamsToString("cmd"));
        Assert.Equal(new byte[] { 10, 11 }, m_Net.GetNextByteArray().Bytes);
        Assert.Equal(new byte[] { 12, 13, 14, 15 }, m_Net.GetNextByteArray().Bytes);
        Assert.Null(m_Net.GetNextByteArray());
        // Sent bytes cover the 3-byte login info plus both payloads, 2 and 4. Received bytes count
        // only the echoed payloads: 2 + 4 = 6.
        Assert.Equal(3 + 2 + 4, m_Net.GetSendByte());
        Assert.Equal(2 + 4, m_Net.GetRecvByte());

        // Disconnect drops the client: nothing more comes through NetUpdate, and Connect makes a new one.
        m_Net.Disconnect();
        Thread.Sleep(100);
        m_Net.NetUpdate();
        Assert.DoesNotContain(SFSEvent.CONNECTION_LOST, m_lEvents);
        m_Net.Connect("127.0.0.1", m_Server.Port, "zone");
        // Two, because the first session's CONNECTION event is still in m_lEvents.
        PumpUntil(SFSEvent.CONNECTION, 2);
        Assert.Equal("True", m_Net.GetEventParamsToString("success"));

        m_Net.KillConnection();
        PumpUntil(SFSEvent.CONNECTION_LOST);
        // A killed connection reports CONNECTION_LOST with reason "unknown".
        Assert.Equal("unknown", m_Net.GetEventParamsToString("reason"));

        Assert.NotEmpty(m_Logs["debug"]);
        Assert.NotEmpty(m_Logs["info"]);
        Assert.NotEmpty(m_Logs["warn"]);
    }

    [Fact]
    public void ConnectWhereNothingListensFailsThroughNetUpdate()
    {
        int nPort = m_Server.Port;
        // The port is read before Stop, so Connect targets a port where nothing listens.
        m_Server.Stop();
        m_Net.Connect("127.0.0.1", nPort, "zone");
        PumpUntil(SFSEvent.CONNECTION);
        // The failure arrives as a CONNECTION event with success "False", and an error is logged.
        Assert.Equal("False", m_Net.GetEventParamsToString("success"));
        Assert.NotEmpty(m_Logs["error"]);

        m_Net.SendLogin("u", "p", "zone", new ByteArray(new byte[] { 9 }));
        // After a failed connect, SendLogin still sends nothing.
        Assert.Equal(0, m_Net.GetSendByte());
    }
}
