// Stand-in for the obfuscator's string tables that the code calls by a short name inside its own namespace
// (Message.Strings.Get(n) in subiekt2sklep.Formatki.Sklep, Teksty.Pobierz(n) in subiekt2sklep.Formatki, Strings.Get(n) in calbetro.NEXO). They sit in the
// callers' namespaces so that those short names reach them and shadow nothing elsewhere.
// Each returns an opaque token made from its argument (see Protection.HiddenString); nothing is decoded.
using Protection;

namespace subiekt2sklep.Formatki.Sklep
{
    public static class Message
    {
        public static class Strings
        {
            public static string Get(int id)
            {
                return HiddenString.Token(id);
            }
        }
    }
}

namespace subiekt2sklep.Formatki
{
    public static class Teksty
    {
        public static string Pobierz(int id)
        {
            return HiddenString.Token(id);
        }
    }
}

namespace calbetro.NEXO
{
    public static class Strings
    {
        public static string Get(int id)
        {
            return HiddenString.Token(id);
        }
    }
}
