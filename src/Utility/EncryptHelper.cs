using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace General.Utility
{
    /// <summary>
    /// AES加解密（保存到配置文件中的账号、密码）；密钥为空时使用内置密钥
    /// </summary>
    public class EncryptHelper
    {
        private const string DefaultKey = "EleInvoicePrint.SoftCfg";

        public string AESEncrypt(string plainText, string key)
        {
            using (Aes aes = CreateAes(key))
            {
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(plainText);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        public string AESDecrypt(string cipherText, string key = null)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(string.IsNullOrEmpty(key) ? DefaultKey : key));
            }
            return aes;
        }
    }
}
