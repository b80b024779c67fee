/*
 * Tests of the byte-level helpers. JZCrypt must round-trip text of a short length and a long,
 * compressible length, and it must reject altered, short or empty input. RC4 must match a known
 * output and decrypt back to the text. Converter's endian helpers must swap or keep bytes.
 */
using System;
using System.Linq;
using System.Text;
using LuaFramework;
using Xunit;

namespace Game.Tests
{
    public class CryptTests
    {
        [Theory]
        [InlineData(10)]
        [InlineData(5000)]
        public void JZCryptRoundTripsShortAndCompressedPayloads(int length)
        {
            // The repeating a-z text compresses well, so the 5000-character payload must seal
            // smaller than its input. The size check applies only above COMPRESS_SIZE.
            string text = string.Concat(Enumerable.Range(0, length).Select(i => (char)('a' + i % 26)));
            byte[] sealedBytes = JZCrypt.encode_utf8(text);
            Assert.Equal(text, JZCrypt.decode_utf8(sealedBytes));
            if (length > JZCrypt.COMPRESS_SIZE) Assert.True(sealedBytes.Length < length);
        }

        [Fact]
        public void JZCryptRejectsBrokenOrShortPayloads()
        {
            byte[] sealedBytes = JZCrypt.encode(Encoding.UTF8.GetBytes("hello world"));
            // The CRC field is in the first encrypted block: flipping a bit of the IV changes it.
            byte[] broken = (byte[])sealedBytes.Clone();
            // Byte 15 is changed, and decode must then give null rather than altered bytes.
            broken[15] ^= 0x01;
            Assert.Null(JZCrypt.decode(broken));
            // A bare 16-byte payload is rejected as well.
            Assert.Null(JZCrypt.decode(new byte[16]));
            // An empty input cannot be sealed: encode gives null.
            Assert.Null(JZCrypt.encode(new byte[0]));
            // decode_utf8 turns a failed decode into an empty string, not null.
            Assert.Equal(string.Empty, JZCrypt.decode_utf8(broken));
        }

        [Fact]
        public void RC4MatchesThePublishedVectorAndDecrypts()
        {
            // Encrypt takes the key and text as strings, while Decrypt takes the key as bytes. RC4
            // XORs one keystream both ways, so decrypting with the same key gives the text back.
            byte[] cipher = RC4.Encrypt("Key", "Plaintext");
            Assert.Equal("BBF316E8D940AF0AD3", Convert.ToHexString(cipher));
            Assert.Equal("Plaintext", Encoding.UTF8.GetString(RC4.Decrypt(Encoding.UTF8.GetBytes("Key"), cipher)));
        }

        [Fact]
        public void ConverterSwapsBytesForBigEndian()
        {
            // GetBigEndian reverses the byte order, for example 0x01020304 becomes 0x04030201. The
            // float and double forms return a value whose bytes, reversed, give back 1.5 and 2.5.
            Assert.Equal(0x04030201, Converter.GetBigEndian(0x01020304));
            Assert.Equal((ushort)0x0201, Converter.GetBigEndian((ushort)0x0102));
            Assert.Equal(0x0807060504030201L, Converter.GetBigEndian(0x0102030405060708L));
            Assert.Equal(1.5f, BitConverter.ToSingle(BitConverter.GetBytes(Converter.GetBigEndian(1.5f)).Reverse().ToArray(), 0));
            Assert.Equal(2.5, BitConverter.ToDouble(BitConverter.GetBytes(Converter.GetBigEndian(2.5)).Reverse().ToArray(), 0));
            // GetLittleEndian leaves the value as it is: 7u stays 7u.
            Assert.Equal(7u, Converter.GetLittleEndian(7u));
        }
    }
}
