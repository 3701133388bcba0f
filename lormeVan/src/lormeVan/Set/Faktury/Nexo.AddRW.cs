/*
 * Creates and saves an internal stock-issue document in the InsERT nexo system from an incoming
 * Invoice and reports the outcome as a Message. AddRW checks that the warehouse exists and
 * resolves the customer through AddCustomer, then builds the document in one of two ways. If the
 * payload points to an existing customer order, the document is filled from that order's lines.
 * Otherwise it is assembled from the payload's own lines, with each product resolved through
 * AddProduct. Both paths then pick a document status from the requested stock effect, copy any
 * custom fields, and save once, returning the saved document's id, full number and issue date.
 */
using bralaVik;
using lormeVan.Set.Connection;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.PolaWlasne2;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Sfera;
using System;
using System.Collections.Generic;
using System.Linq;
using Asortymenty = InsERT.Moria.Asortymenty.IAsortymenty;
using MoriaDokumentRW = InsERT.Moria.ModelDanych.DokumentRW;

namespace lormeVan.Set.Faktury
{
    partial class Nexo : IFaktura
    {

        #region AddRW
        /// <summary>
        /// Returns a Message with Result true only after a successful save, or when the linked
        /// order has already been completed and has a realizing document. Every other outcome,
        /// including any thrown exception, returns Result false with a text in Msg and never
        /// rethrows.
        /// </summary>
        public Message AddRW(Invoice doc)
        {
            // The message starts as a failure with empty text, so any path that falls through
            // without saving still reports Result false.
            Message k = new Message();
            k.Result = false;
            k.Msg = string.Empty;
            // ErrMsg is reset on each call so a save error from an earlier call cannot show up in
            // this call's result.
            ErrMsg = string.Empty;
            InsERT.Moria.ModelDanych.Magazyn magazyn = null;
            InsERT.Moria.ModelDanych.Konfiguracja config;
            IRozchodyWewnetrzne rozchody = null;
            IPodmioty podmioty = null;

            Podmiot podmiot = null;
            IStatusyDokumentow statusyDokumentow = null;

            try
            {
                // Every business object in this method is obtained by casting Conn to Uchwyt, so
                // Conn must already hold an open nexo session before the call.
                statusyDokumentow = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();


                // The default settings for internal issue documents are read once here and later
                // passed to Utworz to create the new document.
                config = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.RozchodWewnetrzny;
                rozchody = ((Uchwyt)Conn).PodajObiektTypu<IRozchodyWewnetrzne>();

                // The warehouse is matched by the id in doc.Magazyn. If there is no match, the
                // whole build is skipped and the method returns the "Brak magazynu" failure
                // further down.
                magazyn = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(m => m.Id == doc.Magazyn).FirstOrDefault();

                podmioty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

                // realize is set to true only when the stock effect is REWE and every stocked item
                // has enough available quantity, so the document can be marked as goods issued.
                bool realize = false;
                if (magazyn != null)
                {
                    // The customer must resolve to a positive id. Otherwise nothing is created,
                    // and the customer step's own message and stack trace are passed back.
                    Message returnCustomer = AddCustomer(doc.Customer);
                    if (returnCustomer.Id > 0)
                    {

                        // The using block disposes the document object on every exit, including
                        // the early returns inside it, so an unsaved document is dropped and never
                        // written.
                        using (IRozchodWewnetrzny RW = ((IObiektyBiznesoweDokumentow<IRozchodWewnetrzny, InsERT.Moria.ModelDanych.DokumentRW, IRozchodyWewnetrzneDane>)rozchody).Utworz(config))
                        {
                            // zk stays null unless the payload carries a positive ErpId that
                            // matches an existing customer order. That null check then decides
                            // which of the two build paths below runs.
                            InsERT.Moria.ModelDanych.DokumentZK zk = null;

                            //zamowienie od klienta
                            if (doc.ErpId.HasValue && doc.ErpId > 0)
                            {
                                statusyDokumentow = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                                // The customer order is looked up by id among all orders. If
                                // nothing matches, zk stays null and the method falls back to
                                // building the document from the payload lines.
                                zk = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.DokumentZK, IZamowieniaOdKlientowDane>)((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>()).Dane.Wszystkie().Where(p => p.Id == doc.ErpId).FirstOrDefault();

                                if ((zk != null))
                                {
                                    // The order's status is recognised only by its display name. A
                                    // completed order returns its first realizing document as a
                                    // success instead of creating a new one.
                                    if (zk.StatusDokumentu.Nazwa == "Zrealizowane")
                                    {
                                        // The loop returns on its first item, so only the first
                                        // realizing document is reported. If the completed order
                                        // has no realizing documents, processing continues and a
                                        // new document is still built.
                                        foreach (Dokument dokrw in zk.DokumentyRealizujace)
                                        {
                                            k.Result = true;
                                            k.Id = dokrw.Id;
                                            k.Msg = dokrw.NumerWewnetrzny.PelnaSygnatura;
                                            k.DocumentDate = dokrw.DataWystawienia();
                                            return k;
                                        }
                                    }
                                    // The grouping parameters group positions by product and
                                    // calculate prices net-to-gross. They take the delivery place,
                                    // buyer and recipient from the order, carry over immediate
                                    // payments and leave prepayments on the order.
                                    ParametryGrupowaniaDS param = new ParametryGrupowaniaDS();
                                    param.MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.Produkty;
                                    param.MetodaWyliczeniaCen = MetodaWyliczeniaCen.NettoBrutto;
                                    param.MiejsceDostawy = zk.MiejsceDostawy;
                                    param.MiejsceDostawyTyp = MiejsceDostawyTyp.Dokument; ;
                                    param.NabywcaSprzedawca = zk.NabywcaSprzedawcaWybrany;
                                    param.OdbiorcaDostawca = zk.OdbiorcaWybrany;
                                    param.PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.Przenies;
                                    param.PrzeniesPrzedplaty = PrzenoszeniePrzedplat.Zostaw;
                                    param.OperacjePrzeliczaniaDokumentu = zk.OperacjePrzeliczaniaDokumentu;
                                    // The document's positions, buyer and related data come from
                                    // the order here. This path therefore sets no warehouse,
                                    // customer or prices itself and does not call Przelicz.
                                    RW.WypelnijNaPodstawieZK(zk.Pozycje, zk, param);


                                    // On the order path the order's remarks are replaced only by a
                                    // non-empty payload message, unlike the payload path, which
                                    // always overwrites them.
                                    if (!string.IsNullOrEmpty(doc.Message))
                                    {
                                        RW.Dane.Uwagi = doc.Message;
                                    }


                                    // The stock check runs only for the REWE effect. It starts
                                    // optimistic, and any non-service position that is short, or
                                    // that has no stock record in the chosen warehouse, clears
                                    // realize. For example, 5 units ordered with 3 available gives
                                    // a deferred document.
                                    if (doc.SkutekMagazynowy == (int)SkutekMagazynowy.REWE)
                                    {
                                        realize = true;
                                        foreach (PozycjaDokumentu poz in RW.Dane.Pozycje)
                                        {

                                            // Services have no stock, so they never block the
                                            // document from being issued.
                                            if (!poz.AsortymentAktualny.Rodzaj.CzyUsluga())
                                            {
                                                StanMagazynowy IlMagazynie = poz.AsortymentAktualny.StanyMagazynowe.Where(a => a.Magazyn.Id == magazyn.Id).FirstOrDefault();
                                                if ((IlMagazynie != null))
                                                {
                                                    if (IlMagazynie.IloscDostepna < poz.Ilosc)
                                                    {
                                                        realize = false;
                                                    }
                                                }
                                                else
                                                {
                                                    realize = false;
                                                }
                                            }
                                        }
                                    }

                                    // The integer stock effect is mapped to a default document
                                    // status. Reservation and Ignore both give a deferred issue,
                                    // REWE depends on the stock check, REWE2 gives a partial
                                    // delivery reservation, and any other value falls back to
                                    // goods issued.
                                    switch (doc.SkutekMagazynowy)
                                    {
                                        case (int)SkutekMagazynowy.WydaniePrzyjęcie:
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                            break;
                                        case (int)SkutekMagazynowy.Rezerwacja:
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                            break;
                                        //ignoruj
                                        case (int)SkutekMagazynowy.Ignoruj:
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                            break;
                                        case (int)SkutekMagazynowy.REWE:
                                            if (realize)
                                            {
                                                RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                            }
                                            else
                                            {
                                                RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                            }

                                            break;
                                        case (int)SkutekMagazynowy.REWE2:
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_CzesciowaRezerwacjaDostawy;
                                            break;
                                        //domyslnie wydanie przyjecie
                                        default:
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                            break;
                                    }
                                }
                            }
                            // This payload-driven path runs when no order id was given or the
                            // given id matched no order.
                            if (zk == null)
                            {


                                // A category is applied only for a positive id that GetKategoria
                                // resolves. Otherwise the document keeps the category from its
                                // creation settings.
                                if (doc.Category > 0)
                                {

                                    InsERT.Moria.ModelDanych.KategoriaDokumentu kat = GetKategoria(doc.Category);
                                    if (kat != null)
                                    {
                                        RW.Dane.KategoriaDokumentu = kat;
                                    }
                                }

                                // A price level is applied only when the positive PriceId matches
                                // an existing level. An unknown id leaves the default level
                                // unchanged.
                                if (doc.PriceId > 0)
                                {
                                    IQueryable<InsERT.Moria.ModelDanych.PoziomCen>
                                         poziomyCen = ((IDane<InsERT.Moria.ModelDanych.PoziomCen>)((IObiektyBiznesowe<InsERT.Moria.ModelDanych.PoziomCen, IPoziomyCenDane>)((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>()).Dane).Wszystkie();
                                    if ((poziomyCen != null))
                                    {
                                        InsERT.Moria.ModelDanych.PoziomCen poziom = poziomyCen.Where(a => a.Id == doc.PriceId).FirstOrDefault();
                                        if ((poziom != null))
                                        {
                                            RW.Dane.PoziomCen = poziom;
                                        }
                                    }
                                }




                                // The warehouse, the currency resolved by getWaluta, and the
                                // remarks are set directly here. The remarks are overwritten even
                                // when doc.Message is empty or null.
                                RW.Dane.Magazyn = magazyn;
                                RW.Dane.Waluta = getWaluta(doc.Currency);
                                RW.Dane.Uwagi = doc.Message;
                                // With a positive branch id, both the point of sale and the
                                // entering organisational unit come from the matching
                                // point-of-sale record.
                                if (doc.Oddzial > 0)
                                {
                                    RW.Dane.MiejsceSprzedazy = ((IDane<InsERT.Moria.ModelDanych.MiejsceSprzedazy>)((IObiektyBiznesowe<InsERT.Moria.ModelDanych.MiejsceSprzedazy, IMiejscaSprzedazyDane>)((Uchwyt)Conn).PodajObiektTypu<IMiejscaSprzedazy>()).Dane).Wszystkie().Where(a => a.Id == doc.Oddzial).FirstOrDefault();
                                    RW.Dane.MiejsceWprowadzenia = RW.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;

                                }

                                // The customer record is fetched again by the id AddCustomer
                                // returned, because the document needs the entity itself and not
                                // just its id.
                                podmiot = ((IDane<InsERT.Moria.ModelDanych.Podmiot>)((IObiektyBiznesowe<InsERT.Moria.ModelDanych.Podmiot, IPodmiotyDane>)podmioty).Dane).Wszystkie().Where(p => p.Id == returnCustomer.Id).FirstOrDefault();

                                RW.Dane.Podmiot = podmiot;

                                // The calculation mode chosen here must agree with the price
                                // fields written per position below: net mode takes pos.Net and
                                // gross mode takes pos.Gross.
                                if (doc.CenyNetto)
                                {

                                    RW.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Netto_ID;
                                }
                                else
                                {
                                    RW.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;
                                }

                                InsERT.Moria.Asortymenty.IAsortymenty asortymenty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                                // realize is reset to true before the line loop, and each stocked
                                // line can clear it during the same pass that adds the positions.
                                realize = true;
                                foreach (Lines pos in doc.Lines)
                                {
                                    PozycjaDokumentu posD = null;
                                    // A line with neither EAN nor SKU stops the whole method
                                    // immediately. No positions are saved, and the message names
                                    // the offending product.
                                    if (string.IsNullOrEmpty(pos.EAN) && string.IsNullOrEmpty(pos.SKU))
                                    {
                                        k.Result = false;
                                        k.Id = 0;
                                        k.Msg = String.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", pos.Name);
                                        return k;
                                    }
                                    else
                                    {
                                        // AddProduct may create or find the product. The block
                                        // flag from the payload is passed along, and only a
                                        // positive id means the product can be used on the
                                        // document.
                                        Message retProduct = AddProduct(pos, doc.BlockDocumentsiIfProductNotExist);
                                        if (retProduct.Id > 0)
                                        {
                                            InsERT.Moria.ModelDanych.Asortyment product = asortymenty.Dane.Wszystkie().Where(a => a.Id == retProduct.Id).FirstOrDefault();
                                            // Under REWE, each stocked line compares its warehouse
                                            // availability with pos.Qty converted to decimal,
                                            // using the same rule as the order path. A missing
                                            // stock record counts as short.
                                            if (doc.SkutekMagazynowy == (int)SkutekMagazynowy.REWE && !product.Rodzaj.CzyUsluga())
                                            {
                                                StanMagazynowy IlMagazynie = product.StanyMagazynowe.Where(a => a.Magazyn.Id == magazyn.Id).FirstOrDefault();
                                                if ((IlMagazynie != null))
                                                {
                                                    if (IlMagazynie.IloscDostepna < (decimal)pos.Qty)
                                                    {
                                                        realize = false;
                                                    }
                                                }
                                                else
                                                {
                                                    realize = false;
                                                }


                                            }

                                            // The quantity is added in the product's sales unit,
                                            // so pos.Qty is read in that unit.
                                            posD = RW.Pozycje.Dodaj(product, pos.Qty, product.JednostkaSprzedazy);

                                        }
                                        // A null position means AddProduct returned no usable id.
                                        // The method then stops and returns AddProduct's own
                                        // message, and the document is disposed unsaved.
                                        if (posD != null)
                                        {
                                            // The before-discount and after-discount prices are
                                            // set to the same payload value, so no discount
                                            // appears on the position.
                                            if (!doc.CenyNetto)
                                            {
                                                posD.Cena.BruttoPrzedRabatem = pos.Gross;
                                                posD.Cena.BruttoPoRabacie = pos.Gross;
                                            }
                                            else
                                            {
                                                posD.Cena.NettoPrzedRabatem = pos.Net;
                                                posD.Cena.NettoPoRabacie = pos.Net;
                                            }
                                        }
                                        else
                                        {
                                            return new Message()
                                            {
                                                Result = false,
                                                Id = 0,
                                                Msg = retProduct.Msg,
                                                StackTrace = string.Empty
                                            };
                                        }

                                    }

                                }

                                // The status mapping here is the same as on the order path, but
                                // realize now reflects the payload lines and not the order
                                // positions.
                                switch (doc.SkutekMagazynowy)
                                {
                                    case (int)SkutekMagazynowy.WydaniePrzyjęcie:
                                        RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                        break;
                                    case (int)SkutekMagazynowy.Rezerwacja:
                                        RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                        break;
                                    //ignoruj
                                    case (int)SkutekMagazynowy.Ignoruj:
                                        RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                        break;
                                    case (int)SkutekMagazynowy.REWE:
                                        if (realize)
                                        {
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                        }
                                        else
                                        {
                                            RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_Odlozony;
                                        }

                                        break;
                                    case (int)SkutekMagazynowy.REWE2:
                                        RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_CzesciowaRezerwacjaDostawy;
                                        break;
                                    //domyslnie wydanie przyjecie
                                    default:
                                        RW.Dane.StatusDokumentu = statusyDokumentow.DaneDomyslne.Rozchod_WydanyTowar;
                                        break;
                                }
                                // Przelicz recalculates the document totals after all positions
                                // and prices have been set, before the custom fields and the save.
                                RW.Przelicz();
                                // dodanie pol dodatkowych
                            }
                            // Custom fields are applied on both paths, whether the document was
                            // filled from an order or from the payload lines.
                            if (doc.PolaWlasne != null)
                            {
                                if (doc.PolaWlasne.Count > 0)
                                {
                                    IZaawansowanePolaWlasne walas = ((Uchwyt)Conn).PodajObiektTypu<IZaawansowanePolaWlasne>();
                                    IEnumerable<IZaawansowanePoleWlasne> pois;

                                    // If the advanced custom field definitions for this document
                                    // type cannot be loaded, every payload field is skipped
                                    // without any error.
                                    if (walas.SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.DokumentRW>(out pois))
                                    {
                                        foreach (Zamowienia.UwagiPolaWlasne euwag in doc.PolaWlasne)
                                        {
                                            // Payload fields are matched to definitions by exact
                                            // name, and names with no match are silently ignored.
                                            IZaawansowanePoleWlasne zawansowanepolewlasne = pois.Where(a => a.Nazwa == euwag.Pole).FirstOrDefault();
                                            if (zawansowanepolewlasne != null)
                                            {
                                                // A new accessor is created for each matched field,
                                                // bound to the document's data entity.
                                                var u = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(((IObiektBiznesowy<InsERT.Moria.ModelDanych.DokumentRW>)RW).Dane, true);
                                                switch (zawansowanepolewlasne.Typ)
                                                {
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                        // Text values longer than 255 characters are cut to
                                                        // their first 255. For example, a 300-character
                                                        // value keeps characters 0 to 254.
                                                        string w = euwag.Wartosc;
                                                        if (w != null && w.Length > 255)
                                                        {
                                                            w = euwag.Wartosc.Substring(0, 255);
                                                        }
                                                        u.UstawWartoscTypuTekst(zawansowanepolewlasne.Nazwa,
                                                       w);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.CalkowityNumerOsiadly:
                                                        int wartoscCalkowita = 0;
                                                        // Values that do not parse as integers, dates or
                                                        // decimals are skipped without error, so the field
                                                        // keeps its default. Dates and decimals are parsed
                                                        // with the current culture.
                                                        if (int.TryParse(euwag.Wartosc, out wartoscCalkowita))
                                                        {
                                                            u.UstawWartoscTypuLiczbaCalkowita(zawansowanepolewlasne.Nazwa,

                                                           wartoscCalkowita);
                                                        }
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                        DateTime wartoscData;
                                                        if (DateTime.TryParse(euwag.Wartosc, out wartoscData))
                                                        {
                                                            u.UstawWartoscTypuData(zawansowanepolewlasne.Nazwa,
                                                           wartoscData);
                                                        }
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.ZmiennoprzecinkowyNumerOsiadly:
                                                        decimal wartoscRzeczywista = 0;
                                                        if (decimal.TryParse(euwag.Wartosc, out wartoscRzeczywista))
                                                        {
                                                            u.UstawWartoscTypuLiczbaRzeczywista(zawansowanepolewlasne.Nazwa,

                                                           wartoscRzeczywista);
                                                        }
                                                        break;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            // If the save fails, the document is not stored. The reason is read
                            // back from the document through the order module's error helper.
                            if (!RW.Zapisz())
                            {
                                ErrMsg = Zamowienia.Nexo.GetDocumentError((Uchwyt)Conn, RW);
                                k.Result = false;
                                // An empty error text from the helper still produces a readable
                                // failure message, so Msg is never blank on a failed save.
                                if (ErrMsg == string.Empty)
                                {
                                    k.Msg = "API Nexo nie pozwoliło zapisać faktury jednak nie podało komunikatu o błędzie.";

                                }
                                else
                                {
                                    k.Msg = string.Format("Wystąpił błąd podczas wystawiania faktury. {0}{1}", Environment.NewLine, ErrMsg);
                                }

                            }
                            else
                            {
                                // After a successful save the result carries the new document's
                                // database id, full internal number and issue date.
                                k.Result = true;
                                k.Id = RW.Dane.Id;
                                k.Msg = RW.Dane.NumerWewnetrzny.PelnaSygnatura;
                                k.DocumentDate = RW.Dane.DataWystawienia();

                            }
                        }


                    }
                    else
                    {

                        // Customer resolution failed, so its message and stack trace are returned
                        // and no document is created.
                        k = new Message()
                        {
                            Result = false,
                            Msg = returnCustomer.Msg,
                            StackTrace = returnCustomer.StackTrace
                        };
                    }

                }
                else
                {

                    // No warehouse matched doc.Magazyn, so the method fails before touching the
                    // customer or creating a document.
                    k = new Message()
                    {
                        Result = false,
                        Msg = "Brak magazynu",
                        StackTrace = string.Empty
                    };
                }
            }
            catch (Exception et)
            {
                // Any exception from lookups, creation or saving is turned into a failed result.
                // Its message goes into Msg and the stack trace, with a prefix, into StackTrace.
                k = new Message()
                {
                    Result = false,
                    Msg = et.Message,
                    StackTrace = "Błąd podczas zapisywania faktury. Opis:" + et.StackTrace
                };
            }
            // Both the saved and the failed outcomes that fall through the build reach this single
            // return.
            return k;
        }
        #endregion AddRW
    }
}
