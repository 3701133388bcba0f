namespace emoToolKit.objekty
{
    /// <summary>Kody programów w usłudze licencji (wersje, instalatory, aktualizacje bazy).</summary>
    public enum tLicencje
    {
        Web = 2
    }
}
