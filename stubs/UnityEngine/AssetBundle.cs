// Stand-in for the Unity engine's asset bundles and asset types (not the engine's code). A stand-in
// bundle is a zip archive whose entries are its assets, named by path. By extension: .prefab is a
// GameObject in JSON ({"name", "components": [type names], "children": [...]}), .asset a
// ScriptableObject in JSON naming its "type", .png/.jpg a blank Sprite (or Texture2D), .anim an
// AnimationClip, .overrideController an AnimatorOverrideController, anything else a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class AsyncOperation
    {
        /// <summary>
        /// Always true, because every load here finishes before its request is returned, where the
        /// engine's asynchronous operations complete over later frames.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
    }

    public class ScriptableObject : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { }
        // The picture itself is not kept; false when the bytes are neither PNG nor JPEG.
        public bool LoadImage(byte[] data)
        {
            return data.Length > 3 && (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G'
                || data[0] == 0xFF && data[1] == 0xD8);
        }
    }
    public class Sprite : Object { }
    public class Motion : Object { }
    public class AnimationClip : Motion { }
    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { }
        // The clip put in place of the named one (null when none is).
        public AnimationClip this[string name]
        {
            get { return m_overrides.TryGetValue(name, out var c) ? c : null; }
            set { m_overrides[name] = value; }
        }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();
        static Dictionary<string, Type> s_types;

        // Null when the file is missing or is not a bundle, as the engine gives it.
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path)) : null;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            // The bundle is read in full before this returns, unlike the engine's background load.
            return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                using var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read);
                var ab = new AssetBundle();
                foreach (var e in zip.Entries.Where(e => e.Name != ""))
                {
                    using var s = e.Open();
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    ab.m_entries[e.FullName] = ms.ToArray();
                }
                return ab;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle");
                return null;
            }
        }

        public string[] GetAllAssetNames() { return m_entries.Keys.Select(k => k.ToLowerInvariant()).ToArray(); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public AssetBundleRequest LoadAssetAsync(string name) { return new AssetBundleRequest { asset = LoadAsset(name) }; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (var o in m_loaded.Values) o.m_bDestroyed = true;
            m_loaded.Clear();
            m_bDestroyed = true;
        }

        // Found by full path or by file name without extension, ignoring case.
        Object LoadAsset(string name, Type type)
        {
            string strPath = m_entries.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase))
                ?? m_entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase));
            if (strPath == null) return null;
            string strExt = Path.GetExtension(strPath).ToLowerInvariant();
            bool bTexture = typeof(Texture).IsAssignableFrom(type) && (strExt == ".png" || strExt == ".jpg");
            string strKey = strPath + (bTexture ? "|texture" : "");
            if (!m_loaded.TryGetValue(strKey, out var obj))
            {
                obj = Create(strExt, m_entries[strPath], bTexture);
                if (obj == null) return null;
                obj.name = Path.GetFileNameWithoutExtension(strPath);
                m_loaded[strKey] = obj;
            }
            return type.IsInstanceOfType(obj) ? obj : null;
        }

        static Object Create(string strExt, byte[] data, bool bTexture)
        {
            switch (strExt)
            {
                case ".prefab":
                    Engine.s_bLoadingAsset = true;
                    try { return MakeObject(JsonDocument.Parse(data).RootElement); }
                    finally { Engine.s_bLoadingAsset = false; }
                case ".asset":
                    var json = JsonDocument.Parse(data).RootElement;
                    var t = FindType(json.GetProperty("type").GetString(), typeof(ScriptableObject));
                    if (t == null) { Debug.LogError("ScriptableObject type not found: " + json.GetProperty("type").GetString()); return null; }
                    return (Object)json.Deserialize(t, new JsonSerializerOptions { IncludeFields = true });
                case ".png":
                case ".jpg":
                    // A picture gives a blank Sprite unless a Texture type was asked for; no
                    // pixels are decoded, so both carry no image, unlike the engine.
                    return bTexture ? new Texture2D() : new Sprite();
                case ".anim": return new AnimationClip();
                case ".overridecontroller": return new AnimatorOverrideController();
                default: return new TextAsset { bytes = data };
            }
        }

        static GameObject MakeObject(JsonElement e)
        {
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject");
            if (e.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                {
                    var t = FindType(c.GetString(), typeof(Component));
                    if (t == null) Debug.LogError("Prefab component type not found: " + c.GetString());
                    else go.AddComponent(t);
                }
            if (e.TryGetProperty("children", out var children))
                foreach (var c in children.EnumerateArray())
                    MakeObject(c).transform.SetParent(go.transform, false);
            return go;
        }

        // A type by simple name across the loaded assemblies (UnityEngine's and the game's).
        static Type FindType(string strName, Type baseType)
        {
            lock (typeof(AssetBundle))
            {
                if (s_types == null || !s_types.ContainsKey(strName))
                    s_types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                        .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException x) { return x.Types.Where(t => t != null).ToArray(); } })
                        .Where(t => typeof(Object).IsAssignableFrom(t))
                        .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
                return s_types.TryGetValue(strName, out var type) && baseType.IsAssignableFrom(type) ? type : null;
            }
        }
    }
}
