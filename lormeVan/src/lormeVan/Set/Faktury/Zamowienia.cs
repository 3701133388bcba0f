using System;
using System.Collections.Generic;
using lormeVan.Get.Query;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// Full input for creating an invoice or receipt from a shop order. The constructor initialises
    /// the lists so callers can add to them directly.
    /// </summary>
    public class Invoice
    {

        public int IdUstawienia { get; set; }
        /// <summary>
        /// wysłać szczegóły do ksef - tylko dla emo2
        /// </summary>
        public bool SendDetalToKsef { get; set; }

        /// <summary>
        /// wysłać do ksef
        /// </summary>
        public bool SendToKsef { get; set; }

        public int SendToKsefPack { get; set; }

        /// <summary>
        /// Defaults to a single KSeF send attempt.
        /// </summary>
        public int MaxSendAttemptstoKsef { get; set; } = 1;

        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public bool ErrorLogCmd { get; set; }
        public int? EndState { get; set; }
        
        /// <summary>
        /// Czy porownac linie nadeslane z linii utworzonych
        /// </summary>
        public bool InvoiceCheckOrderLinesCount { get; set; }
        
        /// <summary>
        /// Parametr dodatkowy informujacy ze nalezy dodac pole wlasne SU do dokumeny WZ
        /// </summary>
        public bool AddSU2WZ { get; set; }
        
        /// <summary>
        /// Domyslnie false - Jezeli zamowienie jest krajowe to bez wzgledu na walute to nadepisuje na walute krajowa w Wapro z ustawienie defaultowej waluty
        /// </summary>
        public bool KrajowawWalucie { get; set; }

        public bool SearchEAN { get; set; }
        
        public bool SearchHandlowy { get; set; }
        
        public string NumerSklepowyZamowienia { get; set; }
        
        public string NumerSklepowyFaktury { get; set; }

        /// <summary>
        /// true - dla dokumentu poprawnego nie podmieniaja sie numery dokument i zamowienia
        /// </summary>
        public bool NumeracjaReczna { get; set; }


        /// <summary>
        /// Identyfikator rachunku
        /// </summary>
        public int RachunekId { get; set; }
        
        /// <summary>
        /// Uwagi pola wlasne
        /// </summary>
        public List<lormeVan.Set.Zamowienia.UwagiPolaWlasne> PolaWlasne { get; set; }
        

        /// <summary>
        /// Lista platnosci
        /// </summary>
        public List<ERPPayment> CurrentPaymens { get; set; }

        public int FiscalDevice { get; set; }
        public int TimeReceipt { get; set; }

        #region PaymentREceipt

        public string PrinterName { get; set; } = string.Empty;
        public string ReceiptPrinter { get; set; } = string.Empty;
        public List<WzorzecWydruku> WzorceReceipt { get; set; } = new List<WzorzecWydruku>();
        public List<WzorzecWydruku> Wzorce { get; set; } = new List<WzorzecWydruku>();


        #endregion

        /// <summary>
        /// Id zamowienia w Enova - wymagane dla trybu offline
        /// </summary>
        public int PriceId { get; set; }

        /// <summary>
        /// ErpId dla zamowienia - wymagane z poziomu pracy offline
        /// </summary>
        public int? ErpId { get; set; }

        /// <summary>
        /// Dla sfp
        /// </summary>
        public int? OrderID { get; set; }

        /// <summary>
        /// 1 - sprawdzenie w sql bezspoerdnim, 2 -przez transakcja beginTran(transaction, null, null);
        /// </summary>
        public int KontrolaRezerwacji { get; set; }

        /// <summary>
        /// Zapis transakcji dla Paypo
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Symbol platnosci - jezeli 0 wtedy jest to pusta
        /// </summary>
        public string Payment { get; set; }


        /// <summary>
        /// Podawane dla dokumentow, brane z kontrahenta
        /// </summary>
        public string Miejscowosc { get; set; }
        /// <summary>
        /// This numeric id is kept alongside the Payment symbol above.
        /// </summary>
        public int PaymentId { get; set; }
        /// <summary>
        /// Whether this total is net or gross depends on CenyNetto.
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// Domyslnie ustawiam brak platnosci jak jednej nie przekazano jak nie ma zostawiam Pusta
        /// </summary>
        public int DefaultPayment { get; set; }

        /// <summary>
        /// Kategoria zamowienia
        /// </summary>
        public int Category { get; set; }


        /// <summary>
        /// Identyfikator oddzialu 0 - oddzial domyslny
        /// </summary>
        public int Oddzial { get; set; }

        /// <summary>
        /// Identyfikator magazynu do wydania
        /// </summary>
        public int Magazyn { get; set; }

        public int MagazynDocelowy { get; set; }

        /// <summary>
        /// Uses the same code values as KSeFInput.RodzajFakturyKsef.
        /// </summary>
        public int RodzajFakturyKsef { get; set; }


        public int PracownikId { get; set; }

        /// <summary>
        /// Ustawiic z zalogowanym uzytkownikiem jezeli zerowy to brac z IntegratorSettings dla danego sklepu. Jak i tam zero no to jak jest.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Ustawic z aktualna firma
        /// </summary>
        public int FirmaId { get; set; }

        /// <summary>
        /// Number dokumentu aby dodac po aktualnym numerze na serii z tym co przekazane
        /// </summary>
        public string Numer { get; set; }


        /// <summary>
        /// Ustawic info na dokumencie
        /// </summary>
        public string Uwaga { get; set; }


        /// <summary>
        /// Ceny podawane z ERP sa nettowe
        /// </summary>
        public bool CenyNetto { get; set; }

        /// <summary>
        /// Kraj skad jest zamowienie
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Waluta zamowienia
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 1- create,2 - rezerve
        /// </summary>
        public int SkutekMagazynowy { get; set; }

        public string TAXID { get; set; }

        /// <summary>
        /// Typ paragonu 1- enova, 2- eod
        /// </summary>
        public int ReceiptType { get; set; }

        public Customer Customer { get; set; }
        public List<Lines> Lines { get; set; }


        /// <summary>
        /// Nie tworzy zadnych dokumnetow jak linia chociaz nieobecna
        /// </summary>
        public bool BlockDocumentsiIfProductNotExist { get; set; }

        /// <summary>
        /// Mozna zawawic informacje o Shoporder itp.
        /// </summary>
        public bool AddFieldToWZ { get; set; }


        /// <summary>
        /// Jezeli faktura Paragon to ustawic 1
        /// </summary>
        public bool IsRetailInvoice { get; set; }

        /// <summary>
        /// Identyfikator specjalnosci dokumentu
        /// 0 - Domyslny
        /// 1 - Zaliczka
        /// </summary>
        public int IsAdditionalType { get; set; }

        public bool IsIndependent { get; set; }

        /// <summary>
        /// Czy to sprzedaz detaliczna
        /// </summary>
        public bool IsDetal { get; set; }

        public string DeliveryName { get; set; }
        
        

        /// <summary>
        /// Identyfikator dokumentu sklepowego
        /// </summary>
        public int InvoiceId { get; set; }
        
        
        /// <summary>
        /// Identyfikator dokumentu sklepowego
        /// </summary>
        public long EmoShopID { get; set; }
        
        
        public string EmoShopNumer { get; set; } = string.Empty;

        
        public string EmoShopGUID { get; set; } = string.Empty;

        /// <summary>
        /// Symbol kontrahenta wymuszonego na dokumencie
        /// </summary>
        public string SymbolWymuszonegoKontrahenta { get; set; } = string.Empty;
        
        /// <summary>
        /// OD 0-"Odradzający",1-"Zaliczka",2-"Koniec wiązania",3-"Przedpłata",4-"Raty",5-"Ostateczna",6-"Zapłacono opłacona",7-"Zapłacono z wpłatą",8-"Gotówką",9-"Zapłacono niepotwierdzona"
        /// </summary>
        public string TransakcjaPlatnosc { get; set; } = string.Empty;


        /// <summary>
        /// Numer nadawany recznie
        /// </summary>
        public string ManualNumber { get; set; } = string.Empty;


        /// <summary>
        /// >=1 Wapro
        /// 2 - ksefki
        /// </summary>
        public int IdFAZal { get; set; }

        /// <summary>
        /// This is a public field, not a property, so binders and serialisers that handle only
        /// properties skip it.
        /// </summary>
        public string UserTypeName = string.Empty;

        /// <summary>
        /// Id zamowienia po stronie sklepu - dla historii oznaczenia dokumentu
        /// </summary>
        public int ShopOrderID { get; set; }


        /// <summary>
        /// Wymagany dla dla finalizacji dokumentu
        /// </summary>
        public int CurrentWZ { get; set; }

        /// <summary>
        /// Data dokumentu
        /// </summary>
        public DateTime? InvoiceDate { get; set; }

        public bool InvoiceOrderCategory { get; set; }

        /// <summary>
        /// DeliveryName starts empty and RachunekId and KontrolaRezerwacji start at 0. Customer is
        /// left null, so the caller must set it.
        /// </summary>
        public Invoice()
        {
            KontrolaRezerwacji = 0;
            DeliveryName = string.Empty;
            RachunekId = 0;
            CurrentPaymens = new List<ERPPayment>();
            Lines = new List<Lines>();
            PolaWlasne = new List<Set.Zamowienia.UwagiPolaWlasne>();
        }

    }


    /// <summary>
    /// One order line. Name is for display only, and products are matched by SKU, with EAN used as
    /// well when SearchEAN is set.
    /// </summary>
    public class Lines
    {
        /// <summary>
        /// Nazwa - informacyjna
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Sku produktu w systemie
        /// </summary>
        public string SKU { get; set; }

        public string EAN { get; set; }


        /// <summary>
        /// Ilosc
        /// </summary>
        public decimal Qty { get; set; }


        /// <summary>
        /// Jednostka miary
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Stawka vat
        /// </summary>
        public decimal VAT { get; set; }

        /// <summary>
        /// Identyfikator vat w systemie
        /// </summary>
        public string VAT_SKU { get; set; }

        /// <summary>
        /// Cena netto
        /// </summary>
        public decimal Net { get; set; }

        /// <summary>
        /// Cena brutto
        /// </summary>
        public decimal Gross { get; set; }

        /// <summary>
        /// Czy produkt to usluga - nie steruje stanami w ERP
        /// </summary>
        public bool IsService { get; set; }


        /// <summary>
        /// Numer seryjny artukulu
        /// </summary>
        public string SerialNumber { get; set; } = string.Empty;

        /// <summary>
        /// VAT defaults to a 23 percent rate, so a line without an explicit rate is taxed at 23.
        /// For example, Net 100 gives Gross 123 if the caller derives Gross from it.
        /// </summary>
        public Lines()
        {
            IsService = false;
            VAT = 23;
            Net = 0;
            Qty = 0;
            Gross = 0;
        }
    }

    /// <summary>
    /// Customer data for the document. The text fields start empty rather than null, and ErpID 0
    /// means the customer is not yet linked in the ERP.
    /// </summary>
    public class Customer
    {

        /// <summary>
        /// Identyfikator kontrahenta w sysytemie
        /// </summary>
        public int Id { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        
        public string TAXID { get; set; }


        /// <summary>
        /// Identyfikator w ERP
        /// </summary>
        public int ErpID { get; set; }

        public Customer()
        {
            FirstName = string.Empty;
            Phone = string.Empty;
            Email = string.Empty;
            FullName = string.Empty;
            CompanyName = string.Empty;
            Address = string.Empty;
            PostalCode = string.Empty;
            City = string.Empty;
            Country = string.Empty;
            TAXID = string.Empty;
            ErpID = 0;
        }
    }
}
