// Stand-in for UnityEngine.AssetBundle, AssetBundleManifest, Hash128, Caching and Resources
// (Unity is not available here). A bundle is a zip archive with one entry per asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> _entries = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        internal static AssetBundle FromBytes(byte[] bytes)
        {
            try
            {
                AssetBundle bundle = new AssetBundle();
                using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        MemoryStream content = new MemoryStream();
                        using (Stream s = entry.Open()) s.CopyTo(content);
                        bundle._entries[entry.FullName] = content.ToArray();
                    }
                return bundle;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        // The entry path or its file name, with or without extension, ignoring case.
        string FindEntry(string name)
        {
            foreach (string path in _entries.Keys)
            {
                string file = Path.GetFileName(path);
                if (string.Equals(path, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.ChangeExtension(path, null), name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(file, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                    return path;
            }
            return null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            string path = destroyed ? null : FindEntry(name);
            if (path == null) return null;
            if (!_loaded.TryGetValue(path, out Object asset))
            {
                byte[] bytes = _entries[path];
                if (Path.GetFileName(path) == "AssetBundleManifest") asset = AssetBundleManifest.Parse(Encoding.UTF8.GetString(bytes));
                else if (path.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) asset = Texture2D.FromImage(bytes);
                else asset = new TextAsset(bytes);
                if (asset == null) return null;
                asset.name = Path.GetFileNameWithoutExtension(path);
                _loaded[path] = asset;
            }
            return type == null || type.IsInstanceOfType(asset) ? asset : null;
        }

        public Object[] LoadAssetWithSubAssets(string name) { return LoadAssetWithSubAssets(name, typeof(Object)); }

        /// <summary>
        /// Only the main asset comes back here; Unity also returns the sub-assets stored under that
        /// name, such as the sprites in a texture.
        /// </summary>
        public Object[] LoadAssetWithSubAssets(string name, Type type)
        {
            Object asset = LoadAsset(name, type);
            return asset == null ? new Object[0] : new[] { asset };
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        /// <summary>
        /// The load is done before this returns, so the request is already finished; Unity's
        /// request may finish only on a later frame.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object asset = LoadAsset(name, type);
            return new AssetBundleRequest(asset, asset == null ? new Object[0] : new[] { asset });
        }

        /// <summary>
        /// Same as LoadAssetAsync in this stub, so no sub-assets appear in allAssets, unlike
        /// Unity's request.
        /// </summary>
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) { return LoadAssetAsync(name); }

        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name, Type type) { return LoadAssetAsync(name, type); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object asset in _loaded.Values) asset.OnDestroyed();
            OnDestroyed();
        }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset, Object[] allAssets)
        {
            this.asset = asset;
            this.allAssets = allAssets;
            isDone = true;
            progress = 1f;
        }

        public Object asset { get; private set; }
        public Object[] allAssets { get; private set; }
    }

    // Its text: one bundle a line, "name|hash (32 hex digits)|dependency,dependency|1 for a variant bundle".
    public sealed class AssetBundleManifest : Object
    {
        readonly List<string> _names = new List<string>();
        readonly List<string> _variants = new List<string>();
        readonly Dictionary<string, Hash128> _hashes = new Dictionary<string, Hash128>();
        readonly Dictionary<string, string[]> _dependencies = new Dictionary<string, string[]>();

        internal static AssetBundleManifest Parse(string text)
        {
            AssetBundleManifest manifest = new AssetBundleManifest();
            foreach (string line in text.Split('\n'))
            {
                string[] f = line.Trim().Split('|');
                if (f.Length != 4) continue;
                manifest._names.Add(f[0]);
                manifest._hashes[f[0]] = Hash128.Parse(f[1]);
                manifest._dependencies[f[0]] = f[2].Split(',', StringSplitOptions.RemoveEmptyEntries);
                if (f[3] == "1") manifest._variants.Add(f[0]);
            }
            return manifest;
        }

        public string[] GetAllAssetBundles() { return _names.ToArray(); }
        public string[] GetAllAssetBundlesWithVariant() { return _variants.ToArray(); }

        // Every dependency, its dependencies' too.
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Stack<string> open = new Stack<string>();
            open.Push(assetBundleName);
            while (open.Count > 0)
                if (_dependencies.TryGetValue(open.Pop(), out string[] d))
                    foreach (string dependency in d)
                        if (dependency != assetBundleName && !all.Contains(dependency)) { all.Add(dependency); open.Push(dependency); }
            return all.ToArray();
        }

        public Hash128 GetAssetBundleHash(string assetBundleName) { return _hashes.TryGetValue(assetBundleName, out Hash128 h) ? h : default(Hash128); }
    }

    public struct Hash128
    {
        readonly uint _u0, _u1, _u2, _u3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { _u0 = u32_0; _u1 = u32_1; _u2 = u32_2; _u3 = u32_3; }

        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").Trim().PadRight(32, '0');
            uint Part(int i) { return uint.TryParse(s.Substring(i * 8, 8), System.Globalization.NumberStyles.HexNumber, null, out uint v) ? v : 0; }
            return new Hash128(Part(0), Part(1), Part(2), Part(3));
        }

        public override string ToString() { return _u0.ToString("x8") + _u1.ToString("x8") + _u2.ToString("x8") + _u3.ToString("x8"); }
        public override bool Equals(object obj) { return obj is Hash128 h && h._u0 == _u0 && h._u1 == _u1 && h._u2 == _u2 && h._u3 == _u3; }
        public override int GetHashCode() { return HashCode.Combine(_u0, _u1, _u2, _u3); }
    }

    // Downloaded bundles kept by URL and Hash128 in a folder under the data folder.
    public static class Caching
    {
        public static bool ready { get { return true; } }

        internal static string PathOf(string url, Hash128 hash)
        {
            string key = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url.Split('?')[0])));
            return Path.Combine(Engine.DataFolder, "bundle-cache", key, hash.ToString());
        }

        public static bool IsVersionCached(string url, Hash128 hash) { return File.Exists(PathOf(url, hash)); }

        internal static void Store(string url, Hash128 hash, byte[] bytes)
        {
            string path = PathOf(url, hash);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }
    }

    public static class Resources
    {
        public static void UnloadAsset(Object assetToUnload) { if (assetToUnload != null) assetToUnload.OnDestroyed(); }
    }
}
