namespace bralaVik.web.ProduktyPomoc
{
    /// <summary>
    /// Picture row of a transfer (Contener.Images); EAN links it to a product or variant, "none"
    /// when it has none.
    /// </summary>
    public class Images
    {
        public string EAN { get; set; }
    }
}
