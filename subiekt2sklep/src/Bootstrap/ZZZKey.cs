namespace subiekt2sklep
{
    /// <summary>
    /// Nazwa i klucz licencji biblioteki operacji masowych EF (Z.EntityFramework.Extensions), rejestrowane
    /// na początku Program.Main. Klucza nie ma w kodzie: oba pola są puste.
    /// </summary>
    internal static class ZZZKey
    {
        internal static readonly string licenseName = string.Empty;
        internal static readonly string licenseKey = string.Empty;
    }
}
