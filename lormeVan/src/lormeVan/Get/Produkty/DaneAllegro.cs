/*
 * Holds a product symbol, a SKU list and the Auctions rows together with settings whose numeric
 * and id defaults the constructor presets; the other strings and bools start as null or false.
 */
using System.Collections.Generic;

namespace lormeVan.Get.Produkty
{
    public class DaneAllegro
    {
        public string SymbolProduktu { get; set; }
        public string EmoStan { get; set; }

        /// <summary>
        /// SKUs and Auctions start as empty lists, so Add and foreach work at once, though their
        /// setters can still replace them with null.
        /// </summary>
        public List<string> SKUs { get; set; } = new List<string>();

        public bool AddNewProduct { get; set; }

        public string ProduktSuffix { get; set; }
        public bool CzyPromocje { get; set; }


        public string Stan { get; set; }
        public string NazwaProduktu { get; set; }
        public int IdUstawienia { get; set; }
        public int TrybPracy { get; set; }
        public string FirmaId { get; set; }
        public string MagazynId { get; set; }
        public bool CzyKatAsortymentowa { get; set; }

        public int KategoriaDoZaczytania { get; set; }

        public int WybranaAukcja { get; set; }

        public List<AllegroViewModel> Auctions { get; set; } = new List<AllegroViewModel>();

        /// <summary>
        /// MagazynId and FirmaId default to the strings "0" and "1", not to numbers.
        /// </summary>
        public DaneAllegro()
        {
            WybranaAukcja = 0;
            TrybPracy = 1;
            IdUstawienia = 1;
            CzyKatAsortymentowa = false;
            MagazynId = "0";
            FirmaId = "1";
            KategoriaDoZaczytania = 0;
        }
    }
}
