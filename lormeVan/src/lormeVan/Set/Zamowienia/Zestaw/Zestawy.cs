/*
 * Defines the lookup settings used by SzukajSymbolu and a kit splitter for a database with the
 * ModelDanychContainer schema. WebAPI.GetComponent first chooses a pricing mode. With
 * BreakTheKitByPrice it sums component gross prices; otherwise it checks whether the component
 * percentages add up to 100. It then builds one component query whose CASE columns follow that
 * mode, narrowed by a price list title when one is given and extended with custom-field joins for
 * a location expression. Each row becomes a ZestawProdukt whose VAT fraction is turned into a
 * percentage. Conn and Trans must hold an open SqlConnection and its SqlTransaction before any
 * call, and FillDT uses the same pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using emo.SharedCode.webAPI.Order;

namespace lormeVan.Set.Zamowienia.Zestaw
{
     /// <summary>
     /// Flags and values that steer Subiekt.SzukajSymbolu: which lookup steps run, the attribute
     /// separator, the warehouse and the column that symbol searches match against.
     /// </summary>
     public class Konfiguracja
    {
        public bool rozbijSKU { get; set; }
        public bool szukajPoEAN { get; set; }
        public bool CzyAtrybuty { get; set; }
        public bool CzyAtrybutyModel { get; set; }
        public bool CzyAtrybutyzPolaWlasnego { get; set; }
        /// <summary>
        /// Read only when it is positive and the search column is not tw_Symbol. In that case the
        /// warehouse-scoped symbol search runs.
        /// </summary>
        public int Magazyn { get; set; }
        /// <summary>
        /// Empty leaves the base prefix empty. Because string.Contains with an empty string returns
        /// true, the line symbol then becomes the attribute symbol when the attribute has none.
        /// </summary>
        public string separatorAtrybutu { get; set; } = string.Empty;
        /// <summary>
        /// Passed to the sys search helpers as the column to match. The value tw_Symbol selects the
        /// search without a warehouse.
        /// </summary>
        public string poCzymSzykacProduktu { get; set; } = string.Empty;
    }

    /// <summary>
    /// Kit splitter that reads components from SkladnikiKompletu and prices them from price lists
    /// of one price level.
    /// </summary>
    class WebAPI : iZestaw
    {
        /// <summary>
        /// SQL expression placed in the Lokalizacja column. It may refer to a (Asortymenty) and to
        /// p or pa when those tables exist. When empty, an empty string literal is used instead.
        /// </summary>
        public string PoleLokalizacja { get; set; } = string.Empty;
        public string ErrMsg { get; set; } = string.Empty;
        public object Conn { get; set; }
        public object Trans { get; set; }
        /// <summary>
        /// Compared with Cenniki.PoziomCen_Id and bound as an Int parameter, so its value must
        /// convert to int.
        /// </summary>
        public object Cennik { get; set; }
        public object UrlAPI { get; set; }

        public decimal Netto { get; set; }
        public decimal Brutto { get; set; }
        /// <summary>
        /// Optional price list title. When its text is not empty, only lists whose Tytul equals it
        /// take part.
        /// </summary>
        public object CennikText { get; set; }
        public bool BreakTheKitByPrice { get; set; }
        public emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }
        public WebAPI()
        {
            BreakTheKitByPrice = false;
            // The default price level id is 100000 unless the caller sets Cennik.
            Cennik = 100000;
        }

        /// <summary>
        /// Returns kit components with unit prices picked by priority: kit price percentages, then
        /// the component share of Netto/Brutto, then the record price CenaEwidencyjna.
        /// </summary>
        public List<ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu=null)
        {
            // Inserted into the SELECT as the symbol column expression, so it must be a valid SQL
            // expression. "0" or empty means a.Symbol.
            if (poCzymSzukacProduktu == "0" || string.IsNullOrEmpty(poCzymSzukacProduktu))
            {
                poCzymSzukacProduktu = "a.Symbol";
            }

            string query = string.Empty;
            // Total of k.Cena * k.Ilosc over the kit's components, checked against 100 below.
            decimal sumaCen = 0;
            // Stays 0 unless BreakTheKitByPrice is set, and 0 turns off the share branch in the
            // main query.
            decimal sumaSkladnikow = 0;

            // Sums component gross prices from the chosen price level; the main query uses this
            // sum to spread Netto and Brutto proportionally.
            if (BreakTheKitByPrice)
            {
                // Only components priced on an active (Status = 1) list of price level Cennik add
                // to the sum.
                query = @"Select SUM(k.Ilosc * cena.CenaBrutto) from [ModelDanychContainer].[SkladnikiKompletu] k " +
                    "INNER JOIN [ModelDanychContainer].[PozycjeCennika] cena on (cena.[Asortyment_Id]= k.Skladnik_Id) " +
                   "INNER JOIN [ModelDanychContainer].[Cenniki] cenniki on (cenniki.Status=1 and cenniki.Id = cena.Cennik_Id and cenniki.PoziomCen_Id = @Cennik) " +
                   "Where k.Komplet_Id = @tw_Id";
                 using (System.Data.SqlClient.SqlCommand cmdd = new System.Data.SqlClient.SqlCommand(query, (System.Data.SqlClient.SqlConnection)this.Conn))
                {
                    cmdd.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
                    cmdd.Parameters.Add("@tw_Id", System.Data.SqlDbType.Int).Value = zestaw;
                    cmdd.Parameters.Add("@Cennik", System.Data.SqlDbType.Int).Value = Cennik;
                    // SUM over no rows returns DBNull, which parses to nothing and leaves the sum
                    // at 0, so the price-share branch is skipped.
                    var dr = cmdd.ExecuteScalar();
                    if (dr != null)
                        decimal.TryParse(dr.ToString(), out sumaSkladnikow);
                }
            }
            else
            {
                // With BreakTheKitByPrice set, this check is skipped, so a kit price passed in is
                // kept unchecked. Because it is first in the CASE, it then wins over the share.
                if (cenaKompletu.HasValue)
                {
                    // Example: two components with Cena 60 and 40 and Ilosc 1 each sum to 100, so
                    // the kit price is kept. With Ilosc 2 on the first, the sum is 160 and the kit
                    // price is cleared.
                    query = "Select SUM(k.Cena * k.Ilosc) from [ModelDanychContainer].[SkladnikiKompletu] k Where k.Komplet_Id = @tw_Id";
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, (System.Data.SqlClient.SqlConnection)this.Conn))
                    {
                        cmd.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
                        cmd.Parameters.Add("@tw_Id", System.Data.SqlDbType.Int).Value = zestaw;
                       
                        var dr = cmd.ExecuteScalar();
                        
                        if (dr != null)
                            decimal.TryParse(dr.ToString(), out sumaCen);
                    }
                }
                // The kit price is used only when the component percentages k.Cena add up to
                // exactly 100. Without a kit price, sumaCen stays 0 and the kit price is cleared.
                if (sumaCen != 100)
                    cenaKompletu = null;
            }
            string ctTytul = string.Empty;
            // CennikText is an object, so its ToString text is what decides. An object whose text
            // is empty counts as no title.
            if (CennikText != null && !string.IsNullOrEmpty(CennikText.ToString()))
            {
                // The price list title filter is added only when CennikText is not empty.
                ctTytul = " and cenniki.Tytul=@CennikTytul ";
            }
            var result = new List<ZestawProdukt>();

            // The default is an empty string literal, so the Lokalizacja column exists in every
            // result.
            string pole = "'' ";
            string join = "";
            // The location expression may refer to custom field tables p or pa. These are joined
            // only when they exist in InsTYNKT.Tables.
            if (!string.IsNullOrEmpty(PoleLokalizacja))
            {
                pole = PoleLokalizacja;

                bool czyPolaWlasneStandard = false;
                bool czyPolaWlasneAdvansed = false;

                // If FillDT fails it returns an empty table, the flag stays false, and that join
                // is left out.
                System.Data.DataTable dtx1 = FillDT("wlasne", "SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment'");
                int ileT;
                foreach (System.Data.DataRow dr in dtx1.Rows)
                {
                    int.TryParse(dr["Ile"].ToString(), out ileT);
                    if (ileT > 0)
                        czyPolaWlasneStandard = true;
                }

                // Second probe, for the advanced custom-field table, handled the same way as the
                // first.
                System.Data.DataTable dtx2 = FillDT("wlasne", "SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment_Adv'");
                ileT = 0;
                foreach (System.Data.DataRow dr in dtx2.Rows)
                {
                    int.TryParse(dr["Ile"].ToString(), out ileT);
                    if (ileT > 0)
                        czyPolaWlasneAdvansed = true;
                }

                // The standard table gets alias p and the advanced one pa. When neither table
                // exists, PoleLokalizacja must not refer to p or pa, or the main query fails.
                join = string.Empty;
                if (czyPolaWlasneStandard)
                    join = @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id) ";

                if (czyPolaWlasneAdvansed)
                    join += @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv pa on (pa.Id=a.Id) ";
            }

            // Example with the kit price: @KitPrice 200 and k.cena 25 give net 50.00. vat.Stawka
            // is a fraction, applied as 1 + Stawka.
            query = String.Format(
                    @"Select 
                    case when @KitPrice > 0 then
                                                @KitPrice * ( k.cena / 100)
                    when  @sumaSkladnikow > 0 then
						                        Round( Round((k.Ilosc * cena.CenaBrutto) / @sumaSkladnikow, 5) * @Netto / k.Ilosc, 2)
										else
						                        a.CenaEwidencyjna
                    end as tc_CenaNetto0,

                    case when @KitPrice > 0 then
                                                Round( @KitPrice * ( k.cena / 100) * ( 1+ vat.Stawka),2)
                    when  @sumaSkladnikow > 0 then
						                        Round(Round((k.Ilosc * cena.CenaBrutto) / @sumaSkladnikow, 5) * @Brutto / k.Ilosc, 2)
										else
						                        Round(a.CenaEwidencyjna * ( 1+ vat.Stawka),2)
                    end as  tc_CenaBrutto0,

                    k.Ilosc as kpl_Liczba , vat.Stawka as vat_Stawka,

                                        a.Nazwa as tw_Nazwa , 
                                                {0} as tw_Symbol,
										vat.Symbol as vat_Nazwa,

										ISNULL(jm.Symbol, 'szt')  as tw_JednMiarySprz,
										ISNULL(kk.Kod, '') as tw_EAN, {3} as Lokalizacja

                                                from 
												
												 [ModelDanychContainer].[SkladnikiKompletu] k 
                        INNER JOIN [ModelDanychContainer].[Cenniki] cenniki on (cenniki.Status=1 and cenniki.PoziomCen_Id = @Cennik {1})
						INNER JOIN [ModelDanychContainer].[PozycjeCennika] cena on (cena.[Asortyment_Id]= k.Skladnik_Id and cena.Cennik_Id = cenniki.Id)

						Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=k.Skladnik_Id)
						Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id=a.[StawkaVatSprzedaz_Id])
						Inner JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Id]=k.JednostkaMiaryAsortymentu_Id)

						LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kk on (kk.[JednostkaMiaryAsortymentuZKodemPodstawowym_Id] = j.Id)
						Inner JOIN [ModelDanychContainer].[JednostkiMiar] jm on (j.[JednostkaMiary_Id]=jm.Id)
						{2}
						Where k.Komplet_Id=@tw_Id", poCzymSzukacProduktu, ctTytul, join, pole);

            // Share example: a component with quantity 2, gross 15 and a sum of 60 gets a share of
            // 30 / 60 = 0.50000. With Netto 100, its unit net is 0.5 * 100 / 2 = 25.00. Here the
            // share is rounded to 5 places.
            using (System.Data.DataTable dt = new System.Data.DataTable())
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(query, (System.Data.SqlClient.SqlConnection)this.Conn))
                {
                    cmd.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
                    // Uses the same condition that added the Tytul filter, so the placeholder and
                    // its parameter always appear together.
                    if (CennikText != null && !string.IsNullOrEmpty(CennikText.ToString()))
                    {
                        cmd.Parameters.Add("@CennikTytul", System.Data.SqlDbType.NVarChar, 255).Value = CennikText.ToString();
                    }
                    cmd.Parameters.Add("@tw_Id", System.Data.SqlDbType.Int).Value = zestaw;
                    // A missing kit price is bound as 0, which fails the @KitPrice > 0 test, so
                    // the share or the record price is used.
                    cmd.Parameters.Add("@KitPrice", System.Data.SqlDbType.Decimal).Value = cenaKompletu.HasValue ? cenaKompletu.Value : 0.0M;
                    cmd.Parameters.Add("@sumaSkladnikow", System.Data.SqlDbType.Decimal).Value = sumaSkladnikow;
                    cmd.Parameters.Add("@Netto", System.Data.SqlDbType.Decimal).Value = Netto;
                    cmd.Parameters.Add("@Brutto", System.Data.SqlDbType.Decimal).Value = Brutto;
                    cmd.Parameters.Add("@Cennik", System.Data.SqlDbType.Int).Value = Cennik;
                    using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                    {
                        // Components with no price on a matching list, no VAT rate or no unit are
                        // dropped by the inner joins.
                        da.Fill(dt);

                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            decimal count = 0;
                            // Values that fail to parse stay 0.
                            decimal.TryParse(dr["kpl_Liczba"].ToString(), out count);

                            decimal netto = 0;
                            decimal brutto = 0;
                            decimal vat = 0;

                            decimal.TryParse(dr["tc_CenaNetto0"].ToString(), out netto);
                            decimal.TryParse(dr["tc_CenaBrutto0"].ToString(), out brutto);
                            decimal.TryParse(dr["vat_Stawka"].ToString(), out vat);

                            // Gross is recomputed from net only when the query returned zero.
                            if (brutto == 0) brutto = Math.Round(netto * (1 + vat), 2);

                            // Stawka comes as a fraction such as 0.23 and is stored as 23, the
                            // percentage form used by the other splitters.
                            result.Add(
                                new ZestawProdukt()
                                {
                                    Ilosc = count,
                                    CenaNetto = netto,
                                    CenaBrutto = brutto,
                                    VAT = vat * 100,
                                    Symbol = dr["tw_Symbol"].ToString(),
                                    Nazwa = dr["tw_Nazwa"].ToString(),
                                    VATNazwa = dr["vat_Nazwa"].ToString(),
                                    JM = dr["tw_JednMiarySprz"].ToString(),
                                    EAN = dr["tw_EAN"].ToString(),
                                    Lokalizacja = dr["Lokalizacja"].ToString()
                                });
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Runs a query and returns its rows. Every exception is swallowed, so failure looks the
        /// same as an empty result. Trans is assigned to this command.
        /// </summary>
        private System.Data.DataTable FillDT(string dataTable, string query, List<System.Data.SqlClient.SqlParameter> par = null, System.Data.CommandType ct = System.Data.CommandType.Text)
        {
            System.Data.DataTable dt = new System.Data.DataTable(dataTable);
            try
            {
                using (System.Data.SqlClient.SqlCommand cmd3 = new System.Data.SqlClient.SqlCommand(query, (System.Data.SqlClient.SqlConnection)this.Conn))
                {
                    cmd3.CommandType = ct;
                    cmd3.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
                    if (par != null && par.Count > 0)
                    {
                        foreach (System.Data.SqlClient.SqlParameter p in par)
                        {
                            cmd3.Parameters.Add(p);
                        }
                    }
                    using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd3))
                    {
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception)
            {
            }
            return dt;
        }

        /// <summary>
        /// This splitter offers no symbol lookup, and any call throws NotSupportedException.
        /// </summary>
        public int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            throw new NotSupportedException();
        }
    }


}
