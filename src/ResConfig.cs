/*
 * Describes a set of AssetBundles and compares two such sets to find what changed. ResConfig is
 * one bundle's row: name, CRC, size, type, contained resources and dependencies. ResPackageConfig
 * keys these rows by bundle name and also keeps a map from each resource name to its bundle, plus
 * a list of script bundles. Write emits a Tab-style text file with a version line and two header
 * lines, and ReadText parses that format back. Compare returns the bundles of another config that
 * are new or have a different CRC.
 */
using System.Collections.Generic;
using System.IO;

public class ResConfig {
  public string m_strABName = null;
  public string m_strCRC;  // 文件 CRC32 值
  public ResConfigType m_eType;  // 目录类型 相同
  public int m_nFileSize; // 文件大小 单位 字节
  public List<string> m_listRes = new List<string>(); // 该 AssetBundle 所包含的 资源
  public List<string> m_listDependents = new List<string>(); // 该 AssetBundle 依赖的 资源
  public ResType m_eResType = ResType.Other;  // 这个用于 区分 文件 标记
}

/// <summary>
/// 该 txt 记录包体自带资源的 全部资源数据 在 启动游戏时 会 创建
/// </summary>
public class ResPackageConfig {
  public static readonly string ResConfigName = "resourceconfig";
  public static readonly string ResConfigFullName = ("Assets/Resource/" + ResConfigName + ".txt");

  public int m_nVersion = 0;
  private ResConfigType m_eType;
  private Dictionary<string,ResConfig> m_ResConfig = new Dictionary<string,ResConfig>();
  /// <summary>
  /// Maps each resource name to the bundle that holds it. Only ReadText fills it, and the first
  /// bundle listing a name wins.
  /// </summary>
  private Dictionary<string,string> m_ABRes = new Dictionary<string,string>();

  public ResPackageConfig(ResConfigType eType = ResConfigType.Main) {
    this.m_eType = eType;
  }

  public void Clear() {
    m_ResConfig.Clear();
    m_ABRes.Clear();
    m_ScriptList.Clear();
  }

  public string GetABName(string strResName) {
    string strABName;
    if(this.m_ABRes.TryGetValue(strResName,out strABName)) {
      return strABName;
    }

    return null;
  }

  private List<ResConfig> m_ScriptList = new List<ResConfig>();

  public ResConfig GetConfig(string strABName) {
    ResConfig res;
    if(this.m_ResConfig.TryGetValue(strABName,out res)) {
      return res;
    }

    return null;
  }

  /// <summary>
  /// Dictionary.Add throws on a duplicate key. Script-type bundles are also kept in a separate list
  /// for GetScriptList.
  /// </summary>
  public void AddConfig(string strResName,ResConfig res) {
    m_ResConfig.Add(strResName,res);
    if(res.m_eResType == ResType.Script) {
      this.m_ScriptList.Add(res);
    }
  }

  public List<ResConfig> GetScriptList() {
    return this.m_ScriptList;
  }

  public int GetResCount() {
    return this.m_ResConfig.Count;
  }

  /// <summary>
  /// 将 记录 CRC 写入到文件
  /// </summary>
  public string Write(string strPath) {
    // Three fixed lines (version, column types, column names) plus one line per bundle.
    string[] buffer = new string[m_ResConfig.Count + 3];

    int nLine = 0;

    buffer[nLine] = (Tab.SpecialKey + this.m_nVersion);
    nLine++;

    buffer[nLine] = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}","int","string","string","string","string","string","string");
    nLine++;

    buffer[nLine] = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}","id","ABName","Type","CRC","Size","Res","Dependent");
    nLine++;

    int nIndex = 0;

    foreach(var item in m_ResConfig) {
      string strRes = Method.StringBuilder(item.Value.m_listRes,'|');
      string strDependent = Method.StringBuilder(item.Value.m_listDependents,'|');

      buffer[nLine] = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                  nIndex,
                  item.Value.m_strABName,
                  (int)item.Value.m_eResType,
                  item.Value.m_strCRC,
                  item.Value.m_nFileSize,
                  strRes,
                  strDependent);

      nLine++;

      nIndex++;
    }

    string filepath = strPath + ResConfigName + ".txt";
    File.WriteAllLines(filepath,buffer);
    return filepath;
  }

  public void ReadText(string strText) {
    m_ResConfig.Clear();
    m_ABRes.Clear();
    m_ScriptList.Clear();
    Tab t = new Tab();
    t.Read(strText);

    // Column order matches Write: 0 is the id (ignored here), then 1 bundle name, 2 type, 3 CRC, 4
    // size, 5 resources, 6 dependencies.
    var list = t.GetSpectalContext();
    if(list.Count > 0) {
      m_nVersion = int.Parse(list[0]);
    }

    for(int i = 0; i < t.GetLineNum(); i++) {
      List<string> data = t.GetLineDataByIndex(i);
      ResConfig res = new ResConfig();
      res.m_eType = m_eType;
      res.m_strABName = data[1];
      res.m_eResType = (ResType)int.Parse(data[2]);
      res.m_strCRC = data[3];
      res.m_nFileSize = int.Parse(data[4]);
      string strRes = data[5];
      string strDependent = data[6];

      // Splitting "a|b" gives a and b, and both map to this bundle unless an earlier bundle
      // already claimed them.
      string[] listRes = strRes.Split('|');
      foreach(string name in listRes) {
        res.m_listRes.Add(name);
        if(!m_ABRes.ContainsKey(name)) {
          m_ABRes.Add(name,res.m_strABName);
        }
      }

      string[] listDependent = strDependent.Split('|');
      foreach(string name in listDependent) {
        // Empty pieces are dropped, so an empty Dependent field yields no dependencies.
        if(name.Length == 0) { continue; }
        res.m_listDependents.Add(name);
      }

      AddConfig(res.m_strABName,res);
    }
  }

  /// <summary>
  /// Walks the other config and returns each bundle that is missing here or has a different CRC,
  /// while bundles present only here are ignored. For example, local {a:1,b:2} and remote
  /// {a:1,b:3,c:4} give b and c.
  /// </summary>
  public List<ResConfig> Compare(ResPackageConfig config) {
    List<ResConfig> listPatch = new List<ResConfig>();
    foreach(var item in config.m_ResConfig) {
      ResConfig res;
      if(this.m_ResConfig.TryGetValue(item.Value.m_strABName,out res)) {
        if(res.m_strCRC != item.Value.m_strCRC) {
          listPatch.Add(item.Value);
                }
            } else {
        listPatch.Add(item.Value);
            }
        }
    return listPatch;
  }

}

public enum ResType {
  Other = 0,
  Script,       // Lua 脚本
  ResConfig,
  PatchConfig,
}

public enum ResConfigType {
  Main = 0,     // 包体
  Patch,        // 补丁
}
