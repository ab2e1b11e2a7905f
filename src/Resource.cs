/*
 * Loads assets from AssetBundles, either synchronously or through queued coroutines, and prefers
 * patch bundles under persistentDataPath to the main set under streamingAssetsPath. Init reads the
 * main resource config and, when one is present, the patch configs; name and config lookups then
 * try the patch first. Both load paths share m_ABCache, the opened bundles keyed by name, so a
 * bundle opened by one path is reused by the other until ReleaseAll unloads everything. Load
 * queues a request, Update starts a coroutine for it, and the coroutine opens dependencies before
 * the bundle itself and hands the asset or null to the callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.IO;
using Object = UnityEngine.Object;

public class Resource : MonoBehaviour
{
    static Resource _Instance = null;

    /// <summary>
    /// Requests waiting for Update to start their coroutines.
    /// </summary>
    private LinkedList<AsyncLoadRequest> m_AsyncLoadList = new LinkedList<AsyncLoadRequest>();
    /// <summary>
    /// Bundle name to cache entry. An entry may exist with no bundle yet, while the bundle is
    /// loading or after a load has failed.
    /// </summary>
    private Dictionary<string, ABCacheData> m_ABCache = new Dictionary<string, ABCacheData>();

    private ResPackageConfig m_ResConfig = new ResPackageConfig(ResConfigType.Main);
    private ResPackageConfig m_PatchResConfig = new ResPackageConfig(ResConfigType.Patch);
    private PatchConfig m_PatchConfig = new PatchConfig();

    public static string PatchDirName = "patch";

    public static string ABDirName = "AssetBundle";
    /// <summary>
    /// Both paths are built once, when the class is initialised.
    /// </summary>
    private static string AssetBundlePath = Application.streamingAssetsPath + "/" + ABDirName;
    private static string ABPatchPath = Application.persistentDataPath + "/" + PatchDirName;

    public static Resource Instance
    {
        get
        {
            // The singleton is created on first access on a new GameObject kept across scene
            // loads.
            if (null == _Instance)
            {
                GameObject resGo = new GameObject();
                resGo.name = "Resource";
                GameObject.DontDestroyOnLoad(resGo);
                _Instance = resGo.AddComponent<Resource>();
            }
            return _Instance;
        }
    }

    void Update()
    {
        if (m_AsyncLoadList.Count > 0)
        {            
            int nCount = 0;
            // Starts up to 11 coroutines per frame, because the break comes only after the count
            // passes 10. For example, with 15 queued, 11 start now and 4 start next frame.
            while(m_AsyncLoadList.Count > 0)
            {
                LinkedListNode<AsyncLoadRequest> node = m_AsyncLoadList.First;
                StartCoroutine(AsyncLoadRes(node.Value));
                m_AsyncLoadList.RemoveFirst();

                ++nCount;
                if (nCount > 10)
                {
                    break;
                }

            }
        }
    }

    public static bool IsABMode()
    {
        return true;
    }

    /// <summary>
    /// Must run before any load, because every name lookup goes through the configs read here.
    /// </summary>
    public void Init()
    {
        Method.DebugLog("Resource Init, ABMode = " + IsABMode(), "EEEEEE");

        if (IsABMode())
        {
            LoadResConfig();
            LoadPatchConfig();
        }
    }

    void LoadResConfig()
    {
        // Unload(true) frees the config bundle and its TextAsset; the text has already been handed
        // to m_ResConfig as a string.
        AssetBundle abConfig = AssetBundle.LoadFromFile(AssetBundlePath + "/" + ResPackageConfig.ResConfigName);
        TextAsset text = abConfig.LoadAsset<TextAsset>(ResPackageConfig.ResConfigFullName);
        m_ResConfig.ReadText(text.text);
        abConfig.Unload(true);

        Method.DebugLog("LoadResConfig OK", "00FF00");
    }

    void LoadPatchConfig()
    {
        // Patch data is used only when the patch directory, the patch list file and the patch
        // resource config bundle all exist. If any is missing, this returns without touching the
        // patch configs.
        if (Directory.Exists(ABPatchPath) == false)
        {
            return;
        }

        string strResPath = ABPatchPath + "/" + PatchConfig.PatchConfigFileName;
        if (File.Exists(strResPath) == false)
        {
            return;
        }

        string strPackPath = ABPatchPath + "/AssetBundle/" + ResPackageConfig.ResConfigName;
        if (File.Exists(strPackPath) == false)
        {
            return;
        }

        AssetBundle abConfig = AssetBundle.LoadFromFile(strResPath);
        if (abConfig != null)
        {
            TextAsset text = abConfig.LoadAsset<TextAsset>(PatchConfig.PatchConfigFileName);
            m_PatchConfig.ReadPatchConfig(text.text);
            abConfig.Unload(true);
            Method.DebugLog("Load Patch List OK", "00FF00");
        }

        // A patch built for a different main version is dropped by clearing both patch configs, so
        // lookups fall back to the main set.
        if (m_ResConfig.m_nVersion != m_PatchConfig.m_nLimitVersion)
        {
            m_PatchResConfig.Clear();
            m_PatchConfig.Clear();
            return;
        }

        AssetBundle abPack = AssetBundle.LoadFromFile(strPackPath);
        if (abPack != null)
        {
            TextAsset text = abPack.LoadAsset<TextAsset>(ResPackageConfig.ResConfigFullName);
            m_PatchResConfig.ReadText(text.text);
            abPack.Unload(true);
            Method.DebugLog("Load Patch Res Config OK", "00FF00");
        }
    }

    /// <summary>
    /// Looks only in the main config, so a resource that exists only in the patch config reports
    /// false here.
    /// </summary>
    public bool CheckRes(string strResName)
    {
        if (IsABMode())
        {
            string abName = m_ResConfig.GetABName(strResName);
            if (abName != null)
            {
                return true;
            }
        }
        else
        {
            return File.Exists(strResName);
        }
        return false;
    }

    /// <summary>
    /// Returns false and calls back with null at once when the name or its bundle config is
    /// unknown. Otherwise it queues a request, returns true, and the callback comes later from
    /// AsyncLoadRes.
    /// </summary>
    public bool Load(string strResName, UnityAction<Object> callback)
    {
        if (IsABMode() == false)
        {
            Object goInstance = Load<Object>(strResName);
            callback(goInstance);

            return true;
        }

        string abName = GetABName(strResName);
        if (abName == null)
        {
            callback(null);
            return false;
        }

        // Find A/B Info in List
        ResConfig config = GetResConfig(abName);
        if (config == null)
        {
            callback(null);
            return false;
        }

        // Add AsyncLoad Request
        AsyncLoadRequest req = new AsyncLoadRequest();
        m_AsyncLoadList.AddLast(req);

        req.m_strResName = strResName;
        req.m_callback = callback;
        // AddABCache returns the shared entry, so concurrent requests for the same bundle see one
        // m_AB and one m_bLoading flag.
        req.m_ABData = AddABCache(abName);

        // Find Load A/B Info Dependents
        for (int i = 0; i < config.m_listDependents.Count; ++i)
        {
            string strAB = config.m_listDependents[i];
            ABCacheData data = GetABCache(strAB);
            if (data == null || data.m_AB == null)
            {
                if (strAB.Length > 0)
                {
                    req.m_Dep.Add(AddABCache(strAB));
                }
            }
        }        

        return true;
    }

    /// <summary>
    /// Get-or-create: adds an empty entry for a name not yet cached.
    /// </summary>
    ABCacheData AddABCache(string strABName)
    {
        ABCacheData data;
        if (m_ABCache.TryGetValue(strABName, out data) == false)
        {
            data = new ABCacheData();
            data.m_strABName = strABName;
            m_ABCache.Add(strABName, data);
        }

        return data;
    }

    /// <summary>
    /// Lookup only; returns null for an unknown name and adds nothing.
    /// </summary>
    ABCacheData GetABCache(string strAB)
    {
        ABCacheData data;
        if (m_ABCache.TryGetValue(strAB, out data))
        {
            return data;
        }

        return null;
    }

    /// <summary>
    /// Opens dependencies first, one after another, then the bundle itself, then loads the asset. A
    /// failed dependency does not stop the sequence.
    /// </summary>
    IEnumerator AsyncLoadRes(AsyncLoadRequest req)
    {
        for (int i = 0; i < req.m_Dep.Count; ++i)
        {
            ABCacheData data = req.m_Dep[i];
            if (data.m_AB == null)
            {
                // Yielding an IEnumerator makes Unity run it as a nested coroutine and wait until
                // it finishes.
                yield return AsyncLoadAB(data);
            }
        }

        // Checked again because another request may have opened this bundle while the dependencies
        // were loading.
        if (req.m_ABData.m_AB == null)
        {
            yield return AsyncLoadAB(req.m_ABData);
        }

        // A bundle that failed to open calls back with null.
        if (req.m_ABData.m_AB == null)
        {
            req.m_callback(null);
            yield break;
        }

        // The asset is looked up by resource name, and the callback receives whatever the request
        // yields, which is null if the bundle has no such asset.
        AssetBundleRequest assetrequest = req.m_ABData.m_AB.LoadAssetAsync(req.m_strResName);
        yield return assetrequest;        
        req.m_callback(assetrequest.asset);
    }

    /// <summary>
    /// m_bLoading keeps two coroutines from opening the same file at once: the second waits until
    /// the first is done.
    /// </summary>
    IEnumerator AsyncLoadAB(ABCacheData data)
    {
        if (data.m_AB == null)
        {
            if (data.m_bLoading == true)
            {
                // After waiting, this returns whether or not the other load succeeded; the caller
                // checks m_AB afterwards.
                while (data.m_bLoading)
                {
                    yield return null;
                }
            }
            else
            {
                data.m_bLoading = true;

                string strPath = GetABPath(GetResConfig(data.m_strABName));                
                AssetBundleCreateRequest loadreq = AssetBundle.LoadFromFileAsync(strPath);
                yield return loadreq;
                if (loadreq.assetBundle == null)
                {
                    Method.DebugLog("Resource AsyncLoadAB Failed! strPath = " + strPath, "FF4020");
                    
                }
                else
                {
                    data.m_AB = loadreq.assetBundle;
                }

                // The flag is cleared on failure too, leaving m_AB null so a later request tries
                // again.
                data.m_bLoading = false;
            }
        }

        yield break;
    }

    /// <summary>
    /// Synchronous load: it opens the bundle and its dependencies through LoadAssetBundle. The
    /// as-cast returns null when the asset is not of type T.
    /// </summary>
    public T Load<T>(string strResName) where T : UnityEngine.Object
    {        
        if (IsABMode())
        {
            string abName = GetABName(strResName);
            if (abName == null)
            {
                Method.DebugLog("Resource Load Failed! No AB! strResName = " + strResName, "FF4020");
                return null;
            }

            AssetBundle ab = LoadAssetBundle(abName);
            if (ab == null)
            {
                return null;
			}
            Object resObj = ab.LoadAsset(strResName);
            if (resObj == null)
            {
                Method.DebugLog("Resource LoadAsset Failed! strResName = " + strResName, "FF4020");
                return null;
            }
            return resObj as T;
        }
        return null;        
    }

    /// <summary>
    /// Opens every listed dependency depth-first before the bundle itself, caching each under its
    /// config name. It returns null when the config is unknown or the file fails to open.
    /// </summary>
    public AssetBundle LoadAssetBundle(string strABName)
    {
        ResConfig config = GetResConfig(strABName);
        if (config == null)
        {
            Method.DebugLog("LoadAssetBundle Error! No Config! strABName = [" + strABName + "]", "FF4020");
            return null;
        }

        // Load dependencies  
        for (int i = 0; i < config.m_listDependents.Count; ++i)
        {
            string dependency = config.m_listDependents[i];
            if (dependency.Length == 0)
                continue;

            LoadAssetBundle(dependency);
        }

        // Load AssetBundle        
        ABCacheData data = AddABCache(config.m_strABName);
        if (data.m_AB == null)
        {
            string strName = GetABPath(config);

            data.m_AB = AssetBundle.LoadFromFile(strName);
            if (data.m_AB == null)
            {
                Method.DebugLog("AssetBundle LoadFromFile Faild! strName = " + strName, "FF4020");
            }            
        }

        return data.m_AB;
    }

    /// <summary>
    /// For example, a patch script bundle resolves to
    /// persistentDataPath/patch/&lt;LuaConst.osDir&gt;/&lt;name&gt;, and a main non-script bundle
    /// resolves to streamingAssetsPath/AssetBundle/&lt;name&gt;.
    /// </summary>
    string GetABPath(ResConfig config)
    {
        string strABPath = string.Empty;

        if (config.m_eType == ResConfigType.Patch)
        {
            strABPath = Application.persistentDataPath + "/" +PatchDirName;
        }
        else
        {
            strABPath = Application.streamingAssetsPath;
        }

        if (config.m_eResType == ResType.Script)
        {
            strABPath = strABPath + "/" + LuaConst.osDir + "/" + config.m_strABName;
        }
        else
        {
            strABPath = strABPath + "/" + ABDirName + "/" + config.m_strABName;
        }

        return strABPath;
    }

    /// <summary>
    /// Patch mapping first, then main; null if neither knows the resource.
    /// </summary>
    string GetABName(string strResName)
    {
        string abName = m_PatchResConfig.GetABName(strResName);
        if (abName != null)
        {
            return abName;
        }

        abName = m_ResConfig.GetABName(strResName);
        return abName;        
    }

    /// <summary>
    /// The patch config is used only when the patch list names this bundle and the patch config
    /// also has an entry for it; otherwise the main config is used.
    /// </summary>
    ResConfig GetResConfig(string strABName)
    {
        ResConfig config = null;

        // 是否补丁资源        
        if (m_PatchConfig.GetResList().Contains(strABName))
        {
            config = m_PatchResConfig.GetConfig(strABName);
            if (config != null)
                return config;
        }

        config = m_ResConfig.GetConfig(strABName);

        return config;
    }

    /// <summary>
    /// A non-empty patch list replaces the main list entirely rather than being merged with it.
    /// </summary>
    public List<ResConfig> GetScriptList()
    {
        List<ResConfig> listScript = m_PatchResConfig.GetScriptList();
        if (listScript.Count > 0)
        {
            return listScript;
        }
        
        listScript = m_ResConfig.GetScriptList();

        return listScript;
    }

    public int GetMainVersion()
    {
        return m_ResConfig.m_nVersion;
    }

    /// <summary>
    /// The patch version is reported only when the patch has resources and its version is higher
    /// than the main one.
    /// </summary>
    public int GetVersion()
    {
        if (m_PatchResConfig.GetResCount() > 0)
        {
            if (m_PatchResConfig.m_nVersion > m_ResConfig.m_nVersion)
                return m_PatchResConfig.m_nVersion;
        }

        return m_ResConfig.m_nVersion;
    }

    public ResPackageConfig GetPackageConfig()
    {
        if (m_PatchResConfig.GetResCount() > 0)
        {
            return m_PatchResConfig;
        }

        return m_ResConfig;
    }

    /// <summary>
    /// Unload(true) also destroys objects already loaded from these bundles, so assets handed out
    /// earlier stop being valid. The cache is then emptied, so later loads reopen from disk.
    /// </summary>
    public void ReleaseAll()
    {
        foreach (KeyValuePair<string, ABCacheData> kv in m_ABCache)
        {
            if (kv.Value.m_AB != null)
            {
                kv.Value.m_AB.Unload(true);
            }
        }
        m_ABCache.Clear();
        Resources.UnloadUnusedAssets();
		System.GC.Collect();
    }

    public GameObject LoadProfab(string strResName)
    {
        return Load<GameObject>(strResName);
    }

    public Sprite LoadSprite(string strResName)
    {
        return Load<Sprite>(strResName);
    }
    
    /// <summary>
    /// Returns null when the TextAsset cannot be loaded.
    /// </summary>
    public string LoadText(string strResName)
    {
        string strRet;
        if (IsABMode())
        {
            TextAsset textAsset = Load<TextAsset>(strResName);
            if (textAsset == null)
            {
                return null;
            }

            strRet = textAsset.text;
        }
        else
        {
            strResName.Replace("\r", string.Empty);
            strRet = File.ReadAllText(strResName);
        }

        return strRet;
    }

    public AnimationClip LoadAnimationClip(string strResName)
    {
        return Load<AnimationClip>(strResName);
    }

    public AnimatorOverrideController LoadAnimatorOverrideController(string strResName)
    {
        return Load<AnimatorOverrideController>(strResName);
    }
}

// 已加载的 AssetBundle
public class ABCacheData
{
    /// <summary>
    /// Key under which this entry sits in m_ABCache; GetABPath uses it to locate the file.
    /// </summary>
    public string m_strABName = null;
    /// <summary>
    /// Null until a load succeeds.
    /// </summary>
    public AssetBundle m_AB = null;
    public bool m_bLoading = false;   // 正在异步加载
}

// 异步加载请求
public class AsyncLoadRequest
{
    /// <summary>
    /// Asset name passed to LoadAssetAsync inside the bundle.
    /// </summary>
    public string m_strResName = null;
    public UnityAction<Object> m_callback = null;
    /// <summary>
    /// Shared cache entry for the bundle that holds the asset.
    /// </summary>
    public ABCacheData m_ABData = null;
    public List<ABCacheData> m_Dep = new List<ABCacheData>();   // 依赖
}
