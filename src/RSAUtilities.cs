using System;
using Chilkat;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// Module supports to generate and manage Key
    /// </summary>
    class RSAUtilities
    {
        /// <summary>
        /// mothord create key pairs 
        /// </summary>
        public KeyPair generateKeyPair()
        {
            Gzip platformChecker = new Gzip();
            bool success;
            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            success = unlocker.unlockComponent(platformChecker);
            if (!success)
            {
                return null;
            }
            KeyPair keyPair = new KeyPair();
            keyPair.privateKey = platformChecker.InflateStringENC(unlocker.privateKey(), "windows-1252", "base64");
            keyPair.publicKey = platformChecker.InflateStringENC(unlocker.publicKey(), "windows-1252", "base64");
            return keyPair;
        }

        /// <summary>
        /// encode a String by a key.
        /// </summary>
        /// <param name="sData">string to be encoded</param>
        /// <param name="sPublicKey">public key</param>
        public string encode(String sData, String sPublicKey)
        {
            //encryption
            Rsa publickKeyRsa = new Rsa();

            ChilkatUnlocker.Chilkatunlocker unclocker = new ChilkatUnlocker.Chilkatunlocker();
            bool success;
            success = unclocker.unlockComponent(publickKeyRsa);
            if (!success)
            {
                return null;
            }

            publickKeyRsa.EncodingMode = "base64";
            publickKeyRsa.ImportPublicKey(sPublicKey);

            bool test = false;
            string data = "";
            publickKeyRsa.Charset = "utf-8";
            data = publickKeyRsa.EncryptStringENC(sData, test);
            return data;
        }

        /// <summary>
        /// decode a string
        /// </summary>
        /// <param name="sEnCodedData">the encoded string to be decoded</param>
        /// <param name="privateKey">private key</param>
        public string decode(String sEnCodedData, String privateKey)
        {
            //decryption
            Rsa privateKeyRsa = new Rsa();

            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            bool success;
            success = unlocker.unlockComponent(privateKeyRsa);
            if (!success)
            {
                return null;
            }

            privateKeyRsa.EncodingMode = "base64";
            privateKeyRsa.ImportPrivateKey(privateKey);

            bool test = true;
            string data = "";
            privateKeyRsa.Charset = "utf-8";
            data = privateKeyRsa.DecryptStringENC(sEnCodedData, test);
            return data;
        }

        public string encodeLogo(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            Crypt2 encoderDecoder = new Crypt2();

            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            bool success;
            success = unlocker.unlockComponent(encoderDecoder);
            if (!success)
            {
                return null;
            }

            string strEncoded = encoderDecoder.Encode(bytes, "base64");

            return strEncoded;
        }

        public byte[] decodeLogo(string encode)
        {
           
            Crypt2 encoderDecoder = new Crypt2();

            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            bool success;
            success = unlocker.unlockComponent(encoderDecoder);
            if (!success)
            {
                return null;
            }

            byte[] byteDecoded = encoderDecoder.Decode(encode, "base64");

            return byteDecoded;
            
        }
    }
}
