/*
 * Prices kit components from the dbo.tw_* tables and resolves order lines to product ids.
 * GetComponent may first sum the components' gross prices for the price column chosen by Cennik.
 * It then selects every component, either splitting the kit's Netto and Brutto in proportion to
 * those gross prices or taking list prices. SzukajSymbolu tries several lookups in turn: an ERP
 * id, an EAN, attribute-based searches and finally a plain symbol search. Each lookup uses the
 * shared Conn and Trans.
 */
namespace lormeVan.Set.Zamowienia.Zestaw
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using emo.SharedCode.webAPI.Order;
    using subiekt_api;

    internal class Subiekt : iZestaw
    {
        public object Conn { get; set; }

        public object Trans { get; set; }

        /// <summary>
        /// Pasted as a suffix onto column names, so the default 1 selects tc_CenaBrutto1 for the
        /// proportions while the fallback prices come from the 0 columns.
        /// </summary>
        public object Cennik { get; set; }
        public object UrlAPI { get; set; }

        public decimal Netto { get; set; }

        public decimal Brutto { get; set; }

        public object CennikText { get; set; }
        public bool BreakTheKitByPrice { get; set; }

        public string PoleLokalizacja { get; set; } = string.Empty;
        public string ErrMsg { get; set; } = string.Empty;
        public emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }

        public Subiekt()
        {
            this.BreakTheKitByPrice = false;
            this.Cennik = 1;
        }

        

        public List<ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu = null)
        {
            string sqlQuery = string.Empty;

            var sumaSkladnikow = decimal.Zero;

            // Without price splitting, sumaSkladnikow stays 0 and each component gets its
            // tc_CenaNetto0 or tc_CenaBrutto0 list price.
            if (this.BreakTheKitByPrice)
            {
                sqlQuery = string.Format("Select SUM(kpl_Liczba * tc_CenaBrutto{0}) from [dbo].[tw_Komplet] Inner JOIN dbo.tw__Towar on (kpl_IdSkladnik=tw_Id) Inner JOIN [dbo].[sl_StawkaVAT] on (vat_Id=tw_IdVatSp) Inner JOIN [dbo].[tw_Cena] on (tc_IdTowar=tw_Id) Where kpl_IdKomplet=@tw_Id", this.Cennik);
                using (var sqlcmdSUM = new SqlCommand(sqlQuery, (SqlConnection)this.Conn))
                {
                    sqlcmdSUM.Transaction = (SqlTransaction)this.Trans;
                    sqlcmdSUM.Parameters.Add("@tw_Id", SqlDbType.Int).Value = zestaw;

                    // An empty kit makes SUM return DBNull. Its empty string fails TryParse, and
                    // the sum stays 0.
                    var sumSkladnikow = sqlcmdSUM.ExecuteScalar();
                    if (sumSkladnikow != null)
                    {
                        decimal.TryParse(sumSkladnikow.ToString(), out sumaSkladnikow);
                    }
                }
            }


            var result = new List<ZestawProdukt>();
            // Here the share is rounded to 2 places, not 5: with a sum of 50 and component 2 × 10,
            // the share is 0.40 and Brutto 100 gives 0.40 × 100 / 2 = 20.00 a unit. Rows are
            // ordered by VAT rate.
            sqlQuery = string.Format(
            "Select " +
            " case when @sumaSkladnikow > 0 then  Round( Round((kpl_Liczba * tc_CenaBrutto{1}) / @sumaSkladnikow, 2) * @Netto / kpl_Liczba, 2)" +
            " else tc_CenaNetto0 end tc_CenaNetto0, " +
            " case when @sumaSkladnikow > 0 then  Round(Round((kpl_Liczba * tc_CenaBrutto{1}) / @sumaSkladnikow, 2) * @Brutto / kpl_Liczba, 2)" +
            " else tc_CenaBrutto0 end tc_CenaBrutto0, " +
            " kpl_Liczba , vat_Stawka, tw_Nazwa , {0} as tw_Symbol, vat_Nazwa, tw_JednMiarySprz as JM, ISNULL(tw_PodstKodKresk, '') as EAN " +
            " from [dbo].[tw_Komplet] " +
            " Inner JOIN dbo.tw__Towar on (kpl_IdSkladnik=tw_Id) " +
            " Inner JOIN [dbo].[sl_StawkaVAT] on (vat_Id=tw_IdVatSp) " +
            " Inner JOIN [dbo].[tw_Cena] on (tc_IdTowar=tw_Id) " +
            " Where kpl_IdKomplet=@tw_Id ORder by vat_Stawka", poCzymSzukacProduktu, this.Cennik);
            using (DataTable dt = new DataTable())
            {
                using (SqlCommand sqlcmd = new SqlCommand(sqlQuery, (SqlConnection)this.Conn))
                {
                    sqlcmd.Transaction = (SqlTransaction)this.Trans;
                    sqlcmd.Parameters.Add("@tw_Id", System.Data.SqlDbType.Int).Value = zestaw;
                    sqlcmd.Parameters.Add("@sumaSkladnikow", System.Data.SqlDbType.Decimal).Value = sumaSkladnikow;
                    sqlcmd.Parameters.Add("@Netto", System.Data.SqlDbType.Decimal).Value = this.Netto;
                    sqlcmd.Parameters.Add("@Brutto", System.Data.SqlDbType.Decimal).Value = this.Brutto;
                    sqlcmd.Parameters.Add("@Cennik", System.Data.SqlDbType.Int).Value = this.Cennik;

                    using (SqlDataAdapter sqlda = new SqlDataAdapter(sqlcmd))
                    {
                        sqlda.Fill(dt);
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            var ilosc = decimal.Zero;
                            decimal.TryParse(dataRow["kpl_Liczba"].ToString(), out ilosc);

                            var cenaNetto = decimal.Zero;
                            var cenaBrutto = decimal.Zero;
                            var vat = decimal.Zero;

                            decimal.TryParse(dataRow["tc_CenaNetto0"].ToString(), out cenaNetto);
                            decimal.TryParse(dataRow["tc_CenaBrutto0"].ToString(), out cenaBrutto);
                            decimal.TryParse(dataRow["vat_Stawka"].ToString(), out vat);

                            // vat_Stawka is a percentage here, so it is divided by 100; for
                            // example, 10.00 net at 23 gives 12.30 gross.
                            if (cenaBrutto == decimal.Zero)
                            {
                                cenaBrutto = Math.Round(cenaNetto * (decimal.One + vat/100), 2);
                            }

                            // VAT is passed on unchanged as a percentage, unlike the
                            // fraction-times-100 conversion on the ModelDanychContainer side.
                            result.Add(new ZestawProdukt { Ilosc = ilosc, CenaNetto = cenaNetto, CenaBrutto = cenaBrutto, VAT = vat, Symbol = dataRow["tw_Symbol"].ToString(), Nazwa = dataRow["tw_Nazwa"].ToString(), VATNazwa = dataRow["vat_Nazwa"].ToString(), EAN = dataRow["EAN"].ToString(),JM = dataRow["JM"].ToString() });
                        }
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Returns a product id, or 0 when nothing is found. czyCecha reports whether attribute
        /// data was present, and cechaSymbol the symbol taken from it. ErrMsg is set only when a
        /// custom-field name cannot be resolved.
        /// </summary>
        public int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            int idTow = 0;
            czyCecha = false;
            cechaSymbol = string.Empty;
            string cecha = string.Empty;
            string cecha2 = string.Empty;
            string wartoscCechy = string.Empty;
            string wartoscCechy2 = string.Empty;
            string nazwaCechy = string.Empty;
            string nazwaCechy2 = string.Empty;
            int cechaCheck = 0;
            int id = 0;

            // With SKU splitting on, a positive erpId is trusted directly, and no database lookup
            // is made.
            if (Ustawienia.rozbijSKU && itm.erpId > 0)
            {
                id = itm.erpId;
                return id;
            }


            // An EAN hit returns at once. A miss (id 0) falls through to the remaining searches.
            if (Ustawienia.szukajPoEAN && itm.EAN != string.Empty)
            {
                id = sys.znajdzTowarEAN(itm.EAN, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);

                if (id > 0)
                {
                    return id;
                }
            }


            // cechaCheck records the highest attribute pair that has both a name and a value: 1
            // for the first pair, 2 for the second.
            if (Ustawienia.CzyAtrybuty && itm.Atrybut != null)
            {
                var atrybut = itm.Atrybut;
                czyCecha = true;
                if (atrybut.Symbol != string.Empty)
                {
                    cechaSymbol = atrybut.Symbol;
                }
                else if (itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
                {
                    cechaSymbol = itm.Symbol;
                }

                // A stored attribute id is used only if that product exists, and then it takes
                // priority over every search below.
                if (atrybut.SubiektId > 0 && subiekt_api.pro.Produkt.IsExists(atrybut.SubiektId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans))
                {
                    id = atrybut.SubiektId;
                }

                if (atrybut.Nazwa != string.Empty && atrybut.Wartosc != string.Empty)
                {
                    cecha = string.Format("{0}:{1}", atrybut.Nazwa, atrybut.Wartosc);
                    cechaCheck = 1;
                    nazwaCechy = atrybut.Nazwa;
                    wartoscCechy = atrybut.Wartosc;
                }

                if (atrybut.Nazwa2 != string.Empty && atrybut.Wartosc2 != string.Empty)
                {
                    cecha2 = string.Format("{0}:{1}", atrybut.Nazwa2, atrybut.Wartosc2);
                    cechaCheck = 2;
                    wartoscCechy2 = atrybut.Wartosc2;
                    nazwaCechy2 = atrybut.Nazwa2;
                }
            }
            else if (Ustawienia.CzyAtrybutyModel && itm.Atrybut != null)
            {
                var atrybut = itm.Atrybut;
                czyCecha = true;
                if (atrybut.Symbol != string.Empty)
                {
                    cechaSymbol = atrybut.Symbol;
                }
            }

            var rozdzielTS = string.Empty;
            // Builds the base symbol prefix. For example, with separator "-", "ABC-RED" and "ABC"
            // both give "ABC-".
            if (Ustawienia.separatorAtrybutu != string.Empty && itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
            {
                string[] rozdzielTS1 = itm.Symbol.Split(new[] { Ustawienia.separatorAtrybutu }, System.StringSplitOptions.None);
                rozdzielTS = rozdzielTS1[0] + Ustawienia.separatorAtrybutu;
            }
            else if (Ustawienia.separatorAtrybutu != string.Empty)
            {
                rozdzielTS = itm.Symbol + Ustawienia.separatorAtrybutu;
            }

            // Precedence: a confirmed attribute id, then the model symbol, then the attribute
            // searches, then a plain symbol search.
            if (id > 0)
            {
                idTow = id;
            }
            else if (Ustawienia.CzyAtrybutyModel && !string.IsNullOrWhiteSpace(cechaSymbol))
            {
                string towarSym = cechaSymbol;
                idTow = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, towarSym, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
            }
            else if (Ustawienia.CzyAtrybuty)
            {
                if (cechaSymbol != string.Empty)
                {
                    idTow = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, cechaSymbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }

                // If the attribute symbol finds nothing, the search falls back to the base prefix
                // plus the attribute values, and finally to the full line symbol.
                if (idTow < 1)
                {
                    if (czyCecha && cechaCheck == 2)
                    {
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                        {
                            string pole = sys.znajdzPoleWlasne(nazwaCechy, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            string pole2 = sys.znajdzPoleWlasne(nazwaCechy2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            // Both custom-field names must resolve. Otherwise the method returns 0
                            // with ErrMsg set and does no search.
                            if (pole == string.Empty || pole2 == string.Empty)
                            {
                                this.ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                return 0;
                            }

                            idTow = sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, rozdzielTS, pole, wartoscCechy, pole2, wartoscCechy2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        }
                        else
                        {
                            idTow = sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, rozdzielTS, cecha, cecha2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        }
                    }
                    else if (czyCecha && cechaCheck == 1)
                    {
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                        {
                            string pole = sys.znajdzPoleWlasne(nazwaCechy, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            if (pole == string.Empty)
                            {
                                this.ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                return 0;
                            }

                            idTow = sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, rozdzielTS, pole, wartoscCechy, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        }
                        else
                        {
                            idTow = sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, rozdzielTS, cecha, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        }
                    }
                    else
                    {
                        idTow = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                    }
                }
            }
            else if (idTow < 1)
            {
                if (Ustawienia.poCzymSzykacProduktu != "tw_Symbol" && Ustawienia.Magazyn > 0)
                {
                    idTow = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, Ustawienia.Magazyn, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
                else
                {
                    idTow = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
            }


            return idTow;
        }

    }
}
