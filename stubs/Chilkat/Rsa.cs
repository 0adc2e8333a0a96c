// Stand-in for Chilkat's Rsa (the Chilkat component library is not served here): RSA with PKCS#1 v1.5 padding,
// keys in .NET's XML form, text longer than one RSA block split into blocks. Like the callers, it encrypts with
// the public key and decrypts with the private one; it answers null for the other way round.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Chilkat
{
    public class Rsa
    {
        private RSA key = RSA.Create();

        public string EncodingMode { get; set; } = "base64";

        public string Charset { get; set; } = "utf-8";

        /// <summary>
        /// The unlock code is ignored; Licence.Unlocked decides, unlike Chilkat, which checks the
        /// code.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            return Licence.Unlocked;
        }

        public bool ImportPublicKey(string keyStr)
        {
            return importKey(keyStr);
        }

        public bool ImportPrivateKey(string keyStr)
        {
            return importKey(keyStr);
        }

        public string EncryptStringENC(string str, bool bUsePrivateKey)
        {
            // bUsePrivateKey true gives null here, unlike Chilkat, which encrypts with the private
            // key then.
            if (str == null || bUsePrivateKey)
            {
                return null;
            }
            try
            {
                byte[] plain = Encoding.GetEncoding(Charset).GetBytes(str);
                int blockSize = key.KeySize / 8 - 11;
                MemoryStream encrypted = new MemoryStream();
                for (int offset = 0; offset < plain.Length; offset += blockSize)
                {
                    byte[] block = new byte[Math.Min(blockSize, plain.Length - offset)];
                    Array.Copy(plain, offset, block, 0, block.Length);
                    encrypted.Write(key.Encrypt(block, RSAEncryptionPadding.Pkcs1));
                }
                return new Crypt2().Encode(encrypted.ToArray(), EncodingMode);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string DecryptStringENC(string str, bool bUsePrivateKey)
        {
            byte[] encrypted = new Crypt2().Decode(str, EncodingMode);
            int blockSize = key.KeySize / 8;
            // bUsePrivateKey false gives null here, unlike Chilkat, which decrypts with the public
            // key then.
            if (encrypted == null || !bUsePrivateKey || encrypted.Length % blockSize != 0)
            {
                return null;
            }
            try
            {
                MemoryStream plain = new MemoryStream();
                for (int offset = 0; offset < encrypted.Length; offset += blockSize)
                {
                    plain.Write(key.Decrypt(encrypted.AsSpan(offset, blockSize).ToArray(), RSAEncryptionPadding.Pkcs1));
                }
                return Encoding.GetEncoding(Charset).GetString(plain.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool importKey(string keyStr)
        {
            try
            {
                key.FromXmlString(keyStr);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
