/*
 * Wraps a single SmartFox client in a lazily created component that survives scene loads, and
 * turns its events into plain string callbacks. Connect builds a fresh client in thread-safe mode,
 * so events wait in the client until NetUpdate calls ProcessEvents, which the caller has to do
 * regularly. Each dispatched event goes through OnListener, which stores its parameters, queues
 * any extension payload and reports the event type. The listener callback then reads details
 * through GetEventParamsToString, GetEventParamsToByteArray and GetNextByteArray. Outgoing game
 * messages and logins travel as byte arrays, and counters track payload sizes in both directions.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Util;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class NetworkConnector : MonoBehaviour
{
    static NetworkConnector _Instance = null;
    SmartFox sfs;
    
    /// <summary>
    /// Parameters of the last dispatched event only; each event replaces them, so read them during
    /// the listener callback for that event.
    /// </summary>
    IDictionary m_EventParams;
    UnityAction<string> m_ListenerCallBack;
    UnityAction<string> m_ErrorCallBack;
    UnityAction<string> m_WarnCallBack;
    UnityAction<string> m_InfoCallBack;
    UnityAction<string> m_DebugCallBack;
    /// <summary>
    /// These count payload byte-array lengths only, not protocol overhead, and only Release resets
    /// them.
    /// </summary>
    int m_nSendByte;
    int m_nRecvByte;

    public static NetworkConnector Instance
    {
        get
        {
            if (null == _Instance)
            {
                GameObject go = new GameObject();
                go.name = "NetworkConnector";
                DontDestroyOnLoad(go);
                _Instance = go.AddComponent<NetworkConnector>();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Clears callbacks and counters but leaves the connection, the received-message queue and the
    /// last event parameters in place.
    /// </summary>
    public void Release()
    {
        m_ListenerCallBack = null;
        m_ErrorCallBack = null;
        m_WarnCallBack = null;
        m_InfoCallBack = null;
        m_DebugCallBack = null;
        m_nSendByte = 0;
        m_nRecvByte = 0;
    }
   
    void OnDestroy()
    {
        Disconnect();
    }

    public void NetUpdate()
    {
        if (sfs != null)
        {
            sfs.ProcessEvents();
        }
    }

    public void Connect(string strIP, int nPort, string strZone)
    {
        // An existing client that is neither connected nor connecting is simply replaced by the
        // new one below.
        if (sfs != null)
        {
            if (sfs.IsConnected || sfs.IsConnecting)
            {
                return;
            }
        }

        ConfigData cd = new ConfigData();
        cd.Host = strIP;
        cd.Port = nPort;
        cd.Zone = strZone;
        cd.Debug = true;

        sfs = new SmartFox();
        sfs.ThreadSafeMode = true;
        sfs.Debug = true;
        sfs.Logger.EnableConsoleTrace = true;
        sfs.Logger.EnableEventDispatching = true;
        sfs.AddEventListener(SFSEvent.ADMIN_MESSAGE, OnListener);
        sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, OnListener);
        sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, OnListener);
        sfs.AddEventListener(SFSEvent.HANDSHAKE, OnListener);
        sfs.AddEventListener(SFSEvent.PING_PONG, OnListener);
        sfs.AddEventListener(SFSEvent.SOCKET_ERROR, OnListener);
        sfs.AddEventListener(SFSEvent.CONNECTION, OnListener);
        sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnListener);
        sfs.AddEventListener(SFSEvent.LOGIN, OnListener);
        sfs.AddEventListener(SFSEvent.LOGOUT, OnListener);
        sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnListener);
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnListener);
        sfs.AddEventListener(SFSEvent.CRYPTO_INIT, OnListener);
        
        // Add log event listeners
        sfs.AddLogListener(LogLevel.DEBUG, OnDebugMessage);
        sfs.AddLogListener(LogLevel.INFO, OnInfoMessage);
        sfs.AddLogListener(LogLevel.WARN, OnWarnMessage);
        sfs.AddLogListener(LogLevel.ERROR, OnErrorMessage);

        // Enables the client's reconnection window of 5 seconds after a dropped connection.
        sfs.SetReconnectionSeconds(5);
        sfs.Connect(cd);
    }

    void OnListener(BaseEvent evt)
    {
        m_EventParams = evt.Params;
        if (evt.Type == SFSEvent.EXTENSION_RESPONSE)
        {
            // Extension responses carry their payload under "msginfo", the same key Send uses. The
            // bytes are queued before the callback runs, so the listener can drain them with
            // GetNextByteArray.
            SFSObject dataObj = (SFSObject)evt.Params["params"];
            ByteArray outdata = dataObj.GetByteArray("msginfo");
            m_ByteArrayQueue.Enqueue(outdata);
            m_nRecvByte += outdata.Length;
        }
        if(null != m_ListenerCallBack)
        {
            m_ListenerCallBack(evt.Type);
        }
    }

    public void OnDebugMessage(Sfs2X.Core.BaseEvent evt)
    {
        string msg = (string)evt.Params["message"];
        LuaInterface.Debugger.Log("[sfs Debug]: " + msg);
        if (null != m_DebugCallBack)
        {
            m_DebugCallBack(msg);
        }
    }

    public void OnInfoMessage(Sfs2X.Core.BaseEvent evt)
    {
        string msg = (string)evt.Params["message"];
        LuaInterface.Debugger.Log("[sfs Info]: " + msg);
        if (null != m_InfoCallBack)
        {
            m_InfoCallBack(msg);
        }
    }

    public void OnWarnMessage(Sfs2X.Core.BaseEvent evt)
    {
        string msg = (string)evt.Params["message"];
        LuaInterface.Debugger.Log("[sfs Warning]: " + msg);
        if (null != m_WarnCallBack)
        {
            m_WarnCallBack(msg);
        }
    }

    /// <summary>
    /// Unlike the other log levels, errors aren't written to the Lua debugger, only forwarded to
    /// the callback.
    /// </summary>
    public void OnErrorMessage(Sfs2X.Core.BaseEvent evt)
    {
        string msg = (string)evt.Params["message"];
        if (null != m_ErrorCallBack)
        {
            m_ErrorCallBack(msg);
        }
    }

    public string GetEventParamsToString(string strKey)
    {
        if (null == m_EventParams || null == m_EventParams[strKey])
        {
            return null;
        }

        // Only string, bool, int and float values are converted. A missing key or any other type
        // returns null.
        if(m_EventParams[strKey].GetType() == typeof(string))
        {
            return (string)m_EventParams[strKey];
        }
        else if (m_EventParams[strKey].GetType() == typeof(bool))
        {
            return ((bool)m_EventParams[strKey]).ToString();
        }
        else if (m_EventParams[strKey].GetType() == typeof(int))
        {
            return ((int)m_EventParams[strKey]).ToString();
        }
        else if (m_EventParams[strKey].GetType() == typeof(float))
        {
            return ((float)m_EventParams[strKey]).ToString();
        }
        return null;
    }

    /// <summary>
    /// Reads the byte array under strKey inside the event's "data" object. Returns null when there
    /// is no last event or its "data" entry isn't an ISFSObject.
    /// </summary>
    public ByteArray GetEventParamsToByteArray(string strKey)
    {
        if (null == m_EventParams)
        {
            return null;
        }
        ISFSObject data = m_EventParams["data"] as ISFSObject;
        if (null == data)
        {
            return null;
        }
        return data.GetByteArray(strKey);
    }

    /// <summary>
    /// Disconnects before dropping the listeners and the client; later calls return at once because
    /// the client is null.
    /// </summary>
    public void Disconnect()
    {
        if (sfs == null)
        {
            return;
        }
        sfs.Disconnect();
        sfs.RemoveAllEventListeners();
        sfs = null;
    }

    /// <summary>
    /// Drops the client and its listeners without disconnecting, and expects a client to exist.
    /// </summary>
    public void Cleanup()
    {
        sfs.RemoveAllEventListeners();
        sfs = null;
    }

    /// <summary>
    /// Wraps the message id and payload into an extension request named "1"; the send counter grows
    /// by the payload length only.
    /// </summary>
    public void Send(int nID, ByteArray BA)
    {
        SFSObject data = new SFSObject();
        data.PutInt("msgid", nID);
        data.PutByteArray("msginfo", BA);
        sfs.Send(new ExtensionRequest("1", data));

        m_nSendByte += BA.Length;
    }

    /// <summary>
    /// Sends only when a client exists and is connected; otherwise it returns with nothing sent or
    /// counted. The byte array goes in the login parameters under "logininfo".
    /// </summary>
    public void SendLogin(string strUserName, string strPassword, string strZone, ByteArray BA)
    {
        if (sfs == null)
        {
            return;
        }
        if (!sfs.IsConnected)
        {
            return;
        }
        if (sfs.IsConnecting)
        {
            return;
        }
        SFSObject data = new SFSObject();
        data.PutByteArray("logininfo", BA);
        sfs.Send(new LoginRequest(strUserName, strPassword, strZone, data));

        m_nSendByte += BA.Length;
    }

    Queue<ByteArray> m_ByteArrayQueue = new Queue<ByteArray>();
    /// <summary>
    /// Returns received payloads in arrival order, or null once the queue is empty, so callers can
    /// loop until null.
    /// </summary>
    public ByteArray GetNextByteArray()
    {
        if (m_ByteArrayQueue.Count == 0)
        {
            return null;
        }

        return m_ByteArrayQueue.Dequeue();
    }

    /// <summary>
    /// Ends the socket abruptly through the client and, unlike Disconnect, leaves sfs and its
    /// listeners in place.
    /// </summary>
    public void KillConnection()
    {
        sfs.KillConnection();
    }

    public int GetSendByte() { return m_nSendByte; }
    public int GetRecvByte() { return m_nRecvByte; }

    /// <summary>
    /// Each setter replaces any earlier callback; passing null turns that notification off.
    /// </summary>
    public void SetListenerCallBack(UnityAction<string> call)
    {
        m_ListenerCallBack = call;
    }
    public void SetErrorCallBack(UnityAction<string> call)
    {
        m_ErrorCallBack = call;
    }
    public void SetWarnCallBack(UnityAction<string> call)
    {
        m_WarnCallBack = call;
    }
    public void SetInfoCallBack(UnityAction<string> call)
    {
        m_InfoCallBack = call;
    }
    public void SetDebugCallBack(UnityAction<string> call)
    {
        m_DebugCallBack = call;
    }
}
