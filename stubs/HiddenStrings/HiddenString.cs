// Stand-in for the obfuscator's hidden-string runtime (the string tables it compiled into the program).
// The hidden texts are not here and nothing is decoded: every helper returns an opaque token made from
// its own argument (the number as text, or the encoded text itself).
using System.Globalization;

namespace Protection
{
    public static class HiddenString
    {
        /// <summary>Token for a string hidden under a number: the number as text.</summary>
        public static string Token(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Token for a string hidden as encoded text: the encoded text itself.</summary>
        public static string Token(string encoded)
        {
            return encoded ?? string.Empty;
        }

        /// <summary>Called without qualifier as <c>Tu("icZ8")</c>; callers bring it in with <c>using static Protection.HiddenString;</c>.</summary>
        public static string Tu(string encoded)
        {
            return Token(encoded);
        }
    }
}
