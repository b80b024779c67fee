// Stand-in game server: the resource files, built at start from the content folder.
// Each folder under content/res is one bundle (a zip archive, one entry per file); a name with a
// suffix after ".unity3d" is a variant bundle. content/res/dependencies.txt lists "bundle: dep, dep".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    public sealed class ResourceFiles
    {
        const string BundleExtName = ".unity3d";
        static readonly DateTimeOffset FixedTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);

        readonly Dictionary<string, byte[]> _bundlesByHashName = new Dictionary<string, byte[]>();
        readonly Dictionary<string, string> _hashNames = new Dictionary<string, string>();
        readonly List<(string name, uint crc, int size)> _hashMap = new List<(string name, uint crc, int size)>();

        public byte[] ManifestBundle { get; private set; }

        public ResourceFiles(string resFolder)
        {
            Dictionary<string, string> dependencies = new Dictionary<string, string>();
            string depsFile = Path.Combine(resFolder, "dependencies.txt");
            if (File.Exists(depsFile))
                foreach (string line in File.ReadAllLines(depsFile))
                {
                    string[] parts = line.Split(':');
                    if (parts.Length == 2)
                        dependencies[parts[0].Trim()] = string.Join(",", parts[1].Split(',').Select(d => d.Trim()).Where(d => d.Length > 0));
                }

            StringBuilder manifest = new StringBuilder();
            foreach (string folder in Directory.GetDirectories(resFolder).OrderBy(f => f, StringComparer.Ordinal))
            {
                string name = Path.GetFileName(folder);
                byte[] bundle = Zip(Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                    .OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => (Path.GetRelativePath(folder, f).Replace('\\', '/'), File.ReadAllBytes(f))));
                string hash = Convert.ToHexString(MD5.HashData(bundle)).ToLowerInvariant();
                _bundlesByHashName[hash] = bundle;
                _hashNames[name] = hash;
                string deps;
                dependencies.TryGetValue(name, out deps);
                manifest.Append(name).Append('|').Append(hash).Append('|').Append(deps).Append('|').Append(name.EndsWith(BundleExtName) ? "0" : "1").Append('\n');
                _hashMap.Add((name, Crc32.HashToUInt32(bundle), bundle.Length));
            }
            ManifestBundle = Zip(new[] { ("AssetBundleManifest", Encoding.UTF8.GetBytes(manifest.ToString())) });
        }

        // The hash map text, "name|hashName|crc|size" a line; the bundles named get a crc that does
        // not match their bytes.
        public string HashMap(string[] wrongCrcBundles)
        {
            StringBuilder text = new StringBuilder();
            foreach ((string name, uint crc, int size) in _hashMap)
                text.Append(name).Append('|').Append(_hashNames[name]).Append('|').Append(Array.IndexOf(wrongCrcBundles, name) >= 0 ? crc ^ 1 : crc).Append('|').Append(size).Append('\n');
            return text.ToString();
        }

        public string HashNameOf(string bundleName)
        {
            string hash;
            return _hashNames.TryGetValue(bundleName, out hash) ? hash : null;
        }

        public byte[] GetBundle(string hashName)
        {
            byte[] bundle;
            return _bundlesByHashName.TryGetValue(hashName, out bundle) ? bundle : null;
        }

        static byte[] Zip(IEnumerable<(string path, byte[] bytes)> entries)
        {
            MemoryStream output = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(output, ZipArchiveMode.Create, true))
                foreach ((string path, byte[] bytes) in entries)
                {
                    ZipArchiveEntry entry = zip.CreateEntry(path);
                    entry.LastWriteTime = FixedTime;
                    using (Stream s = entry.Open()) s.Write(bytes, 0, bytes.Length);
                }
            return output.ToArray();
        }
    }
}
