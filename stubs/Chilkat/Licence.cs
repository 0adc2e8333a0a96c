// Stand-in for the Chilkat component library (not served by any registry here).
// The licence check stays in force: UnlockComponent accepts no unlock code at all.
// It answers true only while Unlocked is set, and only a test's own call sets it.
namespace Chilkat
{
    public static class Licence
    {
        public static bool Unlocked = false;

        // Base64 text and bytes, the one encoding the callers ask for; null where that fails.
        internal static string toText(byte[] bytes, string encoding)
        {
            if (bytes == null || !string.Equals(encoding, "base64", System.StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return System.Convert.ToBase64String(bytes);
        }

        internal static byte[] fromText(string text, string encoding)
        {
            if (text == null || !string.Equals(encoding, "base64", System.StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            try
            {
                return System.Convert.FromBase64String(text);
            }
            catch (System.FormatException)
            {
                return null;
            }
        }
    }
}
