/*
 * Implements the RC4 stream cipher. Encrypt mixes the key into a 256-entry state, then XORs each
 * data byte with the next keystream byte. XOR with the same keystream undoes itself, so Decrypt
 * just calls Encrypt with the same key.
 */
using System.Text;

public static class RC4
{
	public const string CRYPT_KEY = "RC4_KEY_PLACEHOLDER";

    public static byte[] Encrypt(byte[] pwd, byte[] data)
    {
        int a, i, j, k, tmp;
        int[] keyBytes = new int[256];
        int[] sbox = new int[256];
        byte[] cipher = new byte[data.Length];

        for (i = 0; i < 256; i++)
        {
            // The key repeats to fill all 256 entries; for example, a 16-byte key is used 16 times
            // over. An empty key makes the modulo throw.
            keyBytes[i] = pwd[i % pwd.Length];
            sbox[i] = i;
        }
        for (i = j = 0; i < 256; i++)
        {
            j = (j + sbox[i] + keyBytes[i]) % 256;
            tmp = sbox[i];
            sbox[i] = sbox[j];
            sbox[j] = tmp;
        }
        for (a = j = i = 0; i < data.Length; i++)
        {
            a++;
            a %= 256;
            j += sbox[a];
            j %= 256;
            tmp = sbox[a];
            sbox[a] = sbox[j];
            sbox[j] = tmp;
            k = sbox[((sbox[a] + sbox[j]) % 256)];
            cipher[i] = (byte)(data[i] ^ k);
        }
        return cipher;
    }

    public static byte[] Decrypt(byte[] pwd, byte[] data)
    {
        return Encrypt(pwd, data);
    }

    public static byte[] Encrypt(string pwd, string data)
    {
        var bPwd = Encoding.UTF8.GetBytes(pwd);
        var bData = Encoding.UTF8.GetBytes(data);
        return Encrypt(bPwd, bData);
    }

    public static byte[] Decrypt(string pwd, string data)
    {
        return Encrypt(pwd, data);
    }
}
