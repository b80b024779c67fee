/*
 * Downloads Unity asset bundles from a base URL and tracks them by reference count. Setup has to
 * finish first: it downloads the manifest bundle and a text hash map, then builds the lookup
 * tables for hashed file names, CRCs, sizes and dependencies that every query reads. The load and
 * download entry points first map names to active variants, then run LoadBundlesCoroutine. That
 * coroutine retains a BundleInfo per name in bundlesInfo, starts web requests while
 * loadingBundlesInfo is below the concurrency cap, and polls every 0.1 s to report progress. Each
 * Retain is paired with one UnloadBundle; a count at zero aborts or unloads the bundle and drops
 * its entry, while assets and scenes are read from bundles in the Loaded state.
 */
using UnityEngine;
using LuaFramework;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class ResourceManager : Manager
{
  /// <summary>
  /// Added to each hashed name to form the download file name, to the manifest name in Setup, and
  /// stripped again before tutorial-list comparisons.
  /// </summary>
  public const string BundleExtName = ".unity3d";
  /// <summary>
  /// Suffix of the text file, stored next to the manifest, whose lines Setup splits into name,
  /// hashed name, CRC and size.
  /// </summary>
  public const string HashMapExtName = ".txt";
  /// <summary>教程桥包列表</summary>
  public static string[] tutorialBundles = {
    "json", "mat", "equipments", "charm", "item", "jobs", "icon", "skills", "font",
    "common", "zhandoumoni_3", "login", "story", "tutorial",
    "main", "sound", "instance", "prepare", "formation", "fightbattinte", "battsnd", "general", "extar", "pic", "sign", "well", "zhandoumoni_1", "zhandoumoni_2",
    "stage7-bg", "stagenew",
    "views_battle_prefab_comm",
    "battle_prefabs_weapon_asigaru", "battle_prefabs_body_asigaru", "battle_prefabs_weapon_gun", "battle_prefabs_head_asigaru", "battle_prefabs_weapon_gun", "battle_prefabs_body_fuzhou", "battle_prefabs_weapon_junlve",
    "battle_stage_01_prefab", "battle_stage_01_lightmap",
    "views_battle_prefab_1001", "views_battle_prefab_3021", "views_battle_prefab_4001", "views_battle_prefab_s4151",
    "battle_prefabs_eq_1007",
    "card_1001", "card_1002", "card_1003", "card_1004", "card_1005", "card_1006", "card_2001", "card_2002", "card_2003", "card_3001", "card_3010", "card_4001", "card_4015", "card_5009", "card_5001",
    "font_tc"
  };

  /// <summary>
  /// Caps loadingBundlesInfo, which every running load coroutine shares, so at most four requests
  /// are in flight in total; any further BundleInfo stays in Init until a later poll finds a free
  /// slot.
  /// </summary>
  protected const int LoadConcurrentCount = 4;

  /// <summary>
  /// Scratch buffer reset and reused by GetBundleDownloadUrl and remapVariantBundleName, so each
  /// result has to be taken with ToString before another call resets it.
  /// </summary>
  protected StringBuilder _sb;

  /// <summary>变异体bundle列表</summary>
  protected string[] _variantsBundleNames;
  /// <summary>清单里的bundle名字列表</summary>
  protected string[] _bundleNames;
  /// <summary>bundleName->bundleHashName对照表</summary>
  protected Dictionary<string, string> _bundleHashNameMap;
  /// <summary>bundleName->Crc对照表</summary>
  protected Dictionary<string, uint> _bundleCrcMap;
  /// <summary>bundleName->size字节数对照表</summary>
  protected Dictionary<string, long> _bundleSizeMap;
  /// <summary>bundleName->dependencies依赖bundle名字列表对照表</summary>
  protected Dictionary<string, string[]> _dependencies;

  /// <summary>
  /// One shared instance serves as the poll interval for every coroutine, and as the delay that
  /// makes early-exit callbacks fire on a later frame instead of inside the starting call.
  /// </summary>
  protected readonly WaitForSeconds LoadPollingTime = new WaitForSeconds(0.1f);

  public bool isReady { get; protected set; }
  /// <summary>
  /// Used as a plain prefix with nothing inserted before the hashed name or manifest name, so it
  /// must end in its own path separator.
  /// </summary>
  public string baseDownloadUrl { get; set; }
  public string assetBundleManifestName { get; protected set; }
  /// <summary>
  /// Assigned by Setup; GetBundleHashVersion reads it directly, so loading before Setup completes
  /// fails on a null manifest.
  /// </summary>
  public AssetBundleManifest assetBundleManifest { get; protected set; }
  /// <summary>
  /// Read only by QueryBundleCached, where a non-null value lets tutorial bundles with matching
  /// hashes skip the cache check.
  /// </summary>
  public AssetBundleManifest localAssetBundleManifest { get; protected set; }

  /// <summary>
  /// Only the runtime collections are created here; the manifest-derived tables stay null until
  /// Setup fills them.
  /// </summary>
  public ResourceManager()
  {
    _sb = new StringBuilder(256);
    activeVariants = new List<string>();
    bundlesInfo = new Dictionary<string, BundleInfo>();
    loadingBundlesInfo = new Dictionary<string, BundleInfo>(LoadConcurrentCount);
  }

  /// <summary>
  /// Maps the running platform to a three-letter code for manifest names; both the Windows and
  /// Linux editors, and any platform not listed, give "oth".
  /// </summary>
  public static string GetPlatformName()
  {
    if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.LinuxEditor)
    {
      return "oth";
    }
    else if(Application.platform == RuntimePlatform.OSXEditor)
    {
      return "mac";
    }
    else if(Application.platform == RuntimePlatform.WindowsPlayer)
    {
      return "win";
    }
    else if(Application.platform == RuntimePlatform.IPhonePlayer)
    {
      return "ios";
    }
    else if(Application.platform == RuntimePlatform.Android)
    {
      return "and";
    }
    else if(Application.platform == RuntimePlatform.WebGLPlayer)
    {
      return "web";
    }
    return "oth";
  }

  /// <summary>
  /// Example: ("Res", "and", "V2") gives "res_and_v2"; the prefix and version are lowercased but
  /// the platform code is used as passed.
  /// </summary>
  public static string GetAssetBundleManifestName(string prefixName, string platformName, string resourceVersionName)
  {
    return prefixName.ToLower() + "_" + platformName + "_" + resourceVersionName.ToLower();
  }

  /// <summary>
  /// A leading '*' means suffix match and a trailing '*' means prefix match; any other pattern must
  /// match exactly, e.g. "*_lightmap" matches "battle_stage_01_lightmap". "*" alone matches every
  /// name, an empty pattern array matches none, and "*a*" is tested only as a suffix "a*".
  /// </summary>
  public static bool IsBundleNameMatchPatterns(string bundleName, string[] patterns)
  {
    for(int i = 0; i < patterns.Length; ++i)
    {
      string pattern = patterns[i];
      if(pattern.StartsWith("*"))
      {
        if(bundleName.EndsWith(pattern.Substring(1)))
        {
          return true;
        }
      }
      else if(pattern.EndsWith("*"))
      {
        if(bundleName.StartsWith(pattern.Substring(0, pattern.Length - 1)))
        {
          return true;
        }
      }
      else 
      {
        if(bundleName.Equals(pattern))
        {
          return true;
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Null gives false; otherwise one ".unity3d" suffix is removed before the exact, case-sensitive
  /// comparison with each tutorial entry.
  /// </summary>
  public static bool IsBundleNameMatchTutorial(string bundleName)
  {
    if(bundleName == null)
    {
      return false;
    }
    if(bundleName.EndsWith(BundleExtName))
    {
      bundleName = bundleName.Substring(0, bundleName.Length - BundleExtName.Length);
    }
    for(int i = 0; i < tutorialBundles.Length; ++i)
    {
      if(tutorialBundles[i].Equals(bundleName))
      {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Scans from the end and removes an element when an equal one sits earlier, so first occurrences
  /// keep their order: [a,b,a,c,b] loses index 4, then index 2, giving [a,b,c]. Elements must be
  /// non-null because Equals is called on them.
  /// </summary>
  public static string[] UniqueStringArray(string[] stringArray)
  {
    var list = new List<string>(stringArray);
    for(int i = list.Count - 1; i >= 0; --i)
    {
      // delete i if there has a duplicte j < i
      for(int j = 0; j < i; ++j)
      {
        if(list[i].Equals(list[j]))
        {
          list.RemoveAt(i);
          break;
        }
      }
    }
    return list.ToArray();
  }

  /// <summary>
  /// Transport errors fail, and so does any status outside 200–299, except 0, which requests with
  /// no HTTP status report; e.g. 404 is an error, 204 and 0 are not.
  /// </summary>
  public static bool IsWebRequestError(UnityWebRequest request)
  {
    return request.isError || !(request.responseCode >= 200 && request.responseCode < 300 || request.responseCode == 0);
  }

  /// <summary>
  /// The hash version plays no part in the URL; this overload only adds the null check and
  /// delegates.
  /// </summary>
  public string GetBundleDownloadUrl(string bundleName, Hash128 bundleHashVersion)
  {
    if(bundleName == null)
    {
      return null;
    }
    return GetBundleDownloadUrl(bundleName);
  }

  /// <summary>
  /// Builds baseDownloadUrl + hashed name + ".unity3d"; names missing from the hash map get
  /// GetBundleHashName's fallback instead of failing here.
  /// </summary>
  public string GetBundleDownloadUrl(string bundleName)
  {
    if(bundleName == null)
    {
      return null;
    }
    _sb.Length = 0;
    string bundleHashName = GetBundleHashName(bundleName);
    _sb.Append(baseDownloadUrl);
    _sb.Append(bundleHashName);
    _sb.Append(BundleExtName);
    return _sb.ToString();
  }

  /// <summary>
  /// True while any coroutine holds a request slot, not only the caller's own loads.
  /// </summary>
  public bool isLoading()
  {
    return loadingBundlesInfo.Count > 0;
  }
  
  /// <summary>
  /// List order is priority: remapVariantBundleName returns the first variant that exists for a
  /// name.
  /// </summary>
  public List<string> activeVariants { get; protected set; }

  /// <summary>
  /// Example: "ui" with activeVariants ["hd","sd"] and only "ui.sd" in the manifest tries "ui.hd",
  /// then returns "ui.sd". With no active variants the name is returned before the manifest list is
  /// read, so that case works even before Setup.
  /// </summary>
  public string remapVariantBundleName(string bundleName)
  {
    if(bundleName == null)
    {
      return null;
    }
    if(activeVariants.Count == 0 || _variantsBundleNames.Length == 0)
    {
      return bundleName;
    }
    for(int i = 0; i < activeVariants.Count; ++i)
    {
      _sb.Length = 0;
      _sb.Append(bundleName).Append(".").Append(activeVariants[i]);
      string bundleNameWithVariant = _sb.ToString();
      bool has = false;
      for(int j = 0; j < _variantsBundleNames.Length; ++j)
      {
        if(bundleNameWithVariant.Equals(_variantsBundleNames[j]))
        {
          has = true;
          break;
        }
      }
      if(has)
      {
        return bundleNameWithVariant;
      }
    }
    return bundleName;
  }

  /// <summary>
  /// One entry per remapped bundle name that is still referenced, in any state from Init to
  /// LoadFail; the loaders, Retain/Unload and the asset getters all key into it.
  /// </summary>
  public Dictionary<string, BundleInfo> bundlesInfo { get; protected set; }
  /// <summary>
  /// Subset of bundlesInfo with a live request, holding the concurrency slots; entries leave on
  /// success, failure or abort.
  /// </summary>
  public Dictionary<string, BundleInfo> loadingBundlesInfo { get; protected set; }

  /// <summary>
  /// Returns the manifest array itself, so a caller that changes it changes what later queries see.
  /// </summary>
  public string[] QueryBundleNames()
  {
    return _bundleNames;
  }

  /// <summary>
  /// Keeps manifest order; an empty pattern array returns an empty result.
  /// </summary>
  public string[] QueryBundleNamesWithIncludePatterns(string[] patterns)
  {
    var list = new List<string>();
    for(int i = 0; i < _bundleNames.Length; ++i)
    {
      if(IsBundleNameMatchPatterns(_bundleNames[i], patterns))
      {
        list.Add(_bundleNames[i]);
      }
    }
    return list.ToArray();
  }

  /// <summary>
  /// Complement of the include query for the same patterns; an empty pattern array returns every
  /// name.
  /// </summary>
  public string[] QueryBundleNamesWithExcludePatterns(string[] patterns)
  {
    var list = new List<string>();
    for(int i = 0; i < _bundleNames.Length; ++i)
    {
      if(!IsBundleNameMatchPatterns(_bundleNames[i], patterns))
      {
        list.Add(_bundleNames[i]);
      }
    }
    return list.ToArray();
  }

  /// <summary>
  /// Size comes from the fourth hash-map column; names not in the hash map report 0.
  /// </summary>
  public long QueryBundleSize(string bundleName)
  {
    long size = 0;
    if(_bundleSizeMap.TryGetValue(bundleName, out size))
    {
      return size;
    }
    return 0;
  }

  /// <summary>
  /// Dependencies come from GetAllDependencies, so indirect ones are included; with includeSelf the
  /// bundle goes last, e.g. deps [b,c] of "a" give [b,c,a]. A name with no entry still yields
  /// [name] or []. Results are copied, so remapping never changes the cached arrays.
  /// </summary>
  public string[] QueryBundleDependencies(string bundleName, bool includeSelf, bool remapVariantName)
  {
    string[] dependencies = null;
    string[] dependenciesTmp = null;
    if(includeSelf)
    {
      if(_dependencies.TryGetValue(bundleName, out dependenciesTmp))
      {
        dependencies = new string[dependenciesTmp.Length + 1];
        for(int i = 0; i < dependenciesTmp.Length; ++i)
        {
          dependencies[i] = dependenciesTmp[i];
        }
        dependencies[dependencies.Length - 1] = bundleName;
      }
      else
      {
        dependencies = new string[1];
        dependencies[0] = bundleName;
      }
    }
    else
    {
      if(_dependencies.TryGetValue(bundleName, out dependenciesTmp))
      {
        dependencies = new string[dependenciesTmp.Length];
        for(int i = 0; i < dependenciesTmp.Length; ++i)
        {
          dependencies[i] = dependenciesTmp[i];
        }
      }
      else
      {
        dependencies = new string[0];
      }
    }
    if(dependencies == null)
    {
      dependencies = new string[0];
    }
    if(remapVariantName)
    {
      for(int i = 0; i < dependencies.Length; ++i)
      {
        dependencies[i] = remapVariantBundleName(dependencies[i]);
      }
    }
    return dependencies;
  }

  /// <summary>
  /// Asks Unity's cache whether this URL is stored with exactly this hash.
  /// </summary>
  public bool QueryBundleCached(string url, Hash128 bundleHashVersion)
  {
    return Caching.IsVersionCached(url, bundleHashVersion);
  }

  /// <summary>
  /// A tutorial-listed bundle whose hash equals the local manifest's counts as cached without
  /// consulting the cache; every other case falls back to the URL and hash check.
  /// </summary>
  public bool QueryBundleCached(string url, Hash128 bundleHashVersion, string bundleName)
  {
		if(localAssetBundleManifest != null && IsBundleNameMatchTutorial(bundleName) && bundleHashVersion.Equals(localAssetBundleManifest.GetAssetBundleHash(bundleName)))
    {
      return true;
    }
    return QueryBundleCached(url, bundleHashVersion);
  }

  /// <summary>
  /// Returns null while the bundle is Init, Loading, failed or unknown; only Loaded entries give
  /// their AssetBundle, and no reference is taken.
  /// </summary>
  public AssetBundle GetLoadedBundle(string bundleName)
  {
    if(bundleName == null)
    {
      return null;
    }
    bundleName = remapVariantBundleName(bundleName);
    BundleInfo bundleInfo = null;
    if(bundlesInfo.TryGetValue(bundleName, out bundleInfo))
    {
      if(bundleInfo.status == BundleInfoStatus.Loaded)
      {
        return bundleInfo.assetBundle;
      }
      return null;
    }
    return null;
  }

  public BundleInfo GetLoadedBundleInfo(string bundleName)
  {
    if(bundleName == null)
    {
      return null;
    }
    bundleName = remapVariantBundleName(bundleName);
    BundleInfo bundleInfo = null;
    if(bundlesInfo.TryGetValue(bundleName, out bundleInfo))
    {
      if(bundleInfo.status == BundleInfoStatus.Loaded)
      {
        return bundleInfo;
      }
      return null;
    }
    return null;
  }

  public delegate void BundleOnLoadCallback(bool success, string error);
  public delegate void BundleOnProgressCallback(float progress);

  /// <summary>
  /// Wraps the name so the single-bundle case follows the same retain, progress and callback path
  /// as a batch.
  /// </summary>
  public Coroutine LoadBundle(string bundleName, bool unloadAllLoadedObjectsWhenUnload, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    if(bundleName == null)
    {
      return null;
    }
    return LoadBundles(new string[]{bundleName}, unloadAllLoadedObjectsWhenUnload, onLoadCallback, onProgressCallback);
  }

  /// <summary>
  /// Dependency names are not remapped here because LoadBundles remaps every entry of the array.
  /// </summary>
  public Coroutine LoadBundleWithDependencies(string bundleName, bool unloadAllLoadedObjectsWhenUnload, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    if(bundleName == null)
    {
      return null;
    }
    string[] bundleNames = QueryBundleDependencies(bundleName, true, false);
    return LoadBundles(bundleNames, unloadAllLoadedObjectsWhenUnload, onLoadCallback, onProgressCallback);
  }

  /// <summary>
  /// Remaps names in place, so the caller's array holds the variant names afterwards; the returned
  /// Coroutine can be yielded on, and the callback reports the outcome.
  /// </summary>
  public Coroutine LoadBundles(string[] bundlesName, bool unloadAllLoadedObjectsWhenUnload, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
 		if(bundlesName == null)
    {
      return null;
    }
    for(int i = 0; i < bundlesName.Length; ++i)
    {
      bundlesName[i] = remapVariantBundleName(bundlesName[i]);
    }
    return StartCoroutine(LoadBundlesCoroutine(bundlesName, unloadAllLoadedObjectsWhenUnload, false, onLoadCallback, onProgressCallback));
  }

  /// <summary>
  /// Downloads into the cache only; the bundle is not kept loaded afterwards.
  /// </summary>
  public Coroutine DownloadBundle(string bundleName, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    if(bundleName == null)
    {
      return null;
    }
    return DownloadBundles(new string[]{bundleName}, onLoadCallback, onProgressCallback);
  }

  /// <summary>
  /// Includes the bundle itself last, so dependencies are listed first.
  /// </summary>
  public Coroutine DownloadBundleWithDependencies(string bundleName, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    if(bundleName == null)
    {
      return null;
    }
    string[] bundleNames = QueryBundleDependencies(bundleName, true, false);
    return DownloadBundles(bundleNames, onLoadCallback, onProgressCallback);
  }

  /// <summary>
  /// Runs the shared coroutine with onlyDownload set; unloadAllLoadedObjectsWhenUnload is forced to
  /// true for the entries it creates.
  /// </summary>
  public Coroutine DownloadBundles(string[] bundlesName, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    if(bundlesName == null)
    {
      return null;
    }
    for(int i = 0; i < bundlesName.Length; ++i)
    {
      bundlesName[i] = remapVariantBundleName(bundlesName[i]);
    }
    return StartCoroutine(LoadBundlesCoroutine(bundlesName, true, true, onLoadCallback, onProgressCallback));
  }

  /// <summary>
  /// Both loading and download-only requests pass through here; on success the loaded bundles stay
  /// retained once per name, and on failure every retain this call made is released again.
  /// </summary>
  protected IEnumerator LoadBundlesCoroutine(string[] bundlesName, bool unloadAllLoadedObjectsWhenUnload, bool onlyDownload, BundleOnLoadCallback onLoadCallback, BundleOnProgressCallback onProgressCallback)
  {
    var needLoadBundlesInfo = new List<BundleInfo>(bundlesName.Length);
    var waitTime = LoadPollingTime;
    string error = null;
    // check and parepare
    bool hasBundleNameNotExist = false;
    // Every name is checked before any is retained, so a missing name leaves all reference counts
    // untouched; error keeps the last missing name.
    for(int i = 0; i < bundlesName.Length; ++i)
    {
      string bundleName = bundlesName[i];
      if(!BundleExist(bundleName))
      {
        hasBundleNameNotExist = true;
        error = bundleName + " not exist";
        Debug.LogError("<ResourceManager> " + error);
      }
    }
    if(hasBundleNameNotExist)
    {
      // Delays the failure callback by one poll interval so it never runs inside the caller's
      // LoadBundles call.
      yield return waitTime;
      if(onLoadCallback != null)
      {
        onLoadCallback(false, error);
      }
      yield break;
    }
    for(int i = 0; i < bundlesName.Length; ++i)
    {
      string bundleName = bundlesName[i];
      string bundleHashName = GetBundleHashName(bundleName);
      Hash128 bundleHashVersion = GetBundleHashVersion(bundleName);
      uint bundleCrc = GetBundleCrc(bundleName);
      BundleInfo bundleInfo = null;
      // In download mode an already cached bundle is neither retained nor tracked, so it adds
      // nothing to progress.
      if(onlyDownload)
      {
        string url = GetBundleDownloadUrl(bundleName, bundleHashVersion);
        if(QueryBundleCached(url, bundleHashVersion, bundleName))
        {
          Debug.Log("<ResourceManager> bundle:" + url + " has cached pass download");
          continue;
        }
      }
      // An existing entry is shared with earlier callers and may already be Loaded, in which case
      // it finishes on the first poll; each occurrence of a name adds one retain.
      if(bundlesInfo.TryGetValue(bundleName, out bundleInfo))
      {
        RetainBundle(bundleInfo);
      }
      else
      {
        bundleInfo = new BundleInfo(bundleName, bundleHashName, bundleHashVersion, bundleCrc, unloadAllLoadedObjectsWhenUnload);
        RetainBundle(bundleInfo);
        bundlesInfo.Add(bundleName, bundleInfo);
      }
      needLoadBundlesInfo.Add(bundleInfo);
    }
    var isSuccess = true;
    // Only reachable with an empty array, or when every bundle is cached in download mode; the
    // wait still defers the success callback.
    if(needLoadBundlesInfo.Count == 0)
    {
      yield return waitTime;
    }
    else
    {
      while(true)// check task running status when there has bundle need load
      {
        var isDone = true;
        var loadProgress = 0.0f;
        for(int i = 0; i < needLoadBundlesInfo.Count; ++i)// update BundleInfo load status
        {
          var bundleInfo = needLoadBundlesInfo[i];
          switch(bundleInfo.status)
          {
          // Starts a request only when a slot is free; otherwise the entry waits for a later poll.
          // Profiling samples are taken only for bundles that are not already cached.
          case BundleInfoStatus.Init:
            isDone = false;
            if(loadingBundlesInfo.Count < LoadConcurrentCount)
            {
              string bundleDownloadUrl = GetBundleDownloadUrl(bundleInfo.bundleName, bundleInfo.bundleHashVersion);
              if(isProfiling && !QueryBundleCached(bundleDownloadUrl, bundleInfo.bundleHashVersion, bundleInfo.bundleName))// if cached don't do profiling
              {
                bundleInfo.needProfilingSample = true;
                this.totalTryDownloadBundleCount += 1;
                bundleInfo.startLoadTime = DateTime.UtcNow;
              }
              bundleInfo.Load(bundleDownloadUrl);
              loadingBundlesInfo.Add(bundleInfo.bundleName, bundleInfo);
            }
            break;
          // A Loaded entry adds 1 to the progress sum; its profiling sample is counted once, and
          // the flag is then cleared so other coroutines polling the same entry do not count it
          // again.
          case BundleInfoStatus.Loaded:
            loadProgress += 1;
            if(isProfiling && bundleInfo.needProfilingSample)
            {
              this.totalDownloadSize += this.QueryBundleSize(bundleInfo.bundleName);
              this.totalDownloadTime += (DateTime.UtcNow - bundleInfo.startLoadTime).TotalSeconds;
              bundleInfo.needProfilingSample = false;
            }
            break;
          // LoadFail leaves isDone untouched, so the loop ends once the other entries settle, and
          // the failure then releases the whole batch.
          case BundleInfoStatus.LoadFail:
            isSuccess = false;
            if(isProfiling && bundleInfo.needProfilingSample)
            {
              this.totalFailDownloadBundleCount += 1;
              bundleInfo.needProfilingSample = false;
            }
            break;
          // The error check runs before the done check because a failed request also reports done;
          // either transition frees the slot, and the new state is handled on the next poll.
          case BundleInfoStatus.Loading:
            isDone = false;
            loadProgress += bundleInfo.GetLoadProgress();
            if(bundleInfo.IsLoadError())
            {
              bundleInfo.LoadFail();
              error = bundleInfo.errorMessage;
              loadingBundlesInfo.Remove(bundleInfo.bundleName);
            }
            else if(bundleInfo.IsLoadDone())
            {
              bundleInfo.Loaded();
              error = bundleInfo.errorMessage ?? error;
              loadingBundlesInfo.Remove(bundleInfo.bundleName);
            }
            break;
          // An entry released elsewhere down to zero counts as failure for this batch; its slot is
          // freed only if the loading entry under that name is still this same object.
          case BundleInfoStatus.Unloaded:
            isSuccess = false;
            BundleInfo loading = null;
            if(loadingBundlesInfo.TryGetValue(bundleInfo.bundleName, out loading) && loading == bundleInfo)
            {
              loadingBundlesInfo.Remove(bundleInfo.bundleName);
            }
            if(isProfiling && bundleInfo.needProfilingSample)
            {
              this.totalFailDownloadBundleCount += 1;
              bundleInfo.needProfilingSample = false;
            }
            break;
          }
        }
        // Example: three entries, one Loaded, one at 0.5 and one in Init, report (1 + 0.5 + 0) / 3
        // = 0.5.
        if(onProgressCallback != null)
        {
          onProgressCallback(needLoadBundlesInfo.Count > 0 ? (loadProgress / needLoadBundlesInfo.Count) : 1.0f);
        }
        if(isDone)
        {
          break;
        }
        else
        {
          yield return waitTime;
        }
      }
    }
    // Releases every entry this call retained, including ones that loaded fine; entries also held
    // by other callers stay loaded with a lower count.
    if(!isSuccess)// failed
    {
      // unload must loaded and retain-ed's bundle info
      for(int i = 0; i < needLoadBundlesInfo.Count; ++i)
      {
        var bundleInfo = needLoadBundlesInfo[i];
        UnloadBundle(bundleInfo);
      }
      if(onLoadCallback != null)
      {
        onLoadCallback(false, error);
      }
    }
    else// success
    {
      // Download mode gives back its retain at once, which unloads the bundle unless another
      // caller holds it, leaving the data in the cache.
      if(onlyDownload)// if is download release;
      {
        for(int i = 0; i < needLoadBundlesInfo.Count; ++i)
        {
          var bundleInfo = needLoadBundlesInfo[i];
          UnloadBundle(bundleInfo);
        }
      }
      if(onLoadCallback != null)
      {
        onLoadCallback(true, null);
      }
    }
  }

  /// <summary>
  /// The name is remapped first so it matches the key used when loading; unknown names are ignored.
  /// </summary>
  public void RetainBundle(string bundleName)
  {
    if(bundleName == null)
    {
      return;
    }
    bundleName = remapVariantBundleName(bundleName);
    BundleInfo bundleInfo = null;
    if(bundlesInfo.TryGetValue(bundleName, out bundleInfo))
    {
      RetainBundle(bundleInfo);
    }
  }

  /// <summary>
  /// Finds the entry by comparing AssetBundle references across all of bundlesInfo and retains the
  /// first match.
  /// </summary>
  public void RetainBundle(AssetBundle bundle)
  {
    if(bundle == null)
    {
      return;
    }
    foreach(KeyValuePair<string, BundleInfo> keyValue in bundlesInfo)
    {
      var bundleInfo = keyValue.Value;
      if(bundleInfo.assetBundle == bundle)
      {
        RetainBundle(bundleInfo);
        return;
      }
    }
    return;
  }

  public void RetainBundle(BundleInfo bundleInfo)
  {
    if(bundleInfo == null)
    {
      return;
    }
    bundleInfo.Retain();
  }

  /// <summary>
  /// Releases one reference; the remap matches the variant key chosen at load time, and unknown
  /// names are ignored.
  /// </summary>
  public void UnloadBundle(string bundleName)
  {
    if(bundleName == null)
    {
      return;
    }
    bundleName = remapVariantBundleName(bundleName);
    BundleInfo bundleInfo = null;
    if(bundlesInfo.TryGetValue(bundleName, out bundleInfo))
    {
      UnloadBundle(bundleInfo);
    }
  }

  /// <summary>
  /// Linear search by AssetBundle reference, releasing the first matching entry.
  /// </summary>
  public void UnloadBundle(AssetBundle bundle)
  {
    if(bundle == null)
    {
      return;
    }
    foreach(KeyValuePair<string, BundleInfo> keyValue in bundlesInfo)
    {
      var bundleInfo = keyValue.Value;
      if(bundleInfo.assetBundle == bundle)
      {
        UnloadBundle(bundleInfo);
        return;
      }
    }
  }

  /// <summary>
  /// Release unloads at a count of 0 or below. The entry is then removed from bundlesInfo, so a
  /// later load creates a fresh BundleInfo. An info that a later load has already replaced leaves
  /// the new entry in place.
  /// </summary>
  public void UnloadBundle(BundleInfo bundleInfo)
  {
    if(bundleInfo == null)
    {
      return;
    }
    // Example: a count of 2 drops to 1 and the bundle stays loaded; 1 drops to 0 and Unload
    // unloads a Loaded bundle or aborts a Loading request.
    bundleInfo.Release();
    BundleInfo current = null;
    if(bundleInfo.status == BundleInfoStatus.Unloaded && bundlesInfo.TryGetValue(bundleInfo.bundleName, out current) && current == bundleInfo)
    {
      bundlesInfo.Remove(bundleInfo.bundleName);
    }
    // An aborted load gives up its loading slot at once, so the same name can load again.
    if(bundleInfo.status == BundleInfoStatus.Unloaded && loadingBundlesInfo.TryGetValue(bundleInfo.bundleName, out current) && current == bundleInfo)
    {
      loadingBundlesInfo.Remove(bundleInfo.bundleName);
    }
  }

  /// <summary>
  /// Releases each dependency and the bundle itself once, mirroring the single retain per name that
  /// LoadBundleWithDependencies made; names with no entry are skipped.
  /// </summary>
  public void UnloadBundleWithDependencies(string bundleName)
  {
    if(bundleName == null)
    {
      return;
    }
    var bundleNames = QueryBundleDependencies(bundleName, true, true);
    for(int i = 0; i < bundleNames.Length; ++i)
    {
      UnloadBundle(bundleNames[i]);
    }
  }

  /// <summary>
  /// Resolves the AssetBundle back to its name, then releases through the name-based overload.
  /// </summary>
  public void UnloadBundleWithDependencies(AssetBundle bundle)
  {
    if(bundle == null)
    {
      return;
    }
    foreach(KeyValuePair<string, BundleInfo> keyValue in bundlesInfo)
    {
      var bundleInfo = keyValue.Value;
      if(bundleInfo.assetBundle == bundle)
      {
        UnloadBundleWithDependencies(bundleInfo.bundleName);
        return;
      }
    }
  }

  public void UnloadBundleWithDependencies(BundleInfo bundleInfo)
  {
    if(bundleInfo == null)
    {
      return;
    }
    UnloadBundleWithDependencies(bundleInfo.bundleName);
  }

  /// <summary>
  /// Ignores reference counts: every entry is unloaded or aborted and forgotten. Coroutines still
  /// polling those entries see Unloaded and report failure.
  /// </summary>
  public void UnloadAllBundles()
  {
    foreach(KeyValuePair<string, BundleInfo> keyValue in bundlesInfo)
    {
      var bundleInfo = keyValue.Value;
      bundleInfo.Unload();
    }
    bundlesInfo.Clear();
  }

  /// <summary>
  /// Existence means a line for the name in the hash map text, not an entry in the manifest.
  /// </summary>
  protected bool BundleExist(string bundleName)
  {
    string bundleHashName = null;
    if(_bundleHashNameMap.TryGetValue(bundleName, out bundleHashName))
    {
      return true;
    }
    return false;
  }

  protected string GetBundleHashName(string bundleName)
  {
    string bundleHashName = "00000000000000000000000000000000";
    if(_bundleHashNameMap.TryGetValue(bundleName, out bundleHashName))
    {
      return bundleHashName;
    }
    return "00000000000000000000000000000000";
  }

  /// <summary>
  /// Read straight from the manifest, so Setup must have finished.
  /// </summary>
  protected Hash128 GetBundleHashVersion(string bundleName)
  {
    return assetBundleManifest.GetAssetBundleHash(bundleName);
  }

  /// <summary>
  /// Gives 0 for names missing from the hash map, and BundleInfo.Load passes that value into the
  /// request as the CRC.
  /// </summary>
  protected uint GetBundleCrc(string bundleName)
  {
    uint crc = 0;
    if(_bundleCrcMap.TryGetValue(bundleName, out crc))
    {
      return crc;
    }
    return crc;
  }

  /// <summary>
  /// Null unless the bundle is Loaded; no reference is taken, so the bundle can be unloaded while
  /// the asset is still in use.
  /// </summary>
  public UnityEngine.Object LoadAsset(string bundleName, string assetName, Type assetType)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      return LoadAsset(bundleInfo, assetName, assetType);
    }
    return null;
  }

  /// <summary>
  /// bundleInfo must be non-null; the BundleInfo itself returns null unless it is Loaded.
  /// </summary>
  public UnityEngine.Object LoadAsset(BundleInfo bundleInfo, string assetName, Type assetType)
  {
    return bundleInfo.LoadAsset(assetName, assetType);
  }

  public UnityEngine.Object[] LoadAssetWithSubAssets(string bundleName, string assetName, Type assetType)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      return LoadAssetWithSubAssets(bundleInfo, assetName, assetType);
    }
    return null;
  }

  public UnityEngine.Object[] LoadAssetWithSubAssets(BundleInfo bundleInfo, string assetName, Type assetType)
  {
    return bundleInfo.LoadAssetWithSubAssets(assetName, assetType);
  }

  public delegate void LoadAssetAsyncCallback(UnityEngine.Object asset);

  /// <summary>
  /// When the bundle is not Loaded this returns null and the callback is never invoked, unlike the
  /// BundleInfo overload.
  /// </summary>
  public Coroutine LoadAssetAsync(string bundleName, string assetName, Type assetType, LoadAssetAsyncCallback callback)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      return LoadAssetAsync(bundleInfo, assetName, assetType, callback);
    }
    return null;
  }

  public Coroutine LoadAssetAsync(BundleInfo bundleInfo, string assetName, Type assetType, LoadAssetAsyncCallback callback)
  {
    return StartCoroutine(LoadAssetCoroutine(bundleInfo, assetName, assetType, callback));
  }

  public delegate void LoadAssetsAsyncCallback(UnityEngine.Object[] assets);

  public Coroutine LoadAssetWithSubAssetsAsync(string bundleName, string assetName, Type assetType, LoadAssetsAsyncCallback callback)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      return LoadAssetWithSubAssetsAsync(bundleInfo, assetName, assetType, callback);
    }
    return null;
  }

  public Coroutine LoadAssetWithSubAssetsAsync(BundleInfo bundleInfo, string assetName, Type assetType, LoadAssetsAsyncCallback callback)
  {
    return StartCoroutine(LoadAssetWithSubAssetsCoroutine(bundleInfo, assetName, assetType, callback));
  }

  /// <summary>
  /// Does nothing unless the bundle is Loaded; the scene itself is found by name through
  /// SceneManager.
  /// </summary>
  public void LoadScene(string bundleName, string sceneName, LoadSceneMode loadSceneMode)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      LoadScene(bundleInfo, sceneName, loadSceneMode);
    }
  }

  /// <summary>
  /// bundleInfo is not read; the call only needs the scene's bundle to be loaded so SceneManager
  /// can find the scene by name.
  /// </summary>
  public void LoadScene(BundleInfo bundleInfo, string sceneName, LoadSceneMode loadSceneMode)
  {
    SceneManager.LoadScene(sceneName, loadSceneMode);
  }

  public delegate void LoadSceneAsyncCallback();

  /// <summary>
  /// Returns null without calling back when the bundle is not Loaded.
  /// </summary>
  public Coroutine LoadSceneAsync(string bundleName, string sceneName, LoadSceneMode loadSceneMode, LoadSceneAsyncCallback callback)
  {
    var bundleInfo = GetLoadedBundleInfo(bundleName);
    if(bundleInfo != null)
    {
      return LoadSceneAsync(bundleInfo, sceneName, loadSceneMode, callback);
    }
    return null;
  }

  public Coroutine LoadSceneAsync(BundleInfo bundleInfo, string sceneName, LoadSceneMode loadSceneMode, LoadSceneAsyncCallback callback)
  {
    return StartCoroutine(LoadSceneCoroutine(bundleInfo, sceneName, loadSceneMode, callback));
  }

  /// <summary>
  /// A null request, meaning the bundle is not Loaded, still ends in callback(null) one poll
  /// interval later, so the callback is always deferred.
  /// </summary>
  protected IEnumerator LoadAssetCoroutine(BundleInfo bundleInfo, string assetName, Type assetType, LoadAssetAsyncCallback callback)
  {
    var request = bundleInfo.LoadAssetAsync(assetName, assetType);
    if(request == null)
    {
      yield return LoadPollingTime;
      if(callback != null)
      {
        callback(null);
      }
      yield break;
    }
    yield return request;
    if(callback != null)
    {
      callback(request.asset);
    }
  }

  /// <summary>
  /// Same contract as LoadAssetCoroutine, passing allAssets or null.
  /// </summary>
  protected IEnumerator LoadAssetWithSubAssetsCoroutine(BundleInfo bundleInfo, string assetName, Type assetType, LoadAssetsAsyncCallback callback)
  {
    var request = bundleInfo.LoadAssetWithSubAssetsAsync(assetName, assetType);
    if(request == null)
    {
      yield return LoadPollingTime;
      if(callback != null)
      {
        callback(null);
      }
      yield break;
    }
    yield return request;
    if(callback != null)
    {
      callback(request.allAssets);
    }
  }

  /// <summary>
  /// The callback fires after the async scene load completes.
  /// </summary>
  protected IEnumerator LoadSceneCoroutine(BundleInfo bundleInfo, string sceneName, LoadSceneMode loadSceneMode, LoadSceneAsyncCallback callback)
  {
    var request = SceneManager.LoadSceneAsync(sceneName, loadSceneMode);
    yield return request;
    if(callback != null)
    {
      callback();
    }
  }

  /// <summary>
  /// While true, LoadBundlesCoroutine records size, time and outcome for each bundle it actually
  /// downloads.
  /// </summary>
  public bool isProfiling { get; protected set; }

  public long totalDownloadSize { get; protected set; }

  public double totalDownloadTime { get; protected set; }

  /// <summary>
  /// Bytes per second across all sampled downloads, e.g. 5,000,000 bytes over 2.5 s gives
  /// 2,000,000; 0 until any time is recorded.
  /// </summary>
  public long averageDownloadSizePerSec { 
    get
    {
      if(totalDownloadTime > 0)
      {
        return (long)Mathf.Floor((float)(totalDownloadSize / totalDownloadTime));
      }
      return 0;
    }
  }

  public int totalTryDownloadBundleCount { get; protected set; }

  public int totalFailDownloadBundleCount { get; protected set; }

  /// <summary>
  /// Fraction of attempted downloads that did not fail, e.g. 10 tries with 2 failures gives 0.8; 0
  /// when nothing was tried.
  /// </summary>
  public double successDownloadBundlePercentage { 
    get
    {
      if(totalTryDownloadBundleCount > 0)
      {
        return (double)(totalTryDownloadBundleCount - totalFailDownloadBundleCount) / (double)totalTryDownloadBundleCount;
      }
      return 0;
    }
  }

  /// <summary>
  /// Counters reset only when profiling was off, so calling this again while running keeps the
  /// totals.
  /// </summary>
  public void StartProfiling()
  {
    if(isProfiling == false)
    {
      totalDownloadSize = 0;
      totalDownloadTime = 0;
      totalTryDownloadBundleCount = 0;
      totalFailDownloadBundleCount = 0;

      isProfiling = true;
    }
  }

  /// <summary>
  /// Logs the two summary figures, the success rate scaled to a whole percent, and leaves the
  /// totals readable afterwards.
  /// </summary>
  public void StopProfiling()
  {
    if(isProfiling == true)
    {
      Debug.LogFormat("<ResourceManager> average download size per sec:{0}", averageDownloadSizePerSec);
      Debug.LogFormat("<ResourceManager> success download bundle percentage:{0}%", (int)(successDownloadBundlePercentage * 100));

      isProfiling = false;
    }
	}

  public delegate void OnSetupCallback(bool success, string error);

  /// <summary>
  /// Order matters: the version check may clear the cache and waits for Caching.ready before
  /// anything is requested. The manifest bundle comes first, then the hash map. Either failure sets
  /// isReady false and calls back with the request error, leaving the tables as they were.
  /// </summary>
  public IEnumerator Setup(string clientVersion, string baseDownloadUrl, string assetBundleManifestName, OnSetupCallback callback)
  {
    this.baseDownloadUrl = baseDownloadUrl;//download path
    this.assetBundleManifestName = assetBundleManifestName;

    yield return UpdateClientVersion(clientVersion);

    UnityWebRequest loadRequest = UnityWebRequest.GetAssetBundle(this.baseDownloadUrl + this.assetBundleManifestName + BundleExtName, 0u, 0u);

    using(loadRequest)
    {
      yield return loadRequest.Send();
      AssetBundle bundle = null;
      var err = false;
      if(IsWebRequestError(loadRequest))
      {
        err = true;
      }
      if(!err)
      {
        bundle = DownloadHandlerAssetBundle.GetContent(loadRequest);
        if(bundle == null)
        {
          err = true;
        }
      }
      if(err)
      {
        if(loadRequest.error != null)
        {
          Debug.LogError("<ResourceManager> load asset bundle manifest error:" + loadRequest.error);
        }
        isReady = false;
        if(callback != null)
        {
          callback(false, loadRequest.error);
        }
        Debug.Log("<ResourceManager> SETUP FAIL");
        yield break;
      }
      // Unload(false) frees the bundle but keeps the loaded manifest object alive for later
      // queries.
      assetBundleManifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
      bundle.Unload(false);
    }

    string hashMapText = null;

    var hashMapRequest = DownloadCache.SendTextRequest(this.baseDownloadUrl + this.assetBundleManifestName + HashMapExtName);
    using(hashMapRequest)
    {
      yield return hashMapRequest.Send();
      var err = false;
      if(IsWebRequestError(hashMapRequest))
      {
        err = true;
      }
      if(!err)
      {
        hashMapText = DownloadCache.GetText(hashMapRequest);
        if(string.IsNullOrEmpty(hashMapText))
        {
          err = true;
        }
      }
      if(err)
      {
        if(hashMapRequest.error != null)
        {
          Debug.LogError("<ResourceManager> load hash map error:" + hashMapRequest.error);
        }
        isReady = false;
        if(callback != null)
        {
          callback(false, hashMapRequest.error);
        }
        Debug.Log("<ResourceManager> SETUP FAIL");
        yield break;
      }
    }

    _bundleNames = assetBundleManifest.GetAllAssetBundles();
    _variantsBundleNames = assetBundleManifest.GetAllAssetBundlesWithVariant();
    // Each line is "name|hashName|crc|size"; lines with any other field count, such as a trailing
    // empty line, are skipped. A repeated name or a non-numeric CRC or size throws out of the
    // coroutine before the callback runs.
    var hashMapTextSplit = hashMapText.Split('\n');
    _bundleHashNameMap = new Dictionary<string, string>(hashMapTextSplit.Length);
    _bundleCrcMap = new Dictionary<string, uint>(_bundleNames.Length);
    _bundleSizeMap = new Dictionary<string, long>(_bundleNames.Length);
    for(int i = 0; i < hashMapTextSplit.Length; ++i)
    {
      var nameHashCrcSizeArray = hashMapTextSplit[i].Split('|');
      if(nameHashCrcSizeArray.Length == 4)
      {
        _bundleHashNameMap.Add(nameHashCrcSizeArray[0], nameHashCrcSizeArray[1]);
        _bundleCrcMap.Add(nameHashCrcSizeArray[0], uint.Parse(nameHashCrcSizeArray[2]));
        _bundleSizeMap.Add(nameHashCrcSizeArray[0], long.Parse(nameHashCrcSizeArray[3]));
      }
    }
    // Dependencies are cached for every manifest name so later queries do not go back to the
    // manifest.
    _dependencies = new Dictionary<string, string[]>(_bundleNames.Length);
    for(int i = 0; i < _bundleNames.Length; ++i)
    {
      _dependencies.Add(_bundleNames[i], assetBundleManifest.GetAllDependencies(_bundleNames[i]));
    }

    // Ready is raised only after every table is built, just before the success callback.
    isReady = true;
    if(callback != null)
    {
      callback(true, null);
    }
    Debug.Log("<ResourceManager> SETUP");
  }

  /// <summary>
  /// Runs only after a successful Setup; all bundles are unloaded regardless of counts, the
  /// manifest asset is released, and profiling is stopped with its summary logged.
  /// </summary>
  public void Shutdown()
  {
    if(isReady)
    {
      UnloadAllBundles();
      Resources.UnloadAsset(assetBundleManifest);
      assetBundleManifest = null;
      _bundleNames = null;
      _bundleHashNameMap = null;
      _dependencies = null;
      isReady = false;
      StopProfiling();
      Debug.Log("<ResourceManager> shutdown");
    }
  }

  /// <summary>
  /// The stored client version lives in PlayerPrefs; any change, including the empty value on first
  /// run, clears DownloadCache and stores the new version. The loop then yields frames until
  /// Unity's cache is usable.
  /// </summary>
  protected IEnumerator UpdateClientVersion(string clientVersion)
  {
		string oldClientVersion = PlayerPrefs.GetString("LOCAL_CLIENT_VERSION", string.Empty);
		if (!clientVersion.Equals(oldClientVersion)) 
		{
			DownloadCache.ClearCache ();
			PlayerPrefs.SetString ("LOCAL_CLIENT_VERSION", clientVersion);
		}
		while(!Caching.ready)
		{
			yield return null;
		}
  }

  /// <summary>
  /// Readable dump of the configuration, every tracked bundle, and per-request download progress in
  /// percent and KB.
  /// </summary>
  public override string ToString()
  {
    StringBuilder sb = new StringBuilder(1024);
    sb.AppendLine("<ResourceManager> dump info: =================");
    if(!isReady)
    {
      sb.AppendLine("NOT READY");
    }
    else
    {
      sb.Append("baseDownloadUrl= ").AppendLine(baseDownloadUrl);
      sb.Append("assetBundleManifestName= ").AppendLine(assetBundleManifestName);
      sb.AppendLine("activeVariants= [");
      for(int i = 0; i < activeVariants.Count; ++i)
      {
        sb.Append("\t").AppendLine(activeVariants[i]);
      }
      sb.AppendLine("]");
      sb.AppendLine("bundlesInfo= [");
      foreach(KeyValuePair<string, BundleInfo> keyValue in bundlesInfo)
      {
        sb.AppendFormat("\t{0} : STAT[{1}] RC[{2}] UNLOAD_FLAG [{3}] HASH_NAME[{4}] HASH_VER[{5}] ERROR[{6}] \n", keyValue.Key, keyValue.Value.status.ToString(), keyValue.Value.referenceCount.ToString(), keyValue.Value.unloadAllLoadedObjectsWhenUnload.ToString(), keyValue.Value.bundleHashName.ToString(), keyValue.Value.bundleHashVersion.ToString(), keyValue.Value.errorMessage != null ? keyValue.Value.errorMessage : "NULL");
      }
      sb.AppendLine("]");
      sb.AppendLine("loadingBundlesInfo= [");
      foreach(KeyValuePair<string, BundleInfo> keyValue in loadingBundlesInfo)
      {
        sb.AppendFormat("\t{0} : URL[{1}] PROGRESS[{2}% | {3}KB] \n", keyValue.Key, keyValue.Value.url != null ? keyValue.Value.url.ToString() : "NULL", keyValue.Value.loadRequest != null ? ((int)(keyValue.Value.loadRequest.downloadProgress * 100)).ToString() : "NULL",  keyValue.Value.loadRequest != null ? (keyValue.Value.loadRequest.downloadedBytes / 1024).ToString() : "NULL");
      }
      sb.AppendLine("]");
    }
    sb.AppendLine("<ResourceManager> ============================");
    return sb.ToString();
  }

  /// <summary>
  /// Shutdown happens when the component is destroyed.
  /// </summary>
  public void OnDestroy()
  {
    Shutdown();
  }

  /// <summary>
  /// Lifecycle: Init, then Loading, then Loaded or LoadFail; Unload sets Unloaded from any state,
  /// and since Load only runs from Init, an unloaded entry never reloads, and a new load creates a
  /// fresh BundleInfo.
  /// </summary>
  public enum BundleInfoStatus
  {
    Init,
    Loading,
    LoadFail,
    Loaded,
    Unloaded
  }

  /// <summary>
  /// Per-bundle state shared by every caller that retained the name; the manager drives its
  /// transitions, while the request and AssetBundle are owned here.
  /// </summary>
  public class BundleInfo
  {
    public string bundleName;

    public string bundleHashName;

    public Hash128 bundleHashVersion;

    protected uint crc;

    public string url;

    public AssetBundle assetBundle;

    /// <summary>
    /// Retains minus releases; Release unloads at 0 or below.
    /// </summary>
    public int referenceCount;

    public BundleInfoStatus status;

    public bool unloadAllLoadedObjectsWhenUnload;

    /// <summary>
    /// Non-null only in Loading; every transition out of Loading disposes it.
    /// </summary>
    public UnityWebRequest loadRequest;

    public string errorMessage;

    /// <summary>
    /// Set only for uncached downloads while profiling and cleared once the outcome is counted, so
    /// a bundle polled by several coroutines is sampled once.
    /// </summary>
    internal bool needProfilingSample;

    internal DateTime startLoadTime;

    internal BundleInfo(string bundleName, string bundleHashName, Hash128 bundleHashVersion, uint crc, bool unloadAllLoadedObjectsWhenUnload)
    {
      this.bundleName = bundleName;
      this.bundleHashName = bundleHashName;
      this.bundleHashVersion = bundleHashVersion;
      this.crc = crc;
      url = null;
      assetBundle = null;
      referenceCount = 0;
      status = BundleInfoStatus.Init;
      this.unloadAllLoadedObjectsWhenUnload = unloadAllLoadedObjectsWhenUnload;
      loadRequest = null;
      errorMessage = null;
      needProfilingSample = false;
    }

    internal void Retain()
    {
      referenceCount += 1;
    }

    internal void Release()
    {
      referenceCount -= 1;
      if(referenceCount <= 0)
      {
        Unload();
      }
    }

    /// <summary>
    /// Only acts in Init; passing the hash version and CRC lets Unity cache by version. Send is not
    /// awaited, and the manager polls the request instead.
    /// </summary>
    internal void Load(string loadUrl)
    {
      if(status == BundleInfoStatus.Init)
      {
        loadRequest = UnityWebRequest.GetAssetBundle(loadUrl, bundleHashVersion, crc);
        loadRequest.Send();
        url = loadUrl;
        status = BundleInfoStatus.Loading;
      }
    }

    /// <summary>
    /// The web error and null-content cases share one message and both end in LoadFail; on success
    /// the request is disposed and the AssetBundle kept.
    /// </summary>
    internal void Loaded()
    {
      if(status == BundleInfoStatus.Loading)
      {
        var err = false;
        if(IsWebRequestError(loadRequest))
        {
          err = true;
        }
        if(!err)
        {
          assetBundle = DownloadHandlerAssetBundle.GetContent(loadRequest);
          if(assetBundle == null)
          {
            err = true;
          }
        }
        if(err)
        {
          this.errorMessage = this.bundleName + " bundle content is NULL";
          loadRequest.Dispose();
          loadRequest = null;
          status = BundleInfoStatus.LoadFail;
          Debug.Log("<ResourceManager> load fail bundle:" + bundleName);
        }
        else
        {
          loadRequest.Dispose();
          loadRequest = null;
          status = BundleInfoStatus.Loaded;
          Debug.Log("<ResourceManager> loaded bundle:" + bundleName);
        }
      }
    }

    /// <summary>
    /// Copies the request's error before disposing it, so the message survives for callbacks and
    /// ToString.
    /// </summary>
    internal void LoadFail()
    {
      if(status == BundleInfoStatus.Loading)
      {
        errorMessage = loadRequest.error;
        loadRequest.Dispose();
        loadRequest = null;
        status = BundleInfoStatus.LoadFail;
        Debug.Log("<ResourceManager> load fail bundle:" + bundleName);
      }
    }

    /// <summary>
    /// A Loaded bundle is unloaded, with or without its loaded objects as chosen at creation; a
    /// Loading request is aborted. Every path ends Unloaded.
    /// </summary>
    internal void Unload()
    {
      switch(status)
      {
      case BundleInfoStatus.Loaded:
        assetBundle.Unload(unloadAllLoadedObjectsWhenUnload);
        assetBundle = null;
        Debug.Log("<ResourceManager> unload bundle:" + bundleName);
        break;
      case BundleInfoStatus.Loading:
        loadRequest.Abort();
        loadRequest.Dispose();
        loadRequest = null;
        Debug.Log("<ResourceManager> abort loading bundle:" + bundleName);
        break;
      default:
        break;
      }
      status = BundleInfoStatus.Unloaded;
    }

    /// <summary>
    /// The request's fraction while Loading, 1 when Loaded, else 0; the batch progress sums these.
    /// </summary>
    internal float GetLoadProgress()
    {
      if(status == BundleInfoStatus.Loading)
      {
        return loadRequest.downloadProgress;
      }
      if(status == BundleInfoStatus.Loaded)
      {
        return 1.0f;
      }
      return 0.0f;
    }

    /// <summary>
    /// For a Loading entry this only reports whether the request finished, not whether it
    /// succeeded, so IsLoadError is checked first.
    /// </summary>
    internal bool IsLoadDone()
    {
      if(status == BundleInfoStatus.Loading)
      {
        return loadRequest.isDone;
      }
      if(status == BundleInfoStatus.Loaded)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Reports the request's transport error while Loading; an entry already failed also counts.
    /// </summary>
    internal bool IsLoadError()
    {
      if(status == BundleInfoStatus.Loading)
      {
        return loadRequest.isError;
      }
      if(status == BundleInfoStatus.LoadFail)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// A null assetType uses the untyped overload; any state but Loaded gives null.
    /// </summary>
    internal UnityEngine.Object LoadAsset(string assetName, Type assetType)
    {
      if(status == BundleInfoStatus.Loaded)
      {
        if(assetBundle == null)
        {
          return null;
        }
        if(assetType != null)
        {
          return assetBundle.LoadAsset(assetName, assetType);
        }
        else
        {
          return assetBundle.LoadAsset(assetName);
        }
      }
      return null;
    }

    /// <summary>
    /// Same rules as LoadAsset, returning the main asset and its sub-assets.
    /// </summary>
    internal UnityEngine.Object[] LoadAssetWithSubAssets(string assetName, Type assetType)
    {
      if(status == BundleInfoStatus.Loaded)
      {
        if(assetBundle == null)
        {
          return null;
        }
        if(assetType != null)
        {
          return assetBundle.LoadAssetWithSubAssets(assetName, assetType);
        }
        else
        {
          return assetBundle.LoadAssetWithSubAssets(assetName);
        }
      }
      return null;
    }

    /// <summary>
    /// Returns null when not Loaded; LoadAssetCoroutine turns that into a deferred callback(null).
    /// </summary>
    internal AssetBundleRequest LoadAssetAsync(string assetName, Type assetType)
    {
      if(status == BundleInfoStatus.Loaded)
      {
        if(assetBundle == null)
        {
          return null;
        }
        if(assetType != null)
        {
          return assetBundle.LoadAssetAsync(assetName, assetType);
        }
        else
        {
          return assetBundle.LoadAssetAsync(assetName);
        }
      }
      return null;
    }

    /// <summary>
    /// Same rules as LoadAssetAsync for the sub-asset request.
    /// </summary>
    internal AssetBundleRequest LoadAssetWithSubAssetsAsync(string assetName, Type assetType)
    {
      if(status == BundleInfoStatus.Loaded)
      {
        if(assetBundle == null)
        {
          return null;
        }
        if(assetType != null)
        {
          return assetBundle.LoadAssetWithSubAssetsAsync(assetName, assetType);
        }
        else
        {
          return assetBundle.LoadAssetWithSubAssetsAsync(assetName);
        }
      }
      return null;
    }
  }
}
