// Stand-in for Chilkat's Crypt2 (the Chilkat component library is not served here): base64 encode and decode.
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
            return Licence.toText(byteData, encoding);
        }

        public byte[] Decode(string str, string encoding)
        {
            return Licence.fromText(str, encoding);
        }
    }
}
