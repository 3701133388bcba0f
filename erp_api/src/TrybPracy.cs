namespace erp_api
{
    /// <summary>
    /// Tells an action selector which operation to run on a document.
    /// </summary>
    public enum TrybPracy
    {
        /// <summary>
        /// Dodaj dokument
        /// </summary>
        Dodaj,
        /// <summary>
        /// Zmień dokument
        /// </summary>
        Zmien,
        /// <summary>
        /// Usuń dokument
        /// </summary>
        Usun,
        Dodawanie = Dodaj,
        EdycjaPelna = Zmien
    }
}
