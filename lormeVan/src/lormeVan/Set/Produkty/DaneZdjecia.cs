/*
 * Carries one product image in memory: its raw bytes, file name, type, size and a checksum value.
 * Flags mark the default image and the removal of all photos.
 */
namespace lormeVan.Set.Produkty
{
    public class DaneZdjecia
    {
        #region Właściwości
        /// <summary>
        /// Rozmiar zdjęcia (w kilobajtach)
        /// </summary>
        public int Rozmiar { get; set; }
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        public string Nazwa { get; set; }
        public string Typ { get; set; }
        public bool Domyslne { get; set; }
        public byte[] Zdjecie { get; set; }
        public int CRC { get; set; }
        public bool RemoveAllPhotos { get; set; }
        #endregion
    }
}
