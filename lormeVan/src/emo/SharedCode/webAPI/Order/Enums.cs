namespace emo.SharedCode.webAPI.Order
{
    /// <summary>
    /// Values are fixed document type codes; keep them in step with the copy in
    /// lormeVan.Set.Zamowienia.
    /// </summary>
    public enum TypeDocument{
        RW = 10,
        KP = 13,
        RemoveKP = 14
    }

    /// <summary>
    /// brutto is 0, so an unset value means gross prices.
    /// </summary>
    public enum TypCen{
        brutto = 0,
        netto = 1
    }
}
