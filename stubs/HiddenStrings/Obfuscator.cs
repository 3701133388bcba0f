// Stand-in for the obfuscator's generated helper classes, under the namespaces and names the code calls them by.
// None decodes anything: each returns an opaque token made from its argument (see Protection.HiddenString).
using Protection;

namespace SG9KiyIbtdgGDf12qr
{
    /// <summary>Called as <c>SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(int)</c>.</summary>
    public static class z2jc63fLkugS1X8Q9N
    {
        public static string tE1kD1vbB(int id)
        {
            return HiddenString.Token(id);
        }
    }
}

namespace j3AmrhgkCleVTGdEwA
{
    /// <summary>Called as <c>j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS()</c>: the obfuscator's start-up hook, nothing to do here.</summary>
    public static class TKW1L3mlUyvXmg29jA
    {
        public static void NMHuE2wgS()
        {
        }
    }
}

namespace StringDecryptor
{
    /// <summary>Called as <c>StringDecryptor.z2jc63LZPl5kWWzdgo.z2jc63fLkugS1X8Q9(text, key[, key2])</c>.</summary>
    public static class z2jc63LZPl5kWWzdgo
    {
        public static string z2jc63fLkugS1X8Q9(string encoded, char key)
        {
            return HiddenString.Token(encoded);
        }

        public static string z2jc63fLkugS1X8Q9(string encoded, char key, char key2)
        {
            return HiddenString.Token(encoded);
        }
    }
}
