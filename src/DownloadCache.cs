/*
 * Caches downloaded bytes as files under the app's temporary cache folder and sends later requests
 * for the same URL and version to the local copy. A caller builds a request with one of the
 * Send*Request methods, sends it, then passes the finished request to the matching Get* method
 * with the same version. The Get method rejects failed responses, extracts the content, and writes
 * the raw bytes to the cache if no file exists there yet. Both halves rely on
 * ConvertHTTPUriToFilePath to map a URL plus version to one file name, so if the two calls use
 * different versions they look at different files.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 下載快取管理
/// </summary>
public class DownloadCache {
    /// <summary>
    /// 快取底錄
    /// </summary>
    public static string baseCachePath {
        get {
            // Everything lives in one flat folder inside Application.temporaryCachePath, and
            // ClearCache deletes only the files directly inside it.
            return Path.Combine (Application.temporaryCachePath, "Download_Cache");
        }
    }
                
    /// <summary>
    /// 檢查是否已經有快取。如果版本號碼 == null，會直接略過檢查版本號碼
    /// </summary>
    public static bool isCached (string uri, string version) {
        // The mapped file existing is the whole test. With a null or empty version the mapped name
        // has no version suffix, so only the unversioned file counts.
        string cachedPath = ConvertHTTPUriToFilePath (uri, version);
        if (File.Exists (cachedPath)) {
            return true;
        } else {
            return false;
        }
    }
                
    /// <summary>
    /// 寫入資料到快取裡面
    /// </summary>
    public static void WriteDataToCache (string uri, byte[] data, string version) {
        // The folder must exist before WriteAllBytes, which does not create missing directories.
        // An existing file at the same path is overwritten.
        CreateCacheDirectory ();

        string cachedPath = ConvertHTTPUriToFilePath (uri, version);

        File.WriteAllBytes (cachedPath, data);
    }
                
    /// <summary>
    /// 從快取讀取資料。如果版本號碼 == null，會略過檢查版本號碼
    /// </summary>
    public static byte[] ReadDataFromCache (string uri, string version) {
        string cachedPath = ConvertHTTPUriToFilePath (uri, version);

        if (File.Exists (cachedPath)) {
            return File.ReadAllBytes (cachedPath);
        } else {
            // A miss returns null rather than an empty array, so callers can tell an absent file
            // from an empty one.
            return null;
        }
    }
                
    /// <summary>
    /// 清除快取
    /// </summary>
    public static void ClearCache () {
        // The folder is created first so that Directory.GetFiles does not throw when nothing has
        // been cached yet. Subfolders are left alone.
        CreateCacheDirectory ();

        string[] files = Directory.GetFiles (baseCachePath);

        for (int i = 0; i < files.Length; i++) {
            File.Delete (files [i]);
        }
    }

    /// <summary>
    /// 建立快取目錄
    /// </summary>
    protected static void CreateCacheDirectory () {
        string cacheDir = baseCachePath;

        if (!Directory.Exists (cacheDir)) {
            Directory.CreateDirectory (cacheDir);
        }
    }
                
    /// <summary>
    /// 把網址轉成Local路徑
    /// </summary>
    /// <param name="uri">網址</param>
    /// <param name="version">版本號碼</param>
    /// <returns>本地路徑</returns>
    protected static string ConvertHTTPUriToFilePath (string uri, string version) {
        // 忽略Query string
        int index = uri.IndexOf ("?");
        // Everything from the first '?' onward is dropped, so 'x/a.png?t=1' and 'x/a.png?t=2'
        // share one cache file.
        if (index != -1) {
            uri = uri.Substring (0, index);
        }
							
        if (uri.StartsWith ("file://")) {
            return uri.Substring ("file://".Length);
        }

        // 結尾是斜線時取最後一段名稱
        string filename = Path.GetFileName (uri.TrimEnd ('/'));
        // The version goes between the name and the extension: 'img.png' with version '3' becomes
        // 'img__3.png', and 'data' with version '3' becomes 'data__3'.
        if (!string.IsNullOrEmpty (version)) {
            string f = Path.GetFileNameWithoutExtension (filename);
            string e = Path.GetExtension (filename);

            filename = f + "__" + version + e;
        }

        string fullPath = Path.Combine (baseCachePath, filename);

        return fullPath;
    }

    /// <summary>
    /// The Send methods use this to point a request at the cached file instead of the network.
    /// </summary>
    protected static string ConvertHTTPUriToFileUri (string uri, string version) {
        return "file://" + ConvertHTTPUriToFilePath (uri, version);
    }
                
    protected static bool IsWebRequestError (UnityWebRequest request) {
        // Success means there was no transport error and the status is either 2xx or 0, so a
        // response with no HTTP status code is not treated as an error.
        return request.isError || !((request.responseCode >= 200 && request.responseCode < 300) || request.responseCode == 0);
    }
                
    /// <summary>
    /// 開始做Data Request
    /// </summary>
    public static UnityWebRequest SendDataRequest (string uri, string version) {
        if (isCached (uri, version)) {
            uri = ConvertHTTPUriToFileUri (uri, version);
        }
								
        return UnityWebRequest.Get (uri);
    }
                
    /// <summary>
    /// 開始做Data Request
    /// </summary>
    public static UnityWebRequest SendDataRequest (string uri) {
        // A null version selects the unversioned cache name.
        return SendDataRequest (uri, null);
    }
                
    /// <summary>
    /// 取得下負的資料
    /// </summary>
    public static byte[] GetData (UnityWebRequest request, string version) {
        // A failed request returns null and never touches the cache.
        if (IsWebRequestError (request)) {
            return null;
        }
                        
        byte[] data = request.downloadHandler.data;
                
        if (data != null) {
            // An existing cached file is never replaced; only a different version produces a new
            // file.
            if (!isCached (request.url, version)) {
                WriteDataToCache (request.url, data, version);
            }
        }
                
        return data;
    }
                
    /// <summary>
    /// 取得下負的資料
    /// </summary>
    public static byte[] GetData (UnityWebRequest request) {
        return GetData (request, null);
    }
                
    /// <summary>
    /// 開始做Text Request
    /// </summary>
    public static UnityWebRequest SendTextRequest (string uri, string version) {
        if (isCached (uri, version)) {
            uri = ConvertHTTPUriToFileUri (uri, version);
        }
				
        return UnityWebRequest.Get (uri);
    }
                
    /// <summary>
    /// 開始做Text Request
    /// </summary>
    public static UnityWebRequest SendTextRequest (string uri) {
        return SendTextRequest (uri, null);
    }
                
    /// <summary>
    /// 取得下負的文字資料
    /// </summary>
    public static string GetText (UnityWebRequest request, string version) {
        if (IsWebRequestError (request)) {
            return null;
        }

        string text = request.downloadHandler.text;
                
        if (text != null) {
            if (!isCached (request.url, version)) {
                // The raw bytes go to the cache rather than the decoded string, so the cached file
                // matches what was downloaded.
                byte[] data = request.downloadHandler.data;
                if (data != null) {
                    WriteDataToCache (request.url, data, version);
                }
            }
        }
					
        return text;
    }
                
    /// <summary>
    /// 取得下負的文字資料
    /// </summary>
    public static string GetText (UnityWebRequest request) {
        return GetText (request, null);
    }
                
    /// <summary>
    /// 開始做貼圖下負的動作
    /// </summary>
    public static UnityWebRequest SendTextureRequest (string uri, string version) {
        if (isCached (uri, version)) {
            uri = ConvertHTTPUriToFileUri (uri, version);
        }

        // This uses the same cache redirect as the data path, but with a texture download handler.
        return UnityWebRequest.GetTexture (uri);
    }
                
    /// <summary>
    /// 開始做貼圖下負的動作
    /// </summary>
    public static UnityWebRequest SendTextureRequest (string uri) {
        return SendTextureRequest (uri, null);
    }

    /// <summary>
    /// 取得下負的貼圖
    /// </summary>
    public static Texture2D GetTexture (UnityWebRequest request, string version) {
        if (IsWebRequestError (request)) {
            return null;
        }
						
        // The texture comes from the handler, while the bytes written below are the undecoded
        // download.
        Texture2D texture = DownloadHandlerTexture.GetContent (request);

        if (texture != null) {
            if (!isCached (request.url, version)) {
                byte[] data = request.downloadHandler.data;
                if (data != null) {
                    WriteDataToCache (request.url, data, version);
                }
            }
        }

        return texture;
    }
                
    /// <summary>
    /// 取得下負的貼圖
    /// </summary>
    public static Texture2D GetTexture (UnityWebRequest request) {
        return GetTexture (request, null);
    }
                
    /// <summary>
    /// 開始做音樂的Request
    /// </summary>
    public static UnityWebRequest SendAudioClipRequest (string uri, AudioType audioType, string version) {
        if (isCached (uri, version)) {
            uri = ConvertHTTPUriToFileUri (uri, version);
        }

        // The caller's AudioType applies whether the source is remote or the cached file.
        return UnityWebRequest.GetAudioClip (uri, audioType);
    }
                
    /// <summary>
    /// 開始做音樂的Request
    /// </summary>
    public static UnityWebRequest SendAudioClipRequest (string uri, AudioType audioType) {
        return SendAudioClipRequest (uri, audioType, null);
    }
                
    /// <summary>
    /// 取得下負的音樂
    /// </summary>
    public static AudioClip GetAudioClip (UnityWebRequest request, string version) {
        if (IsWebRequestError (request)) {
            return null;
        }
						
        // Decoding happens before caching, and only a non-null clip leads to a write.
        AudioClip clip = DownloadHandlerAudioClip.GetContent (request);
                
        if (clip != null) {
            if (!isCached (request.url, version)) {
                byte [] data = request.downloadHandler.data;
                if (data != null) {
                    WriteDataToCache (request.url, data, version);
                }
            }
        }
                
        return clip;
    }
                
    /// <summary>
    /// 取得下負的音樂
    /// </summary>
    public static AudioClip GetAudioClip (UnityWebRequest request) {
        return GetAudioClip (request, null);
    }
}
