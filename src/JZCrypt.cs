using System;
using System.Text;
using System.Security.Cryptography;

using Ionic.Zlib;
using System.IO;
using DamienG.Security.Cryptography;

//ＡＥＳ加密
public static class JZCrypt
{
    /// <summary>
    /// Wire format is [16-byte random IV][AES-CBC of a 32-byte ASCII header plus payload]. The
    /// header reads "ok,&lt;compressed 0|1&gt;,&lt;payload length&gt;,&lt;CRC32 of uncompressed
    /// data&gt;", padded with spaces. AES accepts only 16, 24 or 32 key bytes, so the UTF-8 length
    /// of this key must be one of those.
    /// </summary>
    public const string CRYPT_KEY = "REPLACE_ME_16CHR";
    /// <summary>
    /// Payloads longer than this are zlib-compressed before encryption. It is also the chunk size
    /// used when inflating.
    /// </summary>
    public const int COMPRESS_SIZE = 4096;

    // encode payload with ascii or utf8 characters to bytes stream
    public static byte[] encode_utf8(string plainData)
    {
        byte[] plainBytes = UTF8Encoding.UTF8.GetBytes(plainData);
        return encode(plainBytes);
    }

    // encode game package into bytes stream
    public static byte[] encode(byte[] plainData)
    {
        // Empty input yields null rather than a frame, so callers must handle a null result.
        if (plainData.Length == 0) return null;

        // calculate crc32 of package buffer
        uint crc = Crc32.Compute(plainData);
        bool isCompress = false;

        // The CRC was taken before compression, so decode checks it against the inflated bytes.
        if (plainData.Length > COMPRESS_SIZE) {
            // compress package buffer
            plainData = compressData(plainData);
            isCompress = true;
        }
            
        // fill-out 32 bytes params buffer
        StringBuilder filloutBuilder = new StringBuilder(32, 32);
        filloutBuilder.Append("ok,");
        filloutBuilder.Append(isCompress ? 1 : 0);
        filloutBuilder.Append(',');
        filloutBuilder.Append(plainData.Length);
        filloutBuilder.Append(',');
        filloutBuilder.Append(crc);
        for (int i = filloutBuilder.Length; i < 32; ++i)
            filloutBuilder.Append(' ');

        // param bytes
        string filloutString = filloutBuilder.ToString();
        byte[] filloutBytes = Encoding.ASCII.GetBytes(filloutString);

        // generate aes initialize vector params by 16 bytes random
        byte[] aesIVBytes = new byte[16];
        // A fresh random IV per message; it goes ahead of the ciphertext so decode can read it
        // back.
        RandomNumberGenerator rd = RandomNumberGenerator.Create();
        rd.GetBytes(aesIVBytes);

        // creat aes instance 
        AesManaged aes = new AesManaged();
        aes.Key = UTF8Encoding.UTF8.GetBytes(CRYPT_KEY);
        aes.IV = aesIVBytes;
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;

        // aes source bytes params buffer append to payload buffer
        byte[] sourceBytes = new byte[filloutBytes.Length + plainData.Length];
        filloutBytes.CopyTo(sourceBytes, 0);
        plainData.CopyTo(sourceBytes, filloutBytes.Length);

        // create encryptor
        ICryptoTransform encryptor = aes.CreateEncryptor();
        // PKCS7 always adds 1 to 16 bytes. A 100-byte payload makes 132 bytes, padded to 144,
        // which gives a 160-byte result with the IV.
        byte[] cryptBytes = encryptor.TransformFinalBlock(sourceBytes, 0, sourceBytes.Length);

        // crypted package preceded with plain vector params buffer
        byte[] aesStreamBytes = new byte[aesIVBytes.Length + cryptBytes.Length];
        aesIVBytes.CopyTo(aesStreamBytes,0);
        cryptBytes.CopyTo(aesStreamBytes, aesIVBytes.Length);

        return aesStreamBytes;
    }

