/*
 * Records shop payments as bank documents through the Subiekt GT Sfera COM object, and reshapes
 * shop order lines before they are written to an order document. DodajOperacjeBankowa does all of
 * its COM work on one dedicated thread and blocks until that thread hands back a ResultDocument.
 * DodawaniePozycjiDoZamowienia depends on DodajLinie filling the totals that it then writes to the
 * document header. RozbijSKU spreads a line across several stock records of the same product.
 * RozbijKomplety replaces kit lines with component lines whose prices are adjusted so that
 * together they match the kit's gross value. The SQL helpers share the class's Conn and Trans, and
 * failures are reported through ErrMsg and EventID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using valroDex;
using Newtonsoft.Json;
using subiekt_api;
using subiekt_api.dok;
using ERP = emo.SharedCode.webAPI.Order;
using SubiektObiekty = subiekt_api;
using bralaVik;
#pragma warning disable 168

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        /// <summary>
        /// Creates a bank document of type gtaDokFinTypBP and returns its identifier and number, or
        /// an error result. The Sfera session is opened, used and released on a new thread set to
        /// STA. The caller waits for it with Join, and a TaskCompletionSource carries the result
        /// back.
        /// </summary>
        private ResultDocument DodajOperacjeBankowa(BankOperation input)
        {
            var source = new TaskCompletionSource<object>();

            var thread = new Thread(() =>
            {
                // The default result is success with ID 0. Only the later branches set the ID, the
                // number or an error.
                var result = new ResultDocument() { ErrorMsg = "OK", Error = false, ID = 0, TypeID = TypeDocument.KP };
                InsERT.Subiekt gt = null;

                try
                {
                    // A null from SetConnection is handled by the else branch and becomes an error
                    // result; no exception is thrown for it.
                    gt = SetConnection();

                    if (gt != null)
                    {
                        var dokFin = gt.FinManager.DodajOperacjeBankowa(InsERT.DokFinTypEnum.gtaDokFinTypBP,
                            input.BankAccount);
                        // Links the document to the counterparty given by input.Cesja before the
                        // amount and currency are set.
                        dokFin.ObiektPowiazanyWstaw(InsERT.DokFinObiektTypEnum.gtaDokFinObiektKontrahent, input.Cesja);
                        dokFin.WartoscPoczatkowaWaluta = input.Amount;
                        dokFin.Waluta = input.Currency;

                        // Rate type, rate date and rate are set only for non-PLN currencies. The
                        // cast requires input.WalutaRodzajKursu to hold a value that exists in
                        // WalutaRodzajKursuEnum.
                        if (input.Currency != "PLN")
                        {
                            dokFin.WalutaRodzajKursu = (InsERT.WalutaRodzajKursuEnum) input.WalutaRodzajKursu;
                            dokFin.WalutaDataKursu = input.WalutaDataKursu;
                            dokFin.WalutaKurs = input.WalutaKurs;
                        }

                        dokFin.Data = input.Date;
                        dokFin.Tytulem = input.OrderNumber;

                        // The description always contains the shop order number. The transaction
                        // ID is added on a second line only when it is neither null nor empty.
                        var opis = $"Numer zamówienia ze sklepu: {input.ShopNumber}";

                        if (!string.IsNullOrEmpty(input.TransactionId))
                        {
                            opis += $"{Environment.NewLine}ID Transakcji: {input.TransactionId}";
                        }

                        dokFin.Opis = opis;
                        // Identifyfikator and NumerPelny are read only after Zapisz. For example,
                        // a full number of "BP 12" and identifier 345 give Numer "BP 12/345".
                        dokFin.Zapisz();

                        result.ID = dokFin.Identyfikator;
                        result.Numer = $"{dokFin.NumerPelny}/{dokFin.Identyfikator}";
                        result.Error = false;

                        dokFin.Zamknij();

                        // The Sfera object is released here, on the same thread that created it,
                        // after the document is closed.
                        Marshal.ReleaseComObject(gt);
                    }
                    else
                    {
                        result.Error = true;
                        result.ErrorMsg = "Brak połączenia z Subiekt GT (Sfera).";
                    }
                }
                catch (Exception e)
                {
                    // Any exception replaces the result with an error that carries the exception
                    // message. ID and Numer are reset even if a save had already succeeded.
                    result = new ResultDocument()
                    {
                        ID = 0,
                        Numer = string.Empty,
                        Error = true,
                        TypeID = TypeDocument.KP,
                        ErrorMsg = $"Błąd podczas tworzenia płatności. Opis: {e.Message}"
                    };
                }

                // Every path inside the thread ends here, because the catch takes every exception,
                // so the task always completes.
                source.SetResult(result);
            });

            thread.SetApartmentState(ApartmentState.STA);
            // A foreground thread keeps the process alive until the document work finishes.
            thread.IsBackground = false;
            thread.Start();
            // Join blocks the caller until the worker ends. By then the task is already completed,
            // so Result below returns immediately.
            thread.Join();

            return (ResultDocument)source.Task.Result;

        }

        /// <summary>
        /// Adds the lines to dok with DodajLinie, which returns the document totals in W. Only
        /// after that succeeds are the header amounts written with dokument.ZmienKwoty inside the
        /// shared Conn/Trans. The payment amounts are copied unchanged from dok, while both
        /// KwWartosc and WartBrutto take W.Brutto. The method returns false on either failure, but
        /// only a DodajLinie failure prefixes ErrMsg.
        /// </summary>
        private bool DodawaniePozycjiDoZamowienia(dokument dok, int poziomCeny, Dane dane,
            DaneDoKursu jakiKursSubiekt, int kraj, bool orderPurchisePrice, string guid, bool zmien = false,
            long dokumentSklepId = 0, decimal totalWithRabat = 0, bool kompensata = true, bool isUpdated = false,
            int transakcja = 0, List<dokument.RemoveItem> removeItems = null)
        {
            bool b = true;

            // This instance is replaced by DodajLinie's out parameter and is never read itself.
            Wartosci W = new Wartosci();

            if (!DodajLinie(dok, poziomCeny, dane.Linie, dane.UstawieniaLinia, out W, dane.VatMaps, kraj,
                orderPurchisePrice, jakiKursSubiekt, dane.VeriefiedVIES, dane.VIESDeliverytoPoland, dane.IsCompany,
                guid, dokumentSklepId, totalWithRabat, kompensata, isUpdated, transakcja, removeItems))
            {
                b = false;
                ErrMsg = "Błąd przy dodawaniu linii dokumentu: " + ErrMsg;

            }
            else if (dokument.ZmienKwoty(dok.Dok_Id, new dokument.Wartosci
            {
                dok_KwDoZaplaty = dok.Dok_KwDoZaplaty,
                dok_KwGotowka = dok.Dok_KwGotowka,
                dok_KwKarta = dok.Dok_KwKarta,
                dok_KwKredyt = dok.Dok_KwKredyt,
                dok_KwPrzelew = dok.Dok_KwPrzelew,
                dok_KwWartosc = W.Brutto,
                dok_WartBrutto = W.Brutto,
                dok_WartNetto = W.Netto,
                dok_WartVat = W.Vat,
                dok_WartTwBrutto = W.BruttoTW,
                dok_WartTwNetto = W.NettoTW,
                dok_WartUsBrutto = W.BruttoUS,
                dok_WartUsNetto = W.NettoUS
            }, (SqlConnection)Conn, (SqlTransaction)Trans))
            {
                b = false;
            }

            return b;

        }

        /// <summary>
        /// Converts a foreign-currency price to the base currency, with the rate quoted per
        /// jednostka units. For example, 10.00 at rate 15.00 per 100 units gives 10.00 × 0.15 =
        /// 1.50. A jednostka of 0 throws DivideByZeroException, and decimal.Round uses banker's
        /// rounding on midpoints.
        /// </summary>
        private decimal PrzeliczNaKurs(decimal cena, decimal kurs, int jednostka)
        {
            return decimal.Round(cena * (kurs / jednostka), 2);
        }

        /// <summary>
        /// Inverse of PrzeliczNaKurs: divides by the per-unit rate. For example, 45.00 at rate 4.50
        /// per 1 unit gives 10.00. A rate of 0 throws on division.
        /// </summary>
        private decimal PrzeliczNaWalute(decimal cena, decimal kurs, int jednostka)
        {
            return decimal.Round(cena / (kurs / jednostka), 2);
        }

        /// <summary>
        /// For each line, looks up every stock record matching the symbol in the configured
        /// warehouse, plus the main product id. A line is split when more than one record exists,
        /// the main record's own quantity is below the ordered quantity, and the positive
        /// quantities together cover it. Otherwise the line passes through unchanged, which
        /// includes the case where the main id is not among the records.
        /// </summary>
        private List<ERP.Dokumenty.Linia> RozbijSKU(List<ERP.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia,
            DaneDoKursu jakiKursSubiekt, string waluta)
        {
            List<ERP.Dokumenty.Linia> newLinieDokumentu = new List<ERP.Dokumenty.Linia>();

            foreach (ERP.Dokumenty.Linia linia in Linie)
            {
                var breakingSkus = subiekt_api.sys.znajdzTowary(Ustawienia.poCzymSzykacProduktu, linia.Symbol, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);
                
                var idTowaru = subiekt_api.sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, linia.Symbol, (SqlConnection)Conn, (SqlTransaction)Trans);

                // Selects the record whose Id equals the main product id. If none matches, jest
                // stays false and the line is not split.
                var wyszukanyTowar = breakingSkus.Where(a => a.Id == idTowaru).FirstOrDefault();

                bool jest = false;

                if (wyszukanyTowar != null && wyszukanyTowar.Quantity < linia.Ilosc)
                {
                    jest = true;
                }

                var sumaIlosci = breakingSkus.Where(a => a.Quantity > 0).Sum(a => a.Quantity);

                if (breakingSkus.Count > 1 & jest && sumaIlosci >= linia.Ilosc)
                {
                    // Allocation is greedy, in the order the lookup returns the records. For
                    // example, ordering 5 with records of quantity 2 and 4 gives lines of 2 and 3.
                    decimal pozostalaIlosc = linia.Ilosc;

                    // Records with zero or negative quantity are skipped. Once pozostalaIlosc
                    // reaches 0, later records add no lines.
                    foreach (var sku in breakingSkus.Where(a => a.Quantity > 0))
                    {
                        if (pozostalaIlosc > 0)
                        {
                            decimal iloscTowaruDoLiniiDokumentu = (sku.Quantity > pozostalaIlosc) ? pozostalaIlosc : sku.Quantity;

                            // Each split line copies the source line except EAN, Ilosc, erpId and
                            // Wartosc. Wartosc is recomputed as gross price × allocated quantity,
                            // rounded to 2 places.
                            ERP.Dokumenty.Linia liniaTemp = new ERP.Dokumenty.Linia()
                            {
                                EAN = sku.EAN,
                                Ilosc = iloscTowaruDoLiniiDokumentu,
                                Dystrybutor = linia.Dystrybutor,
                                CenaBrutto = linia.CenaBrutto,
                                Atrybut = linia.Atrybut,
                                AktualnyStanMagazynowy = linia.AktualnyStanMagazynowy,
                                Aukcja = linia.Aukcja,
                                CenaNetto = linia.CenaNetto,
                                CenaZakupu = linia.CenaZakupu,
                                Company = linia.Company,
                                CzyUsluga = linia.CzyUsluga,
                                CzyUslugaJednorazowa = linia.CzyUslugaJednorazowa,
                                CzyWirtualny = linia.CzyWirtualny,
                                erpId = sku.Id,
                                Id = linia.Id,
                                JM = linia.JM,
                                JMs = linia.JMs,
                                Nazwa = linia.Nazwa,
                                Opis = linia.Opis,
                                Order = linia.Order,
                                Pomin = linia.Pomin,
                                Produkt = linia.Produkt,
                                Rabat = linia.Rabat,
                                ShortDescription = linia.ShortDescription,
                                Symbol = linia.Symbol,
                                Vat = linia.Vat,
                                VatS = linia.VatS,
                                VatW = linia.VatW,
                                Warehouse = linia.Warehouse,
                                Wartosc = Math.Round(linia.CenaBrutto * iloscTowaruDoLiniiDokumentu, 2),
                                WspolczynnikRotacji = linia.WspolczynnikRotacji,
                                Zestaw = linia.Zestaw,
                                Waga = linia.Waga,
                                CzyKomplet = linia.CzyKomplet,
                                ERPZestaw = linia.ERPZestaw,
                                IsDelivery = linia.IsDelivery,
                                IsUpdated = linia.IsUpdated,
                                Lokalizacja = linia.Lokalizacja,
                                Producent = linia.Producent,
                                SKUKomplet = linia.SKUKomplet
                            };

                            newLinieDokumentu.Add(liniaTemp);
                            pozostalaIlosc = pozostalaIlosc - iloscTowaruDoLiniiDokumentu;
                        }

                    }
                }
                else
                {
                    newLinieDokumentu.Add(linia);
                }
            }

            return newLinieDokumentu;
        }

        /// <summary>
        /// Returns a new line list in which services pass through, non-kit lines pass through with
        /// CzyKomplet false, and each kit line is replaced by its component lines. Each kit line
        /// itself is left out of the result, marked Pomin, and gets its components in ERPZestaw. If
        /// any kit yields no components, the method sets ErrMsg and EventID 20 and returns an empty
        /// list for the whole order.
        /// </summary>
        private List<ERP.Dokumenty.Linia> RozbijKomplety(List<ERP.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia,
            DaneDoKursu jakiKursSubiekt, string waluta)
        {
            List<ERP.Dokumenty.Linia> newLinieDokumentu = new List<ERP.Dokumenty.Linia>();
            // Comma-separated name exclusions that pomoc.CheckWyjatkiWykluczenia checks a product
            // name against before it is broken up.
            string[] wyjatek = Ustawienia.wykluczeniaRozbijania.Split(',');

            foreach (ERP.Dokumenty.Linia linia in Linie)
            {
                // One-off and regular services are never broken up.
                if (linia.CzyUslugaJednorazowa || linia.CzyUsluga)
                {
                    linia.CzyKomplet = false;
                    newLinieDokumentu.Add(linia);
                }
                else
                {
                    bool potencjalnieRodzic = false;
                    string parentID = string.Empty;
                    int idTowaru = SzukajSymbolu(1, linia, Ustawienia, out potencjalnieRodzic, out parentID);
                    // The product type looked up here is compared with the value 8 in the kit test
                    // below.
                    int grupaTowaru = subiekt_api.sys.znajdzRodzajTowaru(idTowaru, (SqlConnection)Conn, (SqlTransaction)Trans);

                    // In effect, a line is a kit when it carries Zestaw entries, or when
                    // KompletPlusBlock is off, the product was found, its type is 8 and the name
                    // passes the exclusion check.
                    if ((Ustawienia.KompletPlus && linia.Zestaw.Count > 0) || (linia.Zestaw.Count > 0 || (!Ustawienia.KompletPlusBlock && grupaTowaru == 8 && idTowaru > 0 && pomoc.CheckWyjatkiWykluczenia(linia.Nazwa, wyjatek))))
                    {
                        linia.CzyKomplet = true;
                        linia.Pomin = true;
                        lormeVan.Set.Zamowienia.Zestaw.iZestaw zestaw = null;

                        if (linia.Zestaw != null && linia.Zestaw.Count > 0)
                        {
                            // Factory variant 0 gets the line's first Zestaw entry as WithXML.
                            // Variant 1 gets no XML and works from the product id alone.
                            zestaw = Fabryka.GetZestaw(0);
                            zestaw.WithXML = linia.Zestaw.FirstOrDefault();
                        }
                        else
                        {
                            zestaw = Fabryka.GetZestaw(1);
                        }


                        int cennikLiczba = 0;
                        // A non-numeric PoziomCen leaves the price list number at 0.
                        int.TryParse(Ustawienia.PoziomCen, out cennikLiczba);

                        zestaw.PoleLokalizacja = Ustawienia.PoleLokalizacja;
                        zestaw.Conn = Conn;
                        zestaw.Trans = Trans;
                        zestaw.Netto = linia.CenaNetto;
                        zestaw.Brutto = linia.CenaBrutto;
                        zestaw.BreakTheKitByPrice = Ustawienia.BreakTheKitByPrice;

                        zestaw.Cennik = cennikLiczba;
                        
                        var skladnikiZestawu = zestaw.GetComponent(Ustawienia.poCzymSzykacProduktu, idTowaru);

                        if(skladnikiZestawu.Count == 0)
                        {
                            ErrMsg = $"Zapytanie dotyczące rozbijania składników nie zwróciło rekordów. Prosimy sprawdzić czy zestawa {linia.Symbol} jest dobrze zrobiony.";
                            EventID = 20;
                            return new List<ERP.Dokumenty.Linia>();
                        }


                        int iloscsk = skladnikiZestawu.Count;
                        // Despite its name, nettoskladnikow holds the line's gross total, which is
                        // the target the components must add up to. wartoscskladnikow starts equal
                        // to it and becomes the amount left to spread over the components.
                        decimal nettoskladnikow = linia.CenaBrutto * linia.Ilosc;
                        decimal wartoscskladnikow = linia.CenaBrutto * linia.Ilosc;



                        // The discount is folded into the kit price itself and Rabat is cleared.
                        // For example, gross 100, Rabat 10, Ilosc 2 and VatW 0.23 give gross
                        // 90.00, total 180.00 and net 90/1.23 = 73.17.
                        if (linia.Rabat > 0)
                        {
                            linia.CenaBrutto = Math.Round(linia.CenaBrutto * (1 - (linia.Rabat / 100)), 2);
                            wartoscskladnikow = linia.CenaBrutto * linia.Ilosc;
                            linia.CenaNetto = Math.Round(linia.CenaBrutto / (1 + linia.VatW), 2);
                            linia.Wartosc = wartoscskladnikow;
                            linia.Rabat = 0;
                            nettoskladnikow = linia.CenaBrutto * linia.Ilosc;
                        }


                        // First pass: subtracts each component's list gross × total quantity from
                        // the kit total. For example, a kit total of 180 with components at 50 and
                        // 30 gross, one of each per kit and two kits, leaves 180 − 100 − 60 = 20
                        // to spread.
                        foreach (emo.SharedCode.webAPI.Order.ZestawProdukt skladnikZestawu in skladnikiZestawu)
                        {
                            decimal iloscskl = skladnikZestawu.Ilosc * linia.Ilosc;
                            decimal netto = skladnikZestawu.CenaNetto;
                            decimal brutto = skladnikZestawu.CenaBrutto;
                            // Prices are converted from base currency to the order currency only
                            // when the currency is not PLN and the rate is not 1.
                            if (waluta != "PLN" & jakiKursSubiekt.Kurs != 1)
                            {
                                netto = PrzeliczNaWalute(skladnikZestawu.CenaNetto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                brutto = PrzeliczNaWalute(skladnikZestawu.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                            }

                            decimal vat = skladnikZestawu.VAT;
                            if (Ustawienia.VATzZestawu)
                            {
                                // VatW is a fraction and vat is a percentage here, so 0.23 becomes
                                // 23.
                                vat = linia.VatW * 100;
                            }
                            // A component with no gross price gets one from its net price and VAT,
                            // e.g. net 10 at 23% gives 12.30.
                            if (brutto == 0)
                            {
                                brutto = Math.Round(netto * (1 + vat / 100), 2);
                            }
                            


                            wartoscskladnikow -= Math.Round(brutto * iloscskl, 2);

                        }

                        int poczeski = 0;
                        decimal[] doWarosciSkladnikowBrutto = new decimal[iloscsk];

                        // Proportional spreading is used only when every component has a positive
                        // net price. KompletPlus turns it off and sets every surcharge to 0, so
                        // components keep their list prices.
                        bool czymzstaniejrealizacja = skladnikiZestawu.Count() == skladnikiZestawu.Where(a => a.CenaNetto > 0).Count();
                        if(Ustawienia.KompletPlus){
                            czymzstaniejrealizacja = false;
                            foreach (emo.SharedCode.webAPI.Order.ZestawProdukt skladnikZestawu in skladnikiZestawu)
                            {
                                doWarosciSkladnikowBrutto[poczeski] = 0;
                                poczeski++;
                            }
                        }
                        else
                        {
                            foreach (emo.SharedCode.webAPI.Order.ZestawProdukt skladnikZestawu in skladnikiZestawu)
                            {
                                decimal iloscskl = skladnikZestawu.Ilosc * linia.Ilosc;
                                decimal proporcja = 1;

                                if (czymzstaniejrealizacja)
                                {
                                    decimal wartoscwsk = skladnikiZestawu.Sum(a => a.Ilosc * a.CenaBrutto);
                                    if (waluta != "PLN" & jakiKursSubiekt.Kurs != 1)
                                    {
                                        wartoscwsk = skladnikiZestawu.Sum(a => a.Ilosc * PrzeliczNaWalute(a.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek));
                                        proporcja = (PrzeliczNaWalute(skladnikZestawu.CenaBrutto,jakiKursSubiekt.Kurs,jakiKursSubiekt.WalutaLiczbaJednostek) * skladnikZestawu.Ilosc) / wartoscwsk;
                                    }
                                    else
                                    {
                                        proporcja = (skladnikZestawu.CenaBrutto * skladnikZestawu.Ilosc) / wartoscwsk;
                                    }
                                    // The per-unit surcharge is the remainder per unit scaled by
                                    // the component's share of the kit's list value. In the
                                    // example, 50/80 = 0.625 gives 20/2 × 0.625 = 6.25, and 30/80
                                    // gives 3.75.
                                    doWarosciSkladnikowBrutto[poczeski] = Math.Round(wartoscskladnikow / iloscskl * proporcja, 2);
                                }
                                else
                                {
                                    // Without prices on every component, the remainder is split
                                    // equally by component count and then per unit. In the
                                    // example, 20/2/2 = 5.00 per unit each.
                                    doWarosciSkladnikowBrutto[poczeski] = Math.Round(wartoscskladnikow / iloscsk / iloscskl, 2);
                                }

                                poczeski++;
                            }
                        }
                        int Licznikskl = 1;
                        decimal sumaZestawu = 0;
                        decimal sumaSkladnikow = 0;
                        List<ERP.Dokumenty.Linia> newLinieDokumentuTemp = new List<ERP.Dokumenty.Linia>();

                        // Third pass: builds one line per component with list gross plus its
                        // per-unit surcharge. Licznikskl advances even for skipped components, so
                        // it stays aligned with doWarosciSkladnikowBrutto.
                        foreach (emo.SharedCode.webAPI.Order.ZestawProdukt skladnikZestawu in skladnikiZestawu)
                        {
                            decimal discount = 0;
                            decimal round = 0;
                            decimal ilosc = skladnikZestawu.Ilosc;
                            decimal iloscskl = ilosc * linia.Ilosc; 

                            decimal vat = skladnikZestawu.VAT;
                            string vatN = skladnikZestawu.VATNazwa;
                            if (Ustawienia.VATzZestawu)
                            {
                                vat = linia.VatW * 100;
                                vatN = linia.VatS;
                            }

                            // Components whose total quantity is zero or negative produce no line.
                            if (iloscskl > 0)
                            {
                                ERP.Dokumenty.Linia temp = new ERP.Dokumenty.Linia();
                                temp.Id = linia.Id;
                                temp.VatW = vat / 100;
                                temp.VatS = vatN;
                                temp.Produkt = linia.Produkt;
                                temp.Dystrybutor = linia.Dystrybutor;
                                temp.Nazwa = skladnikZestawu.Nazwa;
                                temp.Symbol = skladnikZestawu.Symbol;
                                temp.Rabat = 0;
                                if (linia.Rabat > 0)
                                {
                                    temp.Rabat = 0;
                                }
                                decimal netto = skladnikZestawu.CenaNetto;
                                decimal brutto = skladnikZestawu.CenaBrutto;
                                // Under KompletPlus, component prices are used as returned,
                                // without currency conversion.
                                if (!Ustawienia.KompletPlus)
                                {
                                    if (waluta != "PLN" & jakiKursSubiekt.Kurs != 1)
                                    {
                                        netto = PrzeliczNaWalute(skladnikZestawu.CenaNetto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                        brutto = PrzeliczNaWalute(skladnikZestawu.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                    }
                                }

                                if (brutto == 0)
                                {
                                    brutto = Math.Round(netto * (1 + vat / 100), 2);
                                }

                                decimal dowartosci = doWarosciSkladnikowBrutto[Licznikskl - 1];

                                // At 0% VAT, net equals gross. Otherwise net is derived from gross
                                // with the line's VatW, rounded to 2 places.
                                if (vat == 0)
                                {
                                    temp.CenaBrutto = Math.Round(brutto + dowartosci, 2);
                                    temp.CenaNetto = temp.CenaBrutto;
                                }
                                else
                                {
                                    temp.CenaBrutto = Math.Round(brutto + dowartosci, 2);
                                    temp.CenaNetto = Math.Round(temp.CenaBrutto / (1 + temp.VatW), 2);
                                }

                                temp.CenaZakupu = linia.CenaZakupu;
                                temp.Ilosc = iloscskl;
                                // Wartosc here is the net value, rounded to 4 places, unlike the
                                // 2-place rounding used elsewhere.
                                temp.Wartosc = Math.Round(temp.CenaNetto * iloscskl, 4);
                                temp.Vat = 0;
                                temp.JM = 0;
                                temp.JMs = skladnikZestawu.JM;
                                temp.Opis = string.Empty;
                                temp.EAN = skladnikZestawu.EAN;
                                wartoscskladnikow -= dowartosci;
                                sumaZestawu += Math.Round(temp.CenaBrutto * temp.Ilosc, 2);

                                // The last component absorbs what rounding left between the kit
                                // total and sumaZestawu. For example, 180.00 against 179.98 with
                                // quantity 2 adds 0.01 to gross and 0.008 to net. If the last
                                // component was skipped for zero quantity, this adjustment does
                                // not run.
                                if (Licznikskl == skladnikiZestawu.Count)
                                {
                                    if ((linia.CenaBrutto * linia.Ilosc) > sumaZestawu)
                                    {
                                        // The surplus case divides by iloscskl once for gross and
                                        // converts to net with the VAT rate. The shortfall case
                                        // divides the net amount by iloscskl a second time.
                                        round = ((linia.CenaBrutto * linia.Ilosc) - sumaZestawu) / iloscskl;
                                        discount = round / (1 + vat / 100);
                                    }
                                    else
                                    {
                                        round = -1 * (sumaZestawu - linia.CenaBrutto * linia.Ilosc) / iloscskl;
                                        discount = round / iloscskl / (1 + vat / 100);
                                    }
                                    temp.CenaNetto = temp.CenaNetto + Math.Round(discount, 3);
                                    temp.CenaBrutto = temp.CenaBrutto + Math.Round(round, 2);
                                    /////doliczeniewWartosci
                                    temp.Wartosc = temp.Wartosc + Math.Round(discount, 3) * (temp.Ilosc);
                                }

                                // sumaSkladnikow is not rounded per line, so it can still differ
                                // from the target by fractions after the last-component
                                // adjustment.
                                sumaSkladnikow += temp.CenaBrutto * temp.Ilosc;

                                newLinieDokumentuTemp.Add(temp);
                            }

                            Licznikskl++;
                        }

                        //Wylapanie rozbieżności z planowaną wartością zestawu
                        if (nettoskladnikow != Math.Round(sumaSkladnikow, 2))
                        {
                            // A leftover difference is best put on a quantity-1 line, because
                            // changing its gross price moves the total by exactly that difference.
                            // Only CenaBrutto is changed; net and Wartosc are left as they were.
                            ERP.Dokumenty.Linia temp = newLinieDokumentuTemp.Where(a => a.Ilosc == 1).FirstOrDefault();
                            if (temp != null)
                            {
                                temp.CenaBrutto += (nettoskladnikow - sumaSkladnikow);
                                newLinieDokumentu.AddRange(newLinieDokumentuTemp);
                            }
                            else
                            {
                                // When no quantity-1 line exists, one unit of the first component
                                // is split into its own line that carries the difference. For
                                // example, a target of 180.00 against 179.99, with the first
                                // component at quantity 2 and 56.25, yields 1 × 56.25 plus 1 ×
                                // 56.26.
                                var pierwszySkladnik = newLinieDokumentuTemp.FirstOrDefault();
                                pierwszySkladnik.Ilosc -= 1;
                                decimal cenaBruttoZRoznica = pierwszySkladnik.CenaBrutto + (nettoskladnikow - sumaSkladnikow);
                                // The split-off line has its net price recomputed from the
                                // adjusted gross. Its Wartosc is set to that gross amount, and
                                // Rabat is 0.
                                ERP.Dokumenty.Linia wydzielonaLinia = new ERP.Dokumenty.Linia()
                                {
                                    EAN = pierwszySkladnik.EAN,
                                    Ilosc = 1,
                                    Dystrybutor = pierwszySkladnik.Dystrybutor,
                                    CenaBrutto = cenaBruttoZRoznica,
                                    Atrybut = pierwszySkladnik.Atrybut,
                                    AktualnyStanMagazynowy = pierwszySkladnik.AktualnyStanMagazynowy,
                                    Aukcja = pierwszySkladnik.Aukcja,
                                    CenaNetto = Math.Round(cenaBruttoZRoznica / (1 + pierwszySkladnik.VatW), 2),
                                    CenaZakupu = pierwszySkladnik.CenaZakupu,
                                    Company = pierwszySkladnik.Company,
                                    CzyUsluga = pierwszySkladnik.CzyUsluga,
                                    CzyUslugaJednorazowa = pierwszySkladnik.CzyUslugaJednorazowa,
                                    CzyWirtualny = pierwszySkladnik.CzyWirtualny,
                                    erpId = pierwszySkladnik.erpId,
                                    Id = pierwszySkladnik.Id,
                                    JM = pierwszySkladnik.JM,
                                    JMs = pierwszySkladnik.JMs,
                                    Nazwa = pierwszySkladnik.Nazwa,
                                    Opis = pierwszySkladnik.Opis,
                                    Order = pierwszySkladnik.Order,
                                    Pomin = pierwszySkladnik.Pomin,
                                    Produkt = pierwszySkladnik.Produkt,
                                    Rabat = 0,
                                    ShortDescription = pierwszySkladnik.ShortDescription,
                                    Symbol = pierwszySkladnik.Symbol,
                                    Vat = pierwszySkladnik.Vat,
                                    VatS = pierwszySkladnik.VatS,
                                    VatW = pierwszySkladnik.VatW,
                                    Warehouse = pierwszySkladnik.Warehouse,
                                    Wartosc = cenaBruttoZRoznica,
                                    WspolczynnikRotacji = pierwszySkladnik.WspolczynnikRotacji,
                                    Zestaw = pierwszySkladnik.Zestaw
                                };
                                newLinieDokumentuTemp.Add(wydzielonaLinia);
                                newLinieDokumentu.AddRange(newLinieDokumentuTemp);
                            }
                        }
                        else
                        {
                            newLinieDokumentu.AddRange(newLinieDokumentuTemp);
                        }

                        // ERPZestaw refers to the same line objects that were added to the result,
                        // including any split-off line.
                        linia.ERPZestaw = newLinieDokumentuTemp;
                    }
                    else
                    {
                        // Non-kit lines keep everything unchanged except CzyKomplet.
                        linia.CzyKomplet = false;
                        newLinieDokumentu.Add(linia);
                    }
                }

            }


            return newLinieDokumentu;
        }
    }
}
