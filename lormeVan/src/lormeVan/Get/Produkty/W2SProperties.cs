/*
 * Settings holder reached through Properties.W2S; unset members stay false, 0 or null.
 */
namespace lormeVan.Get.Produkty
{
    public class W2SProperties
    {
		public string FiltrCena { get; set; }
		public string FiltrDostepnosc { get; set; }
		public bool MapujKategorieAsortymentowe { get; set; }
		public int MagDoSklepu { get; set; }
		public string JakieMagazyny { get; set; }
		public bool PrzeliczajOdBrutto { get; set; }
		/// <summary>
		/// FirmaId is an int here, while DaneAllegro keeps FirmaId as a string defaulting to "1".
		/// </summary>
		public int FirmaId { get; set; }
		public bool OpisW2S { get; set; }
	}
}
