/*
 * Mutable variant row with up to nine feature/value string pairs, prices, stock quantity,
 * identifiers and dimensions. It points to its product through three fields, the int Produkt, the
 * long IdRekordu and the string product_id; nothing here checks that they agree. There is no
 * constructor, so the feature and value strings, Symbol and EAN start null. ProductUrl, the
 * dimension strings and PoleDodatkowe1 start empty, and DimensionUnit starts as "m".
 */
namespace bralaVik.web.ProduktyPomoc
{
    public class Wariant
    {
        /// <summary>
        /// Plain int with no initializer, so it is 0 until set; it is narrower than the long
        /// Produkty.Id.
        /// </summary>
        public int Produkt
        {
            get;
            set;
        }


        public string ProductUrl
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// First of nine name/value pairs: pair n is Cechan with Wartoscn, and any pair not filled
        /// stays null.
        /// </summary>
        public string Cecha
        {
            get;
            set;
        }


        public string Wartosc
        {
            get;
            set;
        }


        public string Cecha2
        {
            get;
            set;
        }


        public string Wartosc2
        {
            get;
            set;
        }


        public string Cecha3
        {
            get;
            set;
        }


        public string Wartosc3
        {
            get;
            set;
        }


        public string Cecha4
        {
            get;
            set;
        }


        public string Wartosc4
        {
            get;
            set;
        }


        public string Cecha5
        {
            get;
            set;
        }


        public string Wartosc5
        {
            get;
            set;
        }


        public string Cecha6
        {
            get;
            set;
        }


        public string Wartosc6
        {
            get;
            set;
        }


        public string Cecha7
        {
            get;
            set;
        }


        public string Wartosc7
        {
            get;
            set;
        }


        public string Cecha8
        {
            get;
            set;
        }


        public string Wartosc8
        {
            get;
            set;
        }


        public string Cecha9
        {
            get;
            set;
        }


        public string Wartosc9
        {
            get;
            set;
        }


        /// <summary>
        /// Cena, Promo and Purchase are single decimals with no gross counterparts, unlike
        /// Produkty; each reads 0 when unset.
        /// </summary>
        public decimal Cena
        {
            get;
            set;
        }


        public decimal Promo
        {
            get;
            set;
        }


        public decimal Purchase
        {
            get;
            set;
        }


        public decimal Ilosc
        {
            get;
            set;
        }


        public string Symbol
        {
            get;
            set;
        }


        public string EAN
        {
            get;
            set;
        }


        /// <summary>
        /// Separate int from Produkt and IdRekordu, so assigning one never updates the others.
        /// </summary>
        public int Id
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


        public decimal Waga
        {
            get;
            set;
        }


        public string Szerokosc { get; set; } = "";


        public string Wysokosc { get; set; } = "";


        public string Dlugosc { get; set; } = "";


        /// <summary>
        /// Only one extra field exists here, against four on Produkty; it starts empty rather than
        /// null.
        /// </summary>
        public string PoleDodatkowe1
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Defaults to "m"; the dimension strings are not converted or checked against it.
        /// </summary>
        public string DimensionUnit { get; set; } = "m";

        /// <summary>Wiersz wariantu jest atrybutem produktu.</summary>
        public bool CzyAtrybut { get; set; }
        /// <summary>Id produktu (Produkty.Id), do którego należy wariant.</summary>
        public long IdRekordu { get; set; }
        /// <summary>Identyfikator produktu w sklepie (Produkty.PublicID).</summary>
        public string product_id { get; set; }
    }
}
