/*
 * Mutable product record with no behaviour beyond its constructor. The constructor sets Eksport to
 * true and zeroes the numbers. It gives every string a non-null value except Kategoria to
 * Kategoria5, PKWIU and PublicID, which stay null until set. The dimension strings, URL and
 * Lokalizacja already start empty through their initializers. Net, gross, wholesale, promo and
 * purchase prices sit side by side, and nothing here derives one from another.
 */
using System;

namespace bralaVik.web.ProduktyPomoc
{
    public class Produkty
    {
        public bool Eksport
        {
            get;
            set;
        }


        public long Id
        {
            get;
            set;
        }


        public string Symbol
        {
            get;
            set;
        }


        public string Nazwa
        {
            get;
            set;
        }


        /// <summary>
        /// Starts as an empty string rather than null, unlike most properties, which get their
        /// values in the constructor.
        /// </summary>
        public string ProductUrl { get; set; } = string.Empty;


        public string Producent
        {
            get;
            set;
        }


        public string Dostawca
        {
            get;
            set;
        }


        public decimal CenaNetto
        {
            get;
            set;
        }


        public decimal CenaBrutto
        {
            get;
            set;
        }


        public decimal CenaHurtBrutto
        {
            get;
            set;
        }


        public decimal CenaPromoBrutto
        {
            get;
            set;
        }


        public decimal CenaHurt
        {
            get;
            set;
        }


        public decimal CenaPromo
        {
            get;
            set;
        }


        public decimal CenaZakup
        {
            get;
            set;
        }


        public decimal Ilosc
        {
            get;
            set;
        }


        public decimal StawkaVAT
        {
            get;
            set;
        }


        public decimal Waga
        {
            get;
            set;
        }


        /// <summary>
        /// Dimensions are kept as text, not numbers, so no numeric check or unit conversion happens
        /// here; each starts empty.
        /// </summary>
        public string Szerokosc { get; set; } = "";


        public string Wysokosc { get; set; } = "";


        public string Dlugosc { get; set; } = "";


        /// <summary>
        /// Defaults to "m"; nothing in this class reads it or rescales the dimension strings when
        /// it changes.
        /// </summary>
        public string DimensionUnit { get; set; } = "m";


        /// <summary>
        /// Kategoria through Kategoria5 have no initializer, and the constructor skips them, so all
        /// five are null on a new object and readers must allow for that.
        /// </summary>
        public string Kategoria
        {
            get;
            set;
        }


        public string Kategoria2
        {
            get;
            set;
        }


        public string Kategoria3
        {
            get;
            set;
        }


        public string Kategoria4
        {
            get;
            set;
        }


        public string Kategoria5
        {
            get;
            set;
        }


        public string Opis
        {
            get;
            set;
        }


        public string KrotkiOpis
        {
            get;
            set;
        }


        public string JM
        {
            get;
            set;
        }


        public string EAN
        {
            get;
            set;
        }


        public string Symbol_dostawca
        {
            get;
            set;
        }


        /// <summary>
        /// Like the category fields, PKWIU is left null by the constructor.
        /// </summary>
        public string PKWIU
        {
            get;
            set;
        }


        public bool Sparowany
        {
            get;
            set;
        }


        public int SymbolzSubiektGT
        {
            get;
            set;
        }


        /// <summary>
        /// Nullable with no initializer and not touched by the constructor, so a new product has no
        /// edit date.
        /// </summary>
        public DateTime? EditDate
        {
            get;
            set;
        }


        public string Notes
        {
            get;
            set;
        }


        public string PoleDodatkowe1
        {
            get;
            set;
        }


        public string PoleDodatkowe2
        {
            get;
            set;
        }


        public string PoleDodatkowe3
        {
            get;
            set;
        }


        public string PoleDodatkowe4
        {
            get;
            set;
        }


        public string StanDostepnosci
        {
            get;
            set;
        }


        /// <summary>
        /// Held as a string, not a bool, and starts empty, so an unset value is "" rather than
        /// false.
        /// </summary>
        public string Aktywny
        {
            get;
            set;
        }


        /// <summary>
        /// No initializer and not set in the constructor, so it starts false.
        /// </summary>
        public bool IsBundle
        {
            get;
            set;
        }


        public string Lokalizacja
        {
            get;
            set;
        } = "";


        /// <summary>
        /// The explicit zero and default(decimal) assignments repeat what the runtime already
        /// gives. The values that differ from the type defaults are Eksport true, JM "szt." and
        /// Producent "-".
        /// </summary>
        public Produkty()
        {
            SymbolzSubiektGT = 0;
            Sparowany = false;
            Eksport = true;
            Id = 0L;
            Notes = string.Empty;
            PoleDodatkowe4 = string.Empty;
            PoleDodatkowe3 = string.Empty;
            PoleDodatkowe2 = string.Empty;
            PoleDodatkowe1 = string.Empty;
            Symbol = string.Empty;
            Nazwa = string.Empty;
            Opis = string.Empty;
            KrotkiOpis = string.Empty;
            Symbol_dostawca = string.Empty;
            // JM and Producent get non-empty defaults, so code that reads them on a fresh object
            // sees "szt." and "-" rather than "".
            JM = "szt.";
            EAN = string.Empty;
            Producent = "-";
            Dostawca = string.Empty;
            Aktywny = string.Empty;
            StanDostepnosci = string.Empty;
            Waga = default(decimal);
            CenaZakup = default(decimal);
            CenaPromo = default(decimal);
            CenaNetto = default(decimal);
            CenaHurt = default(decimal);
            CenaPromoBrutto = default(decimal);
            CenaHurtBrutto = default(decimal);
            CenaBrutto = default(decimal);
            Ilosc = default(decimal);
        }

        /// <summary>Identyfikator produktu w sklepie.</summary>
        public string PublicID { get; set; }
        /// <summary>Produkt główny kombinacji PrestaShop (nie jest eksportowany jako osobny produkt).</summary>
        public bool PrestaShopRootProd { get; set; }
    }
}
