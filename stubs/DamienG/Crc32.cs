// Stand-in for DamienG.Security.Cryptography.Crc32, handing on to System.IO.Hashing's CRC-32.
namespace DamienG.Security.Cryptography
{
    public static class Crc32
    {
        public static uint Compute(byte[] buffer) { return System.IO.Hashing.Crc32.HashToUInt32(buffer); }
    }
}
