// Stand-in for the Chilkat component library (not served by any registry here).
// The licence check stays in force: UnlockComponent accepts no unlock code at all.
// It answers true only while Unlocked is set, and only a test's own call sets it.
namespace Chilkat
{
    public static class Licence
    {
        public static bool Unlocked = false;
    }
}
