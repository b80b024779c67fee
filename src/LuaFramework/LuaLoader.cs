/*
 * Lua loader that reads scripts from an asset bundle held through ResourceManager. AddBundle
 * retains a bundle, adds it for searching and releases the one it replaces. Dispose clears the
 * instance and search paths and unloads the bundle.
 */
using UnityEngine;

namespace LuaFramework
{
    public class LuaLoader : LuaInterface.LuaFileUtils
    {
        private ResourceManager _resMgr;
        private ResourceManager.BundleInfo _bundleInfo;
        public LuaLoader()
        {
            instance = this;
            beZip = true;
        }
        public override void Dispose()
        {
            // The instance check makes a second Dispose do nothing.
            if (instance != null)
            {
                instance = null;
                searchPaths.Clear();
                if (_bundleInfo!=null)
                {
                    _resMgr.UnloadBundle(_bundleInfo);
                    _bundleInfo = null;
                    zipBundle=null;
                }
            }

        }
        public void AddBundle(ResourceManager.BundleInfo bundleInfo)
        {
            if (_resMgr == null)
            {
                _resMgr = AppFacade.Instance.GetManager<ResourceManager>("ResourceManager");
            }

            ResourceManager.BundleInfo replaced = _bundleInfo;
            _bundleInfo = bundleInfo;
            // Retained here and balanced by UnloadBundle in Dispose, or below when another bundle
            // takes its place.
            _resMgr.RetainBundle(_bundleInfo);
            AddSearchBundle(_bundleInfo.assetBundle);
            // The old bundle is unloaded only after the new one is retained, so passing the same
            // bundle again takes its retain before the matching unload.
            if (replaced != null)
            {
                _resMgr.UnloadBundle(replaced);
            }

        }
    }
}
