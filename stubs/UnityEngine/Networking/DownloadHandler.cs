// Stand-in for UnityEngine.Networking's download and upload handlers (Unity is not available here).
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text { get { return data == null ? null : Encoding.UTF8.GetString(data); } }

        internal void ReceiveBody(byte[] body) { data = body; }

        // Takes the finished body; returns an error message when the content cannot be used.
        internal virtual string Receive(byte[] body) { data = body; return null; }

        // A handler that can answer without a download returns the bytes here.
        internal virtual byte[] FromCache() { return null; }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D _texture;

        internal override string Receive(byte[] body)
        {
            base.Receive(body);
            _texture = Texture2D.FromImage(body);
            return _texture == null ? "Failed to decode the image" : null;
        }

        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?._texture; }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string _url;
        AudioClip _clip;

        internal DownloadHandlerAudioClip(string url) { _url = url; }

        internal override string Receive(byte[] body)
        {
            base.Receive(body);
            // The clip only carries the raw body and a name taken from the URL path's file name,
            // with no decoding, so this handler never reports an error, whereas Unity decodes the
            // data into audio.
            _clip = new AudioClip { name = Path.GetFileNameWithoutExtension(new Uri(_url).AbsolutePath), bytes = body };
            return null;
        }

        public static AudioClip GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAudioClip)?._clip; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string _url;
        readonly Hash128? _hash;
        readonly uint _crc;
        AssetBundle _bundle;

        internal DownloadHandlerAssetBundle(string url, Hash128? hash, uint crc) { _url = url; _hash = hash; _crc = crc; }

        internal override byte[] FromCache()
        {
            return _hash.HasValue && Caching.IsVersionCached(_url, _hash.Value) ? File.ReadAllBytes(Caching.PathOf(_url, _hash.Value)) : null;
        }

        internal override string Receive(byte[] body)
        {
            base.Receive(body);
            if (_crc != 0 && System.IO.Hashing.Crc32.HashToUInt32(body) != _crc)
                return "CRC Mismatch. Provided " + _crc + ", calculated " + System.IO.Hashing.Crc32.HashToUInt32(body) + " from data.";
            _bundle = AssetBundle.FromBytes(body);
            if (_bundle == null) return "The data is not an AssetBundle";
            if (_hash.HasValue) Caching.Store(_url, _hash.Value, body);
            return null;
        }

        public static AssetBundle GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerAssetBundle)?._bundle; }
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
