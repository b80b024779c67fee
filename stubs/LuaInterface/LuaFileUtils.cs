// Stand-in for ToLua's LuaFileUtils: reads "name" or "name.lua" from zipBundle when beZip, else
// from searchPaths (folders, or patterns with "?").
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFileUtils : IDisposable
    {
        protected static LuaFileUtils instance;

        public bool beZip = false;
        protected List<string> searchPaths = new List<string>();
        protected AssetBundle zipBundle;

        internal static LuaFileUtils Instance
        {
            get
            {
                if (instance == null) instance = new LuaFileUtils();
                return instance;
            }
        }

        /// <summary>
        /// This keeps one bundle and replaces any earlier one; ToLua's AddSearchBundle also takes a
        /// name and keeps one bundle per name.
        /// </summary>
        public void AddSearchBundle(AssetBundle bundle) { zipBundle = bundle; }

        public virtual byte[] ReadFile(string fileName)
        {
            string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
            if (beZip)
            {
                if (zipBundle == null) return null;
                TextAsset asset = zipBundle.LoadAsset<TextAsset>(name + ".lua") ?? zipBundle.LoadAsset<TextAsset>(name);
                return asset == null ? null : asset.bytes;
            }
            foreach (string path in searchPaths)
            {
                string candidate = path.Contains("?") ? path.Replace("?", name) : Path.Combine(path, name + ".lua");
                if (File.Exists(candidate)) return File.ReadAllBytes(candidate);
            }
            return null;
        }

        public virtual void Dispose()
        {
            instance = null;
            searchPaths.Clear();
            zipBundle = null;
        }
    }
}
