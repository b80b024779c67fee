/*
 * Runs ResourceManager against the server that ServerWorld starts, reading bundle names,
 * dependencies, sizes and URLs from the manifest and hash map that Setup fetches. Its coroutines
 * run inside the engine, so Setup and Run each pass a callback that stores the (ok, error) pair,
 * step the engine until that pair arrives, and return it. A test can therefore check results as
 * soon as the call returns. Most tests call Setup first because every query depends on it; the
 * missing-manifest test checks what happens when it fails.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // ResourceManager against the stand-in server's /res/ files (stubs/server/content/res).
    public class ResourceManagerTests : ServerWorld
    {
        /// <summary>
        /// xUnit builds a new class instance for each fact, so each test gets its own manager
        /// registered on AppFacade.
        /// </summary>
        readonly ResourceManager _res;

        public ResourceManagerTests()
        {
            _res = AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        }

        (bool ok, string error) Setup(string clientVersion = "1", string manifest = "game_oth_1", string resUrl = null)
        {
            (bool, string)? result = null;
            // Setup is a coroutine and has to run on the manager; a null resUrl falls back to the
            // world's own server.
            _res.StartCoroutine(_res.Setup(clientVersion, resUrl ?? Server.ResUrl, manifest, (ok, error) => result = (ok, error)));
            // If the callback never comes, the test fails here on the ten-second limit instead of
            // at result.Value.
            Assert.True(Engine.RunUntil(() => result.HasValue, 10f));
            return result.Value;
        }

        (bool ok, string error) Run(System.Func<ResourceManager.BundleOnLoadCallback, Coroutine> start)
        {
            (bool, string)? result = null;
            // start gets the collecting callback and returns the coroutine; only the callback's
            // result is used.
            start((ok, error) => result = (ok, error));
            Assert.True(Engine.RunUntil(() => result.HasValue, 10f));
            return result.Value;
        }

        [Fact]
        public void SetupReadsTheManifestAndHashMap()
        {
            Assert.True(Setup().ok);
            Assert.True(_res.isReady);
            // Each variant of lang is listed as its own bundle name, next to the plain bundles.
            Assert.Equal(new[] { "common.unity3d", "lang.unity3d.en", "lang.unity3d.tc", "lua.unity3d", "ui.unity3d" }, _res.QueryBundleNames());
            // With these flags the list holds the dependency first and the bundle itself last.
            Assert.Equal(new[] { "common.unity3d", "ui.unity3d" }, _res.QueryBundleDependencies("ui.unity3d", true, false));
            Assert.Equal(new[] { "ui.unity3d" }, _res.QueryBundleNamesWithIncludePatterns(new[] { "ui*" }));
            // Excluding "ui*" removes only ui.unity3d, so 4 of the 5 names remain.
            Assert.Equal(4, _res.QueryBundleNamesWithExcludePatterns(new[] { "ui*" }).Length);
            // The expected size is the byte length the server holds under the bundle's hashed
            // name.
            Assert.Equal(Server.Resources.GetBundle(Server.Resources.HashNameOf("lua.unity3d")).Length, _res.QueryBundleSize("lua.unity3d"));
            Assert.StartsWith(Server.ResUrl, _res.GetBundleDownloadUrl("lua.unity3d"));
        }

        [Fact]
        public void AChangedClientVersionClearsTheDownloadCache()
        {
            // A cache entry is written before Setup so the test can see whether a version change
            // removes it.
            DownloadCache.WriteDataToCache("http://h/old.txt", new byte[] { 1 }, null);
            PlayerPrefs.SetString("LOCAL_CLIENT_VERSION", "1");
            // The stored version "1" matches the requested one, so the entry survives.
            Assert.True(Setup("1").ok);
            Assert.True(DownloadCache.isCached("http://h/old.txt", null));
            // Shutdown resets the manager so the second Setup starts again from not ready.
            _res.Shutdown();
            // Version "2" differs from the stored "1": the cache is emptied and "2" is stored.
            Assert.True(Setup("2").ok);
            Assert.False(DownloadCache.isCached("http://h/old.txt", null));
            Assert.Equal("2", PlayerPrefs.GetString("LOCAL_CLIENT_VERSION"));
        }

        [Fact]
        public void AMissingManifestFailsTheSetup()
        {
            (bool ok, string error) = Setup("1", "game_oth_9");
            // An unknown manifest name gives ok false, a non-null error, and leaves isReady false.
            Assert.False(ok);
            Assert.NotNull(error);
            Assert.False(_res.isReady);
        }

        [Fact]
        public void BundlesLoadWithTheirDependenciesAndReportProgress()
        {
            // The tests' content holds the chain top -> mid -> base.
            GameServer.GameServer chain = GameServer.GameServer.Start(0, TestContent);
            try
            {
                Setup("1", "test_oth_1", chain.ResUrl);
                // Dependencies come before the bundle that needs them: mid, then base, then top
                // last.
                Assert.Equal(new[] { "mid.unity3d", "base.unity3d", "top.unity3d" }, _res.QueryBundleDependencies("top.unity3d", true, false));
                List<float> progress = new List<float>();
                Assert.True(Run(cb => _res.LoadBundleWithDependencies("top.unity3d", false, cb, p => progress.Add(p))).ok);
                // The last progress value reported is 1.
                Assert.Equal(1f, progress[progress.Count - 1]);
                Assert.NotNull(_res.GetLoadedBundle("base.unity3d"));
                // A single load with dependencies gives each bundle in the chain one reference.
                Assert.Equal(1, _res.GetLoadedBundleInfo("top.unity3d").referenceCount);
                Assert.Contains("base.unity3d : STAT[Loaded] RC[1]", _res.ToString());

                Assert.True(Run(cb => _res.LoadBundles(new[] { "lua.unity3d", "base.unity3d" }, false, cb, null)).ok);
                // Loading base again through LoadBundles adds a second reference instead of
                // loading it twice.
                Assert.Equal(2, _res.GetLoadedBundleInfo("base.unity3d").referenceCount);

                (bool ok, string error) = Run(cb => _res.LoadBundles(new[] { "lua.unity3d", "nope.unity3d" }, false, cb, null));
                // A batch that names an unknown bundle fails with "<name> not exist". lua keeps
                // the count of 1 it got above, so the failed batch keeps no reference on it.
                Assert.False(ok);
                Assert.Equal("nope.unity3d not exist", error);
                Assert.Equal(1, _res.GetLoadedBundleInfo("lua.unity3d").referenceCount);
            }
            finally
            {
                chain.DisposeAsync().AsTask().Wait();
            }
        }

        [Fact]
        public void VariantsPickTheFirstActiveVariantTheManifestHolds()
        {
            Setup();
            // activeVariants is read in order. "ja" and "game" have no lang bundle, so "en" wins
            // over "tc", which comes later. Bundles without variants keep their name.
            _res.activeVariants.AddRange(new[] { "ja", "game", "en", "tc" });
            Assert.Equal("lang.unity3d.en", _res.remapVariantBundleName("lang.unity3d"));
            Assert.Equal("lua.unity3d", _res.remapVariantBundleName("lua.unity3d"));
            // Loading and asset lookup use the base name, and both reach the remapped variant
            // bundle.
            Assert.True(Run(cb => _res.LoadBundle("lang.unity3d", false, cb, null)).ok);
            TextAsset hello = (TextAsset)_res.LoadAsset("lang.unity3d", "hello", typeof(TextAsset));
            Assert.Equal("hello\n", hello.text);
        }

        [Fact]
        public void ABundleUnloadsWhenItsCountReachesZero()
        {
            Setup();
            Run(cb => _res.LoadBundleWithDependencies("ui.unity3d", true, cb, null));
            AssetBundle ui = _res.GetLoadedBundle("ui.unity3d");
            // RetainBundle adds a reference, so the single UnloadBundle below leaves the bundle
            // loaded, which UnityEngine.Object equality shows as non-null.
            _res.RetainBundle("ui.unity3d");
            _res.UnloadBundle(ui);
            Assert.True(ui != null);
            // Unloading with dependencies brings ui to zero and unloads its dependency common as
            // well.
            _res.UnloadBundleWithDependencies("ui.unity3d");
            Assert.True(ui == null);
            Assert.Null(_res.GetLoadedBundle("common.unity3d"));

            // Unloaded while four load at once, and asked for again: the new load is the one kept.
            bool? first = null;
            // The batch is started and left running while ui is unloaded and loaded again. The
            // batch then reports failure, and ui keeps only the one reference from the new load.
            _res.LoadBundles(new[] { "ui.unity3d", "common.unity3d", "lua.unity3d", "lang.unity3d.en" }, false, (ok, error) => first = ok, null);
            _res.UnloadBundle("ui.unity3d");
            Assert.True(Run(cb => _res.LoadBundle("ui.unity3d", false, cb, null)).ok);
            Assert.True(Engine.RunUntil(() => first.HasValue, 10f));
            Assert.False(first.Value);
            Assert.Equal(1, _res.GetLoadedBundleInfo("ui.unity3d").referenceCount);
            _res.UnloadBundle("ui.unity3d");

            // Unloaded while it loads alone, and asked for again at once.
            _res.LoadBundle("ui.unity3d", false, (ok, error) => { }, null);
            _res.UnloadBundle("ui.unity3d");
            Assert.True(Run(cb => _res.LoadBundle("ui.unity3d", false, cb, null)).ok);
            Assert.NotNull(_res.GetLoadedBundle("ui.unity3d"));

            Run(cb => _res.LoadBundle("lua.unity3d", false, cb, null));
            AssetBundle lua = _res.GetLoadedBundle("lua.unity3d");
            // Shutdown unloads bundles that are still loaded and clears isReady.
            _res.Shutdown();
            Assert.True(lua == null);
            Assert.False(_res.isReady);
        }

        [Fact]
        public void DownloadOnlyFillsTheCacheAndKeepsNothingLoaded()
        {
            Setup();
            // Profiling counters start here, so they count only the download below.
            _res.StartProfiling();
            Assert.True(Run(cb => _res.DownloadBundleWithDependencies("ui.unity3d", cb, null)).ok);
            Assert.Null(_res.GetLoadedBundle("ui.unity3d"));
            // The download fills the cache entry keyed by URL and manifest hash, but nothing stays
            // loaded.
            Assert.True(_res.QueryBundleCached(_res.GetBundleDownloadUrl("common.unity3d"), _res.assetBundleManifest.GetAssetBundleHash("common.unity3d")));
            // Two tries: ui and its one dependency, common. The total size is the sum of the two
            // manifest sizes, and every try succeeded.
            Assert.Equal(2, _res.totalTryDownloadBundleCount);
            Assert.Equal(_res.QueryBundleSize("ui.unity3d") + _res.QueryBundleSize("common.unity3d"), _res.totalDownloadSize);
            Assert.Equal(1.0, _res.successDownloadBundlePercentage);

            // Cached now: a load is not a download.
            _res.StopProfiling();
            _res.StartProfiling();
            Assert.True(Run(cb => _res.LoadBundle("common.unity3d", false, cb, null)).ok);
            Assert.Equal(0, _res.totalTryDownloadBundleCount);
        }

        [Fact]
        public void AssetsAndScenesComeFromLoadedBundlesOnly()
        {
            Setup();
            // An asset from a bundle that is not loaded comes back null.
            Assert.Null(_res.LoadAsset("ui.unity3d", "title", null));
            Run(cb => _res.LoadBundle("ui.unity3d", false, cb, null));
            // The asset is found by its full path here and by its short name "title" below.
            Assert.Equal("title\n", ((TextAsset)_res.LoadAsset("ui.unity3d", "ui/title.txt", typeof(TextAsset))).text);
            Assert.Single(_res.LoadAssetWithSubAssets("ui.unity3d", "title", null));

            Object asset = null;
            Object[] assets = null;
            _res.LoadAssetAsync("ui.unity3d", "title", typeof(TextAsset), a => asset = a);
            _res.LoadAssetWithSubAssetsAsync("ui.unity3d", "title", null, a => assets = a);
            Assert.True(Engine.RunUntil(() => asset != null && assets != null, 5f));

            bool built = false, called = false;
            // The scene's builder is registered with the engine. The callback of LoadSceneAsync
            // comes only after the builder has run.
            Engine.RegisterScene("battle", () => built = true);
            _res.LoadSceneAsync("ui.unity3d", "battle", LoadSceneMode.Additive, () => called = true);
            Assert.True(Engine.RunUntil(() => called, 5f));
            Assert.True(built);
        }
    
        // A hash map entry whose crc does not match its bundle fails the load; a cached bundle loads
        // without the server.
        [Fact]
        public void AWrongCrcFailsABundleAndACachedOneNeedsNoServer()
        {
            // The server publishes a wrong crc for ui: the load fails and nothing is cached for
            // its URL and hash.
            Server.Settings.WrongCrcBundles = new[] { "ui.unity3d" };
            Setup();
            Assert.False(Run(cb => _res.LoadBundle("ui.unity3d", false, cb, null)).ok);
            Assert.False(_res.QueryBundleCached(_res.GetBundleDownloadUrl("ui.unity3d"), _res.assetBundleManifest.GetAssetBundleHash("ui.unity3d")));

            Assert.True(Run(cb => _res.LoadBundle("common.unity3d", false, cb, null)).ok);
            _res.UnloadBundle(_res.GetLoadedBundle("common.unity3d"));
            // Once common has been cached, stopping the server does not stop it from loading
            // again, and its asset is readable.
            Server.DisposeAsync().AsTask().Wait();
            Assert.True(Run(cb => _res.LoadBundle("common.unity3d", false, cb, null)).ok);
            Assert.Equal("common\n", ((TextAsset)_res.LoadAsset("common.unity3d", "readme", typeof(TextAsset))).text);
        }
    }
}
