// Stand-in for Chilkat's Crypt2 (the Chilkat component library is not served here): base64 encode and decode,
// the one encoding the callers ask for; null where that fails.
using System;

namespace Chilkat
{
    public class Crypt2
    {
        public bool UnlockComponent(string unlockCode)
        {
            return Licence.Unlocked;
        }

        public string Encode(byte[] byteData, string encoding)
        {
            if (byteData == null || !string.Equals(encoding, "base64", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return Convert.ToBase64String(byteData);
        }

        public byte[] Decode(string str, string encoding)
        {
            if (str == null || !string.Equals(encoding, "base64", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            try
            {
                return Convert.FromBase64String(str);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
