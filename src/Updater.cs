/*
 * Drives a hot update of AssetBundles and Lua scripts from a server URL, one step at a time.
 * Callers set the URL and callbacks, then call SetState, and Update starts the matching step once
 * when the state changes. Each step reports back through the state callback with the state and a
 * StateRet code. Checking the version downloads the patch config, and getting the list downloads
 * the remote resource config and compares it with the local package config. Downloading fetches
 * the changed bundles into a temp folder with a limited number in flight, and saving copies the
 * temp files into the patch folder and deletes the temp folder.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using UnityEngine.Events;

public enum PatchUpdaterState {
  [Description("待命")]
  End,              // 待命
  [Description("检查版本")]
  CheckVersion,     // 检查版本
  [Description("获取补丁列表")]
  GetPatchList,     // 获取差异资源列表
  [Description("下载补丁")]
  DownloadPatch,    // 下载差异资源
  [Description("保存临时文件")]
  SavePatchFile,    // 保存下载资源
}

public enum StateRet {
  OK = 0,
  DataError,
  DownloadError,
}

public class PatchUpdater :MonoBehaviour {
  private static PatchUpdater _Instance = null;
  /// <summary>
  /// Creates a persistent GameObject carrying this component on first access, so the updater
  /// survives scene loads.
  /// </summary>
  public static PatchUpdater Instance {
    get {
      if(null == _Instance) {
        GameObject obj = new GameObject();
        obj.name = "PatchUpdater";
        DontDestroyOnLoad(obj);
        _Instance = obj.AddComponent<PatchUpdater>();
      }

      return _Instance;
    }
  }
  public static string DownloadTempPath = Application.persistentDataPath + "/DownloadTemp";

  private PatchUpdaterState m_eState = PatchUpdaterState.End;
  /// <summary>
  /// SetState only writes the next state and Update applies it on a later frame, so each step
  /// starts from the main loop. Setting the current state again does nothing, and RestartState
  /// reruns it instead.
  /// </summary>
  private PatchUpdaterState m_eNextState = PatchUpdaterState.End;

  public void Clear() {
    this.m_listPatch.Clear();
    this.m_Need.Clear();
    this.m_Finsih.Clear();
    this.m_Downloading.Clear();
    this.m_TempRes.Clear();
    this.m_PatchConfig.Clear();
  }

  /// <summary>
  /// StateCallBackFinish invokes this without a null check, so it must be set before any state
  /// runs.
  /// </summary>
  private UnityAction<int,int> m_StateCallBack = null; // 第一个参数 是 PatchUpdaterState 第二个参数是 StateRet
  private UnityAction<float,float> m_DownloadCallBack = null;
  private List<ResConfig> m_listPatch = new List<ResConfig>(); // 补丁列表

  /// <summary>
  /// Sizes are in bytes, summed from ResConfig.m_nFileSize. The finished size counts completed
  /// downloads, and the current size adds in-flight progress and is the value last reported to the
  /// download callback.
  /// </summary>
  private float m_fTotalSize = 0f;
  private float m_fFinishSize = 0f;  // 已经完成
  private float m_fCurrSize = 0f; // 当前

  private int m_nErrorCount = 0; // 错误计数

  /// <summary>
  /// These hold indexes into m_listPatch: those waiting, those completed, and those with a request
  /// in flight.
  /// </summary>
  private LinkedList<int> m_Need = new LinkedList<int>();
  private LinkedList<int> m_Finsih = new LinkedList<int>();
  private Dictionary<int,WWW> m_Downloading = new Dictionary<int, WWW>();

  private PatchConfig m_PatchConfig = new PatchConfig();

  private void Update() {
    if(this.m_eState != this.m_eNextState) {
      this.m_eState = this.m_eNextState;
      switch(this.m_eState) {
        case PatchUpdaterState.CheckVersion:
          GetVersion();

          break;
        case PatchUpdaterState.GetPatchList:
          GetPatchList();

          break;
        case PatchUpdaterState.DownloadPatch:
          DownloadPatch();

          break;
        case PatchUpdaterState.SavePatchFile:
          SavePatchFile();

          break;
      }
    }

    // Progress is polled every frame, but only while downloading.
    if(this.m_eState == PatchUpdaterState.DownloadPatch) {
      UpdateDownloadProgress();
    }
  }

  private void UpdateDownloadProgress() {
    float curr = 0;
    foreach(var item in this.m_Downloading) {
      WWW www = item.Value;
      if(null == www) { continue; }
      ResConfig res = this.m_listPatch[item.Key];
      // Partial bytes are estimated as the request's progress fraction times the expected size.
      // For example, 0.5 of a 2000-byte bundle adds 1000.
      curr += www.progress * res.m_nFileSize;
    }

    float total = curr + this.m_fFinishSize;

    // The callback fires only when the estimate changes, not on every frame.
    if(this.m_fCurrSize != total) {
      this.m_fCurrSize = total;
      DownloadCallback(this.m_fTotalSize,this.m_fCurrSize);
    }
  }

  public void SetState(int nState) {
    this.m_eNextState = (PatchUpdaterState)nState;
  }

  /// <summary>
  /// Reruns the current step directly for a retry, since setting the same state again would not
  /// trigger Update.
  /// </summary>
  public void RestartState() {
    switch(this.m_eState) {
      case PatchUpdaterState.CheckVersion:
        GetVersion();

        break;
      case PatchUpdaterState.GetPatchList:
        GetPatchList();

        break;
      case PatchUpdaterState.DownloadPatch:
        DownloadPatch();

        break;
      case PatchUpdaterState.SavePatchFile:
        SavePatchFile();

        break;
    }
  }

  public PatchUpdaterState GetState() {
    return this.m_eState;
  }

  public void SetStateCallback(UnityAction<int,int> call) {
    this.m_StateCallBack = call;
  }

  public void SetDownloadCallback(UnityAction<float,float> call) {
    this.m_DownloadCallBack = call;
  }

  private string m_strURL = string.Empty;

  public void SetURL(string strURL) {
    this.m_strURL = strURL;
  }

  private int m_nSyncNum = 1;

  /// <summary>
  /// Values below one are raised to one so at least one download slot exists.
  /// </summary>
  public void SetSyncDownloadNum(int nNum) {
    this.m_nSyncNum = nNum;
    if(this.m_nSyncNum < 1) { this.m_nSyncNum = 1; }
  }

  private void StateCallBackFinish(StateRet eRet) {
    this.m_StateCallBack((int)this.m_eState,(int)eRet);
  }

  private string m_strError = string.Empty;

  public string GetError() {
    return this.m_strError;
  }

  //--------------------------------------------------- 检查版本

  private void GetVersion() {
    // A version check starts by clearing all lists and the temp-to-patch map left from any earlier
    // run.
    Clear();
    string strURL = GetResURL(ResType.PatchConfig,PatchConfig.PatchConfigFileName);

    HttpRequest.Instance.WWWGet(strURL,_CheckVersion);
  }

  private void _CheckVersion(WWW www) {
    if(null == www) {
      this.m_strError = HttpRequest.Instance.GetError();
      StateCallBackFinish(StateRet.DownloadError);
      return;
    }

    // The server file is an AssetBundle whose first asset is the text config. Only after that text
    // parses are the raw bundle bytes, not the text, saved to the temp folder.
    AssetBundle ab = AssetBundle.LoadFromMemory(www.bytes);
    if(null == ab) {
      StateCallBackFinish(StateRet.DataError);
      return;
    }

    string[] arrPath = ab.GetAllAssetNames();
    TextAsset ta = ab.LoadAsset(arrPath[0]) as TextAsset; // 这里只有一个资源 直接选取
    if(null == ta) {
      StateCallBackFinish(StateRet.DataError);
    } else {
      if(this.m_PatchConfig.ReadPatchConfig(ta.text)) {
        // 保存临时文件
        SaveTempPatch(ResType.PatchConfig,www.bytes,PatchConfig.PatchConfigFileName);
        StateCallBackFinish(StateRet.OK);
      } else {
        StateCallBackFinish(StateRet.DataError);
      }
    }

    // Frees the bundle and its loaded assets once the text has been read.
    ab.Unload(true);
  }

  public int GetPatchVersion() {
    return this.m_PatchConfig.m_nVersion;
  }

  public int GetPatchLimitVersion() {
    return this.m_PatchConfig.m_nLimitVersion;
  }

  //--------------------------------------------------- 检查版本 END

  //--------------------------------------------------- 获取资源包列表

  private void GetPatchList() {
    string strURL = GetResURL(ResType.ResConfig,ResPackageConfig.ResConfigName);
    HttpRequest.Instance.WWWGet(strURL,_GetPatchList);
  }

  private void _GetPatchList(WWW www) {
    if(null == www) {
      this.m_strError = HttpRequest.Instance.GetError();
      StateCallBackFinish(StateRet.DownloadError);
      return;
    }

    AssetBundle ab = AssetBundle.LoadFromMemory(www.bytes);
    if(null == ab) {
      StateCallBackFinish(StateRet.DataError);
      return;
    }

    string[] arrPath = ab.GetAllAssetNames();
    TextAsset ta = ab.LoadAsset(arrPath[0]) as TextAsset; // 这里只有一个资源 直接选取
    if(null == ta) {
      ab.Unload(true);
      StateCallBackFinish(StateRet.DataError);
      return;
    }

    // 保存临时文件
    SaveTempPatch(ResType.ResConfig,www.bytes,ResPackageConfig.ResConfigName);

    ResPackageConfig newRes = new ResPackageConfig(ResConfigType.Main);
    newRes.ReadText(ta.text);

    ab.Unload(true);

    // The local package config is the baseline, so the patch list holds the remote bundles that
    // are new or whose CRC differs from the local copy.
    ResPackageConfig localRes = Resource.Instance.GetPackageConfig();
    this.m_listPatch = localRes.Compare(newRes); // 比对资源 得到补丁列表

    StateCallBackFinish(StateRet.OK);
  }

  public int GetPatchCount() {
    return this.m_listPatch.Count;
  }

  public int GetFinishCount() {
    return this.m_Finsih.Count;
  }

  public int GetPatchTotalSize() {
    int nSize = 0;
    for(int i = 0; i < this.m_listPatch.Count; i++) {
      nSize += this.m_listPatch[i].m_nFileSize;
    }

    return nSize;
  }

  //--------------------------------------------------- 获取资源包列表 END

  //--------------------------------------------------- 获取补丁

  public void DownloadPatch() {
    // Resets the counters, queues every patch index while summing the total size, then opens up to
    // m_nSyncNum download slots.
    this.m_fFinishSize = 0;
    this.m_fCurrSize = 0;
    this.m_nErrorCount = 0;
    this.m_fTotalSize = 0f;

    this.m_Need.Clear();
    this.m_Finsih.Clear();

    for(int i = 0; i < this.m_listPatch.Count; i++) {
      this.m_Need.AddLast(i);
      this.m_fTotalSize += this.m_listPatch[i].m_nFileSize;
    }

    // Each NextDownload call starts at most one request and first skips past entries that are
    // already valid in the temp folder.
    for(int i = 0; i < this.m_nSyncNum; i++) {
      NextDownload();
    }

    // Nothing to fetch (no patches, or all already in the temp folder): done at once.
    if(this.m_Need.Count == 0 && this.m_Downloading.Count == 0) {
      DownloadCallback(this.m_fTotalSize,this.m_fTotalSize);
      StateCallBackFinish(StateRet.OK);
    }
  }

  private void NextDownload() {
    // Entries whose temp copy checks out are marked finished and mapped for the final copy with no
    // request. The loop stops after starting one real download.
    while(this.m_Need.Count > 0) {
      int nIndex = this.m_Need.First.Value;
      this.m_Need.RemoveFirst();
      ResConfig res = this.m_listPatch[nIndex];
      if(CheckPatchTempFile(res)) {
        this.m_TempRes[GetResTempPath(res.m_eResType) + res.m_strABName] = GetResPatchPath(res.m_eResType) + res.m_strABName;
        this.m_Finsih.AddLast(nIndex);
      } else {
        string strURL = GetResURL(res.m_eResType,res.m_strABName);
        WWW www = HttpRequest.Instance.WWWGet(strURL,_DownloadPatch,nIndex);
        this.m_Downloading[nIndex] = www;
        break;
      }
    }
  }

  /// <summary>
  /// A temp file counts as valid only if it lies inside the temp folder, its length equals the
  /// expected size, and its _info.txt sidecar holds the same CRC and size. The CRC is compared as
  /// text and is not recomputed from the bytes.
  /// </summary>
  private bool CheckPatchTempFile(ResConfig config) {
    string strTempPath = GetResTempPath(config.m_eResType);
    if(null == strTempPath) { return false; }
    string filepath = strTempPath + config.m_strABName;
    if(!IsInsideFolder(strTempPath,filepath)) { return false; }
    if(!System.IO.File.Exists(filepath)) { return false; }
    byte[] bytes = System.IO.File.ReadAllBytes(filepath);

    if(bytes.Length != config.m_nFileSize) { return false; }

    string filepath_info = filepath + "_info.txt";
    if(!System.IO.File.Exists(filepath_info)) { return false; }
    string strInfo = System.IO.File.ReadAllText(filepath_info);
    string[] info = strInfo.Split('\t');
    if(info.Length < 2) { return false; }
    string strCRC = info[0];
    if(strCRC != config.m_strCRC) { return false; }
    // int.Parse throws if the sidecar's size field is not a number.
    int nSize = int.Parse(info[1]);
    if(nSize != config.m_nFileSize) { return false; }

    return true;
  }

  /// <summary>
  /// 保存文件信息
  /// </summary>
  private void SavePatchTempFileInfo(ResConfig config) {
    // Writes "CRC\tsize" next to the bundle, so CheckPatchTempFile can accept the file on a later
    // run without downloading it again.
    string strTempPath = GetResTempPath(config.m_eResType);
    string filepath = strTempPath + config.m_strABName + "_info.txt";
    if(System.IO.File.Exists(filepath)) {
      System.IO.File.Delete(filepath);
    }

    string strInfo = string.Format("{0}\t{1}",config.m_strCRC,config.m_nFileSize);
    System.IO.File.WriteAllText(filepath,strInfo);
  }

  private void _DownloadPatch(WWW www,int nIndex) {  // 下载完一个资源回调
    // The request is removed from the in-flight map first, so the counts below already treat it as
    // done.
    this.m_Downloading.Remove(nIndex);

    if(nIndex < 0 || nIndex >= this.m_listPatch.Count) {
      Method.DebugLog(string.Format("_DownloadPatch Error! m_listPatch.Count = {0}, nIndex = {1}",this.m_listPatch.Count,nIndex),"FF4020");
      return;
    }

    ResConfig res = this.m_listPatch[nIndex];

    // A failed request is queued again and counts as an error. Failure is reported only once the
    // error limit is reached and no other request is running, and no new download starts once the
    // limit is reached.
    if(null == www) {
      this.m_strError = HttpRequest.Instance.GetError();
      Method.DebugLog(string.Format("_DownloadPatch Failed! ResName = {0}, Error = [{1}]",res.m_strABName,this.m_strError),"FF4020");
      this.m_Need.AddLast(nIndex);
      this.m_nErrorCount++;
      if(this.m_nErrorCount >= this.m_nErrorMaxNum && this.m_Downloading.Count == 0) {
        StateCallBackFinish(StateRet.DownloadError);
      } else if(this.m_nErrorCount < this.m_nErrorMaxNum) {
        NextDownload();
      }
    } else {

      // A size mismatch is requeued and counted as an error, and the bytes are not written to
      // disk.
      if(res.m_nFileSize != www.bytes.Length) {
        Method.DebugLog("Download File Size Error! FileName = " + res.m_strABName + ", Need = " + res.m_nFileSize + ", Curr = " + www.bytes.Length,"FF4020");
        this.m_Need.AddLast(nIndex);
        this.m_nErrorCount++;
        if(this.m_Downloading.Count == 0 && this.m_nErrorCount >= this.m_nErrorMaxNum) {
          StateCallBackFinish(StateRet.DownloadError);
        } else {
          NextDownload();
        }

        return;         // 不添加 到 完成的列表 强制 下次重新下载
      }

      // The full expected size moves into m_fFinishSize, so UpdateDownloadProgress counts this
      // bundle there instead of through its request.
      this.m_fFinishSize += res.m_nFileSize;
      SaveTempPatch(nIndex,www.bytes);
      this.m_Finsih.AddLast(nIndex);
      NextDownload();

      // Success is reported when nothing is queued or running and every patch index is finished.
      if(this.m_Need.Count == 0 && this.m_Downloading.Count == 0 && this.m_Finsih.Count >= this.m_listPatch.Count) {
        // 最后更新一次 进度
        DownloadCallback(this.m_fTotalSize,this.m_fTotalSize);
        StateCallBackFinish(StateRet.OK);
      }
    }
  }

  /// <summary>
  /// 保存到 临时目录底下
  /// </summary>
  private void SaveTempPatch(int nIndex,byte[] bytes) {
    if(nIndex < 0 || nIndex >= this.m_listPatch.Count) { return; }
    ResConfig res = this.m_listPatch[nIndex];
    if(SaveTempPatch(res.m_eResType,bytes,res.m_strABName)) {
      SavePatchTempFileInfo(res);
    }
  }

  /// <summary>
  /// Writes one file under the type's temp folder and records where SavePatchFile must copy it.
  /// Names that resolve outside either the temp folder or the patch folder are rejected.
  /// </summary>
  private bool SaveTempPatch(ResType eType,byte[] bytes,string strABName) {
    string strPath = GetResTempPath(eType);
    if(null == strPath) { return false; }
    string filepath = strPath + strABName;
    string strPatchPath = GetResPatchPath(eType);
    string strPatchFilepath = strPatchPath + strABName;
    if(!IsInsideFolder(strPath,filepath) || !IsInsideFolder(strPatchPath,strPatchFilepath)) {
      Method.DebugLog("SaveTempPatch Error! Invalid Name = " + strABName,"FF4020");
      return false;
    }
    string strDirectory = Path.GetDirectoryName(filepath);

    if(!Directory.Exists(strDirectory)) {
      Directory.CreateDirectory(strDirectory);
    }

    if(System.IO.File.Exists(filepath)) {
      System.IO.File.Delete(filepath);
    }

    System.IO.File.WriteAllBytes(filepath,bytes);

    // 保存到补丁目录
    this.m_TempRes[filepath] = strPatchFilepath;

    return true;
  }

  /// <summary>
  /// Compares full paths with a trailing separator, so a sibling such as "DownloadTemp2" does not
  /// match "DownloadTemp". The file must also be strictly longer than the base, so the folder
  /// itself is rejected. For example, base "/a/t/" with file "/a/t/../x" resolves to "/a/x" and
  /// fails.
  /// </summary>
  private static bool IsInsideFolder(string strBase,string strFile) {
    string strFullBase = Path.GetFullPath(strBase);
    if(!strFullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !strFullBase.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
      strFullBase += Path.DirectorySeparatorChar;
    }

    string strFullFile = Path.GetFullPath(strFile);
    return strFullFile.Length > strFullBase.Length && strFullFile.StartsWith(strFullBase,StringComparison.Ordinal);
  }

  /// <summary>
  /// Script bundles go under the Lua OS folder, other bundles and the resource config go under the
  /// AssetBundle folder, and the patch config goes at the root. GetResPatchPath mirrors this layout
  /// under the patch folder.
  /// </summary>
  private string GetResTempPath(ResType eType) {
    string strPath = null;
    switch(eType) {
      case ResType.Script:
        strPath = string.Format("{0}/{1}/",DownloadTempPath,LuaConst.osDir);
        break;
      case ResType.ResConfig:
        strPath = string.Format("{0}/{1}/",DownloadTempPath,Resource.ABDirName);
        break;
      case ResType.PatchConfig:
        strPath = string.Format("{0}/",DownloadTempPath);
        break;
      case ResType.Other:
        strPath = string.Format("{0}/{1}/",DownloadTempPath,Resource.ABDirName);
        break;
    }

    return strPath;
  }

  private string GetResPatchPath(ResType eType) {
    string strPath = null;
    switch(eType) {
      case ResType.Script:
        strPath = string.Format("{0}/{1}/{2}/",Application.persistentDataPath,Resource.PatchDirName,LuaConst.osDir);
        break;
      case ResType.ResConfig:
        strPath = string.Format("{0}/{1}/{2}/",Application.persistentDataPath,Resource.PatchDirName,Resource.ABDirName);
        break;
      case ResType.PatchConfig:
        strPath = string.Format("{0}/{1}/",Application.persistentDataPath,Resource.PatchDirName);
        break;
      case ResType.Other:
        strPath = string.Format("{0}/{1}/{2}/",Application.persistentDataPath,Resource.PatchDirName,Resource.ABDirName);
        break;
    }

    return strPath;
  }

  /// <summary>
  /// For ResConfig and PatchConfig the name argument is ignored and the fixed file name is used.
  /// </summary>
  private string GetResURL(ResType eType,string strName) {
    string strPath = null;
    switch(eType) {
      case ResType.Script:
        strPath = string.Format("{0}/{1}/{2}",this.m_strURL,LuaConst.osDir,strName);
        break;
      case ResType.ResConfig:
        strPath = string.Format("{0}/{1}/{2}",this.m_strURL,Resource.ABDirName,ResPackageConfig.ResConfigName);
        break;
      case ResType.PatchConfig:
        strPath = string.Format("{0}/{1}",this.m_strURL,PatchConfig.PatchConfigFileName);
        break;
      case ResType.Other:
        strPath = string.Format("{0}/{1}/{2}",this.m_strURL,Resource.ABDirName,strName);
        break;
    }

    return strPath;
  }

  private void DownloadCallback(float fTotalSize,float fCurrSize) {
    if(null != this.m_DownloadCallBack) {
      this.m_DownloadCallBack(fTotalSize,fCurrSize);
    }
  }

  private int m_nErrorMaxNum = 5;  // 错误次数 检查超过次数啥都不管

  private Dictionary<string,string> m_TempRes = new Dictionary<string,string>(); // 临时=>补丁

  /// <summary>
  /// Checks that every temp file exists before copying any, so a missing file fails the step before
  /// anything is copied into the patch folder. The temp folder is deleted only after all the
  /// copies.
  /// </summary>
  private void SavePatchFile() {
    foreach(var item in this.m_TempRes) {
      if(!System.IO.File.Exists(item.Key)) {
        Method.DebugLog("SavePatchFile Error! No Found = " + item.Key,"FF4020");
        StateCallBackFinish(StateRet.DataError);
        return;
      }
    }

    // 文件都检查完毕 才写入文件
    foreach(var item in this.m_TempRes) {
      CopyFile(item.Key,item.Value);
    }

    // 删除临时 目录 在 补丁资源 目录生成的 时候 删除省事 不然的话 生成 补丁资源的时候 循环判断 文件/目录 是否存在
    System.IO.Directory.Delete(PatchUpdater.DownloadTempPath,true);

    StateCallBackFinish(StateRet.OK);
  }

  private void CopyFile(string strSource,string strDest) {
    // Replaces any existing patch file and creates the destination folder first.
    if(System.IO.File.Exists(strDest)) {
      System.IO.File.Delete(strDest);
    }

    string strDirectory = Path.GetDirectoryName(strDest);
    if(!Directory.Exists(strDirectory)) {
      Directory.CreateDirectory(strDirectory);
    }

    System.IO.File.Copy(strSource,strDest,true);
  }
}
