/*
 * Turns an incoming shop Invoice into an InsERT nexo sales document through the Sfera API and
 * reports the outcome in a Message. AddInvoice first picks a document configuration from
 * IsAdditionalType and IsRetailInvoice. Warehouse, correction and transfer kinds are handed to
 * AddWZ, AddRW, RemoveWZ, AddCorrecting or AddMM instead. For the other kinds it resolves the
 * warehouse and customer, then fills the document from an existing customer order (closing a final
 * advance invoice against its advance invoice) or builds it line by line from the shop data.
 * Payment form, custom fields and warehouse status are then set, and the saved id, number and
 * dates go into the Message. The connection Conn and the ErrMsg member are shared with the class's
 * other methods, and any exception becomes a failed Message.
 */
using emo.Context;
using InsERT;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;

namespace lormeVan.Set.Faktury
{
    internal partial class Nexo : IFaktura
    {
        /// <summary>
        /// Returns a Message whose Result is true only when a document was saved, or when an
        /// existing document was found for an already fulfilled order. In those cases Id holds the
        /// document id and Msg its full signature. Failures leave Id at 0 and put a readable reason
        /// in Msg. Some IsAdditionalType values return whatever the delegated method returns, so
        /// those replies never reach the EventID check at the end.
        /// </summary>
        public Message AddInvoice(Invoice doc)
        {
            // The output fields are given defined values up front, so a branch that returns early
            // still hands back a complete reply. Fields a branch does not touch keep these
            // defaults, for example Kraj 0 and NumerWZ empty.
            Message msg = new Message();
            msg.Id = 0;
            msg.Result = false;
            msg.Msg = String.Empty;

            // The shop-side fields echo the input back so the caller can match the reply to its
            // own invoice; a null OrderID becomes 0. These reads run before the try block, so a
            // null doc or doc.Customer throws to the caller instead of producing a failed Message.
            msg.ShopId = doc.InvoiceId;
            msg.ShopOrderID = doc.OrderID ?? 0;
            msg.ShopTotal = doc.Total;
            msg.ShopNumer = doc.Numer;
            msg.ShopCurrency = doc.Currency;
            msg.IsAdditionalType = doc.IsAdditionalType;
            msg.ShopCustomer = doc.Customer.FullName;
            msg.InputPayment = doc.Payment;

            msg.ContentFile = null;
            msg.ContentWZ = null;
            msg.DocumentDate = null;
            msg.IsExist = false;
            msg.Kraj = 0;
            msg.KrajISO = String.Empty;
            msg.NumerWZ = String.Empty;
            msg.PaymentDate = null;
            msg.StackTrace = String.Empty;
            msg.SUId = 0;
            msg.WZId = 0;
            msg.OrderERP = 0;
            // ErrMsg is a class member, not a local, so it is cleared here. Otherwise an error
            // text left by an earlier call could trigger the EventID check at the end of this
            // call.
            ErrMsg = String.Empty;


            // Declared outside the try so they stay in scope for the whole method; each one is
            // filled in inside the try.
            Magazyn RewriteMag = null;
            IDokumentySprzedazy dokSpr = null;
            InsERT.Moria.Klienci.IPodmioty podmioty = null;
            Podmiot RewritePodmioty = null;
            IStatusyDokumentow statusy = null;

            try
            {
                // statusy supplies the warehouse-effect statuses used later, and dokSpr is the
                // factory that creates the new sales document once the configuration is known.
                statusy = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                dokSpr = ((Uchwyt)Conn).PodajObiektTypu<IDokumentySprzedazy>();
                // konfiguracja decides which document kind dokSpr.Utworz creates. Every branch
                // below that does not return assigns it, which the compiler requires before it is
                // used.
                Konfiguracja konfiguracja;
                if (doc.IsAdditionalType > 0)
                {
                    // IsAdditionalType maps as follows. 1 gives a named receipt and 2 a receipt. 3
                    // gives a retail or VAT invoice depending on IsRetailInvoice. 4 and 7 give an
                    // advance invoice; 7 is later turned into a final advance invoice. 8 gives a
                    // retail invoice and 11 a margin VAT invoice. 5, 6, 9, 10 and 12 return
                    // another method's result at once. Any other positive value gives a VAT
                    // invoice.
                    switch (doc.IsAdditionalType)
                    {
                        case 1:
                            AddLogMessage("Wybór dokumentu: Paragon Imienny", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ParagonImienny;
                            break;
                        case 2:
                            AddLogMessage("Wybór dokumentu: Paragon", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.Paragon;
                            break;
                        case 3:
                            if (doc.IsRetailInvoice)
                            {
                                AddLogMessage("Wybór dokumentu: Faktura Detaliczna", Dane.evLog, Dane.ErrorLogCmd);
                                konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaDetaliczna;
                            }
                            else
                            {
                                AddLogMessage("Wybór dokumentu: Faktura VAT", Dane.evLog, Dane.ErrorLogCmd);
                                konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
                            }
                            break;
                        case 4:
                            AddLogMessage("Wybór dokumentu: Faktura VAT Zaliczkowa", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVATZaliczkowa;
                            break;
                        case 5:
                            AddLogMessage("Wybór dokumentu: WZ - 5", Dane.evLog, Dane.ErrorLogCmd);
                            // Returns straight from inside the try before any document is created
                            // here; the delegated result is passed on unchanged. The same holds
                            // for the RW, RemoveWZ, correction and MM cases below.
                            return AddWZ(doc);
                        case 6:
                            AddLogMessage("Wybór dokumentu: RW - 6", Dane.evLog, Dane.ErrorLogCmd);
                            return AddRW(doc);
                        case 7:
                            AddLogMessage("Wybór dokumentu: Faktura VAT Zaliczkowa", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVATZaliczkowa;
                            break;
                        case 8:
                            AddLogMessage("Wybór dokumentu: Faktura Detaliczna", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaDetaliczna;
                            break;
                        case 9:
                            AddLogMessage("Wybór dokumentu: WZ - 9", Dane.evLog, Dane.ErrorLogCmd);
                            return RemoveWZ(doc);
                        case 10:
                            AddLogMessage("Wybór dokumentu: Korekta", Dane.evLog, Dane.ErrorLogCmd);
                            return AddCorrecting(doc);
                        case 11:
                            AddLogMessage("Wybór dokumentu: Faktura VAT Marża", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVATMarza;
                            break;
                        case 12:
                            AddLogMessage("Wybór dokumentu: Wydanie Międzymagazynowe", Dane.evLog, Dane.ErrorLogCmd);
                            return AddMM(doc);
                        default:
                            AddLogMessage("Wybór dokumentu: Faktura VAT", Dane.evLog, Dane.ErrorLogCmd);
                            konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
                            break;
                    }
                }
                else
                {
                    // A value of 0 or below means no special type, so the choice depends only on
                    // IsRetailInvoice.
                    if (doc.IsRetailInvoice)
                    {
                        AddLogMessage("Wybór dokumentu: Faktura Detaliczna", Dane.evLog, Dane.ErrorLogCmd);
                        konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaDetaliczna;
                    }
                    else
                    {
                        AddLogMessage("Wybór dokumentu: Faktura VAT", Dane.evLog, Dane.ErrorLogCmd);
                        konfiguracja = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
                    }
                }
                // Finds the target warehouse by the id in doc.Magazyn. FirstOrDefault yields null
                // when no warehouse has that id, which leads to the "Brak magazynu" failure
                // further down.
                RewriteMag = ((InsERT.Mox.ObiektyBiznesowe.IDane<Magazyn>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<Magazyn, InsERT.Moria.ModelOrganizacyjny.IMagazynyDane>)((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>()).Dane).Wszystkie()
                .Where(m => m.Id == doc.Magazyn).FirstOrDefault();
                // podmioty is kept for the shop-based path, where the customer entity is read back
                // by the id AddCustomer returns.
                podmioty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

                // IsRealizacja records whether every non-service item is in stock in the chosen
                // warehouse; it only matters when SkutekMagazynowy is 4. IsNewConfiguration marks
                // that the configuration was replaced by name below.
                bool IsRealizacja = false;
                bool IsNewConfiguration = false;

                if (RewriteMag != null)
                {
                    AddLogMessage("Dodawanie kontrahenta.", Dane.evLog, Dane.ErrorLogCmd);
                    // AddCustomer resolves the buyer to a customer id. An Id above 0 is required
                    // before a document is created; otherwise its Msg and StackTrace are returned.
                    var XCustomer = AddCustomer(doc.Customer);

                    // A manual number switches to the configuration whose Nazwa equals
                    // doc.UserTypeName, ignoring case and surrounding spaces, so " Faktura X "
                    // matches "faktura x". With no match, the configuration chosen above stays.
                    if (!String.IsNullOrEmpty(doc.ManualNumber))
                    {
                        InsERT.Moria.ModelDanych.Konfiguracja KonfBylaPodmieniana = ((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<Konfiguracja, InsERT.Moria.Dokumenty.Logistyka.IKonfiguracjeDane>)((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()).Dane.Wszystkie().Where(a => a.Nazwa.ToLower().Trim() == doc.UserTypeName.ToLower().Trim()).FirstOrDefault();
                        if (KonfBylaPodmieniana != null)
                        {
                            IsNewConfiguration = true;
                            konfiguracja = KonfBylaPodmieniana;
                        }
                    }

                    if (XCustomer.Id > 0)
                    {
                        // The document object is disposed when this block ends, including on every
                        // early return inside it. It is written to the database only through
                        // Zapisz.
                        using (var docsp = dokSpr.Utworz(konfiguracja))
                        {
                            AddLogMessage("Tworzenie dokumentu.", Dane.evLog, Dane.ErrorLogCmd);

                            // The manual number is applied only when it parses as an int. For
                            // example "123" sets internal number 123, while "FV/123" is ignored
                            // and numbering is left to the configuration. The invoice date
                            // overrides the sale, entry and issue dates only when the
                            // configuration was replaced by name and InvoiceDate has a value.
                            if (!String.IsNullOrEmpty(doc.ManualNumber))
                            {
                                int ManNr = 0;
                                if (int.TryParse(doc.ManualNumber, out ManNr))
                                {
                                    if (IsNewConfiguration)
                                    {
                                        if (doc.InvoiceDate != null)
                                        {
                                            docsp.Dane.DataSprzedazy = doc.InvoiceDate.Value;
                                            docsp.Dane.DataWprowadzenia = doc.InvoiceDate.Value;
                                            docsp.Dane.DataWydaniaWystawienia = doc.InvoiceDate.Value;
                                        }
                                    }
                                    docsp.Dane.NumerWewnetrzny.Numer = ManNr;
                                }
                            }


                            FormaPlatnosci formaPlatnosc = null;
                            DokumentZK docZK = null;
                            DokumentDS doc_ds = null;
                            // Types 4 and 7 mark the new document as an advance invoice or a final
                            // advance invoice before any items are added.
                            if (doc.IsAdditionalType == 4)
                            {
                                AddLogMessage("Tworzenie dokumentu - Zaliczkowy.", Dane.evLog, Dane.ErrorLogCmd);
                                docsp.Dane.Zaliczkowy();
                            }
                            else if (doc.IsAdditionalType == 7)
                            {
                                AddLogMessage("Tworzenie dokumentu - Zaliczkowy końcowy", Dane.evLog, Dane.ErrorLogCmd);
                                docsp.Dane.ZaliczkowyKoncowy();
                            }

                            // A positive ErpId links the invoice to existing nexo documents. With
                            // null or 0, docZK and doc_ds stay null and the document is built from
                            // the shop lines.
                            if (doc.ErpId != null)
                                if (doc.ErpId > 0)
                                {
                                    // stato supplies the statuses used in the final advance
                                    // invoice branch, and doksp is used to look up existing sales
                                    // documents by id.
                                    var stato = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                                    IZamowieniaOdKlientow docZam = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();
                                    var doksp = ((Uchwyt)Conn).PodajObiektTypu<IDokumentySprzedazy>();
                                    // For a retail invoice the order is looked up by OrderID and
                                    // the sales document by ErpId. When that sales document
                                    // exists, the items are later copied from it instead of from
                                    // the order.
                                    if (doc.IsRetailInvoice)
                                    {
                                        docZK = ((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentZK, InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientowDane>)docZam).Dane.Wszystkie()
                                                    .Where(p => p.Id == doc.OrderID).FirstOrDefault();

                                        doc_ds = ((InsERT.Mox.ObiektyBiznesowe.IDane<DokumentDS>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentDS, InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazyDane>)doksp).Dane).Wszystkie()
                                                    .Where(p => p.Id == doc.ErpId).FirstOrDefault();
                                    }
                                    else if (doc.IsAdditionalType == 7)
                                    {
                                        // For a final advance invoice, the earlier advance invoice
                                        // is found first by IdFAZal. If IdFAZal is 0 or finds
                                        // nothing, the order with id ErpId is used and its first
                                        // fulfilling document is taken. When no such order exists,
                                        // ErpId is tried directly as a sales document id.
                                        if (doc.IdFAZal > 0)
                                        {
                                            doc_ds = ((InsERT.Mox.ObiektyBiznesowe.IDane<DokumentDS>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentDS, InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazyDane>)doksp).Dane).Wszystkie()
                                                   .Where(p => p.Id == doc.IdFAZal).FirstOrDefault();
                                        }
                                        if (doc_ds == null)
                                        {
                                            docZK = ((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentZK, InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientowDane>)docZam).Dane.Wszystkie()
                                                    .Where(p => p.Id == doc.ErpId).FirstOrDefault();
                                            int IdDS = 0;
                                            if (docZK != null)
                                            {
                                                // The loop only reads the first fulfilling
                                                // document's id. If the order has none, IdDS stays 0
                                                // and the lookup below finds nothing.
                                                foreach (var dsT in docZK.DokumentyRealizujace)
                                                {
                                                    IdDS = dsT.Id;
                                                    break;
                                                }
                                                doc_ds = ((InsERT.Mox.ObiektyBiznesowe.IDane<DokumentDS>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentDS, InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazyDane>)doksp).Dane).Wszystkie()
                                                      .Where(p => p.Id == IdDS).FirstOrDefault();
                                            }
                                            else
                                            {
                                                doc_ds = ((InsERT.Mox.ObiektyBiznesowe.IDane<DokumentDS>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentDS, InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazyDane>)doksp).Dane).Wszystkie()
                                                   .Where(p => p.Id == doc.ErpId).FirstOrDefault();
                                            }
                                        }

                                        // Without a source advance invoice the final one cannot be
                                        // closed, so the method fails here before anything is
                                        // saved.
                                        if (doc_ds == null)
                                        {
                                            AddLogMessage("Nie znaleziono dokumentu żródłowego", Dane.evLog, Dane.ErrorLogCmd);
                                            msg.Result = false;
                                            msg.Id = 0;
                                            msg.Msg = "Nie znaleziono dokumentu żródłowego";
                                            return msg;
                                        }


                                        // Closes the new document against the found advance
                                        // invoice. Only SkutekMagazynowy 2 and 5 change the status
                                        // in this branch; other values leave it unchanged here.
                                        docsp.ObslugaDokumentuZaliczkowego.ZamknijNaPodstawieZaliczkowej(doc_ds);
                                        switch (doc.SkutekMagazynowy)
                                        {
                                            case 2:
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaz Odłożone Wykonanie", Dane.evLog, Dane.ErrorLogCmd);
                                                docsp.Dane.StatusDokumentu = stato.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                                break;
                                            case 5:
                                                AddLogMessage("Dodanie skutku magazynowego: Cześciowa rezerwacja dostawy (tylko NEXO)", Dane.evLog, Dane.ErrorLogCmd);
                                                docsp.Dane.StatusDokumentu = stato.DaneDomyslne.Sprzedaz_CzesciowaRezerwacjaDostawy;
                                                break;
                                        }

                                        // The payments are copied to a list first so the removals
                                        // do not alter the sequence being enumerated. Afterwards
                                        // the document has no payment entries.
                                        var platDok = docsp.Dane.PlatnosciDokumentow.ToList();
                                        foreach (PlatnoscDokumentu p in platDok)
                                        {
                                            docsp.Dane.PlatnosciDokumentow.Remove(p);
                                        }

                                        // On success the method returns at once with the saved id,
                                        // signature and issue date, so the shared steps below do
                                        // not run for this case. GetDocumentError turns the API's
                                        // validation state into text, and an empty result gets a
                                        // fixed explanatory message.
                                        if (!docsp.Zapisz())
                                        {
                                            ErrMsg = Zamowienia.Nexo.GetDocumentError((Uchwyt)Conn, docsp);
                                            msg.Result = false;
                                            if (ErrMsg == String.Empty)
                                            {
                                                msg.Msg = "API Nexo nie pozwoliło zapisać faktury zaliczkowej końcowej jednak nie podało komunikatu o błędzie.";
                                            }
                                            else
                                            {
                                                msg.Msg = string.Format("Wystąpił błąd podczas wystawiania faktury zaliczkowej końcowej. {0}{1}", Environment.NewLine, ErrMsg);
                                            }
                                        }
                                        else
                                        {
                                            msg.Result = true;
                                            msg.Id = docsp.Dane.Id;
                                            msg.Msg = docsp.Dane.NumerWewnetrzny.PelnaSygnatura;
                                            msg.DocumentDate = docsp.Dane.DataWystawienia();
                                            return msg;
                                        }
                                    }
                                    else
                                    {
                                        // For an ordinary invoice tied to an order, ErpId is the
                                        // order id. A found order fills OrderERP even if the
                                        // method fails later.
                                        docZK = ((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<DokumentZK, InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientowDane>)docZam).Dane.Wszystkie()
                                                .Where(p => p.Id == doc.ErpId).FirstOrDefault();

                                        if (docZK != null)
                                        {
                                            msg.OrderERP = docZK.Id;
                                            AddLogMessage(string.Format("Pobieranie danych z dokumentu: {0}", doc.ErpId), Dane.evLog, Dane.ErrorLogCmd);
                                            // An order whose status name is exactly "Zrealizowane"
                                            // is treated as already invoiced, and its first
                                            // fulfilling document is returned as a success. A
                                            // repeated request therefore reports that document
                                            // instead of issuing another one. If the order has no
                                            // fulfilling documents, the loop does nothing and
                                            // processing continues.
                                            if (docZK.StatusDokumentu.Nazwa == "Zrealizowane")
                                            {
                                                foreach (Dokument dok in docZK.DokumentyRealizujace)
                                                {
                                                    AddLogMessage(string.Format("Dokument został zrealizowany: {0}", dok.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);
                                                    msg.Result = true;
                                                    msg.Id = dok.Id;
                                                    msg.Msg = dok.NumerWewnetrzny.PelnaSygnatura;
                                                    msg.DocumentDate = dok.DataWystawienia();
                                                    return msg;
                                                }
                                            }

                                            // If any fulfilling document has the symbol "FL", the
                                            // request is refused with a message telling the user
                                            // to issue a final advance invoice instead.
                                            if (docZK.DokumentyRealizujace.Count() > 0)
                                            {
                                                foreach (Dokument z in docZK.DokumentyRealizujace)
                                                {
                                                    if (z.Symbol == "FL")
                                                    {
                                                        msg.Result = false;
                                                        msg.Id = 0;
                                                        // The format arguments are the order number {0}, the
                                                        // FL number {1} and its date {2}, the new document's
                                                        // symbol {3} and title {4}, and the FL symbol {5}
                                                        // and title {6}.
                                                        msg.Msg = String.Format("Zamówienie nr {0} zostało zrealizowane dokumentem *{5}* ({6}) o numerze: {1} z dnia {2}, w takim wypadku program nie obsługuje wystawienia dokumentu *{3}* ({4}), należy wystawić  Fakturę Zaliczkową Końcową.", docZK.NumerWewnetrzny.PelnaSygnatura, z.NumerWewnetrzny.PelnaSygnatura, z.DataWystawienia(), docsp.Dane.Symbol, docsp.Dane.Tytul, z.Symbol, z.Tytul);
                                                        msg.StackTrace = String.Empty;
                                                        AddLogMessage(msg.Msg, Dane.evLog, Dane.ErrorLogCmd);
                                                        return msg;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            // On the order-based path the new document is filled from the order,
                            // or from a found sales document, using the grouping parameters below.
                            // Category, stock check, advance amounts and status are set
                            // afterwards.
                            if (docZK != null)
                            {
                                AddLogMessage(string.Format("Pobieranie danych z dokumentu: {0}", doc.ErpId), Dane.evLog, Dane.ErrorLogCmd);
                                // Items are grouped normally and priced by their original prices.
                                // Immediate payments and prepayments are moved to the new
                                // document, and buyer, recipient and recalculation mode come from
                                // the order.
                                ParametryGrupowaniaDS p = new ParametryGrupowaniaDS();
                                p.MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.Normalnie;
                                p.MetodaWyliczeniaCen = MetodaWyliczeniaCen.WgCenPierwotnych;
                                // MiejsceDostawyTyp 64 copies MiejsceDostawy as a place on the
                                // document, and 8 copies MiejsceDostawyZewnetrzne as an external
                                // place. Other values leave the delivery place in the parameters
                                // unset and write a failure text into msg.
                                if (docZK.MiejsceDostawyTyp == 64)
                                {
                                    p.MiejsceDostawy = docZK.MiejsceDostawy;
                                    p.MiejsceDostawyTyp = MiejsceDostawyTyp.NaDokumencie;
                                }
                                else if (docZK.MiejsceDostawyTyp == 8)
                                {
                                    p.MiejsceDostawy = docZK.MiejsceDostawyZewnetrzne;
                                    p.MiejsceDostawyTyp = MiejsceDostawyTyp.Zewnętrzne;
                                }
                                else
                                {
                                    msg.Result = false;
                                    msg.Id = 0;
                                    msg.Msg = "Nie obsłużono miejsca dostawy. Typ: " + docZK.MiejsceDostawyTyp;
                                    msg.StackTrace = String.Empty;
                                }
                                p.NabywcaSprzedawca = docZK.NabywcaSprzedawcaWybrany;
                                p.OdbiorcaDostawca = docZK.OdbiorcaWybrany;
                                p.PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.NaNowyDokument;
                                p.PrzeniesPrzedplaty = PrzenoszeniePrzedplat.NaNowyDokument;
                                p.OperacjePrzeliczaniaDokumentu = docZK.OperacjePrzeliczaniaDokumentu;
                                // The order is the source when no sales document was found, or for
                                // a final advance invoice (7). Otherwise the items come from the
                                // sales document found for a retail invoice.
                                if (doc_ds == null || (doc_ds != null && doc.IsAdditionalType == 7))
                                {
                                    docsp.WypelnijNaPodstawieZK(docZK.Pozycje, docZK, p);
                                    AddLogMessage(string.Format("Pobieranie danych z ZK: {0}", docZK.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);
                                }
                                else
                                {
                                    docsp.WypelnijNaPodstawieDS(doc_ds.Pozycje, doc_ds, p);
                                    AddLogMessage(string.Format("Pobieranie danych z Dokumentu Sprzedazy: {0}", doc_ds.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);
                                }
                                // The delivery method is copied only when the order has one, and
                                // notes only when the shop sent a message, so empty input leaves
                                // whatever the fill step set.
                                if (docZK.SposobDostawy != null)
                                {
                                    docsp.Dane.SposobDostawy = docZK.SposobDostawy;
                                }
                                if (!String.IsNullOrEmpty(doc.Message))
                                {
                                    docsp.Dane.Uwagi = doc.Message;
                                    AddLogMessage("Dodano uwagi do dokumentu.", Dane.evLog, Dane.ErrorLogCmd);
                                }
                                // The order's category wins when it exists and
                                // InvoiceOrderCategory is set. Otherwise a positive doc.Category
                                // is looked up with GetKategoria; an unknown id leaves the
                                // category as it was.
                                if (docZK.KategoriaDokumentu != null && doc.InvoiceOrderCategory)
                                {
                                    docsp.Dane.KategoriaDokumentu = docZK.KategoriaDokumentu;
                                }
                                else if (doc.Category > 0)
                                {
                                    var catg = GetKategoria(doc.Category);
                                    if (catg != null)
                                    {
                                        docsp.Dane.KategoriaDokumentu = catg;
                                    }
                                }

                                AddLogMessage(string.Format("Dodano kategorie do dokumentu: {0}", docsp.Dane.KategoriaDokumentu.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                // For SkutekMagazynowy 4, every non-service item is checked
                                // against the available quantity in the chosen warehouse. One
                                // short item makes IsRealizacja false, for example 5 units needed
                                // with 3 available, or no stock record for that warehouse at all.
                                // Services are skipped because they carry no stock.
                                if (doc.SkutekMagazynowy == 4)
                                {
                                    IsRealizacja = true;
                                    foreach (var poz in docsp.Dane.Pozycje)
                                    {
                                        if (!RodzajeAsortymentowExtensions.CzyUsluga(poz.AsortymentAktualny.Rodzaj))
                                        {
                                            var stanP = poz.AsortymentAktualny.StanyMagazynowe.Where(a => a.Magazyn.Id == RewriteMag.Id).FirstOrDefault();
                                            if (stanP != null)
                                            {
                                                if (stanP.IloscDostepna < poz.Ilosc)
                                                {
                                                    IsRealizacja = false;
                                                }
                                            }
                                            else
                                            {
                                                IsRealizacja = false;
                                            }
                                        }
                                    }
                                }

                                // For an advance invoice (4), each item without MaterialPozycji
                                // gets an advance gross equal to its gross after discount, and the
                                // document advance is their sum. Items of 100.00 and 50.00 give an
                                // advance of 150.00, and items with MaterialPozycji add nothing.
                                // Payments are then taken from the order by PaymentFromOrder.
                                if (doc.IsAdditionalType == 4)
                                {
                                    decimal Sumzal = 0;
                                    foreach (var poz in docsp.Dane.Pozycje)
                                    {
                                        if (poz.MaterialPozycji == null)
                                        {
                                            poz.AspektZaliczkiPozycji.Zaliczka.Brutto = poz.Wartosc.BruttoPoRabacie;
                                            Sumzal += poz.Wartosc.BruttoPoRabacie;
                                        }
                                    }
                                    docsp.Dane.AspektZaliczki.Zaliczka = Sumzal;
                                    PaymentFromOrder(docZK, docsp, doc);
                                    AddLogMessage("Dodanie płatności z zamówienia.", Dane.evLog, Dane.ErrorLogCmd);
                                }

                                // This sets the status for order-based documents other than
                                // advance ones. A final advance invoice (7) gets
                                // Rozchod_WydanyTowar. Otherwise SkutekMagazynowy picks it: 4
                                // falls back to Sprzedaz_BezWydania when stock is short, and
                                // unknown values give Sprzedaz_WydanoWykonano.
                                if (doc.IsAdditionalType != 4)
                                {
                                    if (doc.IsAdditionalType == 7)
                                    {
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Rozchod_WydanyTowar;
                                        AddLogMessage("Dodanie skutku magazynowego: Rozchód Wydano Towar", Dane.evLog, Dane.ErrorLogCmd);
                                    }
                                    else
                                    {
                                        switch (doc.SkutekMagazynowy)
                                        {
                                            case 1:
                                                docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                                break;
                                            case 2:
                                                docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Odłożone Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                                break;
                                            case 3:
                                                docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_BezWydania;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez Wydania", Dane.evLog, Dane.ErrorLogCmd);
                                                break;
                                            case 4:
                                                if (IsRealizacja)
                                                {
                                                    docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                                    AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                                }
                                                else
                                                {
                                                    docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_BezWydania;
                                                    AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez Wydania", Dane.evLog, Dane.ErrorLogCmd);
                                                }
                                                break;
                                            case 5:
                                                docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_CzesciowaRezerwacjaDostawy;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Częściowa Rezerwacja Dostawy", Dane.evLog, Dane.ErrorLogCmd);
                                                break;
                                            default:
                                                docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                                break;
                                        }
                                    }
                                }
                            }
                            // On the shop-based path there is no order, so the document is built
                            // from doc.Lines. Category, price level, warehouse, currency, branch,
                            // customer and price mode come from the shop data.
                            if (docZK == null)
                            {
                                if (doc.Category > 0)
                                {
                                    var getKategoria = GetKategoria(doc.Category);
                                    if (getKategoria != null)
                                    {
                                        docsp.Dane.KategoriaDokumentu = getKategoria;
                                        AddLogMessage(string.Format("Dodano kategorie do dokumentu: {0}", getKategoria.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                    }
                                }

                                // A positive PriceId selects the price level with that id; when
                                // none matches, the current price level stays.
                                if (doc.PriceId > 0)
                                {
                                    var pozCen = ((InsERT.Mox.ObiektyBiznesowe.IDane<PoziomCen>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<PoziomCen, InsERT.Moria.CennikiICeny.IPoziomyCenDane>)((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.CennikiICeny.IPoziomyCen>()).Dane).Wszystkie();
                                    if (pozCen != null)
                                    {
                                        var cena = pozCen.Where(a => a.Id == doc.PriceId).FirstOrDefault();
                                        if (cena != null)
                                        {
                                            docsp.Dane.PoziomCen = cena;
                                            AddLogMessage(string.Format("Przypisano poziom cenowy do dokumentu: {0}", cena.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }
                                }

                                docsp.Dane.Magazyn = RewriteMag;
                                docsp.Dane.Waluta = getWaluta(doc.Currency);
                                // Unlike the order path, notes are written here even when
                                // doc.Message is null or empty.
                                docsp.Dane.Uwagi = doc.Message;
                                AddLogMessage("Dodano uwagi do dokumentu.", Dane.evLog, Dane.ErrorLogCmd);
                                // A positive Oddzial sets the place of sale by id and uses its
                                // organisational unit as the place of entry.
                                if (doc.Oddzial > 0)
                                {
                                    docsp.Dane.MiejsceSprzedazy = ((InsERT.Mox.ObiektyBiznesowe.IDane<MiejsceSprzedazy>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<MiejsceSprzedazy, InsERT.Moria.ModelOrganizacyjny.IMiejscaSprzedazyDane>)((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMiejscaSprzedazy>()).Dane).Wszystkie()
                                                        .Where(a => a.Id == doc.Oddzial).FirstOrDefault();
                                    docsp.Dane.MiejsceWprowadzenia = docsp.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;
                                    AddLogMessage(string.Format("Dodawanie oddziału dla dokumentu: {0}", doc.Oddzial), Dane.evLog, Dane.ErrorLogCmd);
                                }
                                // The customer entity is read back by the id returned from
                                // AddCustomer, so the document gets the stored Podmiot.
                                RewritePodmioty = ((InsERT.Mox.ObiektyBiznesowe.IDane<Podmiot>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<Podmiot, InsERT.Moria.Klienci.IPodmiotyDane>)podmioty).Dane).Wszystkie()
                                                    .Where(p => p.Id == XCustomer.Id).FirstOrDefault();
                                docsp.Dane.Podmiot = RewritePodmioty;

                                // CenyNetto decides whether item values are computed from net
                                // (Netto_ID) or gross (Brutto_ID) prices. It matches which of
                                // ln.Net or ln.Gross is written to each item below.
                                if (doc.CenyNetto)
                                {
                                    docsp.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Netto_ID;
                                }
                                else
                                {
                                    docsp.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Brutto_ID;
                                }

                                var asorts = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                                decimal NEXOTotal = 0;
                                // Starts as true so that any short line in the loop below can turn
                                // it off.
                                IsRealizacja = true;

                                foreach (Lines ln in doc.Lines)
                                {
                                    PozycjaDokumentu akp = null;
                                    // A line needs an EAN or a SKU to identify the product.
                                    // Without both, the method fails before Zapisz is called, so
                                    // this document is never saved.
                                    if (String.IsNullOrEmpty(ln.EAN) && String.IsNullOrEmpty(ln.SKU))
                                    {
                                        msg.Result = false;
                                        msg.Id = 0;
                                        msg.Msg = String.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", ln.Name);
                                        return msg;
                                    }

                                    // AddProduct resolves the line to a product id and is passed
                                    // BlockDocumentsiIfProductNotExist. An Id of 0 or below leaves
                                    // akp null, and the method then fails with the text AddProduct
                                    // returned.
                                    var asort = AddProduct(ln, doc.BlockDocumentsiIfProductNotExist);
                                    if (asort.Id > 0)
                                    {
                                        var asort_ds = ((InsERT.Mox.ObiektyBiznesowe.IDane<Asortyment>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>)asorts).Dane).Wszystkie()
                                                            .Where(a => a.Id == asort.Id).FirstOrDefault();

                                        // This is the same stock test as on the order path, but
                                        // per shop line: ln.Qty is compared with the quantity
                                        // available in the chosen warehouse, and services are
                                        // skipped.
                                        if (doc.SkutekMagazynowy == 4
                                            && !RodzajeAsortymentowExtensions.CzyUsluga(asort_ds.Rodzaj)
                                            )
                                        {
                                            var stanP = asort_ds.StanyMagazynowe.Where(a => a.Magazyn.Id == RewriteMag.Id).FirstOrDefault();
                                            if (stanP != null)
                                            {
                                                if (stanP.IloscDostepna < ln.Qty)
                                                {
                                                    IsRealizacja = false;
                                                }
                                            }
                                            else
                                            {
                                                IsRealizacja = false;
                                            }
                                        }

                                        // The item is added in the product's sales unit. A VAT
                                        // above 1 is read as a percentage and divided by 100, so
                                        // 23 becomes 0.23, while 0.23 and 1 are passed as they
                                        // are.
                                        akp = docsp.Pozycje.Dodaj(asort_ds, ln.Qty, asort_ds.JednostkaSprzedazy);
                                        StawkaVat swatvta = Zamowienia.Nexo.getVAT(ln.VAT > 1 ? ln.VAT / 100 : ln.VAT, (Uchwyt)Conn, false);
                                        akp.StawkaVat = swatvta;
                                    }

                                    if (akp != null)
                                    {
                                        // Before-discount and after-discount prices get the same
                                        // value, so no discount is applied. NEXOTotal adds
                                        // quantity times gross. In net mode the gross is rebuilt
                                        // and rounded to 2 places, so 2 units at net 10.00 with
                                        // VAT 23 give 2 × 12.30 = 24.60.
                                        if (!doc.CenyNetto)
                                        {
                                            akp.Cena.BruttoPrzedRabatem = ln.Gross;
                                            akp.Cena.BruttoPoRabacie = ln.Gross;
                                            NEXOTotal += ln.Qty * ln.Gross;
                                        }
                                        else
                                        {
                                            akp.Cena.NettoPrzedRabatem = ln.Net;
                                            akp.Cena.NettoPoRabacie = ln.Net;
                                            NEXOTotal += Math.Round(ln.Qty * (ln.Net * (1 + ln.VAT / 100)), 2);
                                        }
                                    }
                                    else
                                    {
                                        msg.Result = false;
                                        msg.Id = 0;
                                        msg.Msg = asort.Msg;
                                        msg.StackTrace = String.Empty;
                                        return msg;
                                    }
                                }
                                // Shop-based status uses the same mapping as the order path,
                                // without the final-advance case. 1 or unknown values give
                                // Sprzedaz_WydanoWykonano, 2 Sprzedaz_OdlozoneWykonanie and 3
                                // Sprzedaz_BezWydania. 4 depends on IsRealizacja, and 5 gives
                                // Sprzedaz_CzesciowaRezerwacjaDostawy.
                                switch (doc.SkutekMagazynowy)
                                {
                                    case 1:
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    case 2:
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Odłożone Wykonanie", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    case 3:
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_BezWydania;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez Wydania", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    case 4:
                                        if (IsRealizacja)
                                        {
                                            docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                        else
                                        {
                                            docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_BezWydania;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez Wydania", Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                        break;
                                    case 5:
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_CzesciowaRezerwacjaDostawy;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Częściowa rezerwacja dostawy", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    default:
                                        docsp.Dane.StatusDokumentu = statusy.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                }

                                // Przelicz recalculates the document after all items and prices
                                // are set and before payments are attached.
                                docsp.Przelicz();
                            }
                            // The payment form lookup runs for both paths and stops at the first
                            // hit. It tries PaymentId when positive, then an exact name match with
                            // doc.Payment, then the DefaultPayment id.
                            var forms = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Kasa.IFormyPlatnosci>();
                            if (doc.PaymentId > 0)
                            {
                                formaPlatnosc = ((InsERT.Mox.ObiektyBiznesowe.IDane<FormaPlatnosci>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<FormaPlatnosci, InsERT.Moria.Kasa.IFormyPlatnosciDane>)forms).Dane).Wszystkie()
                                                    .Where(f => f.Id == doc.PaymentId).FirstOrDefault();
                                if (formaPlatnosc != null && !String.IsNullOrWhiteSpace(formaPlatnosc.Nazwa))
                                {
                                    AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", formaPlatnosc.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                }

                            }

                            if (formaPlatnosc == null)
                            {
                                formaPlatnosc = ((InsERT.Mox.ObiektyBiznesowe.IDane<FormaPlatnosci>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<FormaPlatnosci, InsERT.Moria.Kasa.IFormyPlatnosciDane>)forms).Dane).Wszystkie()
                                                       .Where(f => f.Nazwa == doc.Payment).FirstOrDefault();
                                if (formaPlatnosc != null && !String.IsNullOrWhiteSpace(formaPlatnosc.Nazwa))
                                {
                                    AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", formaPlatnosc.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                }
                            }

                            if (formaPlatnosc == null)
                            {
                                formaPlatnosc = ((InsERT.Mox.ObiektyBiznesowe.IDane<FormaPlatnosci>)((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<FormaPlatnosci, InsERT.Moria.Kasa.IFormyPlatnosciDane>)forms).Dane).Wszystkie()
                                                       .Where(f => f.Id == doc.DefaultPayment).FirstOrDefault();
                                if (formaPlatnosc != null && !String.IsNullOrWhiteSpace(formaPlatnosc.Nazwa))
                                {
                                    AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", formaPlatnosc.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                }
                            }

                            // With an order, the payments already come from the order, so a
                            // missing payment form is allowed. Without one, a payment form is
                            // required and PaymentFromShop builds the payments from it.
                            if (formaPlatnosc != null || docZK != null)
                            {
                                if (docZK == null)
                                {
                                    PaymentFromShop(docZK, docsp, doc, formaPlatnosc);
                                    if (formaPlatnosc != null && !String.IsNullOrWhiteSpace(formaPlatnosc.Nazwa))
                                    {
                                        AddLogMessage(string.Format("Modyfikacja formy płatności który nie powstaje z zamówienia: {0}", formaPlatnosc.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                    }
                                }

                                IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> avPola;
                                // Custom fields are written only when the shop sent some and the
                                // API returns the defined custom fields for sales documents. Each
                                // shop entry is matched by exact field name, and unknown names are
                                // skipped.
                                if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0 && ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<DokumentDS>(out avPola))
                                {
                                    foreach (var data in doc.PolaWlasne)
                                    {
                                        var nazwa = avPola.Where(a => a.Nazwa == data.Pole).FirstOrDefault();
                                        if (nazwa != null)
                                        {
                                            // A new accessor bound to the document data is created
                                            // for each matched field.
                                            var akW = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(docsp.Dane, true);
                                            switch (nazwa.Typ)
                                            {
                                                case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                    // Text values are cut to their first 255 characters,
                                                    // so a 300-character value keeps 255.
                                                    string val = data.Wartosc;
                                                    if (val != null && val.Length > 255)
                                                    {
                                                        val = data.Wartosc.Substring(0, 255);
                                                    }
                                                    akW.UstawWartoscTypuTekst(nazwa.Nazwa, val);
                                                    break;
                                                case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                    // Unparseable dates and decimals skip to the next
                                                    // field through continue. TryParse without a culture
                                                    // uses the machine's current culture, so "12,5" and
                                                    // "12.5" are read by its settings. Unparseable
                                                    // integers are skipped by the if below, and field
                                                    // types other than these four are ignored.
                                                    DateTime dt;
                                                    if (!DateTime.TryParse(data.Wartosc, out dt))
                                                    {
                                                        continue;
                                                    }
                                                    akW.UstawWartoscTypuData(nazwa.Nazwa, dt);
                                                    break;
                                                case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                    decimal dec = 0m;
                                                    if (!decimal.TryParse(data.Wartosc, out dec))
                                                    {
                                                        continue;
                                                    }
                                                    akW.UstawWartoscTypuLiczbaRzeczywista(nazwa.Nazwa, dec);
                                                    break;
                                                case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                    int num = 0;
                                                    if (int.TryParse(data.Wartosc, out num))
                                                    {
                                                        akW.UstawWartoscTypuLiczbaCalkowita(nazwa.Nazwa, num);
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                    if (doc.PolaWlasne.Count > 0)
                                    {
                                        AddLogMessage("Ustawianie wartości do pól własnych.", Dane.evLog, Dane.ErrorLogCmd);
                                    }
                                }

                                // This single save serves both paths. On failure the unsaved
                                // document is disposed at the end of the using block, and msg
                                // carries the API error text.
                                if (!docsp.Zapisz())
                                {
                                    ErrMsg = Zamowienia.Nexo.GetDocumentError((Uchwyt)Conn, docsp);
                                    msg.Result = false;
                                    if (ErrMsg == String.Empty)
                                    {
                                        msg.Msg = "API Nexo nie pozwoliło zapisać faktury jednak nie podało komunikatu o błędzie.";
                                    }
                                    else
                                    {
                                        msg.Msg = string.Format("Wystąpił błąd podczas wystawiania faktury. {0}{1}", Environment.NewLine, ErrMsg);
                                    }
                                }
                                else
                                {
                                    // After saving, a payment transaction id from the shop goes to
                                    // the cash operation of each payment whose form has a
                                    // PodmiotCesyjny. That operation is found by the payment id,
                                    // opened, given the id as its number and description, and
                                    // saved separately.
                                    if (!String.IsNullOrEmpty(doc.TransakcjaPlatnosc))
                                    {
                                        foreach (PlatnoscDokumentu platnosci in docsp.Dane.PlatnosciDokumentow)
                                        {
                                            if (platnosci.FormaPlatnosci != null && platnosci.FormaPlatnosci.PodmiotCesyjny != null)
                                            {
                                                var ioperacje = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Kasa.IOperacjeKasowe>();
                                                var operacja = ((InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<OperacjaKasowa, InsERT.Moria.Kasa.IOperacjeKasoweDane>)ioperacje).Dane.Wszystkie(a => a.PlatnoscDokumentu.Id == platnosci.Id).FirstOrDefault();
                                                if (operacja != null)
                                                {
                                                    using (var fioper = ioperacje.Znajdz(operacja))
                                                    {
                                                        if (fioper != null)
                                                        {
                                                            fioper.Dane.Numer = doc.TransakcjaPlatnosc;
                                                            fioper.Dane.Opis = String.Format("Identyfikator płatności : {0} ", doc.TransakcjaPlatnosc);
                                                            fioper.Zapisz();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // For a final advance invoice with a source document, the
                                    // saved document is closed against that advance invoice and
                                    // saved a second time.
                                    if (doc_ds != null && doc.IsAdditionalType == 7)
                                    {
                                        (docsp as IDokumentZaliczkowy).ZamknijNaPodstawieZaliczkowej(doc_ds as DokumentHandlowy);
                                        docsp.Zapisz();
                                        AddLogMessage("Zapisywanie dokumentu na podstawie Faktury Zaliczkowej", Dane.evLog, Dane.ErrorLogCmd);
                                    }
                                    // The success reply carries the saved id, full signature and
                                    // issue date, plus the date of the first payment when the
                                    // document has any.
                                    msg.Result = true;
                                    msg.Id = docsp.Dane.Id;
                                    msg.Msg = docsp.Dane.NumerWewnetrzny.PelnaSygnatura;
                                    msg.DocumentDate = docsp.Dane.DataWystawienia();
                                    PlatnoscDokumentu platnosc = docsp.Dane.PlatnosciDokumentow.FirstOrDefault();
                                    if (platnosc != null)
                                    {
                                        msg.PaymentDate = platnosc.Data;
                                    }
                                }
                            }
                            else
                            {
                                // Reached when there is no order and no payment form was found, so
                                // nothing is saved.
                                msg.Result = false;
                                msg.Msg = String.Format("Nie znaleziono formy płatności: *{0}*. Formę płatnosci *{0}* należy dodać w programie Subiekt NEXO PRO.", doc.Payment);
                            }
                        }
                    }
                    else
                    {
                        // The customer could not be resolved, so no document is created; the
                        // reason comes from AddCustomer.
                        msg.Result = false;
                        msg.Msg = XCustomer.Msg;
                        msg.StackTrace = XCustomer.StackTrace;
                        AddLogMessage("Kontrahent nie istnieje.", Dane.evLog, Dane.ErrorLogCmd);
                    }
                }
                else
                {
                    // No warehouse matched doc.Magazyn, so nothing is created.
                    msg.Result = false;
                    msg.Msg = "Brak magazynu";
                    msg.StackTrace = String.Empty;
                    AddLogMessage("Nieznaleziono magazynu.", Dane.evLog, Dane.ErrorLogCmd);
                }

            }
            catch (Exception ex)
            {
                // Any exception, including ones from lookups and saves, becomes a failed reply.
                // Msg gets the outer message plus the message two levels down when present; the
                // first inner exception's message is not added. The stack trace is returned with a
                // prefix and logged.
                msg.Result = false;
                msg.Msg = ex.Message;
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.InnerException != null)
                    {
                        msg.Msg += ex.InnerException.InnerException.Message;
                    }
                }
                msg.StackTrace = "Błąd podczas zapisywania faktury. Opis: " + ex.StackTrace;
                AddLogMessage(string.Format("Wyjątek: {0}", msg.StackTrace), Dane.evLog, Dane.ErrorLogCmd);
            }

            // ErrMsg holds the text from GetDocumentError when a save failed, and an
            // insufficient-stock message sets EventID 34 on the reply. Paths that return earlier
            // never reach this check.
            if (ErrMsg.Contains("Niewystarczająca ilość towaru na magazynie"))
            {
                msg.EventID = 34;
            }
            return msg;
        }
    }
}
