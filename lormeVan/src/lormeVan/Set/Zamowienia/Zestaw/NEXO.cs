/*
 * Expands a kit held in the ModelDanychContainer schema into priced component lines. GetComponent
 * may first run a SUM query: over component gross list prices when BreakTheKitByPrice is set, or
 * over the kit rows' own Cena values when a kit price is passed. It then runs one large join that
 * prices each component and maps every returned row to a ZestawProdukt. Every command, including
 * the catalog checks made through FillDT, runs on the connection and transaction held in Conn and
 * Trans, so both must be set first. SzukajSymbolu is not supported.
 */
namespace lormeVan.Set.Zamowienia.Zestaw
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using emo.SharedCode.webAPI.Order;
    using subiekt_api;

    internal class NEXO : iZestaw
    {

        /// <summary>
        /// Cast to SqlConnection on every command, so it must be an open SqlConnection and Trans a
        /// matching SqlTransaction before GetComponent runs.
        /// </summary>
        public object Conn { get; set; }

        public object Trans { get; set; }

        public object UrlAPI { get; set; }

        public object Cennik { get; set; }

        /// <summary>
        /// Netto and Brutto are kit totals that get spread over the components, but only when the
        /// gross-price sum comes out above zero.
        /// </summary>
        public decimal Netto { get; set; }

        public decimal Brutto { get; set; }

        public object CennikText { get; set; }
        public bool BreakTheKitByPrice { get; set; }
        /// <summary>
        /// Pasted as-is into the select list as the Lokalizacja column, so it must be a valid SQL
        /// expression, which may use the p or pa aliases of the optional joins.
        /// </summary>
        public string PoleLokalizacja { get; set; } = string.Empty;
        public string ErrMsg { get; set; } = string.Empty;

        public emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }

        public NEXO()
        {
            this.BreakTheKitByPrice = false;
            this.Cennik = 100000;
        }


        public List<ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu = null)
        {
            // Either "0" or an empty value falls back to a.Symbol. The chosen value is inserted as
            // a column expression and returned as tw_Symbol.
            if (poCzymSzukacProduktu == "0" || string.IsNullOrEmpty(poCzymSzukacProduktu))
            {
                poCzymSzukacProduktu = "a.Symbol";
            }

            var sqlGetSum = string.Empty;
            var sumaSkladnikow = decimal.Zero;
            var cenaPakietu = decimal.Zero;
            // Chooses the pricing mode: with price splitting on, sumaSkladnikow is loaded;
            // otherwise only the kit-price path can apply.
            if (this.BreakTheKitByPrice)
            {
                // Sums quantity times gross price of each component in active price lists at the
                // @Cennik level, and becomes the denominator of each component's share.
                sqlGetSum = "Select SUM(k.Ilosc * cena.CenaBrutto) from [ModelDanychContainer].[SkladnikiKompletu] k INNER JOIN [ModelDanychContainer].[PozycjeCennika] cena on (cena.[Asortyment_Id]= k.Skladnik_Id) INNER JOIN [ModelDanychContainer].[Cenniki] cenniki on (cenniki.Status=1 and cenniki.Id = cena.Cennik_Id and cenniki.PoziomCen_Id = @Cennik) Where k.Komplet_Id = @tw_Id";

                using (var sqlcmdSUM = new SqlCommand(sqlGetSum, (SqlConnection)this.Conn))
                {
                    sqlcmdSUM.Transaction = (SqlTransaction)this.Trans;
                    sqlcmdSUM.Parameters.Add("@tw_Id", SqlDbType.Int).Value = zestaw;
                    sqlcmdSUM.Parameters.Add("@Cennik", SqlDbType.Int).Value = this.Cennik;

                    sumaSkladnikow = 0;
                    // With no matching rows SUM yields DBNull, whose ToString is empty, so
                    // TryParse leaves sumaSkladnikow at 0 and the query falls back to
                    // CenaEwidencyjna.
                    var sumSkladnikow = sqlcmdSUM.ExecuteScalar();
                    if (sumSkladnikow != null)
                    {
                        decimal.TryParse(sumSkladnikow.ToString(), out sumaSkladnikow);
                    }
                }
            }
            else
            {
                if (cenaKompletu != null)
                {
                    // Here each k.Cena is read as a percentage share of the kit price, so the
                    // shares should total 100.
                    sqlGetSum = "Select SUM(k.Cena * k.Ilosc) from [ModelDanychContainer].[SkladnikiKompletu] k Where k.Komplet_Id = @tw_Id";

                    using (var sqlcmdSUM = new SqlCommand(sqlGetSum, (SqlConnection)this.Conn))
                    {
                        sqlcmdSUM.Transaction = (SqlTransaction)this.Trans;
                        sqlcmdSUM.Parameters.Add("@tw_Id", SqlDbType.Int).Value = zestaw;

                        cenaPakietu = 0;
                        var cenPakietu = sqlcmdSUM.ExecuteScalar();
                        if (cenPakietu != null)
                        {
                            decimal.TryParse(cenPakietu.ToString(), out cenaPakietu);
                        }
                    }
                }

                // The caller's kit price is kept only when the shares total exactly 100; for
                // example, 40 × 1 + 30 × 2 = 100 keeps it, while 95 clears it. When price
                // splitting is on, cenaPakietu stays 0, so the kit price is always dropped.
                if (cenaPakietu != 100)
                {
                    cenaKompletu = null;
                }
            }

            var WhereCennik = string.Empty;
            // The Tytul condition goes into the cenniki join through placeholder {1}.
            if (this.CennikText != null && !string.IsNullOrEmpty(this.CennikText.ToString()))
            {
                WhereCennik = " and cenniki.Tytul=@CennikTytul ";
            }

            // The default is an SQL empty-string literal, so the Lokalizacja column exists even
            // when no location field is set.
            var lokalizacja = "'' ";
            var leftJoinProperty = string.Empty;
            if (!string.IsNullOrEmpty(this.PoleLokalizacja))
            {
                lokalizacja = this.PoleLokalizacja;
                var jestPoleWlasne = false;
                var jestPoleWlasneAdv = false;

                // The row count is used as an existence test. Any count above zero enables the
                // matching LEFT JOIN. If FillDT fails, its table has no rows and the join is left
                // out.
                var dtPolaWlasne = this.FillDT("wlasne", "SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment'");
                var ile = 0;
                foreach (DataRow row in dtPolaWlasne.Rows)
                {
                    int.TryParse(row["Ile"].ToString(), out ile);
                    if (ile > 0)
                    {
                        jestPoleWlasne = true;
                    }
                }

                var dtPolaWlasneAdv = this.FillDT("wlasne", "SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment_Adv'");
                ile = 0;
                foreach (DataRow row in dtPolaWlasneAdv.Rows)
                {
                    int.TryParse(row["Ile"].ToString(), out ile);
                    if (ile > 0)
                    {
                        jestPoleWlasneAdv = true;
                    }
                }

                // Both joins can be present at once. The second is appended so that either alias
                // can be used in PoleLokalizacja.
                leftJoinProperty = string.Empty;
                if (jestPoleWlasne)
                {
                    leftJoinProperty = "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id) ";
                }

                if (jestPoleWlasneAdv)
                {
                    leftJoinProperty += "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv pa on (pa.Id=a.Id) ";
                }
            }

            // Example with Brutto 100, component A (2 × 10) and B (1 × 30), sum 50: A's share is
            // 20/50 = 0.4, so A gets 0.4 × 100 / 2 = 20.00 a unit and B gets 0.6 × 100 / 1 =
            // 60.00. With a kit price of 200 and k.cena 40, the net price is 80. Both Netto and
            // Brutto are split the same way.
            var sqlQuery = string.Format(
            "Select " +
            " case when @KitPrice > 0 then @KitPrice * ( k.cena / 100) " +
            "      when  @sumaSkladnikow > 0 then  Round( Round((k.Ilosc * cena.CenaBrutto) / @sumaSkladnikow, 5) * @Netto / k.Ilosc, 2)" +
            " else  a.CenaEwidencyjna end as tc_CenaNetto0, " +
            " case when @KitPrice > 0 then Round( @KitPrice * ( k.cena / 100) * ( 1+ vat.Stawka),2)" +
            "      when  @sumaSkladnikow > 0 then  Round(Round((k.Ilosc * cena.CenaBrutto) / @sumaSkladnikow, 5) * @Brutto / k.Ilosc, 2)" +
            " else Round(a.CenaEwidencyjna * ( 1+ vat.Stawka),2) end as  tc_CenaBrutto0, " +
            " k.Ilosc as kpl_Liczba , vat.Stawka as vat_Stawka, a.Nazwa as tw_Nazwa , {0} as tw_Symbol, vat.Symbol as vat_Nazwa, ISNULL(jm.Symbol, 'szt')  as tw_JednMiarySprz, ISNULL(kk.Kod, '') as tw_EAN, {3} as Lokalizacja from  [ModelDanychContainer].[SkladnikiKompletu] k " +
            " INNER JOIN [ModelDanychContainer].[Cenniki] cenniki on (cenniki.Status=1 and cenniki.PoziomCen_Id = @Cennik {1}) " +
            " INNER JOIN [ModelDanychContainer].[PozycjeCennika] cena on (cena.[Asortyment_Id]= k.Skladnik_Id and cena.Cennik_Id = cenniki.Id) " +
            " Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=k.Skladnik_Id) " +
            " Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id=a.[StawkaVatSprzedaz_Id]) " +
            " Inner JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Id]=k.JednostkaMiaryAsortymentu_Id) " +
            " LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kk on (kk.[JednostkaMiaryAsortymentuZKodemPodstawowym_Id] = j.Id) " + 
            " Inner JOIN [ModelDanychContainer].[JednostkiMiar] jm on (j.[JednostkaMiary_Id]=jm.Id) {2} Where k.Komplet_Id=@tw_Id", poCzymSzukacProduktu, WhereCennik, leftJoinProperty, lokalizacja);

            List<ZestawProdukt> result = new List<ZestawProdukt>();
            using (DataTable dt = new DataTable())
            {
                using (SqlCommand sqlcmd = new SqlCommand(sqlQuery, (SqlConnection)this.Conn))
                {
                    sqlcmd.Transaction = (SqlTransaction)this.Trans;
                    if (this.CennikText != null && !string.IsNullOrEmpty(this.CennikText.ToString()))
                    {
                        sqlcmd.Parameters.Add("@CennikTytul", SqlDbType.NVarChar, 255).Value = this.CennikText.ToString();
                    }

                    sqlcmd.Parameters.Add("@tw_Id", SqlDbType.Int).Value = zestaw;
                    // A null kit price is sent as 0, which makes the first CASE branch false.
                    sqlcmd.Parameters.Add("@KitPrice", SqlDbType.Decimal).Value = cenaKompletu ?? Decimal.Zero;
                    sqlcmd.Parameters.Add("@sumaSkladnikow", SqlDbType.Decimal).Value = sumaSkladnikow;
                    sqlcmd.Parameters.Add("@Netto", SqlDbType.Decimal).Value = Netto;
                    sqlcmd.Parameters.Add("@Brutto", SqlDbType.Decimal).Value = Brutto;
                    sqlcmd.Parameters.Add("@Cennik", SqlDbType.Int).Value = this.Cennik;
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

                            // vat.Stawka is a fraction here; for example, 10.00 net at 0.23 gives
                            // 12.30 gross.
                            if (cenaBrutto == decimal.Zero)
                            {
                                cenaBrutto = Math.Round(cenaNetto * (decimal.One + vat), 2);
                            }

                            // VAT is multiplied by 100 so that callers receive a percentage, such
                            // as 0.23 becoming 23.
                            result.Add(new ZestawProdukt
                            {
                                Ilosc = ilosc,
                                CenaNetto = cenaNetto,
                                CenaBrutto = cenaBrutto,
                                VAT = vat * 100,
                                Symbol = dataRow["tw_Symbol"].ToString(),
                                Nazwa = dataRow["tw_Nazwa"].ToString(),
                                VATNazwa = dataRow["vat_Nazwa"].ToString(),
                                JM = dataRow["tw_JednMiarySprz"].ToString(),
                                EAN = dataRow["tw_EAN"].ToString(),
                                Lokalizacja = dataRow["Lokalizacja"].ToString()
                            });
                        }
                    }
                }
            }


            
             return result;
        }

        /// <summary>
        /// Runs a query on the shared connection and transaction and returns the filled table. Any
        /// exception is caught, and the table is returned as filled so far, possibly empty.
        /// </summary>
        private DataTable FillDT(string dataTable, string query, List<SqlParameter> par = null, CommandType ct = CommandType.Text)
        {

            DataTable dt = new DataTable(dataTable);

            try
            {
                using (var cmd = new SqlCommand(query, (SqlConnection)this.Conn))
                {
                    cmd.Transaction = (SqlTransaction)this.Trans;
                    cmd.CommandType = ct;
                    if (par != null && par.Count > 0)
                    {
                        foreach (var p in par)
                        {
                            cmd.Parameters.Add(p);
                        }
                    }
                  
                    using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                    {
                        adp.Fill(dt);
                    }
                }
            }
            catch (Exception)
            {

            }


            return dt;
        }

        /// <summary>
        /// This price source has no symbol lookup, so the call always throws.
        /// </summary>
        public int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Program codes for Fabryka.GetZestaw: ZestawK splits a kit from the components the order
        /// brings (Sklep), ZestawN from the kit card in nexo (NEXO).
        /// </summary>
        public static class Zestaw
        {
            public const int ZestawK = 0;
            public const int ZestawN = 2;
        }
    }
}
