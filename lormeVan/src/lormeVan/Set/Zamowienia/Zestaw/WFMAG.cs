/*
 * Splits a WF-MAG kit article into its component order lines and implements iZestaw. GetComponent
 * runs one query: it starts from the article's default variant, joins its definition rows to the
 * component articles and their units, and turns each row into a ZestawProdukt with quantity, net
 * and gross price, VAT rate, name, unit and EAN. The caller must set Conn and Trans to the open
 * SqlConnection and SqlTransaction before calling, because both are cast when used. The column
 * aliases match the ones in the Subiekt query, so the row mapping reads the same keys.
 */
namespace lormeVan.Set.Zamowienia.Zestaw
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using emo.SharedCode.webAPI.Order;

    /// <summary>
    /// Kit splitter for the WF-MAG database. It reads the components of the default variant
    /// (DOMYSLNY = 1) of the article.
    /// </summary>
    internal class WFMAG : iZestaw
    {
        public object Cennik { get; set; }

        public decimal Netto { get; set; }
        public object UrlAPI { get; set; }

        public decimal Brutto { get; set; }
        
        public bool BreakTheKitByPrice { get; set; }
        /// <summary>
        /// Must hold a SqlConnection. GetComponent casts it directly, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public object Conn { get; set; }
        /// <summary>
        /// Cast to SqlTransaction and assigned to the command. Null runs the query without a
        /// transaction.
        /// </summary>
        public object Trans { get; set; }
        public object CennikText { get; set; }
        public emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }

        /// <summary>
        /// poCzymSzukacProduktu is formatted in as the SQL expression for tw_Symbol, so it must
        /// name a column reachable from these joins, such as an ARTYKUL column. The list comes back
        /// empty when the article has no default variant or no definition rows, because every join
        /// is inner.
        /// </summary>
        public List<ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu = null)
        {
            


            var result = new List<ZestawProdukt>();
            // Prices are the purchase price raised by the minimum markup. Example: net purchase
            // 100 with MIN_NARZUT 20 gives 120. If the rate is not in STAWKA_VAT, the VAT name
            // falls back to "23%". A missing barcode gives an empty EAN.
            var sqlQuery = string.Format(
            "Select D.ILOSC as kpl_Liczba, ARTYKUL.VAT_SPRZEDAZY as vat_Stawka, {0} as tw_Symbol, ARTYKUL.NAZWA as tw_Nazwa,  " +
            "ARTYKUL.CENA_ZAKUPU_NETTO  * ( 1 + ARTYKUL.MIN_NARZUT / 100) as tc_CenaNetto0, ARTYKUL.CENA_ZAKUPU_BRUTTO  * ( 1 + ARTYKUL.MIN_NARZUT / 100) as tc_CenaBrutto0, " +
            "ISNULL((Select TOP 1 V.NAZWA from STAWKA_VAT V Where V.STAWKA = ARTYKUL.VAT_SPRZEDAZY), '23%') as vat_Nazwa, JM.SKROT as JM, ISNULL(ARTYKUL.KOD_KRESKOWY, '') as EAN  from PRODUKT_WARIANT W " +
            " Inner JOIN DEFINICJA_PRODUKTU D on(W.ID_ARTYKULU= D.ID_ARTYKULU and W.ID_WARIANTU= D.ID_WARIANTU) " +
            " Inner JOIN ARTYKUL on (ARTYKUL.ID_ARTYKULU = D.ID_Skladnika) " +
            " INNER JOIN JEDNOSTKA JM on(JM.ID_JEDNOSTKI = ARTYKUL.ID_JEDNOSTKI) " +
            " Where W.ID_ARTYKULU = @tw_Id and W.DOMYSLNY = 1", poCzymSzukacProduktu);
            using (DataTable dt = new DataTable())
            {
                using (SqlCommand sqlcmd = new SqlCommand(sqlQuery, (SqlConnection)this.Conn))
                {
                    sqlcmd.Transaction = (SqlTransaction)this.Trans;
                    // zestaw is matched against the article id, not a separate kit id.
                    sqlcmd.Parameters.Add("@tw_Id", System.Data.SqlDbType.Int).Value = zestaw;

                    using (SqlDataAdapter sqlda = new SqlDataAdapter(sqlcmd))
                    {
                        // Components that lack a unit in JEDNOSTKA are dropped by the inner join
                        // and do not appear in the result.
                        sqlda.Fill(dt);
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            // A quantity that fails to parse, such as DBNull rendered as an empty
                            // string, stays 0.
                            var ilosc = decimal.Zero;
                            decimal.TryParse(dataRow["kpl_Liczba"].ToString(), out ilosc);

                            var cenaNetto = decimal.Zero; 
                            var cenaBrutto = decimal.Zero; 
                            var vat = decimal.Zero; 

                            decimal.TryParse(dataRow["tc_CenaNetto0"].ToString(), out cenaNetto);
                            decimal.TryParse(dataRow["tc_CenaBrutto0"].ToString(), out cenaBrutto);
                            decimal.TryParse(dataRow["vat_Stawka"].ToString(), out vat);

                            // The purchase gross may be zero. In that case gross is derived from
                            // the marked-up net and the VAT percentage.
                            if (cenaBrutto == decimal.Zero)
                            {
                                // VAT_SPRZEDAZY is treated as a percentage here. Example:
                                // marked-up net 120 with rate 23 gives 120 * 1.23 = 147.60.
                                cenaBrutto = Math.Round(cenaNetto * (decimal.One + vat/100), 2);
                            }

                            // Lokalizacja is not filled, so it keeps the ZestawProdukt default.
                            result.Add(new ZestawProdukt 
                            { 
                                Ilosc = ilosc, 
                                CenaNetto = cenaNetto, 
                                CenaBrutto = cenaBrutto, 
                                VAT = vat, 
                                Symbol = dataRow["tw_Symbol"].ToString(), 
                                Nazwa = dataRow["tw_Nazwa"].ToString(), 
                                VATNazwa = dataRow["vat_Nazwa"].ToString(),
                                JM = dataRow["JM"].ToString(),
                                EAN = dataRow["EAN"].ToString()
                            });
                        }
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// This splitter offers no symbol lookup, and any call throws NotSupportedException.
        /// </summary>
        public int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            throw new NotSupportedException();
        }
        public string PoleLokalizacja { get; set; } = string.Empty;
        public string ErrMsg { get; set; } = string.Empty;



    }
}
