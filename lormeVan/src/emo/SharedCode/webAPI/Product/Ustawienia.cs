/*
 * Holds thresholds, connection text, price-level names, update flags and extra-field names as
 * plain properties. Strings start empty except MarginFromField and MarginMaxFromField, which start
 * as "0"; numbers start at 0 and flags at false.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class Ustawienia
    {
        public string ProductPrefix { get; set; } = string.Empty;
        public bool AllowPriceIncrease { get; set; }
        /// <summary>
        /// ComparePriceMin, CompareMarginMax and CompareMarginMin start at 0; nothing here checks
        /// that a minimum stays below its maximum.
        /// </summary>
        public decimal ComparePriceMin { get; set; } = 0;
        public decimal CompareMarginMax { get; set; } = 0;
        public decimal CompareMarginMin { get; set; } = 0;
        public bool CompareERPMargin { get; set; }
        public int IdProgramu { get; set; } = 0;
        public int IdUstawienia { get; set; } = 0;
        /// <summary>
        /// Plain text with no validation here; it defaults to empty.
        /// </summary>
        public string ConnString { get; set; } = string.Empty;
        public string BazaEmo { get; set; } = string.Empty;

        /// <summary>
        /// Compared as a string here; pomoc.CheckSymbol splits on the whole separator string, so
        /// it may be longer than one character.
        /// </summary>
        public string SeperatorAtrybutu { get; set; } = string.Empty;
        public string poCzymSzukacProduktu { get; set; } = string.Empty;

        public bool CzyAtrybut { get; set; }

        /// <summary>
        /// Each CzyAktualizowac flag is independent; nothing here makes the other flags depend on
        /// CzyAktualizowacProdukty.
        /// </summary>
        public bool CzyAktualizowacProdukty { get; set; }
        public bool CzyAktualizowacNazwa { get; set; }
        public bool CzyAktualizowacKrotkiOpis { get; set; }
        public bool CzyAktualizowacOpis { get; set; }
        public bool CzyAktualizowacCeny { get; set; }
        public bool MultiWarianty { get; set; }
        public bool ReplaceItemToSet { get; set; }
        public string PoziomCenowy { get; set; } = string.Empty;
        public string miejsceWystawienia { get; set; } = string.Empty;
        /// <summary>
        /// These levels start empty, while UpdProductPrice's same-named levels start as "0", so
        /// code that copies between them must handle both.
        /// </summary>
        public string PoziomCenyDetal { get; set; } = string.Empty;
        public string PoziomCenyHurt { get; set; } = string.Empty;
        public string Poziom3 { get; set; } = string.Empty;
        public string Poziom4 { get; set; } = string.Empty;
        public string Poziom5 { get; set; } = string.Empty;
        public string PoziomCenyPromo { get; set; } = string.Empty;
        public TypAktualizacji Typ { get; set; }

        public string poleNazwy { get; set; } = string.Empty;
        public bool produktJakoUsluga { get; set; }
        public bool wyszukajproduktEAN { get; set; }
        public bool CzyNowyAlgorymKategorii { get; set; }
        public int magazynPW { get; set; }
        /// <summary>
        /// All four start empty here, unlike Produkt.PoleDodatkowe1, which starts null.
        /// </summary>
        public string PoleDodatkowe1 { get; set; } = string.Empty;
        public string PoleDodatkowe2 { get; set; } = string.Empty;
        public string PoleDodatkowe3 { get; set; } = string.Empty;
        public string PoleDodatkowe4 { get; set; } = string.Empty;
        public bool AtrybutWartoscSymbol { get; set; }
        public string Lokalizacja { get; set; } = string.Empty;

        /// <summary>
        /// Stored as text starting at "0", not as numbers.
        /// </summary>
        public string MarginFromField { get; set; } = "0";
        public string MarginMaxFromField { get; set; } = "0";
        public bool UpdateA2S { get; set; }
    }
}
