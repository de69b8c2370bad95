/*
 * Encrypts and decrypts strings with Triple DES in ECB mode with PKCS7 padding, passing ciphertext
 * around as Base64. Both methods build the key the same way from SecurityKey, so a string decrypts
 * only with the same key text and the same useHashing flag that encrypted it.
 */
namespace OracleKutuphanem
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class _CryptoEngine
    {
        /// <summary>
        /// Read on every call, so changing it affects later calls. When hashing is off, its UTF-8
        /// bytes must be 16 or 24 long, or assigning the Triple DES key throws.
        /// </summary>
        public string SecurityKey { get; set; }
        public _CryptoEngine(string SecKey)
        {
            this.SecurityKey = SecKey;
        }

        public string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // MD5 always yields 16 bytes, a valid Triple DES key length whatever the length of
                // the key text.
                keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(this.SecurityKey));
                hashmd5.Clear();
            }
            else
            {
                keyArray = Encoding.UTF8.GetBytes(this.SecurityKey);
            }
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            // Pads to the 8-byte block. A 5-byte input gives 8 bytes, which is 12 Base64
            // characters. An 8-byte input gains a full padding block, giving 16 bytes and 24
            // characters. Failures here throw to the caller.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            string result = Convert.ToBase64String(resultArray, 0, resultArray.Length);
            return result;
        }

        public string Decrypt(string cipherString, bool useHashing, bool hatagoster)
        {
            string result;
            try
            {
                byte[] keyArray;
                // Any failure, such as invalid Base64, a wrong key or bad padding, leads to the
                // catch below and an empty result. An empty result also comes from decrypting an
                // encrypted empty string.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(this.SecurityKey));
                    hashmd5.Clear();
                }
                else
                {
                    keyArray = Encoding.UTF8.GetBytes(this.SecurityKey);
                }
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tdes.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                result = Encoding.UTF8.GetString(resultArray);
                return result;
            }
            catch (Exception exp)
            {
                if (hatagoster)
                {
                    // hatagoster only controls whether the user sees the error; the empty result
                    // is returned either way.
                    messageboxlarım.hata_mesaj(exp.Message, "Decrypt Hatası");
                }
                result = "";
            }
            return result;
        }
    }
}
