/*
 * Reads a binary map file, loaded as a TextAsset through Resource, with a cursor over its bytes.
 * ReadData resets the cursor and takes the asset's bytes. Each Read method then decodes one value
 * at the cursor and moves it past that value, so fields must be read in the order they were
 * written. The public size fields are not set here, but GetGridData(M, N) depends on MapSizeM,
 * MapDataStart and BitPower, so they must be filled before it is called.
 */
using System;
using System.Text;

public class MapData
{
    byte[]                  m_Buffer;
    int                     m_nOffset;

    public int MapSizeM;
    public int MapSizeN;
    public float GridSizeW;
    public float GridSizeH;
    public int BitPower;
    public int MapDataLen;
    public int MapDataStart;

    public MapData()
    {
    }

    public bool ReadData(string strName)
    {
        // The cursor is reset before any check, so even a failed reload starts later reads from
        // byte 0.
        m_nOffset = 0;
        if (strName.Length == 0)
        {
            return false;
        }
        UnityEngine.TextAsset textAsset = Resource.Instance.Load<UnityEngine.TextAsset>(strName);
        if (textAsset == null)
        {
            return false;
        }
        m_Buffer = textAsset.bytes;

        if (m_Buffer == null)
        {
            return false;
        }

        return true;
    }

    public void Release()
    {
        m_Buffer = null;
    }

    /// <summary>
    /// With no buffer loaded, this returns 0 and leaves the cursor where it is; the other Read
    /// methods do the same.
    /// </summary>
    public int ReadInt()
    {
        if (m_Buffer == null)
        {
            return 0;
        }
        // BitConverter reads in the machine's byte order.
        int nRet = BitConverter.ToInt32(m_Buffer, m_nOffset);
        m_nOffset += 4;

        return nRet;
    }

    public short ReadShort()
    {
        if (m_Buffer == null)
        {
            return 0;
        }
        short nRet = BitConverter.ToInt16(m_Buffer, m_nOffset);
        m_nOffset += 2;

        return nRet;
    }

    public float ReadFloat()
    {
        if (m_Buffer == null)
        {
            return 0;
        }
        float fRet = BitConverter.ToSingle(m_Buffer, m_nOffset);
        m_nOffset += 4;

        return fRet;
    }

    public string ReadString()
    {
        if (m_Buffer == null)
        {
            return null;
        }

        // A string is stored as a 4-byte byte count followed by that many UTF-8 bytes.
        int nLength = BitConverter.ToInt32(m_Buffer, m_nOffset);
        m_nOffset += 4;

        string strString = UTF8Encoding.UTF8.GetString(m_Buffer, m_nOffset, nLength);
        m_nOffset += nLength;

        return strString;
    }

    public byte ReadByte()
    {
        if (m_Buffer == null)
        {
            return 0;
        }
        byte bRet = m_Buffer[m_nOffset];
        m_nOffset += 1;

        return bRet;
    }

    /// <summary>
    /// Reads at an absolute offset and does not move the cursor.
    /// </summary>
    public byte GetByte(int nOffset)
    {
        if (m_Buffer == null)
        {
            return 0;
        }
        return m_Buffer[nOffset];
    }

    public int GetOffset()
    {
        return m_nOffset;
    }

    /// <summary>
    /// Moves the cursor by any amount, including a negative one, with no check against the buffer
    /// length.
    /// </summary>
    public void Skip(int nOffset)
    {
        m_nOffset += nOffset;
    }
    
    /*
     * @param:nOffset 偏移量
     * @param:nIndex  在偏移量下所有的格子数据的索引
     * @param:nBitPower 每个格子的二进制数量        
     */
    public int GetGridData(int nOffset, int nIndex, int nBitPower)
    {
        // nByteNum is the number of cells packed into one byte, and cell k of a byte occupies bits
        // k*nBitPower upward. For example, with nBitPower 2 and nIndex 5, nByteNum is 4, so the
        // cell is in byte 1, slot 1, bits 2-3.
        int nByteNum = 8 / nBitPower;
        int nIndexInOffset = nIndex / nByteNum;
        int nIndexOffset = nIndex % nByteNum;
        if (nIndexInOffset < 0)
        {
            return 0;
        }
        if (nOffset + nIndexInOffset >= m_Buffer.Length)
        {
            return 0;
        }
        byte bByte = m_Buffer[nOffset + nIndexInOffset];
        
        // bByte is a byte, so the left shift drops the bits above the wanted slot. For example,
        // with slot 1 of 0b00001100, shifting left by 4 gives 0b11000000, and then shifting right
        // by 6 gives 3.
        if (nIndexOffset < nByteNum - 1)
        {
            //左移 nIndexOffset 左边紧靠左边的位为格子数据开始的位
            bByte <<= (nByteNum - nIndexOffset - 1) * nBitPower;
        }
        //右移动nDataRigidity位（2bit 或者 4bit）
        bByte >>= (nByteNum - 1) * nBitPower;        
        if (bByte == 0)
        {
            return 0;
        }

        return (int)bByte;
    }

    // 获得MN点格子的数据
    public int GetGridData(int M, int N)
    {
        // A column outside the row is no cell of this row.
        if (M < 0 || M >= MapSizeM)
        {
            return 0;
        }
        // Cells are stored row by row, MapSizeM per row. For example, M=3, N=2 with MapSizeM 10
        // gives index 23. N is not range-checked here; rows past the end of the buffer fall to the
        // length check in the packed overload.
        int dataStart = N * MapSizeM + M;       
        return GetGridData(MapDataStart, dataStart, BitPower);
    }
}
