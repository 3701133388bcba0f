using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Eksport.Interface.GetDane;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Dokumenty zamówień w sklepie: pobieranie faktur, zwrotów i paragonów do wystawienia w ERP,
    /// przekazywanie wystawionych faktur i paragonów (z PDF) oraz zamówień ERP do sklepu.
    /// </summary>
    public class zamowienia : Silnik
    {
        /// <summary>Warunki pobierania dokumentów ze sklepu.</summary>
        public class Dane
        {
            public List<int> Status { get; set; } = new List<int>();
            public int Series { get; set; }
            public int SeriesCorrecting { get; set; }
            public bool WithCorrecting { get; set; }
            public bool OnlyReturns { get; set; }
            public bool OnlyInvoice { get; set; }
            public bool OnlyPaid { get; set; }
            public bool AllInvoice { get; set; }
            public bool Zaliczkowe { get; set; }
            public bool DownloadInvoicesFromOrders { get; set; }
            public bool PresentmentCurrency { get; set; }
            public bool OrderAddShipnameToPaymentIfIsCOD { get; set; }
            public bool OrderSourceId { get; set; }
            public bool czySymbolFK { get; set; }
            public string Wyroznik { get; set; } = string.Empty;
            public bool KrajDoAmazonPodWyroznikRedCart { get; set; }
            /// <summary>Data, wg której sklep wybiera dokumenty (np. "D": data dokumentu).</summary>
            public string Data { get; set; } = string.Empty;
            /// <summary>Tylko dokumenty zmienione od tej chwili (aktualizacja zamówień).</summary>
            public DateTime? ZmianyOd { get; set; }
            public int ZamowieniaZPrzed { get; set; } = 3;
            public string SeparatorAtrybutu { get; set; } = string.Empty;
            public bool ExpAtrybuty { get; set; }
            public bool SymbolToId { get; set; }
            public bool DostawaZero { get; set; }
            public bool TranslacjaJednostekMiar { get; set; }
            public bool RozbijSkladniki { get; set; }
            public bool SzukajPoEAN { get; set; }
            public bool OrderPaymentsHistory { get; set; }
            public bool OrderAdditionalPaymentFields { get; set; }
            public bool OneOrder { get; set; }
            public int? OneOrderID { get; set; }
            public List<int> OneOrderIDs { get; set; } = new List<int>();
            public List<string> OrderNumbers { get; set; } = new List<string>();
            /// <summary>Dokumenty już pobrane (pomijane).</summary>
            public List<long> Downloaded { get; set; } = new List<long>();
            public string ErpDB { get; set; } = string.Empty;
            public int ProgramId { get; set; }
            public bool CheckERPNumber { get; set; }
            public string OrderPrefix { get; set; } = string.Empty;
            public bool Attribut2Description { get; set; }
            public bool ReceiptCurrencyFromOrder { get; set; }
            public bool ReceiptsfromOrders { get; set; }
            public bool EnableUrlEncode { get; set; }
        }

        /// <summary>Id zamówienia nadane przez sklep przy ostatnim Export.</summary>
        public long? ExportOrderId { get; private set; }

        public zamowienia(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
        }

        /// <summary>Czy webserwis tego rodzaju udostępnia faktury.</summary>
        public static bool IsInvoice(string typWebserwisu) => !string.IsNullOrWhiteSpace(typWebserwisu);

        /// <summary>Czy webserwis tego rodzaju udostępnia paragony.</summary>
        public static bool IsReceipts(string typWebserwisu) => !string.IsNullOrWhiteSpace(typWebserwisu);

        /// <summary>Czy webserwis tego rodzaju przyjmuje faktury wystawione w ERP.</summary>
        public static bool IsAddInvoice(string typWebserwisu) => !string.IsNullOrWhiteSpace(typWebserwisu);

        /// <summary>Serie numeracji dokumentów sklepu.</summary>
        public List<Series> GetSeries()
        {
            return Wyslij<List<Series>>("dokumenty/serie", SendHelperREST.TypeREST.Get) ?? new List<Series>();
        }

        /// <summary>
        /// Faktury do wystawienia w ERP; pomija zamówienia, które w programie mają już fakturę
        /// (erpOrders z numerem faktury). Przy błędzie pusta lista i ErrMsg.
        /// </summary>
        public List<Invoice> GetInvoice(Dane dane, List<ERPOrders> erpOrders)
        {
            var faktury = Wyslij<List<Invoice>>("dokumenty/faktury", SendHelperREST.TypeREST.Post, dane) ?? new List<Invoice>();
            return BezWystawionych(faktury, erpOrders);
        }

        /// <summary>Faktury korygujące (zwroty) do wystawienia w ERP.</summary>
        public List<Invoice> GetReturns(Dane dane, List<ERPOrders> erpOrders)
        {
            var faktury = Wyslij<List<Invoice>>("dokumenty/zwroty", SendHelperREST.TypeREST.Post, dane) ?? new List<Invoice>();
            return BezWystawionych(faktury, erpOrders);
        }

        /// <summary>Paragony do wystawienia w ERP.</summary>
        public List<Order> GetReceipt(Dane dane, List<ERPOrders> erpOrders)
        {
            var paragony = Wyslij<List<Order>>("dokumenty/paragony", SendHelperREST.TypeREST.Post, dane) ?? new List<Order>();
            var wystawione = new HashSet<long>((erpOrders ?? new List<ERPOrders>()).Where(o => o.Czyfaktura == true).Select(o => (long)o.Id));
            return paragony.Where(p => p.OrderEmo == null || !wystawione.Contains(p.OrderEmo.Id)).ToList();
        }

        /// <summary>Przekazuje do sklepu fakturę wystawioną w ERP; PDF przez FTP (gdy podany) albo w treści.</summary>
        public bool SetInvoice(InputInvoice input, inputFTP ftp)
        {
            string plik = WyslijPlik(ftp, input.ContentFile, "faktura_" + input.invoice_ERPID + ".pdf");
            if (plik == null)
                return false;
            bool ok = Wykonaj("dokumenty/faktura", SendHelperREST.TypeREST.Post, new
            {
                input.invoice_id, input.invoice_ERPID, input.invoice_number, input.invoice_date, input.payment_date,
                input.payment_method, input.currency, input.sum, input.order_id, input.order_number, input.order_GUID,
                input.document_name, input.companyVatNumber, input.email, input.OrderStatus, input.CorrectingStatus,
                input.SeriesId, input.AddInvoice, input.OnlyStatus, input.IsProforma, input.IsCorrectionDocument,
                input.isInvoiceFromShop, input.ChangeField2,
                Plik = plik,
                ContentFile = plik.Length == 0 && input.ContentFile != null ? Convert.ToBase64String(input.ContentFile) : null
            });
            return ok;
        }

        /// <summary>Dokument przesunięcia (PZ/MM) z ERP do sklepu: magazyn źródłowy i docelowy oraz pozycje.</summary>
        public class InputPZ
        {
            public string eorder { get; set; }
            public int id { get; set; }
            public string number { get; set; }
            public string warehouse_from { get; set; }
            public string warehouse_from_sku { get; set; }
            public int warehouse_from_id { get; set; }
            public string warehouse_to { get; set; }
            public string warehouse_to_sku { get; set; }
            public int warehouse_to_id { get; set; }
            public List<PZItem> lines { get; set; } = new List<PZItem>();
        }

        /// <summary>Pozycja dokumentu przesunięcia.</summary>
        public class PZItem
        {
            public long id { get; set; }
            public decimal price { get; set; }
            public decimal quantity { get; set; }
            public string sku { get; set; }
            public decimal weight { get; set; }
        }

        /// <summary>Przekazuje do sklepu dokument przesunięcia między magazynami.</summary>
        public bool SetPZ(InputPZ input)
        {
            return Wykonaj("dokumenty/pz", SendHelperREST.TypeREST.Post, input);
        }

        /// <summary>Przekazuje do sklepu paragon wystawiony w ERP.</summary>
        public bool SetReceipt(InputReceipt input, inputFTP ftp)
        {
            string plik = WyslijPlik(ftp, input.ContentFile, "paragon_" + input.ErpID + ".pdf");
            if (plik == null)
                return false;
            return Wykonaj("dokumenty/paragon", SendHelperREST.TypeREST.Post, new
            {
                input.receipt_id, input.receipt_nr, input.date, input.printer_error, input.ErpID, input.ErpNumber,
                input.order_id, input.order_number, input.document_name, input.sum, input.OrderStatus, input.ChangeField2,
                Plik = plik,
                ContentFile = plik.Length == 0 && input.ContentFile != null ? Convert.ToBase64String(input.ContentFile) : null
            });
        }

        /// <summary>
        /// Zamówienia sklepu do przyjęcia w ERP wg warunków dane (stany, dni wstecz, data zmian, wybrane
        /// id albo numery). Webserwis oddaje je w XML jak bralaVik.web.zamowienia; zamówienia z
        /// dane.Downloaded są pomijane. Przy błędzie pusta lista i ErrMsg.
        /// </summary>
        public List<dok> GetOrders(Dane dane)
        {
            string xml = Wyslij<string>("zamowienia/lista", SendHelperREST.TypeREST.Post, dane);
            if (string.IsNullOrWhiteSpace(xml))
                return new List<dok>();
            bralaVik.web.zamowienia odp;
            try
            {
                using (var reader = new StringReader(xml))
                    odp = (bralaVik.web.zamowienia)new System.Xml.Serialization.XmlSerializer(typeof(bralaVik.web.zamowienia)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                ErrMsg = "Nieprawidłowa lista zamówień ze sklepu: " + ex.Message;
                return new List<dok>();
            }
            var pobrane = new HashSet<long>(dane?.Downloaded ?? new List<long>());
            return odp.Dokumenty.Cast<dok>().Where(z => !pobrane.Contains(z.Id)).ToList();
        }

        /// <summary>Przekazuje do sklepu zamówienie (dokument ERP); id nadane przez sklep w ExportOrderId.</summary>
        public bool Export(BackgroundWorker worker, dok dokument, Dane dane)
        {
            return Eksportuj(new { Dokument = dokument, Opcje = dane });
        }

        /// <summary>Przekazuje do sklepu zamówienie zbudowane z dokumentu ERP (nagłówek i linie); id nadane przez sklep w ExportOrderId.</summary>
        public bool Export(bralaVik.zam.Eksport.zamowienie zamowienie, dok dokument, Dane dane)
        {
            return Eksportuj(new { Zamowienie = zamowienie, Dokument = dokument, Opcje = dane });
        }

        private bool Eksportuj(object tresc)
        {
            ExportOrderId = null;
            var odp = Wyslij<WynikPozycji>("zamowienia", SendHelperREST.TypeREST.Post, tresc);
            if (odp == null || !odp.Odebrano)
            {
                if (odp != null && string.IsNullOrEmpty(ErrMsg))
                    ErrMsg = odp.Msg;
                return false;
            }
            if (long.TryParse(odp.IdSklep, out long id))
                ExportOrderId = id;
            Postoj();
            return true;
        }

        private static List<Invoice> BezWystawionych(List<Invoice> faktury, List<ERPOrders> erpOrders)
        {
            var wystawione = new HashSet<int>((erpOrders ?? new List<ERPOrders>()).Where(o => !string.IsNullOrEmpty(o.NumerFaktury)).Select(o => o.Id));
            return faktury.Where(f => !wystawione.Contains(f.order_id)).ToList();
        }

        /// <summary>
        /// Zapisuje plik na FTP (adres ftp://Host:Port/nazwa) i zwraca jego nazwę; pusty tekst,
        /// gdy nie ma pliku albo serwera FTP; null przy błędzie (opis w ErrMsg).
        /// </summary>
        private string WyslijPlik(inputFTP ftp, byte[] tresc, string nazwa)
        {
            if (tresc == null || tresc.Length == 0 || ftp == null || string.IsNullOrWhiteSpace(ftp.Host))
                return string.Empty;
            try
            {
                string host = ftp.Host.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? ftp.Host : "ftp://" + ftp.Host;
                var uri = new UriBuilder(host) { Port = ftp.Port > 0 ? ftp.Port : 21 };
                uri.Path = uri.Path.TrimEnd('/') + "/" + nazwa;
                var request = (FtpWebRequest)WebRequest.Create(uri.Uri);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(ftp.User, ftp.Pwd);
                request.UsePassive = ftp.Passive;
                request.EnableSsl = string.Equals(ftp.Type, "FTPS", StringComparison.OrdinalIgnoreCase);
                request.ContentLength = tresc.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(tresc, 0, tresc.Length);
                using (request.GetResponse())
                {
                }
                return nazwa;
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd zapisu pliku na FTP: " + ex.Message;
                return null;
            }
        }
    }
}
