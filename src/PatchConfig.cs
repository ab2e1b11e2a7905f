/*
 * Holds a patch version, a limit version and a set of resource names, and converts them to and
 * from a single tab-separated line. WritePatchConfig writes that line to a text file under the
 * Resource folder when packaging, and ReadPatchConfig parses such text back.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;


/// <summary>
/// 记录补丁配置 准备更新的 文件
/// </summary>
public class PatchConfig {
  public static string PatchConfigFileName = "PatchConfig";

  public int m_nVersion = 0; // 补丁版本
  public int m_nLimitVersion = 0; // 限制版本

  /// <summary>
  /// A set, so adding the same name twice keeps one entry, and the set's enumeration order decides
  /// the order of the names written.
  /// </summary>
  private HashSet<string> m_ResList = new HashSet<string>();

  public PatchConfig() {
  }

  public void Clear() {
    this.m_ResList.Clear();
  }

  public void AddResName(string strResName) {
    m_ResList.Add(strResName);
  }

  public HashSet<string> GetResList() { return m_ResList; }

  public string WritePatchConfig() {  // 用于 打包时调用的方法
    string strConfig = string.Empty;
    strConfig += m_nVersion;
    strConfig += "\t";
    strConfig += m_nLimitVersion;

    foreach(var item in m_ResList) {
      strConfig += "\t";
      strConfig += item;
    }

    string strFile = Application.dataPath + "/Resource/" + PatchConfigFileName + ".txt";
    File.WriteAllText(strFile,strConfig);

    return strFile;
  }

  /// <summary>
  /// 读取配置 该方方法用做 游戏 热更新获取资源列表
  /// </summary>
  public bool ReadPatchConfig(string strConfig) {
    m_ResList.Clear();

    // Example: "3\t1\ta\tb" gives version 3, limit 1 and names a and b. Fewer than two fields
    // fails and leaves the list empty, and int.Parse throws on a non-numeric version.
    string[] arr = strConfig.Split('\t');
    if(arr.Length < 2) {
      Method.DebugLog("ReadPatchConfig Error!","FF0000");
      return false;
    }

    int nIndex = 0;
    m_nVersion = int.Parse(arr[nIndex]);
    nIndex++;
    m_nLimitVersion = int.Parse(arr[nIndex]);
    nIndex++;

    for(int i = nIndex; i < arr.Length; i++) {
      m_ResList.Add(arr[i]);
    }

    return true;
  }
}
