using System.Text;

public static class RC4
{
	public const string CRYPT_KEY = "RC4_KEY_PLACEHOLDER";

    public static byte[] Encrypt(byte[] pwd, byte[] data)
    {
        int a, i, j, k, tmp;
        int[] box = new int[256];
        int[] cipherBy = new int[256];
        byte[] cipher = new byte[data.Length];

        for (i = 0; i < 256; i++)
        {
            box[i] = pwd[i % pwd.Length];
            cipherBy[i] = i;
        }
        for (i = j = 0; i < 256; i++)
        {
            j = (j + cipherBy[i] + box[i]) % 256;
            tmp = cipherBy[i];
            cipherBy[i] = cipherBy[j];
            cipherBy[j] = tmp;
        }
        for (a = j = i = 0; i < data.Length; i++)
        {
            a++;
            a %= 256;
            j += cipherBy[a];
            j %= 256;
            tmp = cipherBy[a];
            cipherBy[a] = cipherBy[j];
            cipherBy[j] = tmp;
            k = cipherBy[((cipherBy[a] + cipherBy[j]) % 256)];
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
