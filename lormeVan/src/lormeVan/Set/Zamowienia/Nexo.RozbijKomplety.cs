/*
 * Splits kit (bundle) order lines into priced component lines for the ERP order, reads the custom
 * field definitions for ZK documents, and decides whether a symbol counts as a service.
 * RozbijKomplety is the central path. For each kit line it asks a Zestaw source for the
 * components, checks and converts their prices, spreads the kit price over them, and corrects
 * rounding so the parts add up to the kit's discounted gross total. Both SQL methods open their
 * own connection from Ustawienia.ConnStr and switch to Ustawienia.EprDB first. The ERP object API
 * is reached through Conn cast to Uchwyt. Failures are reported through the shared ErrMsg and
 * EventID fields rather than by throwing.
 */
#region using

using InsERT;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Slowniki;
using InsERT.Moria.Waluty;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using Ustawienia = lormeVan.Set.Zamowienia.Opcje.Linia;

using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.web;
using emo.Context;
using subiekt_api.dok;
using bralaVik;
// proxy do SubiektaNEXO

using lormeVan.Set.Zamowienia.Zestaw;

using System.Linq;

using ZestawKarta = lormeVan.Set.Zamowienia.Zestaw.NEXO.Zestaw;

#endregion using

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns each custom field's internal name paired with its display name. Both come from
        /// the data extension behavior 'PolaWlasneDokumentZK_Adv', which the ERP defines.
        /// </summary>
        private List<PolaWlasne> getPolaDodatkowe(Ustawienia Ustawienia)
        {
            // Starts empty, so a failed connection or query still gives the caller an empty list
            // instead of null.
            List<PolaWlasne> res = new List<PolaWlasne>();

            try
            {


                // The connection is opened on ConnStr and then moved to the ERP database. The
                // query uses unqualified DataExtensions tables, so they must resolve in that
                // database.
                using (SqlConnection SqlConn = new SqlConnection(Ustawienia.ConnStr))
                {
                    SqlConn.Open();

                    SqlConn.ChangeDatabase(Ustawienia.EprDB);

                    //Definicje pól są zdefiniowane w NEXO
                    const string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); " +
                        "select @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName = 'PolaWlasneDokumentZK_Adv'; " +
                        "select @wlasneNazwy = [DisplayNames] from DataExtensions.DataExtensionBehaviors Where ExtensionName = 'PolaWlasneDokumentZK_Adv'; " +
                        "Select RTRIM(LTrim(p.[Name])) as Name, REPLACE(n.Name, char(10), '') as Value from ralrotro.dbo.splitstring(@wlasne, '') as p INNER JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) as n on(n.Name like '%' + p.Name + '%')";

                    // The data context wraps the already open connection; ExecuteQuery maps the
                    // Name and Value columns onto PolaWlasne members of the same names.
                    using (dcDataContext db = new dcDataContext(SqlConn))
                    {
                        res = db.ExecuteQuery<PolaWlasne>(query, 1).ToList();
                    }
                }
            }
            catch (Exception ex)
            { }

            // Any exception is swallowed above, so this is either the query result or the empty
            // list from the start.
            return res;
        }

        /// <summary>
        /// Replaces every kit line with its component lines and passes all other lines through
        /// unchanged. On a configuration or pricing error it sets ErrMsg and EventID (19 or 20) and
        /// returns an empty list. On an unexpected exception it returns the input list itself.
        /// Component prices are rebuilt so that their discounted gross total equals the kit's, and
        /// the difference is absorbed by one line.
        /// </summary>
        private List<Linia> RozbijKomplety(List<Linia> Linie, Ustawienia Ustawienia)
        {
            List<Linia> cmp = new List<Linia>();

            // These object handles come from the ERP session in Conn and are used below for
            // component lookup and for the Komplet kind check.
            IAsortymenty Asortymenty = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
            IRodzajeAsortymentu RodzajeAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<IRodzajeAsortymentu>();

            // Comma-separated exclusion list passed to pomoc.CheckWyjatkiWykluczenia; the entries
            // are not trimmed.
            string[] wyjatki = Ustawienia.wykluczeniaRozbijania.Split(',');


            try
            {
                using (SqlConnection SqlConn = new SqlConnection(Ustawienia.ConnStr))
                {
                    SqlConn.Open();

                    SqlConn.ChangeDatabase(Ustawienia.EprDB);

                    // All kit processing needs the open connection, because it is handed to the
                    // Zestaw source as Zestaw.Conn.
                    if (SqlConn.State == ConnectionState.Open)
                    {
                        #region

                        foreach (Linia ln in Linie)
                        {
                            // Service lines are never split, whatever their symbol resolves to.
                            if (ln.CzyUslugaJednorazowa || ln.CzyUsluga)
                            {
                                ln.CzyKomplet = false;
                                cmp.Add(ln);
                                continue;
                            }

                            bool CzyKomplet = false;
                            string sRodzaj = String.Empty;
                            // SzukajSymbolu resolves the line to an assortment entry. A null
                            // result is still processed below when the line carries its own Zestaw
                            // data.
                            InsERT.Moria.ModelDanych.Asortyment symbolProduktu = SzukajSymbolu(1, ln, Asortymenty, Ustawienia, out CzyKomplet, out sRodzaj);

                            // A line with no matching product and no attached Zestaw entries
                            // cannot be a kit, so it is kept as is.
                            if (symbolProduktu == null && !(Ustawienia.KompletPlus && ln.Zestaw.Count > 0) && !(ln.Zestaw.Count > 0))
                            {
                                ln.CzyKomplet = false;
                                cmp.Add(ln);
                            }
                            else
                            {
                                // 0 tells GetComponent there is no product id. This happens when
                                // the kit comes only from the line's own Zestaw data.
                                int KompletId = symbolProduktu == null ? 0 : symbolProduktu.Id;


                                // A line is treated as a kit when either the product's kind is the
                                // default Komplet kind (unless KompletPlusBlock is set) or the
                                // line carries Zestaw entries. Otherwise it falls through to the
                                // pass-through at the end.
                                if (((Ustawienia.KompletPlusBlock == false && symbolProduktu != null && symbolProduktu.Rodzaj.Id == RodzajeAsortymentu.DaneDomyslne.Komplet.Id)
                                    || (Ustawienia.KompletPlus && ln.Zestaw.Count > 0) || (ln.Zestaw.Count > 0))
                                    )
                                {
                                    // The line is split only when this check returns true for its
                                    // name; otherwise it is kept whole below.
                                    if (pomoc.CheckWyjatkiWykluczenia(ln.Nazwa, wyjatki))
                                    {
                                        #region komplet

                                        // The original kit line is flagged so it can be told apart
                                        // from the component lines. It stays in the input list but
                                        // is not added to the result.
                                        ln.CzyKomplet = true;
                                        ln.Pomin = true;

                                        iZestaw Zestaw = null;
                                        
                                        // Zestaw data attached to the line selects the ZestawK
                                        // source, which reads the first entry as XML. Otherwise
                                        // ZestawN is used with the product id.
                                        if (ln.Zestaw != null && ln.Zestaw.Count > 0)
                                        {
                                            Zestaw = Fabryka.GetZestaw(ZestawKarta.ZestawK);
                                            Zestaw.WithXML = ln.Zestaw.FirstOrDefault();
                                        }
                                        else {
                                            Zestaw = Fabryka.GetZestaw(ZestawKarta.ZestawN);
                                        }

                                        int poziomCen = 0;

                                        // A non-numeric PoziomCen leaves poziomCen at 0, and an
                                        // empty component list then produces the "no price list
                                        // set" message.
                                        int.TryParse(Ustawienia.PoziomCen, out poziomCen);

                                        Zestaw.Conn = SqlConn;//ustawienie połączenia nie-entity
                                        Zestaw.Netto = ln.CenaNetto;
                                        Zestaw.PoleLokalizacja = Ustawienia.PoleLokalizacja;
                                        Zestaw.Brutto = ln.CenaBrutto;
                                        Zestaw.BreakTheKitByPrice = Ustawienia.BreakTheKitByPrice;
                                        Zestaw.Cennik = poziomCen;
                                        Zestaw.CennikText = Ustawienia.PoziomCenText;

                                        // parentValue starts as the kit's gross total. The first
                                        // component loop reduces it to the amount left over after
                                        // paying every component at its own gross price.
                                        decimal parentValueNetto = ln.CenaNetto * ln.Ilosc;
                                        decimal parentValue = ln.CenaBrutto * ln.Ilosc;

                                        decimal rozbijCenaBrutto = 0;

                                        // With BreakTheKitByPercentage the kit's net total is
                                        // passed to GetComponent; otherwise null is passed.
                                        List<emo.SharedCode.webAPI.Order.ZestawProdukt> symbole = Zestaw.GetComponent(Ustawienia.poCzymSzykacProduktu, KompletId, Ustawienia.BreakTheKitByPercentage ? parentValueNetto : (decimal?)null);

                                        int cntSymbole = symbole.Count;

                                        // A kit with no components cannot be split. The whole
                                        // order is rejected, and the message depends on whether a
                                        // price level was configured.
                                        if (symbole.Count == 0)
                                        {
                                            if (poziomCen == 0)
                                            {
                                                ErrMsg = "Nie ustawiono cennika na podstawie którego obliczana mają być ceny: Sklep->Ustawienia->do Subiekt->Zamówienia->Domyślny poziom cenowy.";
                                            }
                                            else
                                            {
                                                ErrMsg = string.Format("Zapytanie dotyczące rozbijania składników nie zwróciło rekordów. Prosimy sprawdzić czy zestaw: *{0}* jest dobrze skonfigurowany w NEXO.", ln.Symbol);
                                            }
                                            EventID = 19;
                                            return new List<Linia>();
                                        }

                                        // First pass: validates every component and subtracts its
                                        // gross value from parentValue. For example, a kit at 100
                                        // gross with quantity 1 and components A (gross 30,
                                        // quantity 1) and B (gross 20, quantity 2) leaves 100 - 30
                                        // - 40 = 30.
                                        foreach (var s in symbole)
                                        {
                                            // Component quantity per kit times the number of kits
                                            // ordered; B above with 2 kits would give 4.
                                            decimal dIloscLinia = s.Ilosc * ln.Ilosc;
                                            decimal rozbijCenaSzczegolNetto = s.CenaNetto;
                                            decimal itemValue = s.CenaBrutto;

                                            // Every component symbol must exist in the ERP
                                            // assortment; the lookup is an exact symbol match.
                                            symbolProduktu = Asortymenty.Dane.Wszystkie().Where(a => a.Symbol == s.Symbol).FirstOrDefault();
                                            if (symbolProduktu == null)
                                            {
                                                ErrMsg = string.Format("Przy rozbijaniu zestawu nie znaleziono składnika o symbolu *{0}*. ", s.Symbol);
                                                // The kit cannot be priced without this component,
                                                // so the order is rejected with an empty list.
                                                EventID = 19;
                                                return new List<Linia>();
                                            }
                                            InsERT.Moria.ModelDanych.Waluta ofiWaluta = symbolProduktu.WalutaCenyEwidencyjnej;
                                            InsERT.Moria.ModelDanych.Waluta standardWaluta = getWaluta(Ustawienia.Waluta);
                                            // waluta ceny faktury to obca waluta...sprawdzamy

                                            // jeżeli w ofercie jest cena zerowa, na produkcie zostanie wyliczona domyślna cena bazowa
                                            if (rozbijCenaSzczegolNetto == 0 && !(symbolProduktu.Rodzaj.CzyUsluga()))
                                            {
                                                // Uses the registered base-price function identified
                                                // as based on the youngest existing delivery. Its
                                                // price and currency replace the component's only
                                                // when it returns a value.
                                                var facWyszliczaniaCenyBazowej = ((Uchwyt)Conn).PodajZarejestrowaneFunkcje<IFunkcjaWyliczaniaCenyBazowej>().Where(f => f.Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZNajmlodszejIstniejacejDostawy_ID).FirstOrDefault() as IFunkcjaWyliczaniaCenyBazowej;
                                                Kwota wycenionaCenaBazowa = facWyszliczaniaCenyBazowej.WyliczCeneBazowa(symbolProduktu, KontekstWyliczeniaCeny.Nowy(null, null, null));
                                                if (wycenionaCenaBazowa != null)
                                                {
                                                    rozbijCenaSzczegolNetto = wycenionaCenaBazowa.Wartosc;
                                                    ofiWaluta = wycenionaCenaBazowa.Waluta;
                                                }
                                            }
                                            // A price in another currency is converted using the
                                            // average rate line's rate for today. The converted
                                            // price is used only for the zero check and for
                                            // deriving itemValue below.
                                            if (standardWaluta.Symbol != ofiWaluta.Symbol)
                                            {
                                                #region przeliczanie na standardową wg kursu bieżącego

                                                var obiektyWaluty = ((Uchwyt)Conn).PodajObiektTypu<IWaluty>();
                                                var lnk = ((Uchwyt)Conn).PodajObiektTypu<ILinieKursowWalut>();
                                                DateTime today = DateTime.Today;
                                                TabelaKursowWalutPozycja tabelaKursowa = lnk.Dane.PobierzKursNaDzien(lnk.DaneDomyslne.LiniaKursowSrednichNBP, ofiWaluta, standardWaluta, today);
                                                // With PLN as the target, the price is divided by
                                                // LiczbaJednostek and multiplied by Kurs. For
                                                // example, 10 with 1 unit and Kurs 4.30 gives 43.00.
                                                // The else branch applies the inverse formula. Both
                                                // are rounded to the target currency's Precyzja.
                                                if (standardWaluta.Symbol == "PLN")
                                                {
                                                    rozbijCenaSzczegolNetto = Decimal.Round(rozbijCenaSzczegolNetto / tabelaKursowa.LiczbaJednostek * tabelaKursowa.Kurs, standardWaluta.Precyzja, MidpointRounding.AwayFromZero);
                                                }
                                                else
                                                {
                                                    rozbijCenaSzczegolNetto = Decimal.Round(rozbijCenaSzczegolNetto * tabelaKursowa.LiczbaJednostek / tabelaKursowa.Kurs, standardWaluta.Precyzja, MidpointRounding.AwayFromZero);
                                                }
                                                #endregion
                                            }
                                            decimal vats = s.VAT;

                                            if (Ustawienia.VATzZestawu)
                                            {
                                                // VatW holds the rate as a fraction, so for example
                                                // 0.23 becomes 23 to match the percent form of
                                                // s.VAT.
                                                vats = ln.VatW * 100;
                                            }

                                            // A component with neither a gross nor a net price
                                            // would make the split meaningless, so the order is
                                            // rejected with EventID 20.
                                            if (itemValue == 0 && rozbijCenaSzczegolNetto == 0)
                                            {
                                                ErrMsg = string.Format("Cena {2} składnika  o symbolu *{0}* w komplecie o symbolu *{1}* jest równa zero. Prosimy poprawić cenę składnika w Subiekt NEXO.", symbolProduktu.Symbol, ln.Symbol, Ustawienia.BreakTheKitByPrice ? "detaliczna" : "ewidencyjna");
                                                EventID = 20;
                                                return new List<Linia>();
                                            }

                                            if (itemValue == 0)
                                            {
                                                // Gross is derived from net when missing. For
                                                // example, net 10 at 23 percent gives 12.30.
                                                itemValue = Math.Round(rozbijCenaSzczegolNetto * (1 + vats / 100), 2);
                                            }

                                            // parentValue ends as the kit's gross total minus the
                                            // list-price gross of all components. It may be
                                            // negative if the components cost more than the kit.
                                            parentValue = parentValue - (itemValue * dIloscLinia);
                                        }
                                        int j = 0;

                                        decimal[] newNetto = new decimal[cntSymbole];

                                        // newNetto holds, for each component, a per-unit amount
                                        // that the third pass adds to the component's gross price.
                                        // Proportional shares are used only when every component
                                        // has a positive CenaNetto; otherwise the remainder is
                                        // split equally.
                                        bool uniform = symbole.Count() == symbole.Where(a => a.CenaNetto > 0).Count();

                                        foreach (var s in symbole)
                                        {
                                            decimal dIloscLinia = s.Ilosc * ln.Ilosc;

                                            decimal pLun = 1;
                                            if (uniform)
                                            {
                                                // The weights use the per-kit component quantities
                                                // and gross prices. With A (30 x 1) and B (20 x 2)
                                                // the total is 70.
                                                decimal cennik = symbole.Sum(a => a.Ilosc * a.CenaBrutto);

                                                pLun = s.CenaBrutto * s.Ilosc / cennik;

                                                // The remainder is split by each component's share
                                                // of that total. A gets 30 x 30/70 = 12.86 per unit
                                                // and B gets 30/2 x 40/70 = 8.57 per unit. Together
                                                // 12.86 + 2 x 8.57 = 30.00.
                                                newNetto[j] = Math.Round((parentValue / dIloscLinia) * pLun, 2);
                                            }
                                            else
                                            {

                                                // Equal split per component, then per unit. With a
                                                // remainder of 30 and two components, A at quantity
                                                // 1 gets 15 and B at quantity 2 gets 7.50.
                                                newNetto[j] = Math.Round(parentValue / cntSymbole / dIloscLinia, 2);
                                            }

                                            j += 1;
                                        }
                                        // j becomes a 1-based position so that newNetto[j - 1]
                                        // matches the current component and j == symbole.Count
                                        // marks the last one.
                                        j = 1;
                                        decimal skumulowanaSprawdzana = 0;

                                        List<Linia> linie = new List<Linia>();

                                        foreach (var s in symbole)
                                        {
                                            decimal rozbijSzczegolWartoscBrutto;
                                            rozbijSzczegolWartoscBrutto = 0;

                                            decimal dIloscLinia = s.Ilosc * ln.Ilosc;
                                            decimal vats = s.VAT;
                                            string stawkaNazwa = s.VATNazwa;
                                            if (Ustawienia.VATzZestawu)
                                            {
                                                vats = ln.VatW * 100;
                                                stawkaNazwa = ln.VatS;
                                            }

                                            // Components with no quantity get no line. They still
                                            // advance j, so the newNetto indexes stay aligned.
                                            if (dIloscLinia > 0)
                                            {
                                                Linia l = new Linia();

                                                l.Id = ln.Id;

                                                // VatW is stored as a fraction here, as on the kit
                                                // line.
                                                l.VatW = vats / (decimal)100;
                                                l.VatS = stawkaNazwa;
                                                l.Produkt = ln.Produkt;

                                                l.Nazwa = s.Nazwa;
                                                l.Symbol = s.Symbol;
                                                l.Dystrybutor = ln.Dystrybutor;
                                                l.EAN = s.EAN;
                                                l.Lokalizacja = s.Lokalizacja;
                                                if (ln.Rabat > 0)
                                                {
                                                    l.Rabat = ln.Rabat;
                                                }
                                                decimal rozbijCenaSzczegolNetto = s.CenaNetto;
                                                decimal rozbijCenaSzczegolBrutto = s.CenaBrutto;

                                                // wyliczanie cen z komponentów
                                                if (rozbijCenaSzczegolBrutto == 0)
                                                {
                                                    rozbijCenaSzczegolBrutto = Math.Round(rozbijCenaSzczegolNetto * (1 + vats / 100), 2);
                                                }

                                                // The share of the remainder is added to the
                                                // component's gross unit price. In the example, A
                                                // becomes 30 + 12.86 = 42.86 and B becomes 20 + 8.57
                                                // = 28.57.
                                                decimal dNetto = newNetto[j - 1];

                                                // At zero VAT, net and gross are the same. Otherwise
                                                // net is gross divided by 1 plus the rate, rounded
                                                // to three decimals.
                                                if (vats == 0)
                                                {
                                                    l.CenaBrutto = rozbijCenaSzczegolBrutto + dNetto;
                                                    l.CenaNetto = l.CenaBrutto;
                                                }
                                                else
                                                {
                                                    l.CenaBrutto = rozbijCenaSzczegolBrutto + dNetto;
                                                    l.CenaNetto = Math.Round(l.CenaBrutto / (1 + l.VatW), 3);
                                                }

                                                l.CenaZakupu = ln.CenaZakupu;
                                                l.Ilosc = dIloscLinia;
                                                // The rounded gross value of each line is
                                                // accumulated in skumulowanaSprawdzana and compared
                                                // with the kit total at the last component.
                                                rozbijSzczegolWartoscBrutto = Math.Round(l.CenaBrutto * l.Ilosc, 2);
                                                l.Wartosc = Math.Round(l.CenaNetto * dIloscLinia, 4);
                                                l.Vat = 0;
                                                l.JM = 0;
                                                l.JMs = s.JM;
                                                l.Rabat = ln.Rabat;

                                                l.Opis = ln.Opis;

                                                parentValue -= dNetto;

                                                skumulowanaSprawdzana += rozbijSzczegolWartoscBrutto;

                                                // Runs only when the last component produces a line.
                                                // The whole gap between the kit's gross value and
                                                // the accumulated gross, per unit of this line, is
                                                // added to it.
                                                if (j == symbole.Count)
                                                {
                                                    #region czyszczenie reszt
                                                    decimal oNettoNadmiar;
                                                    decimal oBruttoNadmiar;

                                                    if (ln.CenaBrutto * ln.Ilosc > skumulowanaSprawdzana)
                                                    {
                                                        // Both branches compute (kit gross value -
                                                        // accumulated) / quantity, which is positive or
                                                        // negative. For example, a gap of 0.03 over quantity
                                                        // 3 adds 0.01 per unit, and the net part is that
                                                        // amount divided by 1 plus the rate.
                                                        oBruttoNadmiar = ((ln.CenaBrutto * ln.Ilosc) - skumulowanaSprawdzana) / dIloscLinia;
                                                        oNettoNadmiar = (oBruttoNadmiar) / (1 + (vats / 100));
                                                    }
                                                    else
                                                    {
                                                        oBruttoNadmiar = -1 * (skumulowanaSprawdzana - (ln.CenaBrutto * ln.Ilosc)) / dIloscLinia;
                                                        oNettoNadmiar = (oBruttoNadmiar) / (1 + (vats / 100));
                                                    }

                                                    l.CenaNetto += Math.Round(oNettoNadmiar, 3);
                                                    l.CenaBrutto += Math.Round(oBruttoNadmiar, 2);
                                                    // Wartosc is raised by the rounded net correction
                                                    // times the quantity, so it stays consistent with
                                                    // the adjusted net price.
                                                    l.Wartosc += Math.Round(oNettoNadmiar, 3) * l.Ilosc;
                                                    #endregion
                                                }

                                                // Accumulates the discounted gross value of each
                                                // line, with the per-unit price rounded to 2
                                                // decimals before multiplying by quantity, as the
                                                // kit total is computed below.
                                                rozbijCenaBrutto += Math.Round(l.CenaBrutto * (1 - (ln.Rabat / 100)), 2) * l.Ilosc;

                                                linie.Add(l);
                                            }

                                            j += 1;

                                            // przekształcenie komponentów komplet w pojedyncze produkty
                                        }

                                        // The kit's discounted gross total, rounded per unit the
                                        // same way. The split lines must add up to this exact
                                        // amount.
                                        decimal paczkaBruttoRozbijSzczegolWartoscBrutto = Math.Round(ln.CenaBrutto * (1 - (ln.Rabat / 100)), 2) * ln.Ilosc;

                                        // Unit rounding after applying the discount can still
                                        // leave a cent-level gap. It is put on one line with
                                        // quantity 1, because there a change in unit price changes
                                        // the line value by the same amount.
                                        if (paczkaBruttoRozbijSzczegolWartoscBrutto != Math.Round(rozbijCenaBrutto, 2))
                                        {
                                            // wartości różnią się, dodajemy różnicę do pierwszej linii z ilością 1
                                            Linia l = linie.Where(a => a.Ilosc == 1).FirstOrDefault();
                                            if (l != null)
                                            {
                                                l.CenaBrutto += paczkaBruttoRozbijSzczegolWartoscBrutto - rozbijCenaBrutto;
                                                cmp.AddRange(linie);
                                            }
                                            else {
                                                // No line has quantity 1, so one unit is taken off
                                                // the first line and a one-unit copy carrying the
                                                // correction is added. For example, a line of 3 at
                                                // 9.99 with a 0.01 gap becomes 2 at 9.99 plus 1 at
                                                // 10.00.
                                                l = linie.FirstOrDefault();
                                                decimal priceBrutto = l.CenaBrutto + (paczkaBruttoRozbijSzczegolWartoscBrutto - rozbijCenaBrutto);
                                                // With a discount, the copy gets the already
                                                // discounted price plus the gap, and its Rabat is
                                                // set to 0 so the discount is not applied twice.
                                                if (ln.Rabat > 0) {
                                                    priceBrutto = Math.Round(l.CenaBrutto * (1 - (ln.Rabat / 100)), 2) + (paczkaBruttoRozbijSzczegolWartoscBrutto - rozbijCenaBrutto);
                                                }
                                                l.Ilosc= l.Ilosc-1;
                                                // The copy takes every field from the first line
                                                // except quantity, price, net price (gross divided
                                                // by 1 plus VatW, rounded to 2), Rabat, and Wartosc,
                                                // which is set to the gross price.
                                                Linia clone = new Linia()
                                                {
                                                    EAN = l.EAN,
                                                    Ilosc = 1,
                                                    Dystrybutor = l.Dystrybutor,
                                                    CenaBrutto = priceBrutto,
                                                    Atrybut = l.Atrybut,
                                                    AktualnyStanMagazynowy = l.AktualnyStanMagazynowy,
                                                    Aukcja = l.Aukcja,
                                                    CenaNetto = Math.Round(priceBrutto / (1 + l.VatW), 2),
                                                    CenaZakupu = l.CenaZakupu,
                                                    Company = l.Company,
                                                    CzyUsluga = l.CzyUsluga,
                                                    CzyUslugaJednorazowa = l.CzyUslugaJednorazowa,
                                                    CzyWirtualny = l.CzyWirtualny,
                                                    erpId = l.erpId,
                                                    Id = l.Id,
                                                    JM = l.JM,
                                                    JMs = l.JMs,
                                                    Nazwa = l.Nazwa,
                                                    Opis = l.Opis,
                                                    Order = l.Order,
                                                    Pomin = l.Pomin,
                                                    Produkt = l.Produkt,
                                                    Rabat = 0,
                                                    ShortDescription = l.ShortDescription,
                                                    Symbol = l.Symbol,
                                                    Vat = l.Vat,
                                                    VatS = l.VatS,
                                                    VatW = l.VatW,
                                                    Warehouse = l.Warehouse,
                                                    Wartosc = priceBrutto,
                                                    WspolczynnikRotacji = l.WspolczynnikRotacji,
                                                    Zestaw = l.Zestaw,
                                                };
                                                linie.Add(clone);
                                                cmp.AddRange(linie);
                                            }
                                        }
                                        else {
                                            cmp.AddRange(linie);
                                        }

                                        // The original kit line keeps a reference to its component
                                        // lines, including any one-unit copy added above.
                                        ln.ERPZestaw = linie;
                                        #endregion komplet
                                        // Skips the pass-through below so the kit line itself is
                                        // not added to the result.
                                        continue;
                                    }

                                }

                                // Reached for lines that are not kits or that
                                // CheckWyjatkiWykluczenia kept whole; they are returned unchanged.
                                ln.CzyKomplet = false;
                                cmp.Add(ln);

                            }
                        }

                        #endregion
                    }

                    // Switches the connection to EmoDB once every line has been processed. The
                    // early error returns leave the using block before this line.
                    SqlConn.ChangeDatabase(Ustawienia.EmoDB);
                }
            }
            catch (Exception ex)
            {
                // The input list object is returned as is. Lines processed before the failure keep
                // the CzyKomplet and Pomin flags already set on them.
                cmp = Linie;
                ErrMsg = ex.Message;
            }

            return cmp;
        }

        /// <summary>
        /// Returns true for eight fixed delivery and payment symbols. Any other symbol counts as a
        /// service when the ERP assortment entry with that exact symbol has a service kind.
        /// </summary>
        private bool CzyUsluga(string _symbol)
        {
            bool czyUsluga = false;

            // The switch compares strings exactly and is case-sensitive, so a variant such as
            // different capitalisation goes to the ERP lookup instead.
            switch (_symbol)
            {
                case "koszty dostawy":
                    czyUsluga = true;
                    break;
                case "koszty dostawy 5":
                    czyUsluga = true;
                    break;
                case "koszty dostawy 8":
                    czyUsluga = true;
                    break;
                case "koszty dostawy 23":
                    czyUsluga = true;
                    break;
                case "kosztydostawy":
                    czyUsluga = true;
                    break;
                case "skleppobranie":
                    czyUsluga = true;
                    break;
                case "skleponline":
                    czyUsluga = true;
                    break;
                case "rabat":
                    czyUsluga = true;
                    break;
                default:
                    try
                        {
                        // Looks up the first assortment entry whose symbol equals the argument;
                        // the service flag then comes from its kind.
                        InsERT.Moria.ModelDanych.Asortyment asort = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>().Dane.Wszystkie().Where(a => a.Symbol == _symbol).FirstOrDefault();
                        if (asort != null)
                        {
                            czyUsluga = asort.Rodzaj.CzyUsluga();
                        }
                        else
                        {
                            // A symbol not found in the assortment is treated as a product.
                            czyUsluga = false;
                        }

                        break;
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup records the message in ErrMsg and reports the symbol as
                        // not a service, without throwing.
                        ErrMsg = ex.Message;
                        czyUsluga = false;
                        break;
                    }
            }

            return czyUsluga;
        }
    }
}
