/*
 * Reads product, kit, marketplace-listing and custom-field data from an ERP database through an EF
 * context opened from ConnStr, and returns view-model lists for export. The main product reader
 * turns the settings in Wlasciwosci into SQL fragments and writes defaults back into those
 * settings. It then pours everything into a caller-supplied format-string template before binding
 * the shop parameters. The listing reader builds its own query around a stock CASE expression, and
 * the kit and custom-field readers run fixed queries. Each public reader opens its own context
 * inside a read-uncommitted TransactionScope and catches failures, leaving the message in ErrMsg;
 * three of them also write it to evLog when that is set. Two small helpers escape some of the
 * values and column names spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Transactions;
using bralaVik.Helpers;
using bralaVik.model;

namespace lormeVan.Get.Produkty
{
    /// <summary>
    /// Reads products for one configured connection; the public properties below must be set by the
    /// caller before the readers run. ErrMsg is cleared only when FillDT runs, so after the kit,
    /// listing or custom-field readers it may still hold an older message.
    /// </summary>
    class Nexo : IProdukty
    {
            /// <summary>
            /// Row shape for FillDT: SqlQuery binds result columns to properties by name, so each
            /// existence check aliases its Count(1) as Ile.
            /// </summary>
            public class CountRecords
            {
                
                /// <summary>
                /// Count(1) always returns one non-null int row, so a non-nullable int is enough
                /// here.
                /// </summary>
                public int Ile { get; set; }
            }

            
            /// <summary>
            /// Receives the two collation names read in Produkty; the property names match the
            /// column aliases in that query, which is how SqlQuery binds them.
            /// </summary>
            public class CollationViewModel
            {
                [Obfuscation]
                public string ralrotro { get; set; }
                [Obfuscation]
                public string Nexo { get; set; }
            }
            /// <summary>
            /// Message of the last caught exception; the readers set it instead of throwing. FillDT
            /// resets it to empty, while the other methods only overwrite it on failure.
            /// </summary>
            public string ErrMsg { get; set; }
            /// <summary>
            /// Export settings read by Produkty. Produkty also writes defaults and derived SQL
            /// fragments back into it (innerPW, _filtrSQL, Cenniki, Pola, SKUs), so those values
            /// persist into later calls on the same object.
            /// </summary>
            public Properties Wlasciwosci { get; set; }

            /// <summary>
            /// Connection string for each new modelRegistry context; every reader creates and
            /// disposes its own context from it.
            /// </summary>
            public string ConnStr { get; set; }

            /// <summary>
            /// Optional event log; when it is null, failures are reported only through ErrMsg and
            /// the returned value.
            /// </summary>
            public EventLogHelper evLog { get; set; }

            /// <summary>
            /// Runs a raw count query on the caller's context and returns its rows. On any
            /// exception the list stays empty and the message goes to ErrMsg, so callers that loop
            /// over the rows treat a failed check the same as a zero count.
            /// </summary>
            List<CountRecords> FillDT(string query, modelRegistry dc)
            {
                ErrMsg = string.Empty;
                List<CountRecords> dt = new List<CountRecords>();
                try
                {
                    // The query text runs as given, without parameters, on the caller's context,
                    // so it shares that context's connection and ambient transaction.
                    dt = dc.Database.SqlQuery<CountRecords>(query).ToList();
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                }
                return dt;
            }

            /// <summary>
            /// Pobranie z bazy produktow zarejestrowanej w modelu danych
            /// </summary>
            /// <param name="Query">Zapytanie</param>
            /// <returns></returns>
            public List<ProductViewModel> Produkty(string Query)
            {
                // The result starts as an empty list but is replaced by null in the catch block,
                // so callers must treat null as the failure signal.
                List<ProductViewModel> products = new List<ProductViewModel>();
                try
                {
                    // The context is built per call from ConnStr and disposed when this block
                    // ends, after the transaction scope inside it.
                    using (modelRegistry dc = new modelRegistry(ConnStr))
                    {
                        // ReadUncommitted lets the reads proceed without waiting on locks held by
                        // concurrent writers, at the cost of possibly seeing uncommitted rows. The
                        // scope also covers the produkty_zmiana UPDATE further down, which commits
                        // only if Complete is reached.
                        using (TransactionScope lockTrans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                        {
                            IsolationLevel = IsolationLevel.ReadUncommitted
                        }))
                        {
                            // These flags are set when the two custom-field tables exist; they
                            // decide which LEFT JOINs go into innerPW.
                            bool poleEmo = false;
                            bool poleEmoA2 = false;
                            string SQL;

                            //Wywoływanie tabel z polami dodatkowymi
                            var cs = FillDT("SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment'", dc);
                            // Existence check: Count(1) over [InsTYNKT].[Tables] filtered by table
                            // name gives Ile of 1 or more only if the table is present. An empty
                            // list from a failed query leaves the flag false.
                            foreach (CountRecords r in cs)
                            {
                                if (r.Ile > 0)
                                {
                                    poleEmo = true;
                                }
                            }

                            //Wywoływanie tabel z polami dodatkowymi
                            var ca = FillDT("SELECT Count(1) as Ile FROM [InsTYNKT].[Tables] Where name='Asortymenty_PolaWlasneAsortyment_Adv2'", dc);
                            // Same check for the second custom-field table. The two flags are
                            // independent, so either join, both or neither can be added.
                            foreach (CountRecords r in ca)
                            {
                                if (r.Ile > 0)
                                {
                                    poleEmoA2 = true;
                                }
                            }

                            // innerPW is reset on every build, so joins from an earlier call on
                            // the same settings object are not carried over. The first join
                            // assigns and the second appends, which gives alias p, pa or both for
                            // the template.
                            Wlasciwosci.innerPW = string.Empty;
                            if (poleEmo)
                            {
                                //Jezeli tabela istnieje to laczymy ja z produktami
                                Wlasciwosci.innerPW = @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id) ";
                            }

                            if (poleEmoA2)
                            {
                                //Jezeli tabela istnieje to laczymy ja z produktami
                                Wlasciwosci.innerPW += @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv2 pa on (pa.Id=a.Id) ";
                            }

                            // An empty or "0" producer setting falls back to the producer
                            // short-name column. _innyProducent then overrides either value with
                            // grupa.Nazwa, so the group wins whenever that flag is set.
                            if (Wlasciwosci._stringProducent == string.Empty || Wlasciwosci._stringProducent == "0")
                            {
                                Wlasciwosci._stringProducent = "producent.NazwaSkrocona";
                            }

                            //Ustawianie innego producenta z subiekta
                            if (Wlasciwosci._innyProducent)
                            {
                                Wlasciwosci._stringProducent = "grupa.Nazwa";
                            }

                            //Dostepnosc
                            if (Wlasciwosci._dostepnoscOpis == "Brak" || Wlasciwosci._dostepnoscOpis == string.Empty)
                            {
                                // "Brak" or empty availability text becomes the SQL literal '0',
                                // so the template always receives an expression; any other value
                                // passes through as written.
                                Wlasciwosci._dostepnoscOpis = "'0'";
                            }
                            else
                            {
                                Wlasciwosci._dostepnoscOpis = string.Format("{0}", Wlasciwosci._dostepnoscOpis);
                            }

                            // Each enabled filter adds an INNER JOIN to ralrotro.dbo.filtr for
                            // this shop, so only products whose producer (type 1), supplier (type
                            // 2) or group (type 3) is listed there remain. Example: producer and
                            // group filters enabled with IdUstawienia 7 give joins f1 and f3, both
                            // with filtr_Sklep = 7.
                            if (Wlasciwosci._filtrProducent)
                            {
                                Wlasciwosci._filtrSQL = string.Format(@"INNER JOIN ralrotro.dbo.filtr f1 on (f1.filtr_SubiektId = pro.[Podmiot_Id] and f1.filtr_Typ = 1 and f1.filtr_Sklep = {0}) ", Wlasciwosci.SQLParam.IdUstawienia);
                            }
                            if (Wlasciwosci._filtrDostawca)
                            {
                                Wlasciwosci._filtrSQL += string.Format(@"INNER JOIN ralrotro.dbo.filtr f2 on (f2.filtr_SubiektId = d.[Podmiot_Id] and f2.filtr_Typ = 2 and f2.filtr_Sklep = {0}) ", Wlasciwosci.SQLParam.IdUstawienia);
                            }
                            if (Wlasciwosci._filtrGrupa)
                            {
                                Wlasciwosci._filtrSQL += string.Format(@"INNER JOIN ralrotro.dbo.filtr f3 on (f3.filtr_SubiektId = a.Grupa_Id and f3.filtr_Typ = 3 and f3.filtr_Sklep = {0}) ", Wlasciwosci.SQLParam.IdUstawienia);
                            }

                            // Price-list settings name the column to select. An empty value
                            // becomes "0", which the string.Format call below passes on as the
                            // literal 0, so that price becomes a constant zero.
                            if (Wlasciwosci.Cenniki.Detal == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Detal = "0";
                            }
                            else if (Wlasciwosci.Cenniki.Detal == "0")
                            {
                                Wlasciwosci.Cenniki.Detal = "0";
                            }

                            // The same empty-to-"0" rule applies to the promotional, wholesale,
                            // SRP and level 3–9 price columns; each of these slots is passed twice
                            // to the template below.
                            if (Wlasciwosci.Cenniki.CenaPromo == string.Empty)
                            {
                                Wlasciwosci.Cenniki.CenaPromo = "0";
                            }
                            if (Wlasciwosci.Cenniki.Hurt == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Hurt = "0";
                            }
                            if (Wlasciwosci.Cenniki.SRP == string.Empty)
                            {
                                Wlasciwosci.Cenniki.SRP = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom3 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom3 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom4 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom4 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom5 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom5 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom6 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom6 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom7 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom7 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom8 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom8 = "0";
                            }
                            if (Wlasciwosci.Cenniki.Poziom9 == string.Empty)
                            {
                                Wlasciwosci.Cenniki.Poziom9 = "0";
                            }

                            // innePole always receives the empty SQL string literal; it fills
                            // template slot {2}.
                            Wlasciwosci.Pola.innePole = "''";

                            // Name and symbol fall back to the stock columns of alias a when
                            // unset. The SKU filter below derives the component-side column from
                            // Symbol by replacing "a." with "b.", so Symbol is expected to be
                            // written on alias a.
                            if (Wlasciwosci.Pola.Nazwa == string.Empty || Wlasciwosci.Pola.Nazwa == "0")
                            {
                                Wlasciwosci.Pola.Nazwa = "a.Nazwa";
                            }

                            if (Wlasciwosci.Pola.Symbol == string.Empty || Wlasciwosci.Pola.Symbol == "0")
                            {
                                Wlasciwosci.Pola.Symbol = "a.Symbol";
                            }

                            // Weight falls back to the unit-of-measure mass j.Masa. Unlike the
                            // neighbouring fields, only an empty value triggers this, so "0"
                            // passes through as the constant 0.
                            if (Wlasciwosci.Pola.Waga == string.Empty)
                            {
                                Wlasciwosci.Pola.Waga = "j.Masa";
                            }

                            // The marker fields from Nowosc through Negocjacja default to the
                            // one-space literal ' ' when empty or "0". The Promocja default
                            // matters later: the promotion-date branch tests for exactly "' '" to
                            // tell whether a real column was configured.
                            if (Wlasciwosci.Pola.Nowosc == string.Empty || Wlasciwosci.Pola.Nowosc == "0")
                            {
                                Wlasciwosci.Pola.Nowosc = "' '";
                            }

                            if (Wlasciwosci.Pola.Promocja == string.Empty || Wlasciwosci.Pola.Promocja == "0")
                            {
                                Wlasciwosci.Pola.Promocja = "' '";
                            }

                            if (Wlasciwosci.Pola.Start == string.Empty || Wlasciwosci.Pola.Start == "0")
                            {
                                Wlasciwosci.Pola.Start = "' '";
                            }

                            if (Wlasciwosci.Pola.Bestseller == string.Empty || Wlasciwosci.Pola.Bestseller == "0")
                            {
                                Wlasciwosci.Pola.Bestseller = "' '";
                            }

                            if (Wlasciwosci.Pola.Zapowiedz == string.Empty || Wlasciwosci.Pola.Zapowiedz == "0")
                            {
                                Wlasciwosci.Pola.Zapowiedz = "' '";
                            }

                            if (Wlasciwosci.Pola.Dostawa == string.Empty || Wlasciwosci.Pola.Dostawa == "0")
                            {
                                Wlasciwosci.Pola.Dostawa = "' '";
                            }

                            if (Wlasciwosci.Pola.Wyprzedaz == string.Empty || Wlasciwosci.Pola.Wyprzedaz == "0")
                            {
                                Wlasciwosci.Pola.Wyprzedaz = "' '";
                            }

                            if (Wlasciwosci.Pola.Spedytor == string.Empty || Wlasciwosci.Pola.Spedytor == "0")
                            {
                                Wlasciwosci.Pola.Spedytor = "' '";
                            }

                            if (Wlasciwosci.Pola.Gabaryt == string.Empty || Wlasciwosci.Pola.Gabaryt == "0")
                            {
                                Wlasciwosci.Pola.Gabaryt = "' '";
                            }

                            if (Wlasciwosci.Pola.Negocjacja == string.Empty || Wlasciwosci.Pola.Negocjacja == "0")
                            {
                                Wlasciwosci.Pola.Negocjacja = "' '";
                            }

                            // Lokalizacja defaults to the empty literal '' rather than the
                            // one-space literal used by the marker fields.
                            if (Wlasciwosci.Pola.Lokalizacja == string.Empty || Wlasciwosci.Pola.Lokalizacja == "0")
                            {
                                Wlasciwosci.Pola.Lokalizacja = "''";
                            }

                            // By default no updated-only join is added and every row reports its
                            // price-change flag as bit 0.
                            string innerJoinZaktualizowane = string.Empty;
                            string selectZmianaCeny = "Cast (0 as bit) ";
                            //Filtrowanie po zmienionych 
                            if (Wlasciwosci.SQLParam.tylkoZaktualizowane)
                            {
                                // Updated-only mode restricts the product query to produkty_zmiana
                                // rows of this shop that carry the batch value
                                // PaczkaAktualizowanych, with its quotes doubled. The @sklep
                                // placeholder here is renamed to @p0 later and bound to
                                // SQLParam.IdUstawienia.
                                innerJoinZaktualizowane = string.Format(" Inner JOIN ralrotro.dbo.produkty_zmiana on (pz_Sklep=@sklep and a.Id=pz_Subiekt and pz_Paczka='{0}') ", SqlText(Wlasciwosci.PaczkaAktualizowanych));
                                // Every change row of the shop is stamped with the batch value
                                // before the main query runs, so the join above finds them. The
                                // stamp is written inside the transaction scope and is rolled back
                                // if the main query throws.
                                dc.Database.ExecuteSqlCommand("Update ralrotro.dbo.produkty_zmiana set pz_Paczka = @p1 Where pz_Sklep = @p0", Wlasciwosci.SQLParam.IdUstawienia, Wlasciwosci.PaczkaAktualizowanych);
                            }
                            else if (Wlasciwosci.ProduktRoznica)
                            {
                                // Difference mode flags a row when the shop's stored quantity
                                // differs from Stan, or when its stored price differs from Netto
                                // (no promotion) or from CenaPromo (promotion), each rounded to 2
                                // places. Example: psk_Cena 10.004 against Netto 10.001 both round
                                // to 10.00, so the row is not flagged.
                                selectZmianaCeny = @"cast(case when [psk_Ilosc]<>[Stan] or (Round([psk_Cena],2)<>Round([Netto],2) and Promocja=0) or (Promocja=1 and Round([psk_Cena],2)<>Round([CenaPromo],2))  ";
                                // A positive ProduktyRoznicaCzas also flags rows whose
                                // psk_Modyfikacja is at least that many units old; the DATEDIFF
                                // unit comes from Pomoc.WybierzCzas. The closing then/else turns
                                // the combined condition into bit 1 or 0.
                                if (Wlasciwosci.ProduktyRoznicaCzas > 0)
                                {
                                    selectZmianaCeny += string.Format(" or DATEDIFF({1},  psk_Modyfikacja, GETDATE() ) >= {0} ", Wlasciwosci.ProduktyRoznicaCzas, Pomoc.WybierzCzas(Wlasciwosci.ProduktRoznicaJednostka));
                                }
                                selectZmianaCeny += " then 1 else 0 end as bit) ";
                            }

                            //Pole dodatkowe EMO

                            string polePW = string.Empty;
                            string polePWInner = string.Empty;
                            string polePWPrzeliczVirtual = string.Empty;
                            string polePWSkladnikVirtual = string.Empty;
                            string polePWSkladnikVirtualInner = string.Empty;
                            string polePWSkladnikVirtualOrder = string.Empty;
                            string polePW_Dostawca = string.Empty;
                            // VirtualField defaults to bit 1, so every product counts as virtual
                            // when no flag column is configured.
                            string polePW_Virtual = "Cast ('1' as bit) as VirtualField,";
                            // With a stock custom field set, StanPole is read from that column of
                            // the Adv2 table through alias poleQty, and the same value is added to
                            // stock through polePWPrzeliczVirtual. Component rows get the parallel
                            // poleSkladnikQty join on sk2.[Skladnik_Id]. Example: EmoStan Ilosc
                            // gives "Cast(ISNULL(poleQty.[Ilosc],0) as decimal(15,2)) as StanPole,
                            // ".
                            if (!string.IsNullOrEmpty(Wlasciwosci.EmoStan) && Wlasciwosci.EmoStan != "0")
                            {
                                polePW = string.Format("Cast(ISNULL(poleQty.{0},0) as decimal(15,2)) as StanPole, ", SqlName(Wlasciwosci.EmoStan));
                                // The supplier column is read from the same table only when it is
                                // also configured; otherwise an empty string keeps the EmoDostawca
                                // column in the result.
                                if (!string.IsNullOrEmpty(Wlasciwosci.EmoDostawca) && Wlasciwosci.EmoDostawca != "0")
                                {
                                    polePW_Dostawca = string.Format("ISNULL(poleQty.{0}, '') as EmoDostawca,", SqlName(Wlasciwosci.EmoDostawca));
                                }
                                else
                                {
                                    polePW_Dostawca = "'' as EmoDostawca,";
                                }
                                polePWPrzeliczVirtual = string.Format(" + Cast(ISNULL(poleQty.{0},0) as decimal(15,2)) ", SqlName(Wlasciwosci.EmoStan));
                                polePWInner = @"LEFT JOIN [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv2] poleQty on (poleQty.Id = a.Id) ";
                                
                                polePWSkladnikVirtual = string.Format(" + Cast(ISNULL(poleSkladnikQty.{0},0) as decimal(15,2)) ", SqlName(Wlasciwosci.EmoStan));
                                polePWSkladnikVirtualOrder = string.Format(",poleSkladnikQty.{0}", SqlName(Wlasciwosci.EmoStan));
                                polePWSkladnikVirtualInner = @"LEFT JOIN [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv2] poleSkladnikQty on (poleSkladnikQty.Id = sk2.[Skladnik_Id]) ";
                                // With the virtual flag enabled and a flag column named,
                                // VirtualField reads that column and the extra stock is added only
                                // where the flag equals '1'. Otherwise the unconditional addition
                                // set above stays.
                                if (Wlasciwosci.VirtualFieldOn)
                                {
                                    if (!string.IsNullOrEmpty(Wlasciwosci.VirtualField) && Wlasciwosci.VirtualField != "0")
                                    {
                                        polePW_Virtual = string.Format("Cast (ISNULL(poleQty.{0}, 0) as bit) as VirtualField,", SqlName(Wlasciwosci.VirtualField));
                                        // Example: EmoStan Ilosc and VirtualField Wirt give "+
                                        // Case when poleQty.[Wirt]='1' then
                                        // Cast(ISNULL(poleQty.[Ilosc],0) ...) else Cast(0 ...)
                                        // end".
                                        polePWPrzeliczVirtual = string.Format(" + Case when poleQty.{1}='1' then Cast(ISNULL(poleQty.{0},0) as decimal(15,2)) else Cast(0 as decimal(15,2)) end ", SqlName(Wlasciwosci.EmoStan), SqlName(Wlasciwosci.VirtualField));
                                    }
                                }
                            }
                            else
                            {
                                // Without a stock field the three columns are still emitted as
                                // constants, so the result has the same shape in both branches and
                                // ProductViewModel binds either way.
                                polePW = "Cast(0 as decimal(15,2)) as StanPole,";
                                polePW_Dostawca = "'' as EmoDostawca,";
                                polePW_Virtual = "Cast ('1' as bit) as VirtualField,";
                            }

                            //Promocja wyliczana dla Detalu z subiekta
                            string sqlGetCenaPromoHurt = string.Empty;
                            string sqlGetCenaPromo = string.Empty;
                            string sqlGetCenaPromoHurtBrutto = string.Empty;
                            string sqlGetCenaPromoBrutto = string.Empty;
                            string StartPromo_Data = "null";
                            string StartPromoHurt_Data = string.Empty;
                            int promocja_Czas = 0;

                            // With ERP promotions, the promo net price is a CASE over the Rabat
                            // and Poziom columns from the funkcjaemo_PromoSubiekt apply placed in
                            // slot {44}: gross price divided by 1 plus the VAT rate, times 1 minus
                            // the discount. Example: CenaBrutto 123, Stawka 0.23 and Rabat 0.10
                            // give 100 × 0.9 = 90 net and 110.7 gross; a null Rabat gives 0.
                            if (Wlasciwosci.promocjaSubiekt)
                            {
                                sqlGetCenaPromo = "case when Rabat is null then 0 ";
                                sqlGetCenaPromoBrutto = "case when Rabat is null then 0 ";
                                // Here the promotion date is the [Data promocji] column from the
                                // apply result instead of a computed date; the wholesale date
                                // likewise uses [Data promocji hurt].
                                StartPromo_Data = @"[Data promocji]";
                                // The wholesale CASE texts are started only with promocjaHurt;
                                // without it, slots {49} to {51} receive constants and these texts
                                // are not used.
                                if (Wlasciwosci.promocjaHurt)
                                {
                                    sqlGetCenaPromoHurt = "case when RabatH is null then 0 ";
                                    sqlGetCenaPromoHurtBrutto = "case when RabatH is null then 0 ";
                                    StartPromoHurt_Data = @"[Data promocji hurt]";
                                }

                                // The wholesale CASE uses the second price list (cena2,
                                // poziomCen2) together with RabatH and PoziomH from
                                // funkcjaemo_PromoSubiektHurt.
                                if (Wlasciwosci.promocjaHurt)
                                {
                                    sqlGetCenaPromo += string.Format(@"when Poziom={0} then ISNULL(cena1.CenaBrutto / ( 1 + vat.Stawka), 0) * (1 - Rabat) ", "poziomCen1.PoziomCen_Id");
                                    sqlGetCenaPromoBrutto += string.Format(@"when Poziom={0} then ISNULL(cena1.CenaBrutto , 0) * (1 - Rabat) ", "poziomCen1.PoziomCen_Id");

                                    sqlGetCenaPromoHurt += string.Format(@"when PoziomH={0} then ISNULL(cena2.CenaBrutto / ( 1 + vat.Stawka), 0) * (1 - RabatH) ", "poziomCen2.PoziomCen_Id");
                                    sqlGetCenaPromoHurtBrutto += string.Format(@"when PoziomH={0} then ISNULL(cena2.CenaBrutto, 0) * (1 - RabatH) ", "poziomCen2.PoziomCen_Id");
                                }
                                else
                                {
                                    sqlGetCenaPromo += string.Format(@"when Poziom={0}  then ISNULL(cena1.CenaBrutto / ( 1 + vat.Stawka), 0) * (1 - Rabat) ", "poziomCen1.PoziomCen_Id");
                                    sqlGetCenaPromoBrutto += string.Format(@"when Poziom={0}  then ISNULL(cena1.CenaBrutto, 0) * (1 - Rabat) ", "poziomCen1.PoziomCen_Id");
                                }

                                // Every CASE is closed here, so a level that matches no branch
                                // yields 0.
                                sqlGetCenaPromo += @" else 0 end ";
                                sqlGetCenaPromoBrutto += @" else 0 end ";
                                sqlGetCenaPromoHurt += @" else 0 end ";
                                sqlGetCenaPromoHurtBrutto += @" else 0 end ";
                            }
                            else
                            {
                                //Daty promocji
                                if (!string.IsNullOrEmpty(Wlasciwosci.Pola.Promocja) && Wlasciwosci.Pola.Promocja != "' '")
                                {
                                    // Without ERP promotions, a configured promotion column sets
                                    // the promo end date PromoDays ahead (3 when unset) at
                                    // 23:59:59, written as an invariant yyyyMMdd literal. Because
                                    // unset fields became "' '" above, this test means a real
                                    // column was chosen. Example: PromoDays 0 on day D gives 'D+3
                                    // 23:59:59'.
                                    int promocja_CzasDetal = Wlasciwosci.PromoDays == 0 ? 3 : Wlasciwosci.PromoDays;
                                    StartPromo_Data = string.Format("'{0} 23:59:59'", DateTime.Now.AddDays(promocja_CzasDetal).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                                }
                                else if (Wlasciwosci.PromoAlways)
                                {
                                    //Daty uzupełnienia 
                                    promocja_Czas = Wlasciwosci.PromoDays == 0 ? 3 : Wlasciwosci.PromoDays;
                                    // PromoAlways computes the same date and also keeps the day
                                    // count in promocja_Czas, the last template argument; in every
                                    // other case that argument stays 0.
                                    StartPromo_Data = string.Format("'{0} 23:59:59'", DateTime.Now.AddDays(promocja_Czas).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                                }

                            }

                            // Default per-row stock is the available quantity minus both kinds of
                            // reservation, each null read as 0. This text feeds slot {43} only
                            // when neither stanBezRezerwacji nor _sello is set.
                            string rezerwacjeQuery = @"(ISNULL(sm.[IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0))";
                            if (!string.IsNullOrEmpty(Wlasciwosci.jakieRezerwacje))
                            {
                                // With jakieRezerwacje, warehouses in that id list contribute only
                                // their reservations, subtracted, and the other warehouses
                                // contribute available minus reservations, all summed. Example: a
                                // listed warehouse with 2 reserved plus another with 10 available
                                // and 3 reserved gives −2 + 7 = 5.
                                rezerwacjeQuery = string.Format(@"SUM(case when st_MagId in({0}) then (0 - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) else  (ISNULL(sm.[IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) end)", Wlasciwosci.jakieRezerwacje);
                            }

                            string CollationQuery = string.Empty;

                            //Ustawienie kolejnosci - collacat
                            dc.Database.CommandTimeout = 0;
                            // CommandTimeout 0, set just above, removes the time limit for this
                            // command and the later ones on the context. This query reads the
                            // collation of the ralrotro database and of the connected database,
                            // whose name is bound as @p0.
                            var collacatList = dc.Database.SqlQuery<CollationViewModel>(@"select DATABASEPROPERTYEX('ralrotro','collation') as ralrotro ,  DATABASEPROPERTYEX(@p0,'collation') as Nexo", dc.Database.Connection.Database).ToList();
                            if (collacatList != null)
                            {
                                CollationViewModel item = collacatList.FirstOrDefault();
                                // When the two collations differ, slot {64} receives a COLLATE
                                // clause with the connected database's collation, so comparisons
                                // across the two databases do not raise a collation conflict.
                                // Equal or unknown collations leave the clause empty.
                                if (item!=null && item.ralrotro != item.Nexo && !string.IsNullOrEmpty(item.Nexo))
                                {
                                    CollationQuery = string.Format(" Collate {0} ", item.Nexo);
                                }
                            }

                            bool czyFiltrGlobalny = false;
                            string filtrGlobalny = string.Empty;
                            // A non-empty SKU list turns on the global filter: kits whose symbol
                            // is listed are looked up and their component symbols appended, so
                            // components are exported with their kits. Example: SKUs ["K1"], where
                            // K1 has components C1 and C2, become K1, C1, C2 and the filter "
                            // a.Symbol in ('K1','C1','C2') and ".
                            if(Wlasciwosci.SKUs != null && Wlasciwosci.SKUs.Count > 0)
                            {
                                czyFiltrGlobalny = true;

                                // The component symbol is selected by rewriting the configured
                                // symbol expression from alias a to b. Each SKU is wrapped in
                                // single quotes with inner quotes doubled, and a null entry
                                // becomes ''.
                                var sql = string.Format(@"Select {1} from [ModelDanychContainer].[SkladnikiKompletu] sk Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.id = sk.Komplet_Id) Inner JOIN [ModelDanychContainer].[Asortymenty] b on (b.id = sk.Skladnik_Id) Where  {0} in ({2}) ", 
                                    Wlasciwosci.Pola.Symbol, 
                                    Wlasciwosci.Pola.Symbol.Replace("a.", "b."),
                                    string.Join(",", Wlasciwosci.SKUs.Select(a => string.Format("'{0}'", (a ?? string.Empty).Replace("'", "''")))));

                                var zestawy = dc.Database.SqlQuery<ProductViewModel>(sql).ToList();
                                if(zestawy.Count > 0)
                                {
                                    // AddRange changes the list held in Wlasciwosci, so the extra
                                    // component symbols remain in the settings after the call.
                                    Wlasciwosci.SKUs.AddRange(zestawy.Select(a => a.Symbol));
                                }

                                // The filter ends with "and", so the next condition comes from the
                                // template's own text.
                                filtrGlobalny = string.Format(" {1} in ({0}) and  ",
                                    string.Join(",", Wlasciwosci.SKUs.Select(a => string.Format("'{0}'", (a ?? string.Empty).Replace("'", "''")))),
                                    Wlasciwosci.Pola.Symbol);
                            }

                            // Chooses the ERP flag column that marks products for export: "1"
                            // picks a.SprzedazMobilna, "2" picks a.SerwisAukcyjny and anything
                            // else a.SklepInternetowy. getZnacznik maps the same codes without the
                            // alias.
                            string SQLZnacznik = "a.SklepInternetowy";
                            if (Wlasciwosci.wyborZnacznika == "1")
                            {
                                SQLZnacznik = "a.SprzedazMobilna";
                            }
                                else if(Wlasciwosci.wyborZnacznika == "2")
                            {
                                SQLZnacznik = "a.SerwisAukcyjny";
                            }

                            // Query is a composite format string with positional slots {0} through
                            // {82}. Their order below is the contract with the template, so
                            // inserting or removing an argument shifts every later slot; for
                            // example {0} gets the warehouse list and {1} the literal ralrotro.
                            // Literal braces in the template must be doubled, or string.Format
                            // throws FormatException.
                            SQL = string.Format(Query,
                                Wlasciwosci.jakieMagazyny,
                                "ralrotro",
                                Wlasciwosci.Pola.innePole,
                                Wlasciwosci.Pola.Nazwa,
                                Wlasciwosci.Cenniki.Detal == "0" ? "0" : Wlasciwosci.Cenniki.Detal,
                                Wlasciwosci.Cenniki.Detal == "0" ? "0" : Wlasciwosci.Cenniki.Detal,
                                Wlasciwosci.Cenniki.Hurt == "0" ? "0" : Wlasciwosci.Cenniki.Hurt,
                                Wlasciwosci.Cenniki.Hurt == "0" ? "0" : Wlasciwosci.Cenniki.Hurt,
                                Wlasciwosci.Cenniki.CenaPromo == "0" ? "0" : Wlasciwosci.Cenniki.CenaPromo,
                                Wlasciwosci.Cenniki.CenaPromo == "0" ? "0" : Wlasciwosci.Cenniki.CenaPromo,
                                Wlasciwosci._dostepnoscOpis == "0" ? "''" : Wlasciwosci._dostepnoscOpis,
                                Wlasciwosci._dostepnoscOpisSQL,
                                Wlasciwosci._filtrSQL,
                                Wlasciwosci._stringProducent,
                                Wlasciwosci.Cenniki.Poziom3 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom3,
                                Wlasciwosci.Cenniki.Poziom3 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom3,
                                Wlasciwosci.Cenniki.Poziom4 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom4,
                                Wlasciwosci.Cenniki.Poziom4 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom4,
                                Wlasciwosci.Cenniki.Poziom5 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom5,
                                Wlasciwosci.Cenniki.Poziom5 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom5,
                                Wlasciwosci.Cenniki.Poziom6 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom6,
                                Wlasciwosci.Cenniki.Poziom6 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom6,
                                Wlasciwosci.Cenniki.Poziom7 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom7,
                                Wlasciwosci.Cenniki.Poziom7 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom7,
                                Wlasciwosci.Cenniki.Poziom8 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom8,
                                Wlasciwosci.Cenniki.Poziom8 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom8,
                                Wlasciwosci.Cenniki.Poziom9 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom9,
                                Wlasciwosci.Cenniki.Poziom9 == "0" ? "0" : Wlasciwosci.Cenniki.Poziom9,
                                Wlasciwosci.Cenniki.SRP == "0" ? "0" : Wlasciwosci.Cenniki.SRP,
                                Wlasciwosci.Cenniki.SRP == "0" ? "0" : Wlasciwosci.Cenniki.SRP,
                                Wlasciwosci.Pola.Waga,
                                Wlasciwosci.stanBezRezerwacji
                                ? "SUM(ISNULL(sm.[IloscDostepna],0))"
                                : Wlasciwosci._sello
                                    ? "SUM(ISNULL(sm.[IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0) - ISNULL(au_Quantity,0))"
                                    : "SUM(ISNULL([IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0))",
                                Wlasciwosci._selloSQL,
                                Wlasciwosci.Pola.Nowosc,
                                Wlasciwosci.Pola.Promocja,
                                Wlasciwosci.Pola.Start,
                                Wlasciwosci.Pola.Bestseller,
                                Wlasciwosci.Pola.Zapowiedz,
                                Wlasciwosci.Pola.Dostawa,
                                Wlasciwosci.Pola.Wyprzedaz,
                                Wlasciwosci.innerPW,
                                Wlasciwosci.Pola.Spedytor,
                                innerJoinZaktualizowane,
                                Wlasciwosci.stanBezRezerwacji
                                ? "ISNULL(sm.[IloscDostepna],0)"
                                : Wlasciwosci._sello
                                    ? "(ISNULL(sm.[IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0) - ISNULL(au_Quantity,0))"
                                    : rezerwacjeQuery,                                
                                Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt
                                ? "OUTER APPLY dbo.funkcjaemo_PromoSubiektHurt (a.Id, a.[Grupa_Id], poziomCen2.PoziomCen_Id, cena2.CenaNetto) OUTER APPLY dbo.funkcjaemo_PromoSubiekt (a.Id, a.[Grupa_Id], poziomCen1.PoziomCen_Id, cena1.CenaNetto) "
                                : Wlasciwosci.promocjaSubiekt ? @" OUTER APPLY dbo.funkcjaemo_PromoSubiekt (a.Id, a.[Grupa_Id], poziomCen1.PoziomCen_Id, cena1.CenaNetto) " : string.Empty,
                                Wlasciwosci.promocjaSubiekt ? sqlGetCenaPromo : "cenapromo.CenaNetto",
                                Wlasciwosci.promocjaSubiekt ? sqlGetCenaPromoBrutto : "cenapromo.CenaBrutto",
                                Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt
                                ? "case when Rabat is not null and Poziom='" + Wlasciwosci.Cenniki.Detal.Replace("CenaNetto", string.Empty) + "' then 'TAK' else '' end "
                                : Wlasciwosci.promocjaSubiekt ? "case when Rabat is not null then 'TAK' else '' end " : Wlasciwosci.Pola.Promocja,
                                Wlasciwosci.Pola.Symbol,
                                Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? sqlGetCenaPromoHurt : "0",
                                Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt ? sqlGetCenaPromoHurtBrutto : "0",
                                Wlasciwosci.promocjaSubiekt && Wlasciwosci.promocjaHurt
                                ? "case when RabatH is not null and PoziomH=cena2.[Cennik_Id] then 'TAK' else '' end "
                                : "''",
                                StartPromo_Data,
                                string.Empty,
                                Wlasciwosci.Pola.OpisSkrocony == string.Empty || Wlasciwosci.Pola.OpisSkrocony == "0" ? "''" : Wlasciwosci.Pola.OpisSkrocony,
                                selectZmianaCeny,
                                StartPromoHurt_Data == string.Empty ? "''" : StartPromoHurt_Data,
                                "''",
                                "''",
                                Wlasciwosci.Pola.Gabaryt,
                                Wlasciwosci.obslugaSklepu ? string.Format("and (Select Count(1) from [ModelDanychContainer].[CechyAsortymentuAsortyment] ca Inner JOIN [ModelDanychContainer].[CechyAsortymentu] c on (ca.Cechy_Id=c.Id and c.Nazwa='{0}') Where ca.[Asortymenty_Id]=a.Id) > 0", SqlText(Wlasciwosci.sklepCecha)) : string.Empty,
                                SQLZnacznik,
                                Wlasciwosci.Pola.Negocjacja,
                                Wlasciwosci.Pola.PoleOpis == "0" ? "''" : Wlasciwosci.Pola.PoleOpis,
                                CollationQuery,
                                Wlasciwosci.DisableModel ? "1" : "0",
                                Wlasciwosci.ReserveForComponents,
                                Wlasciwosci.Pola.Lokalizacja,
                                polePW,
                                polePWInner,
                                polePWPrzeliczVirtual,
                                polePWSkladnikVirtualInner,
                                polePWSkladnikVirtual,
                                polePWSkladnikVirtualOrder,
                                string.IsNullOrEmpty(Wlasciwosci.Pola.PoleDodatkowe1) || Wlasciwosci.Pola.PoleDodatkowe1 == "0" ? "''" : Wlasciwosci.Pola.PoleDodatkowe1,
                                string.IsNullOrEmpty(Wlasciwosci.Pola.PoleDodatkowe2) || Wlasciwosci.Pola.PoleDodatkowe2 == "0" ? "''" : Wlasciwosci.Pola.PoleDodatkowe2,
                                string.IsNullOrEmpty(Wlasciwosci.Pola.PoleDodatkowe3) || Wlasciwosci.Pola.PoleDodatkowe3 == "0" ? "''" : Wlasciwosci.Pola.PoleDodatkowe3,
                                string.IsNullOrEmpty(Wlasciwosci.Pola.PoleDodatkowe4) || Wlasciwosci.Pola.PoleDodatkowe4 == "0" ? "''" : Wlasciwosci.Pola.PoleDodatkowe4,
                                polePW_Dostawca,
                                polePW_Virtual,
                                czyFiltrGlobalny ? filtrGlobalny : string.Empty,
                                Wlasciwosci.MarketPlaceId,
                                promocja_Czas);

                            // Named placeholders become the positional @pN names that SqlQuery
                            // gives its arguments. @kompletSkladnikiStan is replaced before
                            // @kompletSkladniki because the shorter name is its prefix; the other
                            // order would leave "@p3Stan". The @sklep rename also reaches the
                            // updated-only join built above.
                            SQL = SQL
                                .Replace("@sklep", "@p0")
                                .Replace("@tylkoZaktualizowane", "@p1")
                                .Replace("@zeZdjeciami", "@p2")
                                .Replace("@kompletSkladnikiStan", "@p4")
                                .Replace("@kompletSkladniki", "@p3")
                                .Replace("@sendAtrybut", "@p5")
                                .Replace("@likeAtrybutu", "@p6")
                                .Replace("@znakAtrybutu", "@p7")
                                .Replace("@ExpAtrybutWaga", "@p8")
                                .Replace("@bezZestawu", "@p9")
                                .Replace("@rabatWCennikuPromocja", "@p10");

                            // Arguments bind by position to @p0 to @p10: p0 shop id, p1
                            // updated-only flag, p2 photo flag, p3 and p4 fixed false, p5 to p8
                            // attribute settings, p9 bezZestawu and p10 RabatWcennikuPromocja. The
                            // LIKE pattern wraps the separator in brackets, so a separator such as
                            // '_' or '%' matches literally; for example '|' becomes '%[|]%'.
                            products = dc.Database.SqlQuery<ProductViewModel>(SQL,
                                Wlasciwosci.SQLParam.IdUstawienia,
                                Wlasciwosci.SQLParam.tylkoZaktualizowane,
                                Wlasciwosci.SQLParam.aktTylkoZdjecia,
                                false,
                                false,
                                Wlasciwosci.SQLParam.exportAtrybutu,
                                string.Format("%[{0}]%", Wlasciwosci.SQLParam.separatorAtrybutu),
                               Wlasciwosci.SQLParam.separatorAtrybutu,
                               Wlasciwosci.SQLParam.ExpAtrybutWaga,
                               Wlasciwosci.SQLParam.bezZestawu,
                               Wlasciwosci.SQLParam.RabatWcennikuPromocja).ToList();
                            // Complete runs only after ToList has read every row, so the
                            // produkty_zmiana stamp commits only when the query has succeeded.
                            lockTrans.Complete();
                            // A product the shop already holds (it has a shop id) is updated there, any other is added.
                            products.ForEach(p => p.Operation = p.SklepId > 0 ? ProductViewModel.OperationType.U : ProductViewModel.OperationType.I);
                        }
                    }
                }
                catch (Exception e)
                {
                // On failure this reader returns null, while the kit and listing readers return
                // empty lists; the message is also logged when evLog is set.
                products = null;
                ErrMsg = e.Message;
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy ładowaniu produktów. Opis błędu:" + e.Message, EventLogEntryType.Error);
                    }
                }
                return products;
            }
           
        

        #region PrywatneMetody

        /// <summary>
        /// Returns a SQL CASE expression for the listing stock of product t, used twice in
        /// Allegro's select. Its {1} markers are filled by Allegro's string.Format, where {1} is
        /// dane.Stan, so Stan must be a comma-separated warehouse id list. Recycle-bin items give
        /// 0. Types 2 and 4 give a positive aw_Ilosc while stock lasts or aw_BezKonca is '1'. Type
        /// 4 with aw_Ilosc 0 counts complete kits, and anything else gives the floored free stock.
        /// </summary>
        private string SQLIlosc(bool czyPromocja)
        {
            // Kit count for type 4: each component flagged in allegro_wirtualne_zestawy has its
            // free stock across the listed warehouses divided by the quantity the kit needs, and
            // the smallest quotient (top 1 after ordering ascending) is floored. Example: A has 10
            // free and needs 2, giving 5; B has 7 free and needs 1, giving 7; the kit stock is 5.
            // No components gives null, read as 0.
            return @"case when ISNULL(t.[IsInRecycleBin],0) = '1' then 0 " + Environment.NewLine +
                    @"when t.Rodzaj_Id = 2 and ISNULL(aw_Ilosc,0) > 0 and(ISNULL(aw_BezKonca, '0') = '1' or(Select SUM(sm.[IloscDostepna] - sm.[IloscZarezerwowanaIlosciowo] - ISNULL(sm.[IloscZarezerwowanaDostawowo], 0)) from[ModelDanychContainer].[StanyMagazynowe] sm Where sm.[Asortyment_Id] = t.Id and sm.[Magazyn_Id] in ({1})) > 0)  then aw_Ilosc" + Environment.NewLine +
                    @"         when t.Rodzaj_Id = 4 and aw_Ilosc is not null and aw_Ilosc> 0 and(ISNULL(aw_BezKonca, '0') = '1' or(Select SUM(sm.[IloscDostepna] - sm.[IloscZarezerwowanaIlosciowo] - ISNULL(sm.[IloscZarezerwowanaDostawowo], 0)) from[ModelDanychContainer].[StanyMagazynowe] sm Where sm.[Asortyment_Id] = t.Id and sm.[Magazyn_Id] in ({1})) > 0 or   ISNULL((FLOOR((select top 1 round(suma, 0) from(Select SUM(sm.[IloscDostepna] - sm.[IloscZarezerwowanaIlosciowo] - sm.[IloscZarezerwowanaDostawowo]) / (Select sk.Ilosc from[ModelDanychContainer].[SkladnikiKompletu] sk Where sk.[Komplet_Id] = t.Id and[Skladnik_Id] =[Asortyment_Id]) as suma from[ModelDanychContainer].[StanyMagazynowe] sm Where sm.[Asortyment_Id]  in (Select sk.[Skladnik_Id] from[ModelDanychContainer].[SkladnikiKompletu] sk INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(sk.[Skladnik_Id] =[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where sk.[Komplet_Id] = t.Id) and sm.[Magazyn_Id] in ({1}) Group by sm.[Asortyment_Id]) A order by 1))),0) > 0 ) then aw_Ilosc" + Environment.NewLine +
                    @"        when t.Rodzaj_Id=4 and aw_Ilosc is not null and aw_Ilosc=0 then ISNULL(" + Environment.NewLine +
                    @"(FLOOR(" + Environment.NewLine +
                    @"      (select top 1 FLOOR(suma) from(" + Environment.NewLine +
                    @"                       Select SUM(sm.[IloscDostepna] - sm.[IloscZarezerwowanaIlosciowo] - ISNULL(sm.[IloscZarezerwowanaDostawowo], 0)) /" + Environment.NewLine +
                    @"                              (Select sk.Ilosc from[ModelDanychContainer].[SkladnikiKompletu] sk Where sk.[Komplet_Id] = t.Id and sk.[Skladnik_Id] = sm.Asortyment_Id) as suma" + Environment.NewLine +
                    @"                                from [ModelDanychContainer].[StanyMagazynowe] sm" + Environment.NewLine +
                    @"                               Where sm.[Asortyment_Id]  in (Select sk2.[Skladnik_Id] from[ModelDanychContainer].[SkladnikiKompletu] sk2 INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(sk2.[Skladnik_Id] =[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where sk2.[Komplet_Id] = t.Id) and sm.[Magazyn_Id] in ({1}) Group by sm.[Asortyment_Id]) A order by 1))),0) " + Environment.NewLine +
                    @"        else FLOOR(IsNull((Select SUM(suma) from (Select SUM(ISNULL([IloscDostepna],0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo],0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) as suma from[ModelDanychContainer].[StanyMagazynowe] sm Where sm.[Asortyment_Id]= t.Id and sm.[Magazyn_Id] in ({1})) A),0) )  end ";

        }

        /// <summary>
        /// Turns any value into text (null becomes empty) and doubles single quotes for use inside
        /// a quoted SQL literal; the caller adds the surrounding quotes. Example: O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return string.Format("{0}", value).Replace("'", "''");
        }

        /// <summary>
        /// Wraps a column name in brackets and doubles any closing bracket inside it, so the name
        /// is read as one identifier; null gives []. Example: a]b becomes [a]]b].
        /// </summary>
        private static string SqlName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #region Allegro

        /// <summary>
        /// Wczytywanie zestawów (kompletów virtualnych) 
        /// </summary>
        public List<SetViewModel> Zestawy(DaneAllegro dane)
        {
            // Returns one row per kit component across all kits: the kit id, the quantity needed
            // as decimal(15,2), the component symbol and its barcode or ''. The inner joins to the
            // unit tables drop components without a unit of measure.
            List<SetViewModel> products = new List<SetViewModel>();
            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                using (TransactionScope lockTrans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadUncommitted
                }))
                {
                    dc.Database.CommandTimeout = 0;
                    string SQL = @"Select Komplet_Id as Product, Cast(Ilosc  as decimal(15,2)) as Qty, a.Symbol as SKU, ISNULL(kk.Kod, '') as EAN from  [ModelDanychContainer].[SkladnikiKompletu] Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=Skladnik_Id) Inner JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Id]=JednostkaMiaryAsortymentu_Id) LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kk on (kk.[JednostkaMiaryAsortymentuZKodemPodstawowym_Id] = j.Id) Inner JOIN [ModelDanychContainer].[JednostkiMiar] jm on (j.[JednostkaMiary_Id]=jm.Id) ";
                    products = dc.Database.SqlQuery<SetViewModel>(SQL).ToList();
                }
            }
            catch (Exception e)
            {
                // The initial empty list is what a failure returns, so an empty result alone does
                // not show whether the query failed.
                ErrMsg = e.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu zestawow. Opis błędu:" + e.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
            return products;
        }

        /// <summary>
        /// Builds and runs the marketplace listing query for one shop. It returns one row per
        /// product with the auction flag set, and per virtual variant from allegro_wirtualne,
        /// joined to its listing settings, category map, price lists and open auction. Name,
        /// symbol, custom-field stock and the SKU filter come from dane, and stock comes from
        /// SQLIlosc.
        /// </summary>
        public List<AllegroViewModel> Allegro(DaneAllegro dane)
        {
            // natywny alegro
            string SQL = string.Empty;            
            List<AllegroViewModel> products = new List<AllegroViewModel>();
            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                using (TransactionScope lockTrans = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadUncommitted
                }))
                {
                    dc.Database.CommandTimeout = 0;
                    string innerPW = string.Empty;
                    string ProduktSuffix = dane.ProduktSuffix;
                    string ProduktPrefix = dane.NazwaProduktu;
                    string sqlNazwa = string.Empty;
                    string stan = dane.Stan;
                    bool czyPromocje = dane.CzyPromocje;
                    // The suffix is appended as a quoted literal with its quotes doubled, and a
                    // set prefix replaces the Nazwa column. The result fills slot {5} after "t.":
                    // suffix XL with no prefix yields t.Nazwa + ' XL', and with no suffix the slot
                    // gets Nazwa or the prefix unchanged.
                    if (ProduktSuffix != string.Empty)
                    {
                        if (ProduktPrefix == string.Empty)
                            sqlNazwa = string.Format("Nazwa + ' {0}'", SqlText(ProduktSuffix));
                        else
                            sqlNazwa = string.Format("{1} + ' {0}'", SqlText(ProduktSuffix), ProduktPrefix);
                    }
                    else
                    {
                        if (ProduktPrefix == string.Empty)
                            sqlNazwa = "Nazwa";
                        else
                            sqlNazwa = string.Format("{0}", ProduktPrefix);
                    }

                    string sqlPromocja = string.Empty;
                    string sqlPromocjaJoin = string.Empty;
                    string sqlPromocjaJoin2 = string.Empty;

                    // Gives the open auction number, or 0 once au_Zakonczona is set. The join
                    // picks the unfinished auction of the same product, shop and virtual variant,
                    // where 0 stands for the base product.
                    sqlPromocja = "cast(case when ISNULL(au_Zakonczona, '0')='0' then au_Aukcja else 0 end as bigint) as [au_Aukcja], ";
                    sqlPromocjaJoin = @" LEFT JOIN ralrotro.dbo.allegro_aukcje on (t.Id=au_Subiekt and au_Sklep=@sklep and ISNULL(au_Zakonczona,'0')='0' and au_Wirtualny=ISNULL(w.aw_Id,0))";

                    string polePW = string.Empty;
                    string polePWJoin = string.Empty;
                    // With a stock custom field, StanWirtualny is read from the Adv2 table through
                    // poleQty on t; otherwise a constant 0 keeps the column in the result.
                    if (!string.IsNullOrEmpty(dane.EmoStan) && dane.EmoStan != "0")
                    {
                        polePW = string.Format("Cast(ISNULL(poleQty.{0},0) as decimal(15,2)) as StanWirtualny, ", SqlName(dane.EmoStan));
                        polePWJoin = @"LEFT JOIN [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv2] poleQty on (poleQty.Id = t.Id) ";
                    }
                    else
                    {
                        polePW = "Cast(0 as decimal(15,2)) as StanWirtualny,";
                    }

                    // The symbol expression must use alias t, the Asortymenty alias in this query,
                    // so unset, "0" and a.Symbol all become t.Symbol. This writes back into dane.
                    if (string.IsNullOrEmpty(dane.SymbolProduktu) || dane.SymbolProduktu == "0")
                    {
                        dane.SymbolProduktu = "t.Symbol";
                    }
                    else if (dane.SymbolProduktu == "a.Symbol")
                    {
                        dane.SymbolProduktu = "t.Symbol";
                    }

                    // A symbol taken from a custom field needs that field's table: "p." adds the
                    // PolaWlasneAsortyment join and "pa." the Adv2 join, filling slot {9}. Only
                    // one of the two joins is added.
                    if (dane.SymbolProduktu.Contains("p."))
                    {
                        innerPW = @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=t.Id) ";
                    }
                    else if (dane.SymbolProduktu.Contains("pa."))
                    {
                        innerPW += @"LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv2 pa on (pa.Id=t.Id) ";
                    }
                    //Global filter
                    string filtrGlobalny = string.Empty;
                    string filtrGlobalnySQL = string.Empty;

                    // SKU filter for slot {7}, placed at the start of the WHERE clause and ending
                    // with "and"; quotes in SKUs are doubled and null entries become ''.
                    if (dane.SKUs != null && dane.SKUs.Count > 0)
                    {
                        filtrGlobalnySQL = string.Format(" {0} in ({1}) and ", dane.SymbolProduktu, string.Join(",", dane.SKUs.Select(x => string.Format("'{0}'", (x ?? string.Empty).Replace("'", "''")))));
                    }

                    // Slots: {0} ralrotro, {1} the warehouse list inside the SQLIlosc text, {2}
                    // auction column, {3} auction join, {5} name, {7} SKU filter, {8} symbol, {9}
                    // custom-field join. LEN({8}) > 0 drops rows with an empty symbol, and @p3 = 1
                    // admits products without a category. ap_Ilosc is a positive ap_Ilosc as set,
                    // 0 without a percentage, or else the rounded SQLIlosc stock times the
                    // percentage: 37 at 50% gives 19.
                    SQL = string.Format(@"Select {6} " + Environment.NewLine +
                                          @"ISNULL(au_Produkt, ISNULL(ap_Id,0)) as ap_Id, " + Environment.NewLine +
                                          @"t.Id as ap_Subiekt, " + Environment.NewLine +
                                          @"ISNULL(aw_Id,0) as ap_Wirtualny, " + Environment.NewLine +
                                          @"{8} as Symbol, " + Environment.NewLine +
                                          @"'' AS KodDostawcyOrig, " + Environment.NewLine +
                                          @"IsNull(kod.Kod,'') as EAN," + Environment.NewLine +
                                          @"case when aw_Nazwa is null or ISNULL(aw_BezNazwy,0)=1 then t.{5} else aw_Nazwa end as Nazwa, " + Environment.NewLine +
                                          @"{2}" + Environment.NewLine +
                                          @"cast(ISNULL(cenapro2.CenaBrutto, ISNULL(cena2.CenaBrutto,0)) as decimal(15,2)) as ap_CenaBrutto," + Environment.NewLine +
                                          @"cast(ISNULL(cenapro1.CenaBrutto, ISNULL(cena1.CenaBrutto,0)) as decimal(15,2)) as ap_KupTeraz, " + Environment.NewLine +
                                          @"t.Opis as [Krotkiopis], " + Environment.NewLine +
                                          @"case   when ISNULL(aw_BezOpisu,0)=0 and ISNULL(DATALENGTH(aw_Opis), 0 ) > 0 then aw_Opis  " + Environment.NewLine +
                                                  "       else t.[PelnaCharakterystyka] end as [Opis], " + Environment.NewLine +
                                          @"cast(0 as decimal(15,3)) as [Waga], " + Environment.NewLine +
                                          @"cast((vat.Stawka * 100) as decimal(15,2)) [VAT]," + Environment.NewLine +
                                          @"ISNULL(t.[Grupa_Id],0) as [Grupa], " + Environment.NewLine +
                                          @"case when t.[Grupa_Id] is null then 'Brak' else grupa.Nazwa end as [Nazwa grupy], " + Environment.NewLine +
                                          @"t.PKWiU as [PKWIU], " + Environment.NewLine +
                                          @"case when producent.Id is not null then producent.NazwaSkrocona else 'Brak' end [Producent], " + Environment.NewLine +
                                          @"cast(ISNULL(case when ap_Szablon=0 then NULL else ap_Szablon end, akm_Szablon) as bigint) as [ap_Szablon], " + Environment.NewLine +
                                          @"cast(ISNULL(case when ap_Cennik=0 then NULL else ap_Cennik end, akm_Cennik) as bigint) as [ap_Cennik], " + Environment.NewLine +
                                          @"ISNULL(ap_Category,kat.Id) [Kategoria], " + Environment.NewLine +
                                          @"'' as [KategoriaAllegroSciezka], " + Environment.NewLine +
                                          @"ap_CzasTrwania, " + Environment.NewLine +
                                          @"ap_Wystaw, " + Environment.NewLine +
                                          @"ap_SklepAllegro, " + Environment.NewLine +
                                          @"ap_WystawKupTeraz, " + Environment.NewLine +
                                          @"ISNULL(ap_IloscProcent,0) as [ap_IloscProcent], " + Environment.NewLine +
                                          @"cast(case when ISNULL(ap_Ilosc,0)>0 then Cast(ap_Ilosc as int) " + Environment.NewLine +
                                                "when ISNULL(ap_IloscProcent,0)=0 then Cast(0 as int)" +
                                                  "else Round((" + SQLIlosc(czyPromocje) + ") * (ap_IloscProcent * 0.01), 0)  end as int) as ap_Ilosc," + Environment.NewLine +
                                          @"Cast(" + SQLIlosc(czyPromocje) + " as decimal(15,2)) as StanProgram, " + Environment.NewLine +
                                          @"ISNULL(au_Sprzedaz,0) as au_Sprzedano, " + Environment.NewLine +
                                          @"jm.Symbol  as [JM], " + Environment.NewLine +
                                          @"GETDATE() as [DataWystawienia], " + Environment.NewLine +
                                          @"ISNULL(pro.Symbol, '') as [PartNo], " + Environment.NewLine +
                                          @"Cast(0 as int) as [DystrybutorId], " + Environment.NewLine +
                                          @"'' as [OpisDostepnosciDystrybutor], " + Environment.NewLine +
                                          @"ISNULL(ap_KategoriaSklep,0) [KategoriaSklepuAllegro], " + Environment.NewLine +
                                          @"au_AktData, " + Environment.NewLine +
                                          @"au_Szkic, " + Environment.NewLine +
                                          @"au_CheckDate, " + Environment.NewLine +
                                          @"au_State, " + Environment.NewLine +
                                          @"au_AktIlosc, " + Environment.NewLine +
                                          @"au_AktCena, " + Environment.NewLine +
                                          @"'' as [OpisAllegro], " + Environment.NewLine +
                                          @"t.Opis as [Skrocony], " + Environment.NewLine +
                                          @"'' as [Uwagi], " + Environment.NewLine +
                                          @"ap_WarunkiReklamacji, " + Environment.NewLine +
                                          @"ap_WarunkiZwrotow," + Environment.NewLine +
                                          @"ap_MyPriceisBest, " + Environment.NewLine +
                                          @"ap_Gwarancja, " + Environment.NewLine +
                                          @"ap_WysylkaWCiagu, " + Environment.NewLine +
                                          @"ap_OnlyVirtualStock, " + Environment.NewLine +
                                          @"'' as Wyroznik, " + Environment.NewLine +
                                          @"'' as [TomiLokalizacja], " + Environment.NewLine +
                                          @"ap_Resume, " + Environment.NewLine +
                                          @"ap_VirtualStock, " + Environment.NewLine +
                                          @"ISNULL(ap_LvlKupTeraz, akm_KupTeraz) as ap_LvlKupTeraz, " + Environment.NewLine +
                                          @"ISNULL(ap_LvlPoziomCenowy, akm_PoziomCenowy) as ap_LvlPoziomCenowy, " + Environment.NewLine +
                                          @"ap_CenaMin, " + Environment.NewLine +
                                          @"ap_CenaMax, " + Environment.NewLine +
                                          @"ap_Compare, " + Environment.NewLine +
                                          @"ISNULL(au_IloscSprzedanych,0) as au_IloscSprzedanych, " + Environment.NewLine +
                                          @"au_WysylkaWCiagu,  " + Environment.NewLine +
                                          @"cast(ISNULL(cenapro1.CenaBazowa, ISNULL(cena1.CenaBazowa,0)) as decimal(15,2))     as PurchasePrice, " + Environment.NewLine +
                                          @"IsNULL(ap_CommissionFee,0) as ap_CommissionFee, " + Environment.NewLine +
                                          @"Cast(0 as decimal(15,2)) as CommissionPercent, " + Environment.NewLine +
                                          @"IsNULL(ap_MinMargin,0) as ap_MinMargin, " + Environment.NewLine +
                                          @"IsNULL(ap_BestOffer,0) as ap_BestOffer,  " + Environment.NewLine +
                                          @"IsNULL(ap_MaxOffer,0) as ap_MaxOffer,  " + Environment.NewLine +
                                          @"IsNULL(ap_BestOfferDelivery,0) as ap_BestOfferDelivery,  " + Environment.NewLine +
                                          polePW +
                                          @"ap_BestOfferID , " + Environment.NewLine +
                                          @"cast(ISNULL(ap_IsAllegroPrices,0) as bit) as ap_IsAllegroPrices, " + Environment.NewLine +
                                          @"ISNULL(dostawca.NazwaSkrocona, '') as Supplier, " + Environment.NewLine +
                                          @"ISNULL(ap_WysylkaWCiagu2,0) as ap_WysylkaWCiagu2, " + Environment.NewLine +
                                          @"ISNULL(ap_Time,0) as ap_Time,   " + Environment.NewLine +
                                          @"Cast(ISNULL(ap_CompareDelivery, 0) as decimal(18,2)) as ap_CompareDelivery, " + Environment.NewLine +
                                          @"ap_ComparedPromotedItems  " + Environment.NewLine +
                                          @"from [ModelDanychContainer].[Asortymenty] t " + Environment.NewLine +
                                                polePWJoin +
                                                @"LEFT JOIN {0}.dbo.allegro_wirtualne w on (w.aw_Produkt=t.Id  and (w.aw_SklepId is null or w.aw_SklepId=@sklep)) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_produkty on (ap_Subiekt=t.Id and ap_Sklep=@sklep and ap_Wirtualny=ISNULL(w.aw_Id,0)) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_categories_map mapa on (mapa.akm_Mapa = t.[Grupa_Id]  and mapa.akm_Sklep = @sklep and (ap_Category is null or ap_Category = [akm_Kategoria])) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_categories kat on (mapa.akm_Kategoria = kat.Id and ap_Category is null )" + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_categories kat2 on (kat2.Id = ap_Category ) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_cenniki alc on (alc.cen_Id=akm_Cennik) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_szablony als on (als.sz_Id=akm_Szablon) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_cenniki alc1 on (alc1.cen_Id=ap_Cennik) " + Environment.NewLine +
                                                @"LEFT JOIN {0}.dbo.allegro_szablony als1 on (als1.sz_Id=ap_Szablon) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Asortyment_Id] = t.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[JednostkiMiar] jm on (j.[JednostkaMiary_Id] = jm.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kod on (kod.[JednostkaMiaryAsortymentu_Id] = j.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] d on (d.[Asortyment_Id] = t.Id and d.[Rola] = 2) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[Podmioty] dostawca on (dostawca.Id = d.[Podmiot_Id])" + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] pro on (pro.[Asortyment_Id] = t.Id and pro.[Rola] = 3) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[Podmioty] producent on (producent.Id = pro.[Podmiot_Id]) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[GrupyAsortymentu] grupa on (grupa.Id = t.[Grupa_Id])" + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena1 on (cena1.[Cennik_Id]=akm_PoziomCenowy and cena1.[Asortyment_Id]=t.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena2 on (cena2.[Cennik_Id]=akm_KupTeraz and cena2.[Asortyment_Id]=t.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cenapro1 on (cenapro1.[Cennik_Id]=ap_LvlKupTeraz and cenapro1.[Asortyment_Id]=t.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cenapro2 on (cenapro2.[Cennik_Id]=ap_LvlPoziomCenowy and cenapro2.[Asortyment_Id]=t.Id) " + Environment.NewLine +
                                                @"LEFT JOIN [ModelDanychContainer].[Waluty] waluta on (waluta.Id= cena1.[WalutaCenyBazowej_Id]) " + Environment.NewLine +
                                                @"Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id= t.[StawkaVatSprzedaz_Id]) " + Environment.NewLine +
                                                "{3}" + Environment.NewLine +
                                                "{9}" + Environment.NewLine +
                                                @"Where {7} t.IsInRecycleBin = 0 and t.SerwisAukcyjny='1' and (@wybranaAukcja = 0 or au_Aukcja=@wybranaAukcja) and (ISNULL(ap_Category,'0') <> '0' or ISNULL(akm_Kategoria,'0') <> '0' or @p3=1) " + Environment.NewLine +
                                                "and (ISNULL(au_Wirtualny,0)=0 or au_Wirtualny=aw_Id)" + Environment.NewLine +
                                                "and LEN({8}) > 0 " + Environment.NewLine +
                                                "{4}"


                                                , "ralrotro", stan, sqlPromocja, sqlPromocjaJoin, sqlPromocjaJoin2, sqlNazwa, filtrGlobalny, filtrGlobalnySQL, dane.SymbolProduktu, innerPW);

                    // Named parameters become positional: @sklep, @wybranaAukcja and @kategoria
                    // map to p0 to p2, and the query uses @p3 directly. The four arguments bind in
                    // that order to shop id, chosen auction (0 for all), category and
                    // AddNewProduct.
                    SQL = SQL.Replace("@sklep", "@p0").Replace("@wybranaAukcja", "@p1").Replace("@kategoria", "@p2");
                    products = dc.Database.SqlQuery<AllegroViewModel>(SQL, dane.IdUstawienia, dane.WybranaAukcja, dane.KategoriaDoZaczytania, dane.AddNewProduct).ToList();
                }
            }
            catch (Exception e)
            {
                // On failure any partial result is discarded and an empty list is returned.
                products = new List<AllegroViewModel>();
                ErrMsg = e.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu aukcji. Opis błędu:" + e.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
            return products;
        }

        #endregion               

        #endregion

        /// <summary>
        /// Maps a marker code to the ERP flag column name without an alias: "2" gives
        /// SerwisAukcyjny, "1" SprzedazMobilna, and anything else, null included, SklepInternetowy.
        /// </summary>
        public string getZnacznik(string typ)
        {
            string Znacznik = "";
            switch (typ)
            {
                case "2":
                    Znacznik = "SerwisAukcyjny";
                    break;
                case "1":
                    Znacznik = "SprzedazMobilna";
                    break;
                case "0":
                default:
                    Znacznik = "SklepInternetowy";
                    break;
            }
            return Znacznik;
        }

        /// <summary>
        /// Reads custom-field values for all products. fieldSKUs holds codes such as p.Column or
        /// pa.Column, and fieldShopIds holds the output name at the same index. Example:
        /// ["p.Kolor","x","pa.Waga"] with names ["c","d","w"] reads Kolor and Waga and skips "x";
        /// product 5 with Kolor Red adds {5, c, Red}.
        /// </summary>
        public List<CustomFieldValue> GetProductCustomFields(List<string> fieldSKUs, List<string> fieldShopIds)
        {
            List<CustomFieldValue> result = new List<CustomFieldValue>();

            // A null or empty code list returns an empty list without opening a connection.
            if (fieldSKUs == null || fieldSKUs.Count == 0)
                return result;

            List<int> pwIdx = new List<int>();
            List<int> pwaIdx = new List<int>();

            // Codes are split by table prefix into index lists so that each table is read with a
            // single query; codes with neither prefix are ignored.
            for (int i = 0; i < fieldSKUs.Count; i++)
            {
                if (fieldSKUs[i].StartsWith("p."))
                    pwIdx.Add(i);
                else if (fieldSKUs[i].StartsWith("pa."))
                    pwaIdx.Add(i);
            }

            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                using (TransactionScope lockTrans = new TransactionScope(
                    TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = IsolationLevel.ReadUncommitted }))
                {
                    if (pwIdx.Count > 0)
                    {
                        // Each column name is bracketed with SqlName after its prefix is removed.
                        // The reader later finds the column by its bare name, which is the name
                        // SQL Server gives a bracketed column without an alias.
                        string cols = string.Join(", ", pwIdx.Select(i => "p." + SqlName(fieldSKUs[i].Replace("p.", ""))));
                        string sql = string.Format(
                            "SELECT a.Id, {0} " +
                            "FROM [ModelDanychContainer].Asortymenty a " +
                            "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p ON p.Id = a.Id",
                            cols);

                        // The command reuses the context's connection, cast to SqlConnection, and
                        // opens it only when it is not already open.
                        using (var command = new SqlCommand(sql, (SqlConnection)dc.Database.Connection))
                        {
                            if (command.Connection.State != System.Data.ConnectionState.Open)
                                command.Connection.Open();

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // GetInt32 does not convert, so Id must be an int column.
                                    int productId = reader.GetInt32(reader.GetOrdinal("Id"));

                                    foreach (int i in pwIdx)
                                    {
                                        string colName = fieldSKUs[i].Replace("p.", "");
                                        int colOrdinal = reader.GetOrdinal(colName);
                                        // Values become text with the invariant culture, so
                                        // decimals use a point whatever the thread culture; DBNull
                                        // and whitespace-only values add no entry.
                                        string value = reader.IsDBNull(colOrdinal)
                                            ? string.Empty
                                            : (Convert.ToString(reader.GetValue(colOrdinal), CultureInfo.InvariantCulture) ?? string.Empty);

                                        if (!string.IsNullOrWhiteSpace(value))
                                        {
                                            // fieldShopIds needs an entry at every index used
                                            // here; a shorter list throws inside the try and ends
                                            // the read.
                                            result.Add(new CustomFieldValue
                                            {
                                                ProductId = productId,
                                                Name = fieldShopIds[i],
                                                Value = value
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Same read for the Adv2 table with prefix and alias pa. It runs on the same
                    // connection after the first reader has been disposed.
                    if (pwaIdx.Count > 0)
                    {
                        string cols = string.Join(", ", pwaIdx.Select(i => "pa." + SqlName(fieldSKUs[i].Replace("pa.", ""))));
                        string sql = string.Format(
                            "SELECT a.Id, {0} " +
                            "FROM [ModelDanychContainer].Asortymenty a " +
                            "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv2 pa ON pa.Id = a.Id",
                            cols);

                        using (var command = new SqlCommand(sql, (SqlConnection)dc.Database.Connection))
                        {
                            if (command.Connection.State != System.Data.ConnectionState.Open)
                                command.Connection.Open();

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    int productId = reader.GetInt32(reader.GetOrdinal("Id"));

                                    foreach (int i in pwaIdx)
                                    {
                                        string colName = fieldSKUs[i].Replace("pa.", "");
                                        int colOrdinal = reader.GetOrdinal(colName);
                                        string value = reader.IsDBNull(colOrdinal)
                                            ? string.Empty
                                            : (Convert.ToString(reader.GetValue(colOrdinal), CultureInfo.InvariantCulture) ?? string.Empty);

                                        if (!string.IsNullOrWhiteSpace(value))
                                        {
                                            result.Add(new CustomFieldValue
                                            {
                                                ProductId = productId,
                                                Name = fieldShopIds[i],
                                                Value = value
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Nothing is written here, so completing the scope only ends the read
                    // transaction normally.
                    lockTrans.Complete();
                }
            }
            catch (Exception ex)
            {
                // The values collected before an error are still returned, so the result can be
                // partial; this error is not written to evLog.
                ErrMsg = ex.Message;
            }

            return result;
        }
    }
    }
