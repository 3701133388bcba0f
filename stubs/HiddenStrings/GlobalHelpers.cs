// Stand-in for the obfuscator's string helpers that the code calls without a namespace
// (StringTable.Get, StringDecoder.Decode, ProtectedStrings.Get): global namespace, so that every caller finds them.
// Each returns an opaque token made from its argument (see Protection.HiddenString); nothing is decoded.
using Protection;

/// <summary>Called as <c>StringDecoder.Decode(n)</c>.</summary>
public static class StringDecoder
{
    public static string Decode(int id)
    {
        return HiddenString.Token(id);
    }
}

/// <summary>Called as <c>ProtectedStrings.Get(n)</c>.</summary>
public static class ProtectedStrings
{
    public static string Get(int id)
    {
        return HiddenString.Token(id);
    }
}

/// <summary>Called as <c>StringTable.Get(n)</c>, with or without <c>using Protection;</c>.</summary>
public static class StringTable
{
    public static string Get(int id)
    {
        return HiddenString.Token(id);
    }
}
