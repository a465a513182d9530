using System;
using System.Security.Cryptography;
using System.Text;

namespace ImportSetting.Common
{
    public class RSACryption
    {
        public string AESEncrypt(string encryptString, string key)
        {
            using (var aes = Aes.Create())
            {
                // The key must be 16, 24 or 32 UTF-8 bytes, or setting it throws.
                aes.Key = Encoding.UTF8.GetBytes(key);
                return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(encryptString), PaddingMode.PKCS7));
            }
        }
    }
}
