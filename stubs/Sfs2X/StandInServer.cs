// Stand-in for the game's server (not the game's server and not SmartFox's), written from
// NetworkConnector's calls: it listens on a loopback port (0 = any free one), accepts any login with a
// LOGIN reply (user name, a user id, and the login's params as "data") and sends each extension
// request back as an EXTENSION_RESPONSE with the same command and params, in the client
// replacement's frames (SFSObject.cs).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

namespace Sfs2X.Util
{
    public class StandInServer
    {
        readonly TcpListener m_Listener;
        readonly List<TcpClient> m_lClients = new List<TcpClient>();
        int m_nLastUserId;

        public StandInServer(int nPort)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, nPort);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public void Stop()
        {
            m_Listener.Stop();
            lock (m_lClients)
            {
                foreach (TcpClient client in m_lClients)
                {
                    client.Close();
                }
                m_lClients.Clear();
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    lock (m_lClients)
                    {
                        m_lClients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // Stop closed the listener.
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    SFSObject request = SFSObject.ReadFrame(stream);
                    SFSObject param = new SFSObject();
                    SFSObject reply = new SFSObject();
                    if ((string)request.Get("t") == "login")
                    {
                        reply.Put("t", SFSEvent.LOGIN);
                        param.Put("user", request.Get("u"));
                        param.Put("id", Interlocked.Increment(ref m_nLastUserId));
                        param.Put("data", request.Get("p"));
                    }
                    else
                    {
                        reply.Put("t", SFSEvent.EXTENSION_RESPONSE);
                        param.Put("cmd", request.Get("c"));
                        param.Put("params", request.Get("p"));
                    }
                    reply.Put("p", param);
                    SFSObject.WriteFrame(stream, reply);
                }
            }
            catch (Exception)
            {
                // The client went away or Stop closed it.
            }
            client.Close();
            lock (m_lClients)
            {
                m_lClients.Remove(client);
            }
        }
    }
}
