/*
 * Plain data classes nested in the sklep_invoice form that carry values between loading, display
 * and reporting. LoadResult gathers the outcome of one load: a count, an error message, rows for
 * display and invoices. ErpOrder, Item, Dostawa, UwagiDokumentu, VAT_Marza and the two extra-field
 * classes hold values read for a document. Raport and Viewer are row shapes for tables. None of
 * the classes has logic beyond its constructor, so every rule on these values lives in the code
 * that fills or reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using subiekt2sklep.Properties;
using subiekt2sklep.model;
using bralaVik.web;
using lormeVan.Set.Zamowienia;
using emoToolKit.Eksport.Interface.Documents;
using System.Transactions;
using emoToolKit.AutomaticAction;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Versioning;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        public partial class LoadResult
        {
            public int iloscZamowien { get; set; }
            public string errMsg { get; set; }
            public List<Viewer> Viewers { get; set; }
            public List<emoToolKit.Eksport.Interface.Documents.Invoice> Invoices { get; set; }

            /// <summary>
            /// Every new result starts with a zero count, an empty message and its own empty lists,
            /// so callers can append viewers and invoices and read errMsg without checking for
            /// null.
            /// </summary>
            public LoadResult()
            {
                iloscZamowien = 0;
                errMsg = string.Empty;
                Viewers = new List<Viewer>();
                Invoices = new List<emoToolKit.Eksport.Interface.Documents.Invoice>();
            }
        }

        /// <summary>
        /// Header of one ERP order. ShopOrderId is a long while ID is an int, so the two keys are
        /// kept separately and neither is converted here.
        /// </summary>
        public class ErpOrder
        {
            public long ShopOrderId { get; set; }
            public int ID { get; set; }
            /// <summary>
            /// FlagID, IsFAZal and IdFAZal are nullable, so a missing value stays null instead of
            /// becoming 0 or false, and readers must test HasValue before use.
            /// </summary>
            public int? FlagID { get; set; }
            public string Kontrahent { get; set; }
            public string NIP { get; set; }
            public string EMAIL { get; set; }
            public string NUMER { get; set; }
            public string FORMA_PLATNOSCI { get; set; }
            public string KOD { get; set; }
            public string MIEJSCOWOSC { get; set; }
            public string ULICA { get; set; }
            public DateTime DATA { get; set; }
            public decimal Przelicznik { get; set; }
            public decimal Netto { get; set; }
            public decimal Brutto { get; set; }
            public string WALUTA { get; set; }
            public string KRAJ { get; set; }
            public string TELEFON_FIRMOWY { get; set; }
            public bool? IsFAZal { get; set; }
            public int? IdFAZal { get; set; }

            public ErpOrder()
            {
            }
        }

        /// <summary>
        /// One line of an ERP sales document as the line query returns it (GetERPInvoices); the
        /// line is tied to its document header by zamowienieId.
        /// </summary>
        public class Item
        {
            public int ID { get; set; }
            public int zamowienieId { get; set; }
            public string Powiazanie { get; set; }
            public decimal Netto { get; set; }
            public decimal Brutto { get; set; }
            public decimal RabatPrc { get; set; }

            public Item()
            {
            }
        }

        /// <summary>
        /// IdPowiazane is the only numeric member. The address and recipient strings are stored
        /// exactly as assigned, with no trimming or validation in this class.
        /// </summary>
        public class Dostawa
        {
            public int IdPowiazane { get; set; }
            public string KOD_POCZTOWY { get; set; }
            public string MIEJSCOWOSC { get; set; }
            public string ULICA_LOKAL { get; set; }
            public string ODBIORCA { get; set; }
            public string TEL { get; set; }
            public string KOD_PUNKTU { get; set; }
            public string SYM_KRAJU { get; set; }

            public Dostawa()
            {
            }
        }

        public class UwagiDokumentu
        {
            public string Uwagi { get; set; }
            /// <summary>
            /// This member is a public field, not a property. The constructor gives each instance
            /// its own empty list, so adding entries for one document never changes another's.
            /// </summary>
            public List<UwagiPolaWlasne> UwagiPoleWlasne;

            public UwagiDokumentu()
            {
                UwagiPoleWlasne = new List<UwagiPolaWlasne>();
            }
        }

        public class VAT_Marza
        {
            public string Symbol { get; set; }
            public int Id { get; set; }

            public VAT_Marza()
            {
            }
        }

        public class PoleDodatkowe
        {
            public string pwp_Nazwa { get; set; }
            public string pwp_Select { get; set; }

            public PoleDodatkowe()
            {
            }
        }

        /// <summary>
        /// Both members are strings, so Id is compared as text, unlike the integer Id of VAT_Marza.
        /// </summary>
        public class PoleDodatkoweWynik
        {
            public string Wartosc { get; set; }
            public string Id { get; set; }

            public PoleDodatkoweWynik()
            {
            }
        }

        /// <summary>
        /// When a list of these rows is bound to a grid through TypeDescriptor, the DisplayName
        /// attributes become column headers. Members without the attribute show under their own
        /// property names.
        /// </summary>
        public class Raport
        {
            public int Id { get; set; }
            [DisplayName("Faktura w sklepie")]
            public string Sklep { get; set; }
            [DisplayName("Faktura w Subiekt")]
            public string Faktura { get; set; }
            public string Klient { get; set; }
            [DisplayName("Faktura w sklepie")]
            public bool Error { get; set; }
            [DisplayName("Wysłano do sklepu")]
            public bool SendShop { get; set; }
            public string Komunikat { get; set; }
            public string Shop { get; set; }
            public string ERP { get; set; }

            public Raport()
            {
            }
        }

        /// <summary>
        /// Import is a plain bool, so a new row starts with it false until code sets it. Id is an
        /// int while OrderId and ShopOrderNumber are strings, so any numeric comparison needs a
        /// conversion first.
        /// </summary>
        public class Viewer
        {
            public int Id { get; set; }
            public bool Import { get; set; }
            public string Numer { get; set; }
            public decimal Kwota { get; set; }
            public string Waluta { get; set; }
            public DateTime Data { get; set; }
            public string Payment { get; set; }
            public string Klient { get; set; }
            public string NIP { get; set; }
            public string TypeDoc { get; set; }
            public string OrderId { get; set; }
            public string ShopOrderNumber { get; set; }

            public Viewer()
            {
            }
        }
    }
}
