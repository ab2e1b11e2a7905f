// Replacement for the SmartFox 2X client's data objects and requests (not SmartFox's code), written
// from NetworkConnector's calls. An SFSObject holds strings, bools, ints, byte arrays and nested
// objects; client and stand-in server exchange them in this replacement's own frames: a 4-byte
// little-endian body length, then the body (entry count, then key, kind byte and value per entry).
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
    /// <summary>
    /// ISFSObject here declares only GetByteArray, while the SmartFox 2X interface declares typed
    /// getters and putters for many value kinds.
    /// </summary>
    public interface ISFSObject
    {
        ByteArray GetByteArray(string strKey);
    }

    public class SFSObject : ISFSObject
    {
        readonly Dictionary<string, object> m_Data = new Dictionary<string, object>();

        /// <summary>
        /// Only ints and byte arrays can be stored from outside the assembly; the SmartFox 2X
        /// SFSObject also has public typed Put and Get methods for strings, booleans, longs,
        /// doubles, arrays and nested objects.
        /// </summary>
        public void PutInt(string strKey, int nValue) { m_Data[strKey] = nValue; }
        public void PutByteArray(string strKey, ByteArray value) { m_Data[strKey] = value; }
        public ByteArray GetByteArray(string strKey) { return Get(strKey) as ByteArray; }

        internal void Put(string strKey, object value) { m_Data[strKey] = value; }

        internal object Get(string strKey)
        {
            object value;
            m_Data.TryGetValue(strKey, out value);
            return value;
        }

        internal Hashtable ToHashtable() { return new Hashtable(m_Data); }

        internal static void WriteFrame(Stream stream, SFSObject obj)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(0);
            obj.Write(w);
            w.Flush();
            ms.Position = 0;
            w.Write((int)ms.Length - 4);
            w.Flush();
            stream.Write(ms.GetBuffer(), 0, (int)ms.Length);
        }

        // Blocks until a whole frame is read; throws EndOfStreamException when the peer closes.
        internal static SFSObject ReadFrame(Stream stream)
        {
            byte[] head = new byte[4];
            stream.ReadExactly(head);
            byte[] body = new byte[BinaryPrimitives.ReadInt32LittleEndian(head)];
            stream.ReadExactly(body);
            return Read(new BinaryReader(new MemoryStream(body)));
        }

        void Write(BinaryWriter w)
        {
            w.Write(m_Data.Count);
            foreach (KeyValuePair<string, object> kv in m_Data)
            {
                w.Write(kv.Key);
                object value = kv.Value;
                if (value == null || value is string)
                {
                    w.Write((byte)1);
                    w.Write((string)value ?? "");
                }
                else if (value is bool)
                {
                    w.Write((byte)2);
                    w.Write((bool)value);
                }
                else if (value is int)
                {
                    w.Write((byte)3);
                    w.Write((int)value);
                }
                else if (value is ByteArray)
                {
                    byte[] bytes = ((ByteArray)value).Bytes;
                    w.Write((byte)4);
                    w.Write(bytes.Length);
                    w.Write(bytes);
                }
                else
                {
                    w.Write((byte)5);
                    ((SFSObject)value).Write(w);
                }
            }
        }

        static SFSObject Read(BinaryReader r)
        {
            SFSObject obj = new SFSObject();
            int nCount = r.ReadInt32();
            for (int i = 0; i < nCount; i++)
            {
                string strKey = r.ReadString();
                switch (r.ReadByte())
                {
                    case 1: obj.m_Data[strKey] = r.ReadString(); break;
                    case 2: obj.m_Data[strKey] = r.ReadBoolean(); break;
                    case 3: obj.m_Data[strKey] = r.ReadInt32(); break;
                    case 4: obj.m_Data[strKey] = new ByteArray(r.ReadBytes(r.ReadInt32())); break;
                    case 5: obj.m_Data[strKey] = Read(r); break;
                    default: throw new InvalidDataException("unknown value kind");
                }
            }
            return obj;
        }
    }
}

namespace Sfs2X.Util
{
    /// <summary>
    /// A plain holder for a byte array with no read position and no read or write methods, which
    /// the SmartFox 2X ByteArray has.
    /// </summary>
    public class ByteArray
    {
        public ByteArray(byte[] bytes) { Bytes = bytes; }

        public byte[] Bytes { get; }
        public int Length { get { return Bytes.Length; } }
    }
}

namespace Sfs2X.Requests
{
    // A request is the message the client sends: its kind ("t"), its params ("p") and its own fields.
    public abstract class BaseRequest
    {
        internal readonly SFSObject m_Message = new SFSObject();

        protected BaseRequest(string strKind, ISFSObject param)
        {
            m_Message.Put("t", strKind);
            m_Message.Put("p", param ?? new SFSObject());
        }
    }

    public class ExtensionRequest : BaseRequest
    {
        public ExtensionRequest(string strCmd, ISFSObject param) : base("ext", param)
        {
            m_Message.Put("c", strCmd);
        }
    }

    public class LoginRequest : BaseRequest
    {
        public LoginRequest(string strUserName, string strPassword, string strZone, ISFSObject param) : base("login", param)
        {
            m_Message.Put("u", strUserName);
            m_Message.Put("w", strPassword);
            m_Message.Put("z", strZone);
        }
    }
}
