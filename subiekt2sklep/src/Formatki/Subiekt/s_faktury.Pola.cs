/*
 * Gives document rows extra property names: the first seven properties alias other members of
 * Documents, and the rest hold filter values of their own.
 */
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_faktury : RadForm
    {
        /// <summary>
        /// Kolumny dokumentu czytane przez wczytywanie i eksport pod innymi nazwami niż w wyniku
        /// zapytania, oraz kolumny filtrów (pozycje, magazyn, blokady, typ paragonu).
        /// </summary>
        public partial class Documents
        {
            /// <summary>
            /// Each alias reads and writes the same storage as its target, so setting Id = 12 also
            /// makes dok_Id 12.
            /// </summary>
            public int Id { get => dok_Id; set => dok_Id = value; }
            public int? dok_OrderID { get => ErpOrderId; set => ErpOrderId = value; }
            public long? dok_ShopOrderID { get => ShopOrderId; set => ShopOrderId = value; }
            public int IdMagazynu { get => dok_MagId; set => dok_MagId = value; }
            public int MagTyp { get => dok_Typ; set => dok_Typ = value; }
            public string PaymentMethod { get => fp_Nazwa; set => fp_Nazwa = value; }
            public string GUID { get => ShopOrderGUID; set => ShopOrderGUID = value; }
            /// <summary>
            /// From here on, each property has its own storage, with no link to the aliased
            /// members.
            /// </summary>
            public int Numer { get; set; }
            public int? dok_Uwagi { get; set; }
            public int Pozycje { get; set; }
            public int? IdMagazynuMagTyp { get; set; }
            public int? IdMagazynuMagNumer { get; set; }
            public int? MagNumer { get; set; }
            public int lz_ParagonTyp { get; set; }
            public int Wyslane { get; set; }
            public string TypKod { get; set; }
            public bool Blokada { get; set; }
            public bool EksportBlokada { get; set; }
        }
    }
}
