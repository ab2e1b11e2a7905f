// Replacement for the SmartFox 2X client (not SmartFox's code), written from NetworkConnector's calls:
// a real TCP connection to ConfigData.Host:Port carrying this replacement's own frames (SFSObject.cs).
// The socket runs on a background thread; events and log lines are queued and reach the listeners
// only in ProcessEvents (with ThreadSafeMode on, as NetworkConnector sets it). There is no
// reconnection: a lost connection raises CONNECTION_LOST at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace Sfs2X
{
    public class SmartFox
    {
        const int ConnectTimeoutMs = 3000;
        readonly Queue<Action> m_Queue = new Queue<Action>();
        readonly Dictionary<string, EventListenerDelegate> m_Listeners = new Dictionary<string, EventListenerDelegate>();
        readonly Dictionary<LogLevel, EventListenerDelegate> m_LogListeners = new Dictionary<LogLevel, EventListenerDelegate>();
        TcpClient m_Client;
        volatile bool m_bConnected;
        volatile bool m_bConnecting;
        volatile bool m_bDisconnected;

        public bool ThreadSafeMode { get; set; }
        public bool Debug { get; set; }
        public Logger Logger { get; } = new Logger();
        public bool IsConnected { get { return m_bConnected; } }
        public bool IsConnecting { get { return m_bConnecting; } }

        public void AddEventListener(string strType, EventListenerDelegate listener)
        {
            EventListenerDelegate d;
            m_Listeners.TryGetValue(strType, out d);
            m_Listeners[strType] = d + listener;
        }

        public void AddLogListener(LogLevel level, EventListenerDelegate listener)
        {
            EventListenerDelegate d;
            m_LogListeners.TryGetValue(level, out d);
            m_LogListeners[level] = d + listener;
        }

        public void RemoveAllEventListeners()
        {
            m_Listeners.Clear();
            m_LogListeners.Clear();
        }

        // This replacement does not reconnect; the window is accepted and unused.
        public void SetReconnectionSeconds(int nSeconds)
        {
        }

        public void Connect(ConfigData cfg)
        {
            if (cfg.Debug)
            {
                Debug = true;
            }
            m_bConnecting = true;
            m_bDisconnected = false;
            TcpClient client = new TcpClient();
            m_Client = client;
            Log(LogLevel.INFO, "Connecting to " + cfg.Host + ":" + cfg.Port);
            new Thread(() => Run(client, cfg)) { IsBackground = true }.Start();
        }

        void Run(TcpClient client, ConfigData cfg)
        {
            try
            {
                if (!client.ConnectAsync(cfg.Host, cfg.Port).Wait(ConnectTimeoutMs))
                {
                    throw new TimeoutException("no answer in " + ConnectTimeoutMs + " ms");
                }
            }
            catch (Exception e)
            {
                m_bConnecting = false;
                client.Dispose();
                Log(LogLevel.ERROR, "Connection to " + cfg.Host + ":" + cfg.Port + " failed: " + e.GetBaseException().Message);
                Raise(SFSEvent.CONNECTION, new Hashtable { { "success", false } });
                return;
            }
            m_bConnected = true;
            m_bConnecting = false;
            Log(LogLevel.INFO, "Connected to " + cfg.Host + ":" + cfg.Port);
            // CONNECTION is raised as soon as the TCP connect completes, with no handshake
            // exchanged first, whereas the SmartFox 2X client raises it only after its handshake
            // with the server succeeds.
            Raise(SFSEvent.CONNECTION, new Hashtable { { "success", true } });
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    // Each message names its event type ("t") and carries the event's params ("p").
                    SFSObject msg = SFSObject.ReadFrame(stream);
                    Log(LogLevel.DEBUG, "Received " + msg.Get("t"));
                    Raise((string)msg.Get("t"), ((SFSObject)msg.Get("p")).ToHashtable());
                }
            }
            catch (Exception)
            {
            }
            m_bConnected = false;
            client.Dispose();
            string strReason = m_bDisconnected ? "manual" : "unknown";
            Log(LogLevel.WARN, "Connection lost: " + strReason);
            Raise(SFSEvent.CONNECTION_LOST, new Hashtable { { "reason", strReason } });
        }

        public void Send(BaseRequest request)
        {
            if (!m_bConnected)
            {
                Log(LogLevel.WARN, "Not connected, request dropped");
                return;
            }
            try
            {
                SFSObject.WriteFrame(m_Client.GetStream(), request.m_Message);
                Log(LogLevel.DEBUG, "Sent " + request.m_Message.Get("t"));
            }
            catch (Exception e)
            {
                Log(LogLevel.ERROR, "Send failed: " + e.Message);
            }
        }

        public void Disconnect()
        {
            m_bDisconnected = true;
            m_bConnected = false;
            m_bConnecting = false;
            if (m_Client != null)
            {
                m_Client.Close();
            }
        }

        // Drops the socket as a network fault would; the reader then raises CONNECTION_LOST.
        public void KillConnection()
        {
            if (m_Client != null && m_Client.Client != null)
            {
                m_Client.Client.Close();
            }
        }

        public void ProcessEvents()
        {
            while (true)
            {
                Action a;
                lock (m_Queue)
                {
                    if (m_Queue.Count == 0)
                    {
                        return;
                    }
                    a = m_Queue.Dequeue();
                }
                a();
            }
        }

        void Post(Action a)
        {
            if (!ThreadSafeMode)
            {
                a();
                return;
            }
            lock (m_Queue)
            {
                m_Queue.Enqueue(a);
            }
        }

        void Raise(string strType, Hashtable param)
        {
            Post(() =>
            {
                EventListenerDelegate d;
                if (m_Listeners.TryGetValue(strType, out d))
                {
                    d(new BaseEvent(strType, param));
                }
            });
        }

        void Log(LogLevel level, string strMsg)
        {
            if (level == LogLevel.DEBUG && !Debug)
            {
                return;
            }
            if (Logger.EnableConsoleTrace)
            {
                Console.WriteLine("[SFS2X " + level + "] " + strMsg);
            }
            if (!Logger.EnableEventDispatching)
            {
                return;
            }
            Post(() =>
            {
                EventListenerDelegate d;
                if (m_LogListeners.TryGetValue(level, out d))
                {
                    d(new BaseEvent(level.ToString(), new Hashtable { { "message", strMsg } }));
                }
            });
        }
    }
}

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        internal BaseEvent(string strType, IDictionary param)
        {
            Type = strType;
            Params = param;
        }

        public string Type { get; }
        public IDictionary Params { get; }
    }

    // Event type names. This replacement raises CONNECTION, CONNECTION_LOST and whatever the server
    // sends (the stand-in server sends LOGIN and EXTENSION_RESPONSE).
    public static class SFSEvent
    {
        public const string ADMIN_MESSAGE = "adminMessage";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string HANDSHAKE = "handshake";
        public const string PING_PONG = "pingPong";
        public const string SOCKET_ERROR = "socketError";
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string LOGIN = "login";
        public const string LOGOUT = "logout";
        public const string LOGIN_ERROR = "loginError";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string CRYPTO_INIT = "cryptoInit";
    }
}

namespace Sfs2X.Logging
{
    public enum LogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR,
    }

    public class Logger
    {
        public bool EnableConsoleTrace { get; set; }
        public bool EnableEventDispatching { get; set; }
    }
}

namespace Sfs2X.Util
{
    public class ConfigData
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Zone { get; set; }
        public bool Debug { get; set; }
    }
}
