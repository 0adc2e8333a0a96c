/*
 * Turns a ProductCode into an encrypted ClientCode and back. Encoding serializes with toString and
 * RSA-encrypts the XML with the public key. Decoding decrypts with the private key and rebuilds
 * the object through fromXML. The overloads without a KeyPair take their pair from
 * RSAUtilities.generateKeyPair.
 */
namespace DllProductCodeGenerator
{
    /// <summary>
    /// Module supports to encode and decode product code 
    /// </summary>
    class ProductCodeCodec
    {
        public ClientCode encode(ProductCode productCode, KeyPair keyPair)
        {
            if (productCode == null||keyPair == null)
            {
                return null;
            }
            ClientCode clientCode = new ClientCode();
            
            RSAUtilities rsa= new RSAUtilities();         
            // The XML string is encrypted whole, and a null result from RSAUtilities is stored as
            // is in the ClientCode.
            clientCode.encodedProductCode= rsa.encode(productCode.toString(), keyPair.publicKey);
            return clientCode;
        }

        public ProductCode decode(string encoded, KeyPair keyPair)
        {
            if (keyPair == null)
            {
                return null;
            }
            
            RSAUtilities rsa = new RSAUtilities();
            // A null from the decryption reaches fromXML, which returns null for it.
            string decodedProductCode = rsa.decode(encoded, keyPair.privateKey);
            ProductCode productCode = ProductCode.fromXML(decodedProductCode);
            return productCode;
        }
        
        public ProductCode decode(string encoded)
        {
            RSAUtilities rsa = new RSAUtilities();
            // Uses the private key of the pair from generateKeyPair, the same source the
            // one-argument encode draws its public key from.
            KeyPair keyPair = rsa.generateKeyPair();
            string decodedProductCode = rsa.decode(encoded, keyPair.privateKey);
            ProductCode productCode = ProductCode.fromXML(decodedProductCode);
            return productCode;
        }

        public ClientCode encode(ProductCode productCode)
        {
            if (productCode == null )
            {
                return null;
            }
            RSAUtilities rsa = new RSAUtilities();
            KeyPair keyPair = rsa.generateKeyPair();
            
            ClientCode clientCode = new ClientCode();
            // Encrypts with the public key of the pair from generateKeyPair; decode(string) needs
            // that pair's private key to read the result.
            clientCode.encodedProductCode = rsa.encode(productCode.toString(), keyPair.publicKey);
            return clientCode;
        }

    }
}
