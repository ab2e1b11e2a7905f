/*
 * Checks Tab's parsing of tab-separated text and the round trip of ResPackageConfig and
 * PatchConfig through written files. Config texts come from TestEnv.Config and Row: a "-" version
 * line, a types line, a names line, then one row per bundle. Each fact builds its own objects, and
 * the written files land under the test root or Application.dataPath.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static TestEnv;

// Tab tables and the pack-time configs (ResPackageConfig, PatchConfig) in and out as text.
public class TabTests
{
    [Fact]
    public void TabReadsCommentsSpecialLineTypesNamesAndRows()
    {
        Tab t = new Tab();
        // Lines starting with "#" are skipped, even after a tab, and so is the empty line. "-12"
        // is a special line. The first ordinary line gives the types and the next gives the names.
        // That leaves three rows: row 2 is one cell short and row 3 has one cell too many.
        t.Read("# comment\n\t# comment too\n-12\r\nint\tstring\tfloat\r\nid\tName\tRate\n\n1\tapple\t0.5\n2\tpear\n3\tfig\t1.5\textra\n");

        // The special line is returned without its leading "-".
        Assert.Equal(new[] { "12" }, t.GetSpectalContext());
        Assert.Equal(3, t.GetLineNum());
        // Rows are numbered from 1, so row 1 is the apple row.
        Assert.Equal("apple", t.GetValue_String(1, "Name"));
        Assert.Equal(3, t.GetValue_Int(3, "id"));
        Assert.Equal(1.5f, t.GetValue_Float(3, "Rate"));
        // A missing row or an unknown column name yields an empty string, not an exception.
        Assert.Equal(string.Empty, t.GetValue_String(9, "Name"));
        Assert.Equal(string.Empty, t.GetValue_String(1, "Nope"));
        // Short rows are padded, cells past the types are dropped.
        Assert.Equal(new[] { "2", "pear", "" }, t.GetLineData(2));
        Assert.Equal(new[] { "3", "fig", "1.5" }, t.GetLineData(3));

        string strKey = null, strValue = null;
        // The overload takes a row and a zero-based column and fills in the column name and the
        // cell. Column 2 of row 1 gives Rate and 0.5. Column 3 is past the three types and row 9
        // does not exist, so both return false.
        Assert.True(t.GetLineData(1, 2, ref strKey, ref strValue));
        Assert.Equal("Rate", strKey);
        Assert.Equal("0.5", strValue);
        Assert.False(t.GetLineData(1, 3, ref strKey, ref strValue));
        Assert.False(t.GetLineData(9, 0, ref strKey, ref strValue));
    }

    [Fact]
    public void ResPackageConfigWritesReadsBackAndCompares()
    {
        ResPackageConfig old = new ResPackageConfig();
        // Row order is id, bundle name, type as int, CRC, size, resources, dependents. Resources
        // and dependents are "|"-separated lists.
        old.ReadText(Config(6, Row(0, "tab_a", ResType.Other, "Assets/T/a.txt|Assets/T/b.txt", "tab_b|tab_c", "c1", 10),
            Row(1, "tab_b", ResType.Script, "Assets/T/b.lua", "", "c2", 20),
            Row(2, "tab_c", ResType.Other, "Assets/T/c.txt", "", "c3", 30)));
        string strDir = TestEnv.Root + "/tab_config/";
        Directory.CreateDirectory(strDir);
        // Write returns the path of the file it produced, so the test reads back exactly what was
        // written.
        string strFile = old.Write(strDir);
        Assert.Equal(strDir + "resourceconfig.txt", strFile);

        ResPackageConfig back = new ResPackageConfig(ResConfigType.Patch);
        back.ReadText(File.ReadAllText(strFile));
        Assert.Equal(6, back.m_nVersion);
        Assert.Equal(3, back.GetResCount());
        ResConfig a = back.GetConfig("tab_a");
        Assert.Equal(new[] { "Assets/T/a.txt", "Assets/T/b.txt" }, a.m_listRes);
        Assert.Equal(new[] { "tab_b", "tab_c" }, a.m_listDependents);
        Assert.Equal("c1", a.m_strCRC);
        Assert.Equal(10, a.m_nFileSize);
        Assert.Equal(ResConfigType.Patch, a.m_eType);
        // b.txt is listed under tab_a, so the lookup goes by the Res lists and not by name
        // likeness (tab_b holds b.lua).
        Assert.Equal("tab_a", back.GetABName("Assets/T/b.txt"));
        Assert.Equal("tab_b", Assert.Single(back.GetScriptList()).m_strABName);

        ResPackageConfig next = new ResPackageConfig();
        next.ReadText(Config(7, Row(0, "tab_a", ResType.Other, "Assets/T/a.txt", "", "c1", 10),
            Row(1, "tab_b", ResType.Script, "Assets/T/b.lua", "", "c9", 20),
            Row(2, "tab_d", ResType.Other, "Assets/T/d.txt", "", "c4", 40)));
        // tab_b changed its CRC from c2 to c9, and tab_d is new. tab_a kept c1 and is not listed,
        // although its lists changed. tab_c is absent from next and is not listed either. The list
        // is sorted because its order is not asserted.
        List<string> listPatch = back.Compare(next).ConvertAll(r => r.m_strABName);
        listPatch.Sort();
        Assert.Equal(new[] { "tab_b", "tab_d" }, listPatch);
    }

    [Fact]
    public void PatchConfigWritesUnderDataPathAndReadsBack()
    {
        // WritePatchConfig writes into this directory, so it is created first.
        Directory.CreateDirectory(Application.dataPath + "/Resource");
        PatchConfig p = new PatchConfig();
        p.m_nVersion = 6;
        p.m_nLimitVersion = 5;
        p.AddResName("tab_a");
        p.AddResName("tab_b");
        string strFile = p.WritePatchConfig();
        Assert.Equal(Application.dataPath + "/Resource/PatchConfig.txt", strFile);

        PatchConfig back = new PatchConfig();
        Assert.True(back.ReadPatchConfig(File.ReadAllText(strFile)));
        Assert.Equal(6, back.m_nVersion);
        Assert.Equal(5, back.m_nLimitVersion);
        Assert.Equal(new HashSet<string> { "tab_a", "tab_b" }, back.GetResList());
    }

    [Fact]
    public void ReadPatchConfigOfOneFieldFails()
    {
        PatchConfig p = new PatchConfig();
        p.AddResName("tab_stale");
        // A text holding only a version fails, and the name added before the read is gone
        // afterwards.
        Assert.False(p.ReadPatchConfig("7"));
        Assert.Empty(p.GetResList());
    }

    // Resource.Init reads the config again each time (GameMgr.GameStart, after a patch is saved):
    // the script bundles must not pile up, or their scripts run once per Init.
    [Fact]
    public void ReadingAConfigAgainKeepsOneEntryPerScriptBundle()
    {
        string strText = Config(1, Row(0, "tab_lua", ResType.Script, "Assets/T/main.lua"));
        ResPackageConfig c = new ResPackageConfig();
        c.ReadText(strText);
        // Reading the same text twice must still leave a single script entry.
        c.ReadText(strText);
        Assert.Single(c.GetScriptList());
    }
}
