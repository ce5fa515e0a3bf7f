/*
 * Decrypts a Base64 RSA ciphertext with a private key given as an XML key string, then turns the
 * plaintext bytes into text with the named encoding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace rsaHelper
{
    /// <summary>
    /// RSA解密（加密锁中的授权模板）
    /// </summary>
    public static class RSACrypt
    {
        /// <summary>
        /// 用XML格式的私钥解密Base64密文，按encodingName还原文本
        /// </summary>
        public static string decryptData(string cipherText, string privateKey, string encodingName)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(privateKey);
                // Passing false selects PKCS#1 v1.5 padding instead of OAEP.
                byte[] plain = rsa.Decrypt(Convert.FromBase64String(cipherText), false);
                return Encoding.GetEncoding(encodingName).GetString(plain);
            }
        }
    }
}
