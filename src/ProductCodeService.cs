/*
 * Gives callers one entry point for product codes. encode hands off to ProductCodeCodec. decode
 * decrypts a key string, or the first line of a key file, and then tries to rebuild the logo image
 * from the product code's logo text. Logo bytes are converted to and from text through
 * RSAUtilities.
 */
using System;
using System.Xml.Schema;
using System.IO;
using System.Drawing;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// This class is to interact with users (eg: developers)
    /// </summary>
    public class ProductCodeService
    {
        /// <summary>
        /// decode the productCode
        /// </summary>
        /// <param name="encoded">encoded infomation data</param>
        public ProductCode decode(string encoded)
        {
            ProductCodeCodec productCodec = new ProductCodeCodec();
            ProductCode productCode = productCodec.decode(encoded);
            try
            {
                // Logo text is base64-decoded, wrapped in a stream and loaded as a Bitmap. Any
                // failure is swallowed, including a null product code from a failed decode, so the
                // result may be null or lack an image.
                productCode.imageLogo = new Bitmap(showImage(decodeLogo(productCode.logo)));
            }
            catch (Exception)
            {
                
            }
            return productCode;
        }

        public ProductCode decodeFromLicenseKeyFile(string filepath)
        {
            FileWriter fileWriter = new FileWriter();

            // Only the first line of the file is read, so the encoded key must sit on one line.
            string encoded = fileWriter.readFileText(filepath);
            return decode(encoded);
        }

        /// <summary>
        /// view a picture
        /// </summary>
        public Stream showImage(byte[] image)
        {
            // The stream is built over the caller's array, so writes through it change that array.
            MemoryStream imageStream = new MemoryStream(image,true);
            imageStream.Write(image, 0, image.Length);
           
           return imageStream;
        }

        /// <summary>
        /// get encode information
        /// </summary>
        public string getLicenseKeyFromFile(string filepath)
        {
            FileWriter fileWriter = new FileWriter();
            
            return fileWriter.readFileText(filepath);
        }

        public ClientCode encode(ProductCode productCode)
        {
            ProductCodeCodec productCodec = new ProductCodeCodec();
            return productCodec.encode(productCode);
        }
  
  
        public string encodeLogo(Byte[] bytes)
        {
            RSAUtilities rsa = new RSAUtilities();
            // Plain base64 text via Chilkat's Crypt2; decodeLogo reverses it.
            return rsa.encodeLogo(bytes);
        }

        public byte[] decodeLogo(string encode)
        {
            RSAUtilities rsa = new RSAUtilities();
            return rsa.decodeLogo(encode);
        }
    }
}
