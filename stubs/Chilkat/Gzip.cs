// Stand-in for Chilkat's Gzip (the Chilkat component library is not served here): inflates encoded raw-deflate data to text.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Chilkat
{
    public class Gzip
    {
        static Gzip()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// The unlock code is ignored here and Licence.Unlocked decides, unlike Chilkat, which
        /// checks the code given.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            return Licence.Unlocked;
        }

        public string InflateStringENC(string inStr, string charset, string encoding)
        {
            byte[] compressed = new Crypt2().Decode(inStr, encoding);
            if (compressed == null)
            {
                return null;
            }
            try
            {
                MemoryStream inflated = new MemoryStream();
                using (DeflateStream deflate = new DeflateStream(new MemoryStream(compressed), CompressionMode.Decompress))
                {
                    deflate.CopyTo(inflated);
                }
                return Encoding.GetEncoding(charset).GetString(inflated.ToArray());
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
