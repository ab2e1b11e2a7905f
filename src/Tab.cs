/*
 * Parses tab-separated table text into rows of strings, indexed by the integer in each row's first
 * column. Read splits the text into lines and skips blank lines and lines whose first or second
 * character is '#'. Lines starting with '-' are stored as special entries. The first remaining
 * line gives the column types, the second the column names, and every later line is a data row.
 * Lookups map a column name to its index through m_TabKey and a row ID to its stored position
 * through m_IDMap. The last row found by ID is cached in m_nCacheID and m_CacheData, so repeated
 * queries on the same row skip the map lookup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tab
{
    public static string SpecialKey = "-";

    List<string> m_CacheData = null;
    string m_strFullPath = null;
    ArrayList m_TabHead = new ArrayList();
    Dictionary<string, int> m_TabKey = new Dictionary<string, int>();
    List<string> m_listKey = new List<string>();
    ArrayList m_TabData = new ArrayList();
    Dictionary<int, int> m_IDMap = new Dictionary<int, int>();
    /// <summary>
    /// ID of the row held in m_CacheData; it starts at -1 so that no row counts as cached.
    /// </summary>
    int m_nCacheID = -1;

    List<string> m_listSpecial = new List<string>();

    public bool Read(string strPath, string strFileName, string strSuffix = "txt")
    {
        // Builds a path such as "cfg/item.txt" from "cfg", "item" and the default suffix; the
        // method returns false only when the loader yields null.
        m_strFullPath = strPath + "/" + strFileName + "." + strSuffix;
        string strContext = Resource.Instance.LoadText(m_strFullPath);
        if (strContext == null)
        {
            Method.DebugLog("Read Tab Error! m_strFullPath = " + m_strFullPath, "FF4020");
            return false;
        }

        Read(strContext);

        return true;
    }

    public void Read(string strContext)
    {
        bool bHead = false;
        bool bKey = false;

        // Splitting on '\n' and then stripping '\r' accepts both Unix and Windows line endings.
        string[] strLines = strContext.Split('\n');
        foreach (string strLine in strLines)
        {
            if (strLine.Length == 0)
            {
                continue;
            }

            string strline = strLine.Replace("\r", string.Empty);
            // IsNote sees the line after '\r' is removed and treats an empty result as a note,
            // which also keeps ReadSpecial from indexing an empty string.
            if (IsNote(strline))
            {
                continue;
            }

            // Special lines are filtered out before the type and name rows are chosen, so a '-'
            // line never counts as either.
            if (ReadSpecial(strline))
            {
                continue;
            }

            string[] arrayStr = strline.Split('\t');

            if (!bHead)
            {
                bHead = true;
                ReadHead(arrayStr);
            }  
            else if (!bKey)
            {
                bKey = true;
                ReadKey(arrayStr);
            } 
            else
            {
                ReadContent(arrayStr);
            }
        }
    }

    bool ReadSpecial(string strLine)
    {
        if (strLine[0] != '-')
        {
            return false;
        }

        // Removes every '-' in the line, not only the leading one, so "-a-b" is stored as "ab".
        string strKey = strLine.Replace("-", string.Empty);
        m_listSpecial.Add(strKey);
        return true;
    }

    void ReadHead(string[] strArray)
    {
        for (int i = 0; i < strArray.Length; i++)
        {
            string strType = strArray[i];
            if (strType == "int")
            {
                m_TabHead.Add(TabHeadType.Int);
            }
            else if (strType == "float")
            {
                m_TabHead.Add(TabHeadType.Float);
            }
            else if (strType == "string" || strType == "array")
            {
                // "array" columns are stored as String. An unknown type is logged and adds no
                // entry, which leaves m_TabHead shorter than the key row.
                m_TabHead.Add(TabHeadType.String);
            }
            else
            {
                Method.DebugLog("Tab [" + m_strFullPath + "] ReadHead Error! index = " + i + ", invalid head = [" + strType + "]", "FF4020");
            }
        }
    }

    void ReadKey(string[] strArray)
    {
        for (int i = 0; i < strArray.Length; i++)
        {
            string strKey = strArray[i];
            // Dictionary.Add throws when a column name repeats.
            m_TabKey.Add(strKey, i);
            m_listKey.Add(strKey);
        }

        // A mismatch is only logged, and parsing continues with both lists as they are.
        if (m_listKey.Count != m_TabHead.Count)
        {
            Method.DebugLog("Tab [" + m_strFullPath + "]ReadKey Error! KeyCount = " + m_listKey.Count + ", HeadCount = " + m_TabHead.Count, "FF4020");
        }
    }

    void ReadContent(string[] strArray)
    {
        if (strArray.Length == 0)
        {
            return;
        }

        int nID = -1;
        List<string> list = new List<string>();
        // Cells beyond the typed column count are dropped; for example, with 3 types the row
        // "7\tx\ty\tz" keeps 7, x and y.
        for (int i = 0; i < strArray.Length && i < m_TabHead.Count; i++)
        {
            string strContent = strArray[i];
            list.Add(strContent);

            if (i == 0)
            {
                // The first cell is the row ID, and int.Parse throws if it is not an integer.
                nID = int.Parse(strContent);
            }
        }
        // Short rows are padded with empty strings so every stored row has exactly m_TabHead.Count
        // cells; for example, "7\tx" under 3 types becomes 7, x and an empty string.
        if (list.Count < m_TabHead.Count)
        {
            int nDiffCount = m_TabHead.Count - list.Count;
            for (int i = 0; i < nDiffCount; i++)
            {
                list.Add(string.Empty);
            }
        }

        m_TabData.Add(list);
        // Maps the ID to the row's position in m_TabData; a repeated ID makes Dictionary.Add
        // throw.
        m_IDMap.Add(nID, m_TabData.Count - 1);
    }

    bool IsNote(string str)
    {
        if (str.Length == 0)
            return true;

        if (str[0] == '#')
            return true;

        // Any first character followed by '#' also marks a note line.
        if (str.Length >= 2 && str[1] == '#')
            return true;

        return false;
    }

    public string GetValue_String(int nID, string strKey)
    {
        int nKeyIndex;
        if (!m_TabKey.TryGetValue(strKey, out nKeyIndex))
        {
            return string.Empty;
        }

        // The key is validated before the cache is checked, so an unknown column returns empty
        // even for the cached row.
        if (m_nCacheID == nID)
        {
            return m_CacheData[nKeyIndex];
        }

        int nArrayIndex;
        if (m_IDMap.TryGetValue(nID, out nArrayIndex))
        {
            List<string> list = (List<string>)m_TabData[nArrayIndex];

            m_nCacheID = nID;
            m_CacheData = list;

            return list[nKeyIndex];
        }


        return string.Empty;
    }

    public int GetValue_Int(int nID, string strKey)
    {
        string strValue = GetValue_String(nID, strKey);
        // Unlike the ArrayList overload, an empty or missing value goes to int.Parse unchanged.
        return int.Parse(strValue);
    }

    public float GetValue_Float(int nID, string strKey)
    {
        string strValue = GetValue_String(nID, strKey);
        return float.Parse(strValue);
    }

    /// <summary>
    /// Reads a column from a row the caller passes in, using the column's index in m_TabKey; each
    /// item is cast to string.
    /// </summary>
    public string GetValue_String(ArrayList v, string strKey)
    {
        int nKeyIndex;
        if (!m_TabKey.TryGetValue(strKey, out nKeyIndex))
        {
            return string.Empty;
        }

        return (string)v[nKeyIndex];
    }

    public int GetValue_Int(ArrayList v, string strKey)
    {
        string strValue = GetValue_String(v, strKey);
        //如果值为空， 那么返回0
        if (strValue.Length == 0)

        {
            return 0;
        }
        return int.Parse(strValue);
    }

    public float GetValue_Float(ArrayList v, string strKey)
    {
        string strValue = GetValue_String(v, strKey);
        if (strValue.Length == 0)
        {
            return 0.0f;
        }
        return float.Parse(strValue);
    }

    public int GetLineNum()
    {
        return m_TabData.Count;
    }

    public int GetColumnNum()
    {
        return m_listKey.Count;
    }

    public List<string> GetLineData(int nID)
    {
        int nArrayIndex;
        if (m_IDMap.TryGetValue(nID, out nArrayIndex))
        {
            return (List<string>)m_TabData[nArrayIndex];
        }

        return null;
    }

    public List<string> GetLineDataByIndex(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_TabData.Count)
        {
            return null;
        }

        return (List<string>)m_TabData[nIndex];
    }

    /// <summary>
    /// Returns a column's name and value through the ref parameters. The row is cached even when
    /// the column index is out of range; in that case the method returns false and leaves both refs
    /// unchanged.
    /// </summary>
    public bool GetLineData(int nID, int nColumnIndex, ref string strKey, ref string strValue)
    {
        List<string> list = null;
        if (m_nCacheID == nID)
        {
            list = m_CacheData;
        }
        else
        {
            list = GetLineData(nID);
        }

        if (list == null)
        {
            return false;
        }

        m_nCacheID = nID;
        m_CacheData = list;


        if (nColumnIndex < 0 || nColumnIndex >= m_listKey.Count)
        {
            return false;
        }

        strValue = list[nColumnIndex];
        strKey = m_listKey[nColumnIndex];

        return true;
    }

    public List<string> GetSpectalContext()
    {
        // Returns the internal list itself, so changes made by the caller affect this table.
        return m_listSpecial;
    }
}

public enum TabHeadType
{
    Int,
    Float,
    String,
}
