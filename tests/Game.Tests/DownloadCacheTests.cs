using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DownloadCacheTests : ServerWorld
    {
        /// <summary>
        /// The name is relative to the Download_Cache folder. The tests use it to check which file
        /// a URL was cached under.
        /// </summary>
        string CachePath(string file) { return Path.Combine(Application.temporaryCachePath, "Download_Cache", file); }

        UnityWebRequest Run(UnityWebRequest request)
        {
            // The request is read only after its send has ended.
            Wait(request.Send());
            return request;
        }

        [Fact]
        public void TextIsDownloadedOnceThenReadFromTheCache()
        {
            string url = Server.Url + "files/notes.txt?x=1";
            UnityWebRequest first = Run(DownloadCache.SendTextRequest(url));
            Assert.StartsWith("http://", first.url);
            Assert.Equal("notes from the server\n", DownloadCache.GetText(first));
            // The query "?x=1" is not part of the file name, so the file is plain notes.txt.
            Assert.True(File.Exists(CachePath("notes.txt")));
            Assert.True(DownloadCache.isCached(url, null));

            UnityWebRequest second = Run(DownloadCache.SendTextRequest(url));
            Assert.StartsWith("file://", second.url);
            Assert.Equal(0, second.responseCode);
            Assert.Equal("notes from the server\n", DownloadCache.GetText(second));

            // An address that ends with a slash (the router's) is cached under its last name.
            string router = DownloadCache.GetText(Run(DownloadCache.SendTextRequest(Server.Url)));
            // The router's answer here is the server's built JSON, which starts with its data
            // object.
            Assert.StartsWith("{\"data\":", router);
            UnityWebRequest cached = Run(DownloadCache.SendTextRequest(Server.Url));
            Assert.StartsWith("file://", cached.url);
            Assert.Equal(router, DownloadCache.GetText(cached));
        }

        [Fact]
        public void AVersionNamesItsOwnCacheFile()
        {
            string url = Server.Url + "files/notes.txt";
            byte[] data = DownloadCache.GetData(Run(DownloadCache.SendDataRequest(url, "7")), "7");
            Assert.Equal("notes from the server\n", Encoding.UTF8.GetString(data));
            // Version "7" gives notes__7.txt. Asking with no version or with "8" finds nothing,
            // because the version is part of the cache key.
            Assert.True(File.Exists(CachePath("notes__7.txt")));
            Assert.False(DownloadCache.isCached(url, null));
            Assert.False(DownloadCache.isCached(url, "8"));
            Assert.StartsWith("file://", DownloadCache.SendDataRequest(url, "7").url);
        }

        // The download and cache path is the text's; what differs is the handler of each type.
        [Fact]
        public void TexturesAndAudioClipsComeThroughTheirHandlers()
        {
            // The test PNG is 4 by 2 pixels.
            Texture2D texture = DownloadCache.GetTexture(Run(DownloadCache.SendTextureRequest(Server.Url + "files/logo.png", "1")), "1");
            Assert.Equal(4, texture.width);
            Assert.Equal(2, texture.height);

            string url = Server.Url + "files/beep.wav";
            // The clip's bytes are cached only when its handler gave a clip.
            DownloadCache.GetAudioClip(Run(DownloadCache.SendAudioClipRequest(url, AudioType.WAV)));
            // The cached bytes equal the content file byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "content", "files", "beep.wav")), DownloadCache.ReadDataFromCache(url, null));
        }

        [Fact]
        public void AnErrorStatusGivesNullAndWritesNothing()
        {
            string url = Server.Url + "files/missing.txt";
            UnityWebRequest request = Run(DownloadCache.SendTextRequest(url));
            // With a 404, both the text and data readers give null and no file is written, so a
            // later request goes back to the server.
            Assert.Equal(404, request.responseCode);
            Assert.Null(DownloadCache.GetText(request));
            Assert.Null(DownloadCache.GetData(Run(DownloadCache.SendDataRequest(url))));
            Assert.False(DownloadCache.isCached(url, null));
        }

        [Fact]
        public void CacheCanBeWrittenReadAndCleared()
        {
            string url = "http://example.invalid/a/data.bin";
            // The address is never contacted: the cache is written and read directly, and reading
            // before any write gives null.
            Assert.Null(DownloadCache.ReadDataFromCache(url, null));
            DownloadCache.WriteDataToCache(url, new byte[] { 1, 2, 3 }, "2");
            Assert.Equal(new byte[] { 1, 2, 3 }, DownloadCache.ReadDataFromCache(url, "2"));
            // After ClearCache, even the versioned entry is gone.
            DownloadCache.ClearCache();
            Assert.False(DownloadCache.isCached(url, "2"));
        }

        [Fact]
        public void ImageWWWLoadsTheTextureAndRestoresTheColour()
        {
            GameObject go = new GameObject("Avatar", typeof(RectTransform), typeof(RawImage));
            RawImage raw = go.GetComponent<RawImage>();
            raw.color = new Color(1, 0, 0, 1);
            ImageWWW www = go.AddComponent<ImageWWW>();
            int ends = 0;
            www.imageWWWEnd += () => ends++;

            www.ImageUrl = Server.Url + "files/logo.png";
            // While the texture loads, only the alpha goes to 0. The red colour set above comes
            // back once the load ends.
            Assert.Equal(0f, raw.color.a);
            Assert.True(Engine.RunUntil(() => ends == 1, 10f));
            Assert.Equal(4, raw.texture.width);
            Assert.Equal(new Color(1, 0, 0, 1), raw.color);

            Texture old = raw.texture;
            www.ImageUrl = "";
            // Setting "" ends the image at once: imageWWWEnd fires, the texture is unset, and the
            // old texture is destroyed. Unity's == then reports it as null.
            Assert.Equal(2, ends);
            Assert.Null(raw.texture);
            Assert.True(old == null);

            // Cleared while a load runs: the image stays cleared.
            www.ImageUrl = Server.Url + "files/logo.png";
            www.ImageUrl = null;
            // The load already under way must not put its texture back or raise a fourth end.
            Assert.False(Engine.RunUntil(() => raw.texture != null, 1f));
            Assert.Equal(3, ends);
        }
    }
}
