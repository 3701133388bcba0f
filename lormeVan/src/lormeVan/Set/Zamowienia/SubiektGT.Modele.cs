/*
 * Declares nested classes of SubiektGT that only carry data: a base type holding a set id, an
 * empty type derived from it, a per-set total, a private product-and-quantity line, two wide row
 * shapes and a row of Magazyn, Stan and Rezerwacja. None has methods, constructors or shared
 * state. Each holds auto-properties that keep their defaults (0, null or DateTime.MinValue) until
 * other code sets them, so no call order applies.
 */
using InsERT;
using System;

namespace lormeVan.Set.Zamowienia
{
    using static emo.SharedCode.webAPI.Order.Dokumenty;
    using subiekt_api.kontr;
    using bralaVik;
    using bralaVik.web;
    using subiekt_api.dok;
    using System.Data.SqlClient;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    public partial class SubiektGT : IZamowienia, IDisposable
    {
        #region Klasa wewnętrzna
        /// <summary>
        /// Towar do aktualizacji stanu (przyjęcia lub wydania)
        /// </summary>
        public partial class TowarDoRW
        {
            /// <summary>
            /// Id zestawu z LinieZestaw
            /// </summary>
            public long Komplet { get; set; }
        }

        /// <summary>
        /// Towar do aktualizacji stanu (przyjęcia)
        /// </summary>
        public class TowarDoPW : TowarDoRW
        { }

        #region Suma składników

        /// <summary>
        /// Pairs one Komplet set id with a single decimal Suma; Suma stays 0 until something
        /// assigns it.
        /// </summary>
        public class SumaSkladnikow
        {
            /// <summary>
            /// Id zestawu z LinieZestaw
            /// </summary>
            public long Komplet { get; set; }

            public decimal Suma { get; set; }
        }

        #endregion

        /// <summary>
        /// Private, so only code inside SubiektGT can use it; Ilosc is decimal, so fractional
        /// quantities fit.
        /// </summary>
        private class KompletLinia
        {
            public long Produkt { get; set; }
            public decimal Ilosc { get; set; }
        }

        #endregion

        #region Klasy podglądów

        /// <summary>
        /// Nothing here computes Narastajaco from przychod and rozchod; all three are independent
        /// setters, so whoever fills the row keeps them consistent.
        /// </summary>
        public class TwRuch
        {
            public int dok_id { get; set; }
            public DateTime mr_data { get; set; }
            public string dok_nrpelny { get; set; }
            public string dok_han { get; set; }
            public string adrh_nazwa { get; set; }
            public decimal przychod { get; set; }
            public decimal rozchod { get; set; }
            public decimal Narastajaco { get; set; }
            public decimal ob_CenaNetto { get; set; }
            public decimal ob_CenaBrutto { get; set; }
            public decimal ob_CenaMag { get; set; }
            public decimal ob_WartMag { get; set; }
            public int mr_id { get; set; }
            public string ob_NumerSeryjny { get; set; }
            public string ob_Opis { get; set; }
        }

        /// <summary>
        /// Discounted and PrzedRabatem prices sit side by side, but none is derived from Rabat or
        /// from another property. Note dok_Id here versus dok_id in TwRuch.
        /// </summary>
        public class TwSprzedaz
        {
            public int dok_Id { get; set; }
            public DateTime dok_DataWyst { get; set; }
            public string dok_NrPelny { get; set; }
            public string Nazwa { get; set; }
            public decimal dok_IloscMag { get; set; }
            public decimal CenaNetto { get; set; }
            public decimal Cena { get; set; }
            public decimal WartoscNetto { get; set; }
            public decimal Wartosc { get; set; }
            public string kat_Nazwa { get; set; }
            public string adrh_Nazwa { get; set; }
            public string NrPelnyFSd { get; set; }
            public decimal Rabat { get; set; }
            public decimal CenaNettoPrzedRabatem { get; set; }
            public decimal CenaPrzedRabatem { get; set; }
            public decimal WartoscNettoPrzedRabatem { get; set; }
            public decimal WartoscBruttoPrzedRabatem { get; set; }
        }
        #endregion

        /// <summary>
        /// Magazyn is an int id while Stan and Rezerwacja are decimals, each set independently.
        /// </summary>
        public class ProductRotation
        {
            public int Magazyn { get; set; }
            public decimal Stan { get; set; }
            public decimal Rezerwacja { get; set; }
        }
    }
}
