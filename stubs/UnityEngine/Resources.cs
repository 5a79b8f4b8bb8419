// Part of the stand-in for the Unity engine: assets. The art is not here, so Resources and asset
// bundles hand out blank placeholder objects named as asked (prefabs are objects outside every
// scene); WWW and Caching answer at once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + "|" + path;
            Object found;
            if (s_Loaded.TryGetValue(key, out found) && Object.IsAlive(found)) return found;
            found = Placeholder(LastPart(path), systemTypeInstance);
            s_Loaded[key] = found;
            return found;
        }

        internal static string LastPart(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        // A blank asset of the type asked for: a prefab (GameObject, or a component on one) or a
        // plain asset object.
        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return GameObject.CreateAsset(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = GameObject.CreateAsset(name);
                return type == typeof(Transform) ? prefab.transform : prefab.AddComponent(type);
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.m_Name = name;
            return asset;
        }

        // The live placeholders of the type kept at "<folder>/<name>" (a bundle's content).
        internal static List<Object> InFolder(string folder, Type type)
        {
            List<Object> found = new List<Object>();
            foreach (KeyValuePair<string, Object> pair in s_Loaded)
            {
                string path = pair.Key.Substring(pair.Key.IndexOf('|') + 1);
                if (path == folder + "/" + LastPart(path) && type.IsInstanceOfType(pair.Value) && Object.IsAlive(pair.Value)) found.Add(pair.Value);
            }
            return found;
        }

        internal static void Reset()
        {
            s_Loaded.Clear();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object[] m_AllAssets = new Object[0];

        public Object[] allAssets { get { return m_AllAssets; } }
    }

    public sealed class AssetBundle : Object
    {
        readonly List<Object> m_Loaded = new List<Object>();

        // A bundle's asset is the placeholder Resources keeps at "<bundle>/<name>", so a test can
        // build the asset (a prefab with children and components) before the game loads it.
        public T LoadAsset<T>(string name) where T : Object
        {
            foreach (Object o in m_Loaded)
            {
                if (o is T && o.m_Name == name && IsAlive(o)) return (T)o;
            }
            T asset = Resources.Load<T>(m_Name + "/" + name);
            m_Loaded.Add(asset);
            return asset;
        }

        // The bundle's content: the assets of type T kept at "<bundle>/<name>", handed out at once.
        public AssetBundleRequest LoadAllAssetsAsync<T>()
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.m_AllAssets = Resources.InFolder(m_Name, typeof(T)).ToArray();
            m_Loaded.AddRange(request.m_AllAssets);
            request.m_IsDone = true;
            request.m_Progress = 1f;
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_Loaded) o.m_Destroyed = true;
            }
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        AssetBundle m_AssetBundle;

        public WWW(string url)
        {
            m_Url = url;
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public string url { get { return m_Url; } }

        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }

        public string error { get { return null; } }

        public override bool keepWaiting { get { return false; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_AssetBundle == null)
                {
                    m_AssetBundle = new AssetBundle();
                    m_AssetBundle.m_Name = Resources.LastPart(m_Url);
                }
                return m_AssetBundle;
            }
        }

        public void Dispose()
        {
        }
    }

    public static class Caching
    {
        public static bool IsVersionCached(string url, int version) { return false; }

        public static bool CleanCache() { return true; }
    }
}
