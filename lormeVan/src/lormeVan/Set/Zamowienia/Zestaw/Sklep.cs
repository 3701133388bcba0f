/*
 * Builds kit component lines from the products already carried in WithXML instead of reading a kit
 * card from the database. Zero net prices are filled from the first price row of a matching
 * product in dbo.tw__Towar, unless the product allows a zero price. Missing gross prices are
 * derived from the net price and VAT. The looked-up prices are written back onto the WithXML
 * products before being copied into the result. Conn and Trans are used only for that price
 * lookup. SzukajSymbolu is not supported.
 */
namespace lormeVan.Set.Zamowienia.Zestaw
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using emo.SharedCode.webAPI.Order;
    using subiekt_api;

    internal class Sklep : iZestaw
    {
        public object Cennik { get; set; }

        public decimal Netto { get; set; }

        public decimal Brutto { get; set; }

        public string PoleLokalizacja { get; set; } = string.Empty;
        public object UrlAPI { get; set; }
        public bool BreakTheKitByPrice { get; set; }

        public object Conn { get; set; }

        public object CennikText { get; set; }

        public object Trans { get; set; }
        public string ErrMsg { get; set; } = string.Empty;
        public emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }

        /// <summary>
        /// Only poCzymSzukacProduktu is used, as the column matched against the product symbol;
        /// zestaw and cenaKompletu play no part here.
        /// </summary>
        public List<ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu = null)
        {
            List<ZestawProdukt> result = new List<ZestawProdukt>();



            // WithXML and its Produkty must be set; each product yields exactly one result line,
            // in the same order.
            foreach (var p in this.WithXML.Produkty)
            {

                if (p.CenaNetto == Decimal.Zero)
                {
                    // AllowPriceZero must have a value here, since reading .Value on an empty
                    // nullable throws InvalidOperationException.
                    if (!p.AllowPriceZero.Value)
                    {
                        try
                        {
                            // TOP 1 picks a single price row. If nothing matches, the product
                            // keeps its zero prices.
                            var sqlQuery = string.Format("Select TOP 1 tc_CenaNetto0 , tc_CenaBrutto0 from dbo.tw__Towar Inner JOIN [dbo].[tw_Cena] on (tc_IdTowar=tw_Id) Where {0}=@tw_Symbol", poCzymSzukacProduktu);
                            using (DataTable dt = new DataTable())
                            {
                                using (SqlCommand sqlcmd = new SqlCommand(sqlQuery, (SqlConnection)this.Conn))
                                {
                                    sqlcmd.Transaction = (SqlTransaction)this.Trans;
                                    sqlcmd.Parameters.Add("@tw_Symbol", System.Data.SqlDbType.VarChar).Value = p.Symbol;
                                    using (SqlDataAdapter sqlda = new SqlDataAdapter(sqlcmd))
                                    {
                                        sqlda.Fill(dt);
                                        foreach (DataRow dataRow in dt.Rows)
                                        {
                                           
                                            var cenaNetto = decimal.Zero; 
                                            var cenaBrutto = decimal.Zero; 
                                            

                                            decimal.TryParse(dataRow["tc_CenaNetto0"].ToString(), out cenaNetto);
                                            decimal.TryParse(dataRow["tc_CenaBrutto0"].ToString(), out cenaBrutto);
                                           
                                            // This assigns onto the WithXML product itself, so the
                                            // order data seen by later code carries the looked-up
                                            // prices.
                                            p.CenaNetto = cenaNetto;
                                            p.CenaBrutto = cenaBrutto;
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // The message is kept in ErrMsg for the caller, and the exception is
                            // rethrown so that processing stops.
                            this.ErrMsg = ex.Message;
                            throw;
                        }
                    }
                }
                else if (p.CenaNetto > decimal.Zero && p.CenaBrutto == decimal.Zero)
                {
                    // Here p.VAT is a percentage; for example, 100.00 net at 23 gives 123.00
                    // gross.
                    p.CenaBrutto = Math.Round(p.CenaNetto * (decimal.One + (p.VAT/100)), 2);
                }


                // EAN and Lokalizacja are not copied, so those fields keep their defaults.
                result.Add(new ZestawProdukt
                {
                    CenaBrutto = p.CenaBrutto,
                    CenaNetto = p.CenaNetto,
                    Ilosc = p.Ilosc,
                    JM = p.JM,
                    Nazwa = p.Nazwa,
                    Symbol = p.Symbol,
                    VAT =p.VAT,
                    VATNazwa = p.VATNazwa
                });
            }

            return result;
        }

        public int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            throw new NotSupportedException();
        }

    }
}
