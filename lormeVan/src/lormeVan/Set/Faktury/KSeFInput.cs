using System;
using System.Collections.Generic;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// Input for sending a document to KSeF. DokumentId is required.
    /// </summary>
    public class KSeFInput
    {
        /// <summary>
        /// Rodzaj Faktury Ksef -  Normal - 1, Advance - 2, Invoice - 3, Correct - 4
        /// </summary>
        public int RodzajFakturyKsef { get; set; }

        /// <summary>
        /// wysłać szczegóły do ksef - tylko dla emo2
        /// </summary>
        public bool SendDetalToKsef { get; set; }

        /// <summary>
        /// wysłać do ksef
        /// </summary>
        public bool SendToKsef { get; set; }

        /// <summary>
        /// wymagany dokID
        /// </summary>
        public Int64 DokumentId { get; set; }

        /// <summary>
        /// emo2ws
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// emo2ws
        /// </summary>
        public int FirmaId { get; set; }

        /// <summary>
        /// emo2ws
        /// </summary>
        public bool ErrorLogCmd { get; set; }

        /// <summary>
        /// Defaults to a single attempt, so there is no retry unless the caller raises this value.
        /// </summary>
        public int MaxSendAttemptstoKsef { get; set; } = 1;

        public string TAXID { get; set; } = string.Empty;
    }


    /// <summary>
    /// Document flag or attribute. The member names differ from the stored column names given in
    /// each summary.
    /// </summary>
    public class FlagInput
    {
        /// <summary>
        /// Typ 1 = Order , 2 - ShopInvoice
        /// </summary>
        public int TypeDocument { get; set; }

        /// <summary>
        /// Id Orderu lub ShoppingInvoice
        /// </summary>
        public int DocumentId { get; set; }


        /// <summary>
        /// DokProgram
        /// </summary>
        public int FlagID { get; set; }


        /// <summary>
        /// DokNazwaAtrybutu
        /// </summary>
        public string FlagName { get; set; }

        /// <summary>
        /// DokWartoscAtrybut
        /// </summary>
        public int FlagGroup { get; set; }


        /// <summary>
        /// DokObjectType
        /// </summary>
        public string FlagDescription { get; set; }

    }


    /// <summary>
    /// Print settings for a Wapro invoice. The constructor fills machine paths, a report id of 32
    /// and user, company and warehouse ids, which callers override per installation.
    /// </summary>
    public class IvoicePrintInput
    {
        /// <summary>
        /// 1 tak, 0 nie
        /// </summary>
        public bool IsFUE { get; set; }

        /// <summary>
        /// 1 tak, 0 nie
        /// </summary>
        public bool IsCorrectionDocument { get; set; }

        /// <summary>
        /// 1 tak, 0 nie
        /// </summary>
        public int IsDetal { get; set; }
        

        /// <summary>
        /// Sciezka programu Wapro
        /// </summary>
        public string AppPath { get; set; }

        /// <summary>
        /// Musi bys wpisane
        /// </summary>
        public string PDFPath { get; set; }

        /// <summary>
        /// Id Uzytkownika
        /// </summary>
        public int IdUzytkownika { get; set; }

        /// <summary>
        /// Id raportu
        /// </summary>
        public int IdRaportu { get; set; }

        /// <summary>
        /// Id raportu WZ
        /// </summary>
        public int IdRaportuWZ { get; set; }

        /// <summary>
        /// Wymaga wypelnienia jak generujemy wzz
        /// </summary>
        public int WZId { get; set; }

        /// <summary>
        /// Numer WZ
        /// </summary>
        public string NumerWZ { get; set; }

        /// <summary>
        /// Wymaga wypelnienia jak generujemy Su
        /// </summary>
        public int SUId { get; set; }

        /// <summary>
        /// Id firmy
        /// </summary>
        public int IdFirmy { get; set; }

        /// <summary>
        /// Id Magazynu
        /// </summary>
        public int IdMagazynu { get; set; }

        /// <summary>
        /// Id Dokumentu
        /// </summary>
        public int IdDokumentu { get; set; }

        /// <summary>
        /// IdDokumentu korygowanego
        /// </summary>
        public int IdDokumentuKorygowanego { get; set; }

        /// <summary>
        /// Wymagana nazwa z Wapro. Wyplenic przed rozpoczeciem uzywania.
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// Debug - domyslnie Fasle
        /// </summary>
        public bool DebugPrint { get; set; }

        /// <summary>
        /// Wybrany wzorzec
        /// </summary>
        public List<WzorzecWydruku> WybranyWzorzec { get; set; }

        /// <summary>
        /// Id ustawien
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Czy zamówienie?
        /// </summary>
        public bool IsOrder { get; set; }

        public string InvoiceNumber { get; set; } = string.Empty;

        public string WindowsUserName { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to PLN when the caller sets no currency.
        /// </summary>
        public string Currency { get; set; } = "PLN";
        /// <summary>
        /// IdRaportuWZ, WZId and SUId default to 0, meaning no WZ or SU document. WybranyWzorzec is
        /// left null here, unlike in ReceiptPrintInput.
        /// </summary>
        public IvoicePrintInput()
        {
            InvoiceNumber = string.Empty;
            PDFPath = @"C:\ProgramData\vendor.example\wapro2sklep\PDF";
            AppPath = @"C:\Program Files (x86)\WAPRO\WAPRO Mag";
            IdUzytkownika = 3000001;
            IdRaportu = 32;
            IdRaportuWZ = 0;
            WZId = 0;
            SUId = 0;
            IdFirmy = 1;
            IdMagazynu = 1;
            WybranyWzorzec = null;
            PrintName = string.Empty;
            IsDetal = 0;
        }
    }

    /// <summary>
    /// Receipt print settings. The constructor defaults to a local printer and an empty template
    /// list, so callers can add to the list without a null check.
    /// </summary>
    public class ReceiptPrintInput
    {
        /// <summary>
        /// Wymagane - true ->Faktura do paragonu, false ->paragon
        /// </summary>
        public bool IsDetailInvoice { get; set; }
        /// <summary>
        /// Identyfikator dokumentu
        /// </summary>
        public int DokId { get; set; }
        /// <summary>
        /// Typ Drukarki: 0 [domyslnie] - drukarki lokalna z raportu, 1-EOD
        /// </summary>
        public int Printer { get; set; }

        /// <summary>
        /// Czas pracy silnika EOD
        /// </summary>
        public int Time { get; set; }

        /// <summary>
        /// Druki Niefiskalne >= 1000, Fiskalne <= 10
        /// </summary>
        public List<WzorzecWydruku> WybranyWzorzec { get; set; }

        /// <summary>
        /// Typ paragonu 1- enova, 2- eod
        /// </summary>
        public int ReceiptType { get; set; }

        /// <summary>
        /// Wymagana nazwa z Wapro. Wyplenic przed rozpoczeciem uzywania.
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// numer RDA dla paragonu uruchomiony z Wapro
        /// </summary>
        public string NumberReceipt { get; set; } = string.Empty;

        /// <summary>
        /// linie paragonu
        /// </summary>
        public List<FiscalLines> Lines { get; set; }

        /// <summary>
        /// Id typu platnosci
        /// </summary>
        public string PaymentFiscalId { get; set; }

        /// <summary>
        /// Nazwa platnosci
        /// </summary>
        public string PaymentFiscalName { get; set; }

        /// <summary>
        /// NIP kontrahenta
        /// </summary>
        public string NIP { get; set; }

        /// <summary>
        /// 0 - drukarka RTM, 1 - DUET
        /// </summary>
        public int BrandDevice { get; set; }

        public ReceiptPrintInput()
        {
            BrandDevice = 0;
            Printer = 0;
            WybranyWzorzec = new List<WzorzecWydruku>();
            PrintName = string.Empty;

        }
    }

    /// <summary>
    /// One fiscal receipt line. VAT is a text rate code here, whereas Lines.VAT is a decimal rate.
    /// </summary>
    public class FiscalLines
    {
        public string Name { get; set; }
        public string SKU { get; set; }
        public string VAT { get; set; }
        public decimal Price { get; set; }
        public decimal Qty { get; set; }
        public string JM { get; set; }
    }

    /// <summary>
    /// Print template selection. Every field is nullable, so an unset value can be told apart from
    /// 0.
    /// </summary>
    public class WzorzecWydruku
    {
        /// <summary>
        /// Kod typu dokumentu i nazwa formy płatności, dla których wzorzec jest wybierany (003 s_faktury).
        /// </summary>
        public string c_Kod { get; set; }
        public string c_Nazwa { get; set; }

        /// <summary>
        /// Typ wydruku
        /// </summary>
        public int? TypDokumentu { get; set; }

        /// <summary>
        /// Id wzorca
        /// </summary>
        public int? Wzorzec { get; set; }

        /// <summary>
        /// Waluta
        /// </summary>
        public string Waluta { get; set; }

        /// <summary>
        /// Ustawiane jak Call=1 a nie mamy ISO
        /// </summary>
        public int? Kraj { get; set; }


        /// <summary>
        /// Ustawiane jak Call=0
        /// </summary>
        public string KrajISO { get; set; }


        /// <summary>
        /// Id platnosci
        /// </summary>
        public int? Pay { get; set; }
    }
}
