/*
 * Wraps Chilkat's Gzip, Rsa and Crypt2 objects. Each method unlocks its component through
 * ChilkatUnlocker first and returns null if unlocking fails. generateKeyPair inflates the
 * unlocker's stored key strings into a KeyPair. encode and decode run RSA over UTF-8 text with
 * base64 ciphertext, and encodeLogo and decodeLogo convert bytes to and from base64 text.
 */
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
            Gzip gzip = new Gzip();
            bool success;
            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            success = unlocker.unlockComponent(gzip);
            if (!success)
            {
                return null;
            }
            KeyPair keyPair = new KeyPair();
            // Both key strings arrive as base64 gzip data; inflating decodes the base64,
            // decompresses it and reads the result as windows-1252 text.
            keyPair.privateKey = gzip.InflateStringENC(unlocker.privateKey(), "windows-1252", "base64");
            keyPair.publicKey = gzip.InflateStringENC(unlocker.publicKey(), "windows-1252", "base64");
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
            Rsa publicKeyRsa = new Rsa();

            ChilkatUnlocker.Chilkatunlocker unlocker = new ChilkatUnlocker.Chilkatunlocker();
            bool success;
            success = unlocker.unlockComponent(publicKeyRsa);
            if (!success)
            {
                return null;
            }

            // With base64 as the encoding mode, the ciphertext returned below is a base64 string
            // that fits in text files and in ClientCode.
            publicKeyRsa.EncodingMode = "base64";
            publicKeyRsa.ImportPublicKey(sPublicKey);

            // false makes Chilkat encrypt with the imported public key; decode passes true to
            // decrypt with the private one.
            bool usePrivateKey = false;
            publicKeyRsa.Charset = "utf-8";
            return publicKeyRsa.EncryptStringENC(sData, usePrivateKey);
        }

        /// <summary>
        /// decode a string
        /// </summary>
        /// <param name="sEncodedData">the encoded string to be decoded</param>
        /// <param name="privateKey">private key</param>
        public string decode(String sEncodedData, String privateKey)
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

            // The input must be base64, the same encoding mode encode uses for its output.
            privateKeyRsa.EncodingMode = "base64";
            privateKeyRsa.ImportPrivateKey(privateKey);

            bool usePrivateKey = true;
            // The charset must match encode's utf-8, or non-ASCII text such as accented names
            // would not come back unchanged.
            privateKeyRsa.Charset = "utf-8";
            return privateKeyRsa.DecryptStringENC(sEncodedData, usePrivateKey);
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

            // Base64 encoding only, with no encryption involved.
            return encoderDecoder.Encode(bytes, "base64");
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

            // Returns the raw bytes from base64 text; ProductCodeService loads them as a Bitmap.
            return encoderDecoder.Decode(encode, "base64");
            
        }
    }
}
