/*
 * Turns incoming order lines into Subiekt document positions, using the connection and transaction
 * already held in Conn and Trans. First it reshapes the lines. It can split kits or SKUs, assemble
 * kits, and fold one delivery line into a product line; the result goes into the shared NoweLinie
 * field. Then, for each line not marked Pomin, it resolves the product id, picks a VAT id and
 * percentage through a chain of rules, computes unit prices and line values, converts them to PLN
 * when the document uses another currency, and inserts the position. Running totals are collected
 * in the out Wartosci, split into goods (TW) and services (US). Any failure returns false, with
 * ErrMsg and usually EventID set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using subiekt_api;
using System.Transactions;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using InsERT.Moria.Narzedzia;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Positions = emo.SharedCode.webAPI.Order.Dokumenty.Linia;
using Newtonsoft.Json.Bson;
using System.Xml.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    { 
        /// <summary>
        /// Processing stops at the first failing line and returns false. Positions inserted for
        /// earlier lines are not removed here, so the caller decides what happens to the
        /// transaction. Not every parameter is read in this body; poziomCenowy and totalWithRabat,
        /// for example, are not used below.
        /// </summary>
        private bool DodajLinie(subiekt_api.dok.dokument Dokument, int poziomCenowy, List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia, out Wartosci wyjscie, List<VatMap> VatMaps, int kraj, bool orderPurchisePrice, DaneDoKursu jakiKursSubiekt, bool? veriefiedVIES, bool? DeliverytoPoland, bool isCompany, string guid, long dokumentSklepId = 0, decimal totalWithRabat = 0, bool kompensata = true, bool isUpdated = false, int transakcja = 0, List<subiekt_api.dok.dokument.RemoveItem> removeItems = null)
        {
            // A fresh Wartosci means every total starts at zero on each call, because the loop
            // only adds to its fields.
            wyjscie = new Wartosci();
            // ErrMsg is cleared because the reshaping helpers report failure only by setting it.
            // The later checks compare it with an empty string to detect that.
            ErrMsg = string.Empty;
            bool wynik = true;
            // Lp numbers the positions from 1. It only advances after a position is actually
            // inserted, so skipped lines leave no gap in Ob_DokHanLp and Ob_DokMagLp.
            int Lp = 1;

            #region Widelki

            // NoweLinie is a field, not a local, so the reshaped list stays readable on the
            // instance after this method returns, including the skipped lines appended at the end.
            NoweLinie = new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();
            if (Ustawienia.rozbijKomplet)
            {
                // The rozbijKompletNew setting chooses between the two kit-splitting routines.
                // Both take the document currency and the rate data in jakiKursSubiekt.
                if (Ustawienia.rozbijKompletNew)
                {
                    NoweLinie = RozbijKompletyNew(Linie, Ustawienia, jakiKursSubiekt, Dokument.Dok_Waluta);
                }
                else
                {
                    NoweLinie = RozbijKomplety(Linie, Ustawienia, jakiKursSubiekt, Dokument.Dok_Waluta);
                }

                // Merging is applied only to the output of kit splitting, never to lines that were
                // not split.
                if (Ustawienia.KompletMergeLines)
                {
                    NoweLinie = ImportDokumentu.MergeLinie(NoweLinie);
                }

                // Kit-splitting failures are reported as EventID 24 before any position is
                // written.
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    EventID = 24;
                    return false;
                }
            }
            else
            {
                // Without kit splitting, NoweLinie is the same list object as Linie. Later edits
                // therefore also change the caller's list and line objects: the delivery merge,
                // the prefixed Symbol and PurchaseTaxID.
                NoweLinie = Linie;
            }

            if (Ustawienia.rozbijSKU)
            {
                // SKU splitting runs on whatever the kit step produced, so both splits can apply
                // one after the other.
                NoweLinie = RozbijSKU(NoweLinie, Ustawienia, jakiKursSubiekt, Dokument.Dok_Waluta);
            }

            if (Ustawienia.MontazKompletow)
            {
                // Kit assembly is given the original Linie, not the reshaped NoweLinie. Its
                // failure is reported as EventID 23.
                MontazKompletow(Linie, Ustawienia, dokumentSklepId, guid);

                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    EventID = 23;
                    return false;
                }
            }

            // Only when the setting is on and transakcja equals 2 is the first delivery line's
            // price moved into a product line and the delivery line dropped, so no separate
            // delivery position is written.
            if (Ustawienia.AddDeliveryCostToLineWDT && transakcja == 2)
            {
                var DeliveryPositions = NoweLinie.Where(a => a.IsDelivery).ToList();
                if (DeliveryPositions != null && DeliveryPositions.Count > 0)
                {
                    // Only the first delivery line is merged and removed; any further delivery
                    // lines stay as ordinary lines.
                    var DeliveryPosition = NoweLinie.Where(a => a.IsDelivery).FirstOrDefault();
                    // A product line with quantity 1 is preferred, because its unit price can
                    // absorb the delivery cost without changing the price of other units.
                    var Position = NoweLinie.Where(a => a.Ilosc == 1 && !a.IsDelivery).LastOrDefault();
                    if(Position == null)
                    {
                        // With no single-unit line, the line with the largest quantity (ascending
                        // order, last element) gives up one unit. Example: Ilosc 3, CenaNetto 10,
                        // Wartosc 30 becomes Ilosc 2, Wartosc 20, and that unit moves into a new
                        // one-unit line.
                        Position = NoweLinie.Where(a => !a.IsDelivery).OrderBy(a => a.Ilosc).LastOrDefault();
                        Position.Ilosc = Position.Ilosc - 1;
                        Position.Wartosc = Position.Wartosc - Position.CenaNetto;
                        // The new one-unit line copies every property of the source line; only the
                        // prices and value change. Example: CenaBrutto 12.30 plus a delivery line
                        // with CenaBrutto 15 and Wartosc 15 gives CenaBrutto 27.30 and Wartosc
                        // 27.30.
                        Positions newPosition = new Positions
                        {
                            CenaBrutto = Position.CenaBrutto + DeliveryPosition.CenaBrutto,
                            Ilosc = 1,
                            JM = Position.JM,
                            Nazwa = Position.Nazwa,
                            Opis = Position.Opis,
                            Produkt = Position.Produkt,
                            Rabat = Position.Rabat,
                            Symbol = Position.Symbol,
                            Vat = Position.Vat,
                            VatS = Position.VatS,
                            VatW = Position.VatW,
                            Aukcja = Position.Aukcja,
                            CzyUsluga = Position.CzyUsluga,
                            CzyUslugaJednorazowa = Position.CzyUslugaJednorazowa,
                            EAN = Position.EAN,
                            Id = Position.Id,
                            Pomin = Position.Pomin,
                            ShortDescription = Position.ShortDescription,
                            CenaNetto = Position.CenaNetto + DeliveryPosition.CenaNetto,
                            CenaZakupu = Position.CenaZakupu,
                            AktualnyStanMagazynowy = Position.AktualnyStanMagazynowy,
                            Atrybut = Position.Atrybut,
                            Company = Position.Company,
                            CzyKomplet = Position.CzyKomplet,
                            Dystrybutor = Position.Dystrybutor,
                            CzyWirtualny = Position.CzyWirtualny,
                            DbName = Position.DbName,
                            erpId = Position.erpId,
                            ERPZestaw = Position.ERPZestaw,
                            Lokalizacja = Position.Lokalizacja,
                            Producent = Position.Producent,
                            Waga = Position.Waga,
                            Wartosc = Position.CenaBrutto + DeliveryPosition.Wartosc,
                            IsUpdated = Position.IsUpdated,
                            IsDelivery = Position.IsDelivery,
                            IsZamiennik = Position.IsZamiennik,
                            JMs = Position.JMs,
                            Order = Position.Order,
                            SKUKomplet = Position.SKUKomplet,
                            SymbolZamiennik = Position.SymbolZamiennik,
                            Warehouse = Position.Warehouse,
                            WspolczynnikRotacji = Position.WspolczynnikRotacji,
                            Zestaw = Position.Zestaw
                        };
                        // The split-off line is appended at the end, so it receives the last Lp.
                        NoweLinie.Add(newPosition);
                    }
                    else
                    {
                        // Example: a one-unit line at gross 50 with delivery gross 15 becomes
                        // gross 65. Wartosc is then set equal to that unit gross, 65.
                        Position.CenaBrutto = Position.CenaBrutto + DeliveryPosition.CenaBrutto;
                        Position.CenaNetto = Position.CenaNetto + DeliveryPosition.CenaNetto;
                        Position.Wartosc = Position.CenaBrutto;
                    }
                    // The delivery line is removed only after its prices have been read into the
                    // product line.
                    NoweLinie.Remove(DeliveryPosition);
                }
            }

            #endregion

            // RI collects products created during this call (DodajProdukt adds to it). A prefixed
            // symbol for a product added earlier in the same order is then found without another
            // database lookup.
            List<RememberItem> RI = new List<RememberItem>();
            // A non-empty ErrMsg at this point means a reshaping step failed, for example SKU
            // splitting, and the method returns false.
            if (ErrMsg == string.Empty)
            {
                // Declared outside the loop, so once a domestic line with VATzSubiektGT on sets
                // it, it stays true. That switches the price branch for that line and every later
                // one.
                bool removeuslugajednorazowa = false;

                // Lines with Pomin set are skipped completely: no lookup, no position and no Lp.
                foreach (Positions itm in NoweLinie.Where(a => a.Pomin == false))
                {

                    subiekt_api.dok.linie Pozycja = new subiekt_api.dok.linie();
                    Pozycja.Conn = (SqlConnection)Conn;
                    Pozycja.Trans = (SqlTransaction)Trans;

                    // A line needs a symbol or an EAN unless it is a one-off service. Symbol is
                    // trimmed before the check, but EAN is compared with the empty string as it
                    // is.
                    if (!itm.CzyUslugaJednorazowa && itm.Symbol.Trim() == string.Empty && itm.EAN == string.Empty)
                    {
                        ErrMsg = "Linia zamówienia. Pozycja:" + Lp.ToString() + ", Nazwa :" + itm.Nazwa + ", Opis: symbol nie może być pustą wartością.";
                        EventID = 22;
                        return false;
                    }

                    bool CzyR = false;
                    bool CzyJue = false;                    
                    string symboleWyszukane = string.Empty;
                    // SzukajSymbolu returns the product id. Below, a value above 0 means found and
                    // -1 means not found, which allows creation. It also fills CzyJue and
                    // symboleWyszukane, which are later passed to DodajProdukt.
                    int T = SzukajSymbolu(Lp, itm, Ustawienia, out CzyJue,out symboleWyszukane);

                    // When the plain symbol is not found, the configured prefix is tried: first
                    // among products created in this call, then in the database. Only a hit in RI
                    // rewrites itm.Symbol to the prefixed form.
                    if (T <= 0 && !string.IsNullOrEmpty(Ustawienia.PrefixProdukt))
                    {
                        var prefixSymbol = string.Format("{0}{1}", Ustawienia.PrefixProdukt, itm.Symbol);

                        var REMEMBER = RI.Where(a => a.Symbol == prefixSymbol).FirstOrDefault();
                        if (REMEMBER != null)
                        {
                            itm.Symbol = prefixSymbol;
                            T = REMEMBER.Id;
                        }
                        else
                        {
                            T = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, prefixSymbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                    }

                    // The producer is updated only for a found product with a producer name, and
                    // only when GetProducent returns an id above 0.
                    if(T > 0 && Ustawienia.UpdateProducer && !string.IsNullOrEmpty(itm.Producent))
                    {
                        int Producent = GetProducent(itm.Producent);
                        if(Producent > 0)
                        {
                            sys.UpdateProducer(T, Producent, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                    }

                    // For a found product with a positive purchase price, that price is stored on
                    // the product and a price record is written. The purchase currency defaults to
                    // PLN and the second currency defaults to empty.
                    if (T > 0 && Ustawienia.OrderProductPurchasePrice && itm.CenaZakupu > 0)
                    {
                        sys.SetPurchisePrice(T, itm.CenaZakupu, (SqlConnection)Conn, (SqlTransaction)Trans);
                        this.InsertCeny(new InputPrice
                        {
                            CurrencyPurchase = !string.IsNullOrEmpty(itm.PurchaseCurrencyCode) ? itm.PurchaseCurrencyCode : "PLN",
                            Currency1 = Ustawienia.Waluta,
                            Currency2 = !string.IsNullOrEmpty(itm.Currency2) ? itm.Currency2 : string.Empty,
                            ItemId = T,
                            Net1 = itm.CenaNetto,
                            Gross1 = itm.CenaBrutto,
                            NetPurchase = itm.CenaZakupu,
                            Level1 = Ustawienia.PoziomCen,
                            Level2 = Ustawienia.PoziomHurt,
                            Vat = itm.VatW,
                            Gross2 = itm.CenaBrutto2,
                            Net2 = itm.CenaNetto2,
                            IsNewProduct = false
                        });
                    }


                    // VAT is a rate id and VATProc is a percentage. Both start at 0; one of the
                    // three branches below sets them, and the mapping after them may override
                    // them.
                    int VAT = 0;
                    decimal VATProc = 0;

                    bool alreadyMap = false;
                    // For delivery to Poland the product's own rate from Subiekt is used as is.
                    // alreadyMap keeps the generic VatMaps mapping below from changing it.
                    if (DeliverytoPoland != null && DeliverytoPoland == true)
                    {
                        VAT = sys.znajdzVATProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                        VATProc = sys.znajdzVATStawkaProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                        alreadyMap = true;
                    }
                    else if (veriefiedVIES != null && !(bool)veriefiedVIES && kraj != 1 && isCompany)
                    {
                        VAT = sys.znajdzVATProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                        VATProc = sys.znajdzVATStawkaProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);

                        var vatmap = VatMaps.Where(a => (a.VAT == "-1" || a.VAT == VAT.ToString()) && a.Country == kraj && a.NegativeVerified == true && a.IsCompany == isCompany).FirstOrDefault();
                        if (vatmap != null)
                        {
                            int.TryParse(vatmap.NewVAT, out VAT);
                            VATProc = sys.znajdzVATStawke(VAT, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                        alreadyMap = true;
                    }
                    else
                    {
                        // On the domestic path (kraj 1) the product rate is used when
                        // VATzSubiektGT is on or the line carries rate 0. When VATzSubiektGT is
                        // off, the exempt symbols and the line's rate are checked next.
                        if (kraj == 1 && (Ustawienia.VATzSubiektGT || itm.VatW == 0) && T > 0)
                        {
                            removeuslugajednorazowa = Ustawienia.VATzSubiektGT;
                            VAT = sys.znajdzVATProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                            VATProc = sys.znajdzVATStawkaProduktu(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                            if (Ustawienia.VATzSubiektGT)
                            {
                            }
                            else
                            {
                                int vat;
                                // Exempt or not-taxed markers, or a product without a rate, are
                                // looked up by symbol with dots removed, so "zw." matches "zw".
                                // Example: VatW 0.23 gives VATProc 23.00.
                                if (VAT < 1 || itm.VatS == "zw" || itm.VatS == "zw." || itm.VatS == "npo" || itm.VatS == "np")
                                {
                                    vat = sys.znajdzVATSymbol(itm.VatS.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
                                    if (vat > 0 && vat != VAT)
                                    {
                                        VATProc = Math.Round(itm.VatW * 100, 2);
                                        VAT = vat;
                                    }
                                }
                                // If still no rate id was found, the lookup is repeated by the
                                // line's rate value.
                                if (VAT < 1)
                                {
                                    vat = sys.znajdzVAT(itm.VatW, (SqlConnection)Conn, (SqlTransaction)Trans);
                                    if (vat > 0 && vat != VAT)
                                    {
                                        VATProc = Math.Round(itm.VatW * 100, 2);
                                        VAT = vat;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // RodzajOperacjiVat 2 forces the rate with symbol "ue" at 0 percent.
                            // Any other positive value uses the line's own VAT symbol. Zero falls
                            // through to the lookup chain.
                            if (Ustawienia.RodzajOperacjiVat == 2)
                            {
                                VAT = sys.znajdzVATSymbol("ue", (SqlConnection)Conn, (SqlTransaction)Trans);
                                VATProc = 0;
                            }
                            else
                            if (Ustawienia.RodzajOperacjiVat > 0)
                            {
                                VAT = sys.znajdzVATSymbol(itm.VatS.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
                                VATProc = Math.Round(itm.VatW * 100, 2);
                            }
                            else
                            {
                                // With zero line VAT, the line's symbol decides. Otherwise a
                                // foreign country is tried first by country and percentage, then
                                // any country by percentage. Example: kraj 3, VatW 0.19 looks up
                                // 19.00 for country 3.
                                if (itm.VatW == 0)
                                {
                                    VAT = sys.znajdzVATSymbol(itm.VatS.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
                                    VATProc = Math.Round(itm.VatW * 100, 2);
                                }
                                if (VAT < 1)
                                {
                                    if (kraj != 1)
                                    {
                                        VATProc = Math.Round(itm.VatW * 100, 2);
                                        VAT = sys.znajdzVATStawkeZagranica(VATProc, kraj, (SqlConnection)Conn, (SqlTransaction)Trans);
                                    }
                                    if (VAT < 1)
                                    {
                                        VAT = sys.znajdzVAT(Convert.ToDecimal(itm.VatW) * 100, (SqlConnection)Conn, (SqlTransaction)Trans);
                                        VATProc = Math.Round(itm.VatW * 100, 2);
                                    }
                                }
                            }
                        }
                    }

                    // When the line carries a purchase tax, its rate id is stored on the line
                    // object, found by the SKU symbol if there is one, otherwise by percentage.
                    if (itm.PurchaseTax != null)
                    {
                        if (!string.IsNullOrEmpty(itm.PurchaseTaxSKU))
                        {
                            itm.PurchaseTaxID = sys.znajdzVATSymbol(itm.PurchaseTaxSKU.Replace(".", string.Empty), (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                        else
                        {
                            itm.PurchaseTaxID = sys.znajdzVAT(Convert.ToDecimal(itm.PurchaseTax) * 100, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                    }

                    // The generic mapping uses entries with NegativeVerified false and the same
                    // id-or-"-1" match. It runs last, so it overrides any rate chosen above except
                    // where alreadyMap was set.
                    if (!alreadyMap && VatMaps != null && VatMaps.Count > 0)
                    {
                        var vatmap = VatMaps.Where(a => (a.VAT == "-1" || a.VAT == VAT.ToString()) && a.Country == kraj && a.NegativeVerified == false && a.IsCompany == isCompany).FirstOrDefault();
                        if (vatmap != null)
                        {
                            int.TryParse(vatmap.NewVAT, out VAT);
                            VATProc = sys.znajdzVATStawke(VAT, (SqlConnection)Conn, (SqlTransaction)Trans);
                        }
                    }

                    // A missing product (T equal to -1) is created by DodajProdukt unless
                    // niedodawajProZam is set; DodajProdukt then sets T to the new id.
                    // blokujNowyProdukt only matters when creation is turned off, and it then
                    // fails with EventID 5.
                    if (T < 1 && !itm.CzyUslugaJednorazowa)
                    {
                        if (!Ustawienia.UslugaJednorazowaJezeliNieMa || T >= 1)
                        {
                            if (T == -1 && !Ustawienia.niedodawajProZam)
                            {
                                if (!DodajProdukt(Lp, VAT, CzyJue, symboleWyszukane, itm, Ustawienia, out T,RI))
                                    return false;
                            }
                            else if (T == -1 && Ustawienia.blokujNowyProdukt)
                            {
                                ErrMsg = string.Format("Włączono zabezpieczenie przed dodawaniem zamówień dla nowego produktu. Symbol: {0}", itm.Symbol);
                                EventID = 5;
                                return false;
                            }
                        }
                    }

                    // A position is written for a found product, a one-off service line, or a
                    // missing product when UslugaJednorazowaJezeliNieMa is on. Any other line is
                    // passed over without an error and without an Lp.
                    if (T > 0 || itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && T < 1))
                    {
                        // CzyAktwny is checked with T even for one-off services, where T may be 0
                        // or negative. A false result rejects the line with EventID 16.
                        if (subiekt_api.pro.Produkt.CzyAktwny(T, (SqlConnection)Conn, (SqlTransaction)Trans))
                        {
                            if (Ustawienia.ReservationType > 0)
                            {
                                Pozycja.Rezerwuj = true;
                            }
                            else
                            {
                                Pozycja.Rezerwuj = false;
                            }
                            Pozycja.Ob_DokId = Dokument.Dok_Id;
                            // The position id comes from sys.Identity for dok_Pozycja before the
                            // insert, inside the same transaction.
                            Pozycja.Ob_Id = sys.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
                            Pozycja.Ob_Znak = 1;
                            Pozycja.Ob_DokHanId = Dokument.Dok_Id;

                            // One-off services, whether from the line flag or from a missing
                            // product, are written with product id 0.
                            if (Ustawienia.UslugaJednorazowaJezeliNieMa && T < 1)
                            {
                                Pozycja.Ob_TowId = 0;
                            }
                            else if (itm.CzyUslugaJednorazowa)
                            {
                                Pozycja.Ob_TowId = 0;
                            }
                            else
                            {
                                Pozycja.Ob_TowId = T;
                            }

                            if (!string.IsNullOrWhiteSpace(itm.Opis))
                            {
                                // A description longer than 255 characters is cut to its first
                                // 254.
                                if (itm.Opis.Length > 255)
                                {
                                    Pozycja.Ob_Opis = itm.Opis.Substring(0, 254);
                                }
                                else
                                {
                                    Pozycja.Ob_Opis = itm.Opis;
                                }
                            }

                            // CN and PKWiU codes are copied only when the database has the
                            // ob_TowKodCN column. This is checked again for every line.
                            var CnCodesAvailable = sys.isExistTableColumn("dok_Pozycja", "ob_TowKodCN", (SqlConnection)Conn, (SqlTransaction)Trans);
                            if (CnCodesAvailable)
                            {
                                Pozycja.CNnPKWIuCodes = true;
                            }
                            else
                            {
                                Pozycja.CNnPKWIuCodes = false;
                            }

                            if (CnCodesAvailable)
                            {
                                string cn_code = string.Empty;
                                string pkwiu_code = string.Empty;

                                cn_code = sys.GetCNProductCode(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                                pkwiu_code = sys.GetPKWiUProductCode(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                                Pozycja.Ob_TowKodCN = cn_code;
                                Pozycja.Ob_TowPkwiu = pkwiu_code;
                            }

                            // The same Lp is used for both the sales and the warehouse position
                            // numbering.
                            Pozycja.Ob_DokHanLp = Lp;
                            Pozycja.Ob_DokMagLp = Lp;
                            Pozycja.Ob_Ilosc = itm.Ilosc;

                            // The unit comes from the Subiekt product when CzyJednostkaSubiekta is
                            // on and the product exists, otherwise from the line's JMs.
                            if (T > 0 && Ustawienia.CzyJednostkaSubiekta)
                            {
                                Pozycja.Ob_Jm = subiekt_api.pro.Produkt.GetJednostka(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                            }
                            else
                            {
                                Pozycja.Ob_Jm = itm.JMs;
                            }

                            // A one-off service is written as kind 2 with a description built from
                            // symbol, name and Opis, each followed by a newline. This replaces any
                            // description set earlier. Example: symbol "A1", name "Pen" gives
                            // "A1\nPen\n\n"; with JednorazowaSymboldoOpisu on, name comes first.
                            if (itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && T < 1))
                            {
                                CzyR = true;
                                Pozycja.Ob_TowRodzaj = 2;
                                string nazwaJedn = string.Format("{0}{2}{1}{2}{2}", itm.Symbol.Trim(), itm.Nazwa.Trim(), '\n');
                                if (Ustawienia.JednorazowaSymboldoOpisu || string.IsNullOrEmpty(itm.Symbol))
                                {
                                    nazwaJedn = string.Format("{0}{2}{1}{2}{2}", itm.Nazwa.Trim(), itm.Symbol.Trim(), '\n');
                                }

                                if(!string.IsNullOrWhiteSpace(itm.Opis))
                                {
                                    nazwaJedn = Ustawienia.JednorazowaSymboldoOpisu ? string.Format("{0}{3}{1}{3}{2}{3}{3}", itm.Nazwa.Trim(), itm.Symbol.Trim(), itm.Opis.Trim(), '\n')
                                        : string.Format("{0}{3}{1}{3}{2}{3}{3}", itm.Symbol.Trim(), itm.Nazwa.Trim(), itm.Opis.Trim(), '\n');
                                }

                                Pozycja.Ob_Opis = nazwaJedn;
                                // Over 50 characters the text is cut to 49, trailing newlines are
                                // trimmed, and exactly one newline is added back.
                                if (Pozycja.Ob_Opis.Length > 50)
                                {
                                    Pozycja.Ob_Opis = Pozycja.Ob_Opis.Substring(0, 49);
                                    Pozycja.Ob_Opis = string.Format("{0}{1}", Pozycja.Ob_Opis.Trim(new char[] { '\n' }), '\n');
                                }

                                // One-off services count as one storage unit at warehouse price 0.
                                Pozycja.Ob_IloscMag = 1;
                                Pozycja.Ob_CenaMag = 0;
                            }
                            else
                            {
                                // A catalogue product recognised as a service by its lowercased
                                // symbol is also kind 2 with warehouse price 0. Its storage
                                // quantity is still converted from the chosen unit.
                                if (CzyUsluga(itm.Symbol.ToLower()))
                                {
                                    CzyR = true;
                                    Pozycja.Ob_TowRodzaj = 2;

                                    Pozycja.Ob_IloscMag = subiekt_api.pro.Produkt.PoliczIloscMagazynowa(T, Pozycja.Ob_Jm, itm.Ilosc, (SqlConnection)Conn, (SqlTransaction)Trans);
                                    Pozycja.Ob_CenaMag = 0;
                                }
                                else
                                {
                                    // Goods take their kind from the database and their warehouse
                                    // price from the purchase price in the configured warehouse.
                                    // orderPurchisePrice is passed on to that lookup.
                                    Pozycja.Ob_TowRodzaj = subiekt_api.sys.znajdzRodzajTowaru(T, (SqlConnection)Conn, (SqlTransaction)Trans);
                                    Pozycja.Ob_IloscMag = subiekt_api.pro.Produkt.PoliczIloscMagazynowa(T, Pozycja.Ob_Jm, itm.Ilosc, (SqlConnection)Conn, (SqlTransaction)Trans);

                                    Pozycja.Ob_CenaMag = sys.GetCenaZakupu(T, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans, orderPurchisePrice);
                                }
                            }

                            Pozycja.Ob_VatId = VAT;
                            Pozycja.Ob_VatProc = VATProc;

                            Pozycja.Ob_MagId = Ustawienia.Magazyn;
                            // The discount is either the customer's discount from Subiekt or the
                            // line's own discount rounded to 4 places.
                            if (Ustawienia.RabatUst)
                            {
                                Pozycja.Ob_Rabat = subiekt_api.kontr.Kontrahent.GetRabat(Ustawienia.Kontrahent, (SqlConnection)Conn, (SqlTransaction)Trans);
                            }
                            else
                            {
                                Pozycja.Ob_Rabat = Math.Round(itm.Rabat, 4);
                            }

                            decimal wartoscNetto = 0;
                            decimal wartoscBrutto = 0;
                            // LEO pricing applies only to catalogue products with the setting on
                            // and a price list above 0. GetLeoRabat returns a target price, and
                            // the discount percentage is derived from the gap between the line
                            // price and that price.
                            if (!itm.CzyUslugaJednorazowa && Ustawienia.CzyRabatLEO && Ustawienia.CennikLEO > 0 && T > 0)
                            {
                                decimal rabatLEO = subiekt_api.pro.Ceny.GetLeoRabat(T, Ustawienia.Kontrahent, Ustawienia.CennikLEO, Ustawienia.Magazyn, Ustawienia.CzyBrutto ? 0 : 1, (SqlConnection)Conn, (SqlTransaction)Trans);
                                if (rabatLEO > 0 && !Ustawienia.CzyBrutto)
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaNetto;

                                    // Example: net 100, LEO price 80 gives discount 20.0000. For
                                    // quantity 2, the value is 200 minus 40, which is 160 net, and
                                    // gross is 196.80 at 23 percent. A zero net price keeps the
                                    // earlier discount.
                                    Pozycja.Ob_Rabat = Pozycja.Ob_CenaNetto == 0 ? Pozycja.Ob_Rabat : Math.Round((Pozycja.Ob_CenaNetto - rabatLEO) / Pozycja.Ob_CenaNetto * 100, 4);

                                    wartoscNetto = Math.Round(Pozycja.Ob_CenaNetto * Pozycja.Ob_Ilosc, 2);
                                    wartoscNetto = Math.Round(wartoscNetto - (wartoscNetto * Pozycja.Ob_Rabat / 100), 2);
                                    wartoscBrutto = wartoscNetto * (1 + VATProc / 100);
                                }
                                else if (rabatLEO > 0 && Ustawienia.CzyBrutto)
                                {
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaBrutto;

                                    // Example: gross 123, LEO price 110.70 gives discount 10. The
                                    // unit gross after discount is rounded to 110.70 and then
                                    // multiplied by the quantity.
                                    Pozycja.Ob_Rabat = Pozycja.Ob_CenaBrutto == 0 ? Pozycja.Ob_Rabat : Math.Round((Pozycja.Ob_CenaBrutto - rabatLEO) / Pozycja.Ob_CenaBrutto * 100, 4);

                                    wartoscBrutto = (Math.Round((Pozycja.Ob_CenaBrutto * (1 - Pozycja.Ob_Rabat / 100)), 2)) * Pozycja.Ob_Ilosc;
                                    wartoscNetto = Math.Round(wartoscBrutto / (1 + VATProc / 100), 2);
                                }
                                else if (Ustawienia.CzyBrutto)
                                {
                                    // When the LEO lookup returns no positive price, plain gross
                                    // or net pricing is used. The discount chosen earlier stays on
                                    // the position but is not deducted from these values.
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaBrutto;

                                    wartoscBrutto = Math.Round(Pozycja.Ob_CenaBrutto * Pozycja.Ob_Ilosc, 2);
                                    wartoscNetto = Math.Round(wartoscBrutto / (1 + VATProc / 100), 2);
                                }
                                else
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaNetto;

                                    wartoscNetto = Math.Round(Pozycja.Ob_CenaNetto * Pozycja.Ob_Ilosc, 2);
                                    wartoscBrutto = wartoscNetto * (1 + VATProc / 100);
                                }
                            }
                            else
                            {
                                // Outside LEO, prices are gross-based when CzyBrutto is on and
                                // net-based otherwise. Example, net-based: CenaNetto 10.004
                                // becomes 10.00, gross at 23 percent is 12.30; quantity 3 gives
                                // net 30.00 and gross 36.9. The gross value is not rounded here.
                                if (removeuslugajednorazowa && Ustawienia.CzyBrutto)
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaBrutto;

                                    wartoscBrutto = Math.Round(Pozycja.Ob_CenaBrutto * Pozycja.Ob_Ilosc, 2);
                                    wartoscNetto = Math.Round(wartoscBrutto / (1 + VATProc / 100), 2);
                                }
                                else if (removeuslugajednorazowa && !Ustawienia.CzyBrutto)
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaNetto * (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaNetto;

                                    wartoscNetto = Math.Round(Pozycja.Ob_CenaNetto * Pozycja.Ob_Ilosc, 2);
                                    wartoscBrutto = wartoscNetto * (1 + VATProc / 100);
                                }
                                else if (Ustawienia.CzyBrutto)
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaBrutto / (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaBrutto;

                                    wartoscBrutto = Math.Round(Pozycja.Ob_CenaBrutto * Pozycja.Ob_Ilosc, 2);
                                    wartoscNetto = Math.Round(wartoscBrutto / (1 + VATProc / 100), 2);
                                }
                                else
                                {
                                    Pozycja.Ob_CenaNetto = Math.Round(itm.CenaNetto, 2);
                                    Pozycja.Ob_CenaBrutto = Math.Round(Pozycja.Ob_CenaNetto * (1 + VATProc / 100), 2);
                                    Pozycja.Ob_CenaWaluta = Pozycja.Ob_CenaNetto;

                                    wartoscNetto = Math.Round(Pozycja.Ob_CenaNetto * Pozycja.Ob_Ilosc, 2);
                                    wartoscBrutto = wartoscNetto * (1 + VATProc / 100);
                                }

                                // The discount is applied after the base values. Example at 10
                                // percent: gross-based, 12.30 becomes 11.07, times 3 is 33.21, net
                                // 27.00. Net-based, 30.00 minus 3.00 is 27.00, and gross is 33.21.
                                if (Pozycja.Ob_Rabat > 0 && Ustawienia.CzyBrutto)
                                {
                                    wartoscBrutto = (Math.Round((Pozycja.Ob_CenaBrutto * (1 - Pozycja.Ob_Rabat / 100)), 2)) * Pozycja.Ob_Ilosc;
                                    wartoscNetto = Math.Round(wartoscBrutto / (1 + VATProc / 100), 2);
                                }
                                else if (Pozycja.Ob_Rabat > 0)
                                {
                                    wartoscNetto = Math.Round(wartoscNetto - (wartoscNetto * Pozycja.Ob_Rabat / 100), 2);
                                    wartoscBrutto = wartoscNetto * (1 + VATProc / 100);
                                }
                            }

                            // For a foreign-currency document, Ob_CenaWaluta keeps the price in
                            // that currency, while prices and values are converted with rate
                            // divided by unit count. Example: rate 4.30 per 1 unit turns 10.00
                            // into 43.00.
                            if (Dokument.Dok_Waluta != "PLN")
                            {
                                Pozycja.Ob_CenaNetto = Math.Round(Pozycja.Ob_CenaNetto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                Pozycja.Ob_CenaBrutto = Math.Round(Pozycja.Ob_CenaBrutto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);

                                Pozycja.Ob_WartBrutto = Math.Round(wartoscBrutto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                Pozycja.Ob_WartNetto = Math.Round(wartoscNetto * (Dokument.Dok_WalutaKurs / (decimal)Dokument.dok_WalutaLiczbaJednostek), 2);
                                Pozycja.Ob_WartVat = Math.Round(Pozycja.Ob_WartBrutto - Pozycja.Ob_WartNetto, 2);
                            }
                            else
                            {
                                // In PLN, net-based gross values reach the position unrounded. VAT
                                // is the rounded difference between gross and net.
                                Pozycja.Ob_WartBrutto = wartoscBrutto;
                                Pozycja.Ob_WartNetto = wartoscNetto;
                                Pozycja.Ob_WartVat = Math.Round(Pozycja.Ob_WartBrutto - Pozycja.Ob_WartNetto, 2);
                            }

                            // CzyR is true for one-off services and for symbols recognised as
                            // services, so their values go into the US totals; everything else
                            // goes into TW.
                            if (CzyR)
                            {
                                wyjscie.BruttoUS += Pozycja.Ob_WartBrutto;
                                wyjscie.NettoUS += Pozycja.Ob_WartNetto;
                            }
                            else
                            {
                                wyjscie.BruttoTW += Pozycja.Ob_WartBrutto;
                                wyjscie.NettoTW += Pozycja.Ob_WartNetto;
                            }
                            wyjscie.Vat += Pozycja.Ob_WartVat;
                            wyjscie.Netto += Pozycja.Ob_WartNetto;
                            wyjscie.Brutto += Pozycja.Ob_WartBrutto;

                            bool insert = true;
                            // insert is never false here: removeItems holds every line of this
                            // order, and UsunPozycje has already deleted all old positions, so
                            // every line is saved again.
                            if (isUpdated && removeItems != null)
                            {
                                var item = removeItems.Where(a => a.SKU == itm.Symbol || a.EAN == itm.EAN).Count();
                                if (item > 0)
                                {
                                    insert = true;
                                }
                            }

                            if (insert)
                            {
                                // An insert failure carries the position number and the position's
                                // own message. EventID is not changed here.
                                if (!Pozycja.Dodaj())
                                {
                                    ErrMsg = "Dodawanie pozycji nr " + Lp.ToString() + " : " + Pozycja.ErrMsg;
                                    return false;
                                }
                            }
                            // Lp advances only after a successful insert.
                            Lp++;
                        }
                        else
                        {
                            ErrMsg = string.Format("Towar o symbolu: *{0}* jest zablokowany i nie może zostać dodany do zamówienia.", itm.Symbol);
                            EventID = 16;
                            return false;
                        }
                    }
                }
            }
            else
            {
                // ErrMsg is already set by the step that failed before the loop.
                return false;
            }

            // After the loop, each original line whose symbol no longer appears in NoweLinie is
            // marked Pomin and appended. This covers lines replaced by splitting, and it also sets
            // Pomin on the caller's own line objects.
            if (Ustawienia.rozbijKomplet)
            {
                foreach (Positions linia in Linie)
                {
                    if (NoweLinie.Where(a => a.Symbol == linia.Symbol).Count() == 0)
                    {
                        linia.Pomin = true;
                        NoweLinie.Add(linia);
                    }
                }
            }

            // The parts are rounded to 2 places. Brutto is then rebuilt as the sum of the rounded
            // goods and services gross, while Netto is the rounded running sum and Vat is not
            // rounded here.
            wyjscie.NettoTW = Math.Round(wyjscie.NettoTW, 2);
            wyjscie.NettoUS = Math.Round(wyjscie.NettoUS, 2);
            wyjscie.BruttoTW = Math.Round(wyjscie.BruttoTW, 2);
            wyjscie.BruttoUS = Math.Round(wyjscie.BruttoUS, 2);

            wyjscie.Brutto = Math.Round(wyjscie.BruttoTW + wyjscie.BruttoUS, 2);
            wyjscie.Netto = Math.Round(wyjscie.Netto, 2);
            // Reaching this point means every line was processed, since every failure returns
            // earlier.
            return wynik;
        }
    }
}
