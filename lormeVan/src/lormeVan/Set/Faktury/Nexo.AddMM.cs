/*
 * Creates a one-step interwarehouse stock transfer in the nexo system from an invoice and reports
 * the outcome in a Message. AddMM looks up both warehouses, builds the receipt document, adds each
 * non-service line priced at its registered cost, saves it, and then either gathers the API's
 * error list or logs and returns the new document's id and signature. Next to it are a
 * document-category lookup by id that stores failures in ErrMsg, and a routine that copies one
 * payment into another, converting the amount between currencies. Every call goes through the
 * shared Conn handle cast to Uchwyt.
 */
#region Includes
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using lormeVan.Set.Connection;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace lormeVan.Set.Faktury
{
    partial class Nexo : IFaktura
    {
        /// <summary>
        /// Copies the document amount and works out the payment amount in the target payment's
        /// currency. It picks one of four cases by comparing the payment, document and system
        /// currency ids, and rounds each result away from zero to a currency's precision.
        /// </summary>
        private void PrzepiszPlatnoscZKursem(PlatnoscDokumentu platnoscZrodlowa, PlatnoscDokumentu platnoscDocelowa, Waluta walutaSystemowa)
        {
            // Na początek przepisanie kwoty dokumentu
            platnoscDocelowa.KwotaDokumentu = platnoscZrodlowa.KwotaDokumentu;

            #region Ustalenie waluty platności zródłowej i docelowej
            // The payment currency comes from the payment form first, then from the settlement
            // schedule, and falls back to the system currency when neither gives one.
            Waluta walutaZrodlowa = walutaSystemowa;

            if (platnoscDocelowa.FormaPlatnosci != null && platnoscDocelowa.FormaPlatnosci.Waluta != null)
            {
                walutaZrodlowa = platnoscDocelowa.FormaPlatnosci.Waluta;
            }
            else if (platnoscDocelowa.PozycjaHarmonogramuRozrachunku != null
                && platnoscDocelowa.PozycjaHarmonogramuRozrachunku.Rozrachunek != null
                && platnoscDocelowa.PozycjaHarmonogramuRozrachunku.Rozrachunek.Waluta != null)
            {
                walutaZrodlowa = platnoscDocelowa.PozycjaHarmonogramuRozrachunku.Rozrachunek.Waluta;
            }

            Waluta walutaDocelowa = platnoscDocelowa.Dokument.Waluta;
            #endregion Ustalenie waluty platności zródłowej i docelowej

            #region Proste przypadki

            // When the payment and document currencies are the same, the source amount is taken as
            // is, with no rounding.
            if (walutaZrodlowa.Id == walutaDocelowa.Id)
            {
                platnoscDocelowa.KwotaPlatnosci = platnoscZrodlowa.KwotaPlatnosci;
                return;
            }

            // If the document is in the system currency, the amount is divided by the normalized
            // rate. For example, 430.00 with a rate of 4.30 and precision 2 gives 100.00.
            if (walutaDocelowa.Id == walutaSystemowa.Id)
            {
                platnoscDocelowa.KwotaPlatnosci = decimal.Round(
                    (platnoscDocelowa.KwotaDokumentu / platnoscDocelowa.KursWalutyDokumentu.ZnormalizujKurs()),
                    (int)walutaZrodlowa.Precyzja,
                    MidpointRounding.AwayFromZero);
                return;
            }

            // If the payment is in the system currency, the amount is multiplied instead. For
            // example, 100.00 at 4.30 gives 430.00.
            if (walutaZrodlowa.Id == walutaSystemowa.Id)
            {
                platnoscDocelowa.KwotaPlatnosci = decimal.Round(
                    (platnoscDocelowa.KwotaDokumentu * platnoscDocelowa.KursWalutyDokumentu.ZnormalizujKurs()),
                    (int)walutaZrodlowa.Precyzja,
                    MidpointRounding.AwayFromZero);
                return;
            }

            #endregion Proste przypadki

            #region Sytuacja skomplikowana

            // Neither currency is the system one, so the amount goes through the system currency.
            // It is first converted with the document's own rate, rounded to the document
            // currency's precision, and then divided by the payment's rate. For example, 100 at
            // 4.30 gives 430.00, and 430.00 divided by 4.00 gives 107.50.
            decimal wartoscSystemowa = decimal.Round(
                platnoscDocelowa.KwotaDokumentu * platnoscDocelowa.Dokument.KursWalutyDokumentu.ZnormalizujKurs(),
                (int)walutaDocelowa.Precyzja,
                MidpointRounding.AwayFromZero);

            platnoscDocelowa.KwotaPlatnosci = decimal.Round(
                (wartoscSystemowa / platnoscDocelowa.KursWalutyDokumentu.ZnormalizujKurs()),
                (int)walutaZrodlowa.Precyzja,
                MidpointRounding.AwayFromZero);

            #endregion Sytuacja skomplikowana
        }
        /// <summary>
        /// Returns the document category whose Id matches, or null when there is none or when the
        /// query throws.
        /// </summary>
        private KategoriaDokumentu GetKategoria(int KategoriaId)
        {
            KategoriaDokumentu rDocumentCategory = null;
            KategoriaDokumentu logDocumentCategory = null;
            try
            {
                logDocumentCategory =
                    ((IKategorieDokumentow)((Uchwyt)Conn).PodajObiektTypu<IKategorieDokumentow>()).Dane.Wszystkie()
                        .Where(k => k.Id == KategoriaId)
                        .FirstOrDefault();
                if (logDocumentCategory != null)
                {
                    rDocumentCategory = logDocumentCategory;
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The caller only sees null, and the reason is left in
                // ErrMsg.
                rDocumentCategory = null;
                this.ErrMsg = ex.Message;
            }
            finally
            {
                logDocumentCategory = null;
            }

            return rDocumentCategory;
        }

        /// <summary>
        /// The Message always comes back filled in. Result is true only after a successful save,
        /// and then Id and Msg carry the new document's id and full signature.
        /// </summary>
        public Message AddMM(Invoice doc)
        {
            // Invoice details are copied in up front, so the reply identifies the shop document
            // even on failure. A missing OrderID becomes 0.
            Message message = new Message
            {
                Result = false,
                Msg = string.Empty,
                ShopId = doc.InvoiceId,
                ShopTotal = doc.Total,
                ShopCurrency = doc.Currency,
                ShopOrderID = doc.OrderID ?? 0,
                ShopNumer = doc.Numer,
                IsAdditionalType = doc.IsAdditionalType,
                ShopCustomer = doc.Customer.FullName,
                InputPayment = doc.Payment,

                ContentFile = null,
                ContentWZ = null,
                DocumentDate = null,
                IsExist = false,
                Kraj = 0,
                KrajISO = string.Empty,
                NumerWZ = string.Empty,
                PaymentDate = null,
                StackTrace = string.Empty,
                SUId = 0,
                WZId = 0
            };

            try
            {
                IAsortymenty logAssortments = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                Asortyment logAssortment = null;

                // Both warehouses are matched by the ids carried on the invoice, for the source
                // and the destination.
                Magazyn logMagazynZrodlowy = (((IObiektyBiznesowe<Magazyn, IMagazynyDane>)((Uchwyt)Conn).PodajObiektTypu<IMagazyny>()).Dane.Pierwszy(m => m.Id == doc.Magazyn));
                Magazyn logMagazynDocelowy = (((IObiektyBiznesowe<Magazyn, IMagazynyDane>)((Uchwyt)Conn).PodajObiektTypu<IMagazyny>()).Dane.Pierwszy(m => m.Id == doc.MagazynDocelowy));

                IPrzyjeciaMiedzymagazynowe logMM = ((Uchwyt)Conn).PodajObiektTypu<IPrzyjeciaMiedzymagazynowe>();
                Konfiguracja logPMMConfig = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzyjecieMiedzymagazynowe;
                // The using block disposes the business object after it is saved, on both success
                // and failure.
                using (IPrzyjecieMiedzymagazynowe logMMObject = logMM.Utworz(logPMMConfig))
                {
                    // The document is set up as a one-step move before any data is filled in. The
                    // source warehouse is then set on the linked issue document and the
                    // destination on the receipt itself.
                    logMMObject.UtworzJakoPrzesuniecieJednokrokowe();
                    logMMObject.Dane.DokumentMMW.Magazyn = logMagazynZrodlowy;
                    logMMObject.Dane.Magazyn = logMagazynDocelowy;
                    logMMObject.Dane.Uwagi = "s2s. Przesunięcie MM do dokumentu." + doc.Numer;
                    // Prices for the stock are worked out from the last delivery price.
                    logMMObject.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZOstatniejDostawy_ID;
                    foreach (Lines lmm in doc.Lines)
                    {
                        // Each line's SKU is matched against the item symbol, and the first match
                        // is taken.
                        logAssortment = logAssortments.Dane.Wszystkie()
                            .Where(t => t.Symbol == lmm.SKU)
                            .FirstOrDefault();

                        // Service items carry no stock, so they are left out of the transfer.
                        if (!logAssortment.Rodzaj.CzyUsluga())
                        {
                            // The quantity is given in the item's sales unit, and the net price
                            // before discount is set to the item's registered price.
                            logMMObject.Pozycje.Dodaj(logAssortment, lmm.Qty, logAssortment.JednostkaSprzedazy).Cena.NettoPrzedRabatem = logAssortment.CenaEwidencyjna;
                        }
                    }

                    if (!logMMObject.Zapisz())
                    {
                        message.Result = false;
                        message.Msg = "Błąd podczas tworzenia MM w Subiekt Nexo.";
                        // When saving fails, each error reported by the API is appended to the
                        // message, with its symbol when there is one.
                        Zamowienia.Rozszerzenia.BladInfo[] errorsMMtSerwer = Zamowienia.Rozszerzenia.PodajBledy(((Uchwyt)Conn), logMMObject);
                        foreach (Zamowienia.Rozszerzenia.BladInfo cInfo in errorsMMtSerwer)
                        {
                            if (!string.IsNullOrEmpty(cInfo.Symbol))
                            {
                                message.Msg += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", cInfo.Waznosc.ToString(), cInfo.Tresc, cInfo.Symbol);
                            }
                            else
                            {
                                message.Msg += string.Format("Ważność: {0}, Informacja: {1}", cInfo.Waznosc.ToString(), cInfo.Tresc);
                            }
                        }

                        if (message.Msg == string.Empty)
                        {
                            message.Msg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                        }
                    }
                    else
                    {
                        // The log entry and the reply both use the document's full internal
                        // signature.
                        AddLogMessage(string.Format("Dodano dokument: {0}", logMMObject.Dane.NumerWewnetrzny.PelnaSygnatura), this.Dane.evLog, this.Dane.ErrorLogCmd);
                        message.Result = true;
                        message.Id = logMMObject.Dane.Id;
                        message.Msg = logMMObject.Dane.NumerWewnetrzny.PelnaSygnatura;
                    }
                }
            }
            catch (Exception ex)
            {
                message.Result = false;
                message.Msg = ex.Message;
                // The innermost useful text is often two levels down, so it is added to the
                // top-level message when present.
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                {
                    message.Msg = message.Msg + ex.InnerException.InnerException.Message;
                }

                // The stack trace is kept in the reply and also written to the log.
                message.StackTrace = "Błąd podczas zapisywania MM. Opis: " + ex.StackTrace;
                AddLogMessage(string.Format("Wyjątek: {0}", message.StackTrace), this.Dane.evLog, this.Dane.ErrorLogCmd);
            }

            return message;
        }
    }
}
