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

/// <summary>
/// Called as <c>new EventMessage(table, key).GetEventMessage(n)</c> / <c>GetMessage(n)</c> /
/// <c>GetMessageShort()</c> (003 sklep_zam): the obfuscator's table of event-log and dialog texts.
/// Each returns an opaque token made from the table name and the number; nothing is decoded.
/// </summary>
public class EventMessage
{
    private readonly string tabela;

    public EventMessage(string tabela, string klucz)
    {
        this.tabela = tabela ?? string.Empty;
    }

    public string GetEventMessage(int id)
    {
        return HiddenString.Token(tabela) + "." + HiddenString.Token(id);
    }

    public string GetMessage(int id)
    {
        return HiddenString.Token(tabela) + "." + HiddenString.Token(id);
    }

    public string GetMessageShort()
    {
        return HiddenString.Token(tabela);
    }
}

/// <summary>
/// Called as <c>Access.DecryptText("encoded" + suffix)</c> (subiekt2sklep Form1.BSWDocs): the obfuscator's decryptor of
/// encoded texts. Returns the encoded text itself as its token; nothing is decrypted.
/// </summary>
public static class Access
{
    public static string DecryptText(string encoded)
    {
        return HiddenString.Token(encoded);
    }
}