    // decode payload and convert to utf8 chars
    public static string decode_utf8(byte[] cryptData) {

        byte[] plainData = decode(cryptData);

        if (plainData != null) {
            return UTF8Encoding.UTF8.GetString(plainData);
        }

        return string.Empty;
    }

    // decode crypted bytes to payload
    public static byte[] decode(byte[] cryptData)
    {
        // At least one ciphertext block must follow the 16-byte IV.
        if (cryptData.Length <= 16) return null;

        // copy params bytes
        byte[] aesIVBytes = new byte[16];
        Array.Copy(cryptData, 0, aesIVBytes, 0, aesIVBytes.Length);

        // creat aes instance 
        AesManaged aes = new AesManaged();
        aes.Key = UTF8Encoding.UTF8.GetBytes(CRYPT_KEY);
        aes.IV = aesIVBytes;
        aes.Mode = CipherMode.CBC;
        // The trailing PKCS7 bytes stay in the output and are cut off by the header's length
        // field. In this mode the ciphertext length must be a multiple of 16, or
        // TransformFinalBlock throws.
        aes.Padding = PaddingMode.None;

        // create decryptor handle
        ICryptoTransform decryptor = aes.CreateDecryptor();
        byte[] sourceBytes = decryptor.TransformFinalBlock(cryptData, aesIVBytes.Length, cryptData.Length - aesIVBytes.Length);

        // 32 bytes params fill out
        if (sourceBytes.Length < 32) return null;
        string filloutString = Encoding.ASCII.GetString(sourceBytes, 0, 32);
        string[] filloutParams = filloutString.Split(',');
        if (filloutParams.Length < 4) return null;

        bool isMatch = filloutParams[0] == "ok";
        bool isCompress = filloutParams[1] == "1";
        int streamSize;
        uint lastCrc;
        // The CRC field still carries the space padding, and uint.TryParse's default style accepts
        // trailing whitespace.
        if (!int.TryParse(filloutParams[2], out streamSize) || !uint.TryParse(filloutParams[3], out lastCrc)) return null;

        // match params buffer with source buffer size
        if (!isMatch || streamSize < 0 || sourceBytes.Length - filloutString.Length < streamSize) return null;

        // copy params removed buffer from source buffer
        byte[] plainBytes = new byte[streamSize];
        // The length check above keeps this copy inside the decrypted buffer; the bytes after it
        // are padding.
        Array.Copy(sourceBytes, filloutString.Length, plainBytes, 0, streamSize);
        if (isCompress) {
            // decompress data
            plainBytes = decompressData(plainBytes);
        }
            
        // check crc
        uint currentCrc = Crc32.Compute(plainBytes);
        // Any mismatch, including a wrong key whose output still parses, yields null.
        if (lastCrc != currentCrc) return null;

        return plainBytes;
    }

    // compress data in stream buffer
    public static byte[] compressData(byte[] data) {

        MemoryStream memstream = new MemoryStream();

        ZlibStream zipStream = new ZlibStream(memstream, CompressionMode.Compress);
        zipStream.Write(data, 0, data.Length);
        // Close must come before ToArray because it writes the zlib trailer. ToArray still works
        // on the closed MemoryStream.
        zipStream.Close();

        return memstream.ToArray();
    }

    // decompress data in stream buffer
    public static byte[] decompressData(byte[] data) {
        MemoryStream sourceStream = new MemoryStream(data);

        ZlibStream zipStream = new ZlibStream(sourceStream, CompressionMode.Decompress);

        MemoryStream tempStream = new MemoryStream();
        byte[] buffer = new byte[COMPRESS_SIZE];
        int readCount = 0;
        // Inflate in COMPRESS_SIZE chunks until Read returns 0.
        while ((readCount = zipStream.Read(buffer, 0, buffer.Length)) > 0)
        {
            tempStream.Write(buffer, 0, readCount);
        }
        zipStream.Close();

        return tempStream.ToArray();
    }
}
