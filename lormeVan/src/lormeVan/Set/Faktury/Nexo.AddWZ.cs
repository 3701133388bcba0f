/*
 * Creates a goods-issue document (WZ) through the InsERT Moria API from an incoming Invoice and
 * reports the outcome as a Message. It resolves the warehouse and ensures the customer through
 * AddCustomer. If doc.ErpId points at an existing customer order, it builds the WZ from that
 * order; otherwise it builds it line by line from doc.Lines, creating or finding each product
 * through AddProduct. It then sets the document status from SkutekMagazynowy, fills any matching
 * custom fields, saves, and returns the new id, full signature and issue date. Every API object
 * comes from casting the shared Conn field to InsERT.Moria.Sfera.Uchwyt, and the shared ErrMsg
 * field receives the save error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Newtonsoft.Json;

using InsERT.Moria.ModelDanych;
using InsERT.Moria.Klienci;
using InsERT.Mox.ObiektyBiznesowe;


namespace lormeVan.Set.Faktury
{
    partial class Nexo : IFaktura
    {
        /// <summary>
        /// Returns a Message that has Result true only when a WZ was saved, or when the linked
        /// order is already realized and has a realizing document. Every failure comes back as
        /// Result false with a text in Msg. No exception escapes, because the outer catch wraps the
        /// whole body.
        /// </summary>
        public Message AddWZ(Invoice doc)
        {
            // Starts as a failure, so any path that never sets Result explicitly reports that
            // nothing was created.
            Message xRes = new Message(){ Result = false, Msg = String.Empty };
            // Cleared so that error text from an earlier call cannot be mistaken for this call's
            // save error.
            ErrMsg = String.Empty;

            InsERT.Moria.ModelDanych.Magazyn mag = null;

            InsERT.Moria.ModelDanych.Konfiguracja konfi;
            InsERT.Moria.Dokumenty.Logistyka.IWydaniaZewnetrzne wez = null;
            InsERT.Moria.Klienci.IPodmioty podmioty = null;
            InsERT.Moria.ModelDanych.Podmiot nabywca = null;
            InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow statusy = null;

            try
            {
                // A Conn that is not an Uchwyt throws InvalidCastException here, and the outer
                // catch turns it into a failed Message.
                statusy = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                wez = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IWydaniaZewnetrzne>();
                // Default WZ configuration; it is passed to Utworz below, so defaults such as the
                // price level apply unless later code overrides them.
                konfi = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne.WydanieZewnetrzne;

                // FirstOrDefault yields null for an unknown doc.Magazyn id, which leads to the
                // "Brak magazynu" result at the end.
                mag = (from m in ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie()
                        where m.Id == doc.Magazyn
                        select m).FirstOrDefault();

                // Used only in the manual branch, to load the buyer entity by the id that
                // AddCustomer returns.
                podmioty = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

                // Stock-sufficiency flag; it changes the status only when SkutekMagazynowy is 4.
                bool res = false;

                if (mag != null)
                {
                    //dodanie/modyfikacja klienta
                    Message xCustomer = AddCustomer(doc.Customer);
                    // AddCustomer signals success with an Id above zero; any other value returns
                    // its Msg and StackTrace unchanged.
                    if (xCustomer.Id > 0)
                    {
                        // The using block disposes the edited document on every exit, including
                        // the early returns, so a document that was not saved is discarded.
                        using (InsERT.Moria.Dokumenty.Logistyka.IWydanieZewnetrzne cmd = wez.Utworz(konfi))
                        {
                            // Stays null when ErpId is missing or zero, or when no order has that
                            // id; both cases fall through to the manual build at the orderNEXO ==
                            // null check.
                            InsERT.Moria.ModelDanych.DokumentZK orderNEXO = null;
                            if (doc.ErpId != null && doc.ErpId > 0)
                            {
                                orderNEXO = (from p in ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>().Dane.Wszystkie()
                                             where p.Id == doc.ErpId
                                             select p).FirstOrDefault();
                                if (orderNEXO != null)
                                {
                                    // For an order in this status no new WZ is made: the first
                                    // realizing document is returned as if it had just been
                                    // created. The loop returns on its first item, so when the
                                    // order has no realizing documents, processing continues and a
                                    // new WZ is built from the order.
                                    if (orderNEXO.StatusDokumentu.Nazwa == "Zrealizowane")
                                    {
                                        foreach (InsERT.Moria.ModelDanych.Dokument dor in orderNEXO.DokumentyRealizujace)
                                        {
                                            xRes.Result = true;
                                            xRes.Id = dor.Id;
                                            xRes.Msg = dor.NumerWewnetrzny.PelnaSygnatura;
                                            xRes.DocumentDate = dor.DataWystawienia();
                                            return xRes;
                                        }
                                    }
                                    // Grouping parameters for WypelnijNaPodstawieZK. Delivery
                                    // place, buyer, recipient and recalculation operations are
                                    // copied from the order, and immediate payments and
                                    // prepayments are carried over in full.
                                    var doWZ = new InsERT.Moria.Dokumenty.Logistyka.ParametryGrupowaniaDS();
                                    doWZ.MetodaGrupowaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.MetodaGrupowaniaPozycji.Brak;
                                    doWZ.MetodaWyliczeniaCen = InsERT.Moria.Dokumenty.Logistyka.MetodaWyliczeniaCen.OKonsumencie;
                                    doWZ.MiejsceDostawy = orderNEXO.MiejsceDostawy;
                                    doWZ.MiejsceDostawyTyp = InsERT.Moria.Dokumenty.Logistyka.MiejsceDostawyTyp.Nieokreslony;
                                    doWZ.NabywcaSprzedawca = orderNEXO.NabywcaSprzedawcaWybrany;
                                    doWZ.OdbiorcaDostawca = orderNEXO.OdbiorcaWybrany;
                                    doWZ.PrzeniesNatychmiastowe = InsERT.Moria.Dokumenty.Logistyka.PrzenoszeniePlatnosciNatychmiastowych.Pelne;
                                    doWZ.PrzeniesPrzedplaty = InsERT.Moria.Dokumenty.Logistyka.PrzenoszeniePrzedplat.Pelne;
                                    doWZ.OperacjePrzeliczaniaDokumentu = orderNEXO.OperacjePrzeliczaniaDokumentu;
                                    // Fills the WZ from all lines of the order; in this branch
                                    // doc.Lines is not read at all.
                                    cmd.WypelnijNaPodstawieZK(orderNEXO.Pozycje, orderNEXO, doWZ);
                                    // Only a non-empty message replaces the remarks, whereas the
                                    // manual branch always assigns doc.Message.
                                    if (!String.IsNullOrEmpty(doc.Message))
                                    {
                                        cmd.Dane.Uwagi = doc.Message;
                                    }

                                    // A category id that GetKategoria cannot resolve is silently
                                    // ignored and the document keeps its default category.
                                    if (doc.Category > 0)
                                    {
                                        InsERT.Moria.ModelDanych.KategoriaDokumentu kat = GetKategoria(doc.Category);
                                        if (kat != null)
                                        {
                                            ((InsERT.Moria.ModelDanych.Dokument)cmd.Dane).KategoriaDokumentu = kat;
                                        }
                                    }

                                    // In mode 4 each non-service line is checked against available
                                    // stock in the chosen warehouse. Example: a line with Ilosc 5
                                    // where IloscDostepna is 3, or where there is no stock record
                                    // for this warehouse, sets res false. In this branch mag
                                    // serves only for this check.
                                    if (doc.SkutekMagazynowy == 4)
                                    {
                                        res = true;
                                        foreach (var item in cmd.Dane.Pozycje)
                                        {
                                            if (!((InsERT.Moria.ModelDanych.Asortyment)item.AsortymentAktualny).Rodzaj.CzyUsluga()) //jako odbiorca nie obslugujemy uslug i kontrol zachowan iteratora to obejscie
                                            {
                                                var stan = item.AsortymentAktualny.StanyMagazynowe.Where(a => a.Magazyn.Id == mag.Id).FirstOrDefault();
                                                if (stan != null)
                                                {
                                                    if (stan.IloscDostepna < item.Ilosc)
                                                    {
                                                        res = false;
                                                    }
                                                }
                                                else
                                                {
                                                    res = false;
                                                }
                                            }
                                        }
                                    }

                                    // Mapping: 1 and unknown values give Rozchod_WydanyTowar, 2
                                    // and 3 give Rozchod_Odlozony, 5 gives
                                    // Rozchod_CzesciowaRezerwacjaDostawy, and 4 gives WydanyTowar
                                    // only when every checked line had enough stock.
                                    switch (doc.SkutekMagazynowy)
                                    {
                                        case 1: //SkutekMagazynowy.Magazynowy
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;//przeniesienie
                                            break;
                                        case 2: //SkutekMagazynowy.Rezerwacja
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;
                                            break;
                                        case 3: //SkutekMagazynowy.Dostawa
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;//dostawa
                                            break;
                                        case 4: //SkutekMagazynowy.Awaryjny
                                            if (res)
                                                cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;
                                            else
                                                cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;

                                            break;
                                        case 5: //SkutekMagazynowy.RezerwacjaChwilowa
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_CzesciowaRezerwacjaDostawy;
                                            break;
                                        default:
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;//przeniesienie
                                            break;
                                    }
                                }
                            }


                            // Manual build: used when no matching order exists, with the header
                            // and lines taken from doc itself.
                            if (orderNEXO == null)
                            {
                                if (doc.Category > 0)
                                {
                                    InsERT.Moria.ModelDanych.KategoriaDokumentu kat = GetKategoria(doc.Category);
                                    if (kat != null)
                                    {
                                        ((InsERT.Moria.ModelDanych.Dokument)cmd.Dane).KategoriaDokumentu = kat;
                                    }
                                }

                                // A PriceId with no matching price level leaves the level chosen
                                // by the default configuration.
                                if (doc.PriceId > 0)
                                {
                                    var PPrice = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.CennikiICeny.IPoziomyCen>().Dane.Wszystkie();
                                    if (PPrice != null)
                                    {
                                        var plPriceLists = (from a in PPrice
                                                            where a.Id == doc.PriceId
                                                            select a).FirstOrDefault();
                                        if (plPriceLists != null)
                                        {
                                            cmd.Dane.PoziomCen = plPriceLists;
                                        }
                                    }
                                }

                                cmd.Dane.Magazyn = mag;
                                // The currency is resolved by getWaluta from the doc.Currency
                                // value.
                                cmd.Dane.Waluta = getWaluta(doc.Currency);
                                // Assigned unconditionally, so a null or empty message leaves the
                                // remarks empty.
                                cmd.Dane.Uwagi = doc.Message;

                                // An Oddzial id with no match leaves MiejsceSprzedazy null, and
                                // reading JednostkaOrganizacyjna then throws; the outer catch
                                // reports it as a failure.
                                if (doc.Oddzial > 0)
                                {
                                    cmd.Dane.MiejsceSprzedazy = (from jo in ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMiejscaSprzedazy>().Dane.Wszystkie()
                                                                 where jo.Id == doc.Oddzial
                                                                 select jo).FirstOrDefault();
                                    cmd.Dane.MiejsceWprowadzenia = cmd.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;
                                }
                                // Reloads the entity by the id from AddCustomer so that the
                                // document references the API object itself.
                                nabywca = (from p in podmioty.Dane.Wszystkie()
                                           where p.Id == xCustomer.Id
                                           select p).FirstOrDefault();

                                cmd.Dane.Podmiot = nabywca;

                                // Chooses whether line prices are entered as net or gross; the
                                // price block inside the line loop must write the matching fields.
                                if (doc.CenyNetto)
                                    cmd.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Netto_ID;
                                else
                                    cmd.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Brutto_ID;

                                // The assortment service is fetched once, outside the loop, and is
                                // used to load each product by id.
                                var iai = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                                // Starts true, and any line that fails the mode-4 stock check
                                // switches it to false for the whole document.
                                res = true;
                                foreach (Lines itd in doc.Lines)
                                {
                                    InsERT.Moria.ModelDanych.PozycjaDokumentu pd = null;

                                    // A line needs at least an EAN or a SKU. Otherwise the method
                                    // returns before saving, and the using block discards the
                                    // partly built document.
                                    if (string.IsNullOrEmpty(itd.EAN) && string.IsNullOrEmpty(itd.SKU))
                                    {
                                        xRes.Result = false;
                                        xRes.Id = 0;
                                        xRes.Msg = String.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", itd.Name);
                                        return xRes;
                                    }

                                    // BlockDocumentsiIfProductNotExist is handed to AddProduct.
                                    // When AddProduct returns Id 0 or less, pd stays null and the
                                    // method fails with AddProduct's message.
                                    Message xProdukt = AddProduct(itd, doc.BlockDocumentsiIfProductNotExist);
                                    if (xProdukt.Id > 0)
                                    {
                                        var asortyment = (from a in ((InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>)iai.Dane).Wszystkie()
                                                          where a.Id == xProdukt.Id
                                                          select a).FirstOrDefault();


                                        // Same mode-4 check as in the order branch, but against
                                        // the requested itd.Qty. Example: Qty 2 with IloscDostepna
                                        // 1 sets res false, so the document gets Rozchod_Odlozony.
                                        if (doc.SkutekMagazynowy == 4 && !((InsERT.Moria.ModelDanych.Asortyment)asortyment).Rodzaj.CzyUsluga()) //jako odbiorca nie obslugujemy uslug i kontrol zachowan iteratora to obejscie
                                        {
                                            var stan = asortyment.StanyMagazynowe.Where(a => a.Magazyn.Id == mag.Id).FirstOrDefault();
                                            if (stan != null)
                                            {
                                                if (stan.IloscDostepna < itd.Qty)
                                                {
                                                    res = false;
                                                }
                                            }
                                            else
                                            {
                                                res = false;
                                            }
                                        }
                                        // The line is added in the product's sales unit, so
                                        // itd.Qty is taken as a quantity of that unit.
                                        pd = cmd.Pozycje.Dodaj(asortyment, itd.Qty, ((InsERT.Moria.ModelDanych.Asortyment)asortyment).JednostkaSprzedazy);
                                    }

                                    if (pd != null)
                                    {
                                        // Before-discount and after-discount prices get the same
                                        // value, so no line discount is applied. Only the field
                                        // type chosen by CenyNetto is set, and the other one is
                                        // left to recalculation.
                                        if (!doc.CenyNetto)
                                        {
                                            pd.Cena.BruttoPrzedRabatem = itd.Gross;
                                            pd.Cena.BruttoPoRabacie = itd.Gross;
                                        }
                                        else
                                        {
                                            pd.Cena.NettoPrzedRabatem = itd.Net;
                                            pd.Cena.NettoPoRabacie = itd.Net;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the product could not be resolved. Lines
                                        // already added are discarded together with the unsaved
                                        // document.
                                        xRes = new Message() { Result = false, Id = 0, Msg = xProdukt.Msg, StackTrace = String.Empty };
                                        return xRes;
                                    }

                                }

                                // Same status mapping as in the order branch, now using the res
                                // value computed over doc.Lines.
                                switch (doc.SkutekMagazynowy)
                                {
                                    case 1: //SkutekMagazynowy.Magazynowy
                                        cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar; ;//przeniesienie
                                        break;
                                    case 2: //SkutekMagazynowy.Rezerwacja
                                        cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;
                                        break;
                                    case 3: //SkutekMagazynowy.Dostawa
                                        cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;//dostawa
                                        break;
                                    case 4: //SkutekMagazynowy.Awaryjny
                                        if (res)
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;
                                        else
                                            cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_Odlozony;
                                        break;
                                    case 5: //SkutekMagazynowy.RezerwacjaChwilowa
                                        cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_CzesciowaRezerwacjaDostawy;
                                        break;
                                    default:
                                        cmd.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;//przeniesienie
                                        break;
                                }
                                ((InsERT.Moria.Dokumenty.Logistyka.IPrzelicz)cmd).Przelicz();
                            }

                            // Filled by SprobujPobracZaawansowanePolaWlasne with the custom field
                            // definitions for the WZ type.
                            IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> afip;

                            // Short-circuit evaluation queries the definitions only when there are
                            // values to set. If they cannot be fetched, all custom fields are
                            // skipped without an error.
                            if (doc.PolaWlasne != null
                                && doc.PolaWlasne.Count > 0
                                && ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.DokumentWZ>(out afip))
                            {
                                foreach (var i in doc.PolaWlasne)
                                {
                                    // Fields are matched by exact name, and a name with no
                                    // definition is ignored.
                                    var fP = (from f in afip where f.Nazwa == i.Pole select f).FirstOrDefault();
                                    if (fP != null)
                                    {
                                        // The accessor writes directly into cmd.Dane, so the
                                        // values are stored by the Zapisz call below.
                                        var cf = ((InsERT.Moria.Narzedzia.PolaWlasne2.IPolaWlasneAdv2Accessor)InsERT.Moria.Sfera.PolaWlasne2Extensions
                                            .UtworzPolaWlasneAdv2Accessor((InsERT.Moria.Sfera.Uchwyt)Conn, cmd.Dane, true));
                                        switch (fP.Typ)
                                        {
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                var value = i.Wartosc;
                                                // Text values are cut to their first 255 characters;
                                                // for example, a 300-character value keeps 255
                                                // characters and a null value is passed on as null.
                                                if (value != null && value.Length > 255)
                                                    value = i.Wartosc.Substring(0, 255);

                                                cf.UstawWartoscTypuTekst(fP.Nazwa, value);
                                                break;
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.TakNie:
                                                // Yes/no fields are written as integers, and a value
                                                // that is not an integer, such as "tak", is skipped.
                                                int wtn = 0;
                                                if (int.TryParse(i.Wartosc, out wtn))
                                                {
                                                    cf.UstawWartoscTypuLiczbaCalkowita(fP.Nazwa, wtn);
                                                }
                                                break;
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Liczba:
                                                decimal wln = 0;
                                                // TryParse uses the current culture, so whether
                                                // "1,5" or "1.5" parses depends on the machine's
                                                // settings. continue moves on to the next custom
                                                // field.
                                                if (!decimal.TryParse(i.Wartosc, out wln))
                                                    continue;
                                                cf.UstawWartoscTypuLiczbaRzeczywista(fP.Nazwa, wln);
                                                break;

                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                DateTime wdt;
                                                // Dates use the same culture-dependent parsing, and
                                                // an unparsable value skips only this field.
                                                if (!DateTime.TryParse(i.Wartosc, out wdt))
                                                    continue;
                                                cf.UstawWartoscTypuData(fP.Nazwa, wdt);
                                                break;
                                            default:
                                                break;
                                        }


                                    }
                                }
                            }


                            // Zapisz returns false when the API refuses the document;
                            // GetDocumentError collects the API's error text into the shared
                            // ErrMsg field.
                            if (!cmd.Zapisz())
                            {
                                ErrMsg = lormeVan.Set.Zamowienia.Nexo.GetDocumentError((InsERT.Moria.Sfera.Uchwyt)Conn, cmd);

                                xRes.Result = false;
                                // An empty error text still gets a fixed message, so the caller
                                // never receives an empty Msg on a failed save.
                                if (ErrMsg == String.Empty)
                                {
                                    xRes.Msg = "API Nexo nie pozwoliło zapisać WZ jednak nie podało komunikatu o błędzie.";
                                }
                                else
                                {
                                    xRes.Msg = String.Format("Wystąpił błąd podczas wystawiania WZ. {0}{1}", Environment.NewLine, ErrMsg);
                                }
                            }
                            else
                            {
                                // Success returns the saved document's id, its full signature in
                                // Msg, and its issue date.
                                xRes.Result = true;
                                xRes.Id = cmd.Dane.Id;
                                xRes.Msg = cmd.Dane.NumerWewnetrzny.PelnaSygnatura;
                                xRes.DocumentDate = cmd.Dane.DataWystawienia();
                            }
                        }
                    }
                    else
                    {
                        xRes = new Message() { Result = false, Msg = xCustomer.Msg, StackTrace = xCustomer.StackTrace };
                    }
                }
                else
                {
                    xRes = new Message() { Result = false, Msg = "Brak magazynu", StackTrace = String.Empty };
                }
            }
            catch (Exception e)
            {
                // Any exception from the API calls or casts ends here. Msg carries the exception
                // text and StackTrace carries a prefixed trace.
                xRes = new Message() { Result = false, Msg = e.Message, StackTrace = "Błąd podczas zapisywania faktury. Opis:" + e.StackTrace };
            }


            // Single exit for every path that did not return early inside the document block.
            return xRes;
        }
    }

}
