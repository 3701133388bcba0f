namespace bralaVik.web.ProduktyPomoc
{
    /// <summary>
    /// Picture row of a transfer (Contener.Images); EAN links it to a product or variant, "none"
    /// when it has none.
    /// </summary>
    public class Images
    {
        public string EAN { get; set; }
        /// <summary>Symbol produktu, do którego należy zdjęcie.</summary>
        public string Symbol { get; set; }
        /// <summary>Adres (ścieżka lub URL) zdjęcia; "_BASE64_", gdy obraz jest w Base64.</summary>
        public string Sciezka { get; set; }
        public string Base64 { get; set; }
        /// <summary>"Tak" dla zdjęcia domyślnego.</summary>
        public string Domyslne { get; set; }
        public long IdRekordu { get; set; }
        /// <summary>Identyfikator produktu w sklepie (Produkty.PublicID).</summary>
        public string id_product { get; set; }
    }
}
