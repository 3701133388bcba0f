using lormeVan.Fiscalization.Interface;
using System;
using System.Collections.Generic;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// A document created in the run, with the shop orders it covers. The lists start empty and are
    /// never null.
    /// </summary>
    public class AddDocument
    {
        public int Id { get; set; }
        public int TypDokumentu { get; set; }
        public string Number { get; set; } = string.Empty;
        public List<string> OrdersNumbers { get; set; } =new List<string>();
        public List<long> OrdersIDs { get; set; } = new List<long>();
    }


    /// <summary>
    /// Wynik dzialania obslugi
    /// </summary>
    public class Message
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
        /// Wersja sterownika
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Nazwa aplikacji
        /// </summary>
        public string Application { get; set; }
        
        /// <summary>
        /// Identyfikator zdarzenia
        /// </summary>
        public int EventID { get; set; }

        /// <summary>
        /// Identyfikator dokumentu, zamowienia
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Czy proces wykonano poprawnie
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Czy wydruk wykonano poprawnie
        /// </summary>
        public bool ResultPrinter { get; set; }

        /// <summary>
        /// Komunikat bledu
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Stos wywolan bledu
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// Zawartosc pliku
        /// </summary>
        public Byte[] ContentFile { get; set; }

        /// <summary>
        /// Zawartosc pliku wz
        /// </summary>
        public Byte[] ContentWZ { get; set; }

        /// <summary>
        /// Data dokumentu
        /// </summary>
        public DateTime? DocumentDate { get; set; }

        /// <summary>
        /// Data zaplaty
        /// </summary>
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// Identyfikator kraju
        /// </summary>
        public int Kraj { get; set; }

        /// <summary>
        /// ISO kraju
        /// </summary>
        public string KrajISO { get; set; }

        /// <summary>
        /// Numer WZ
        /// </summary>
        public string NumerWZ { get; set; }

        /// <summary>
        /// Id WZ
        /// </summary>
        public int WZId { get; set; }

        /// <summary>
        /// OrderERP - zamowienie magazyn
        /// </summary>
        public int OrderERP { get; set; }
        
        /// <summary>
        /// Numer Su
        /// </summary>
        public int SUId { get; set; }
        
        /// <summary>
        /// identyfikator sklepu
        /// </summary>
        public int ShopId { get; set; }
        
        /// <summary>
        /// wartosc sklepowa
        /// </summary>
        public decimal ShopTotal { get; set; }
        
        /// <summary>
        /// identyfikator zamowienia sklepowego
        /// </summary>
        public int ShopOrderID { get; set; }
        
        /// <summary>
        /// Identyfikator specjalnosci dokumentu
        /// 0 - domyslny
        /// 1 - zaliczka
        /// </summary>
        public int IsAdditionalType { get; set; }

        /// <summary>
        /// Defaults to false and is set when the document already existed.
        /// </summary>
        public bool IsExist { get; set; }

        public string OutDebugMsg { get; set; }


        public string MsgKsef { get; set; } = string.Empty;

        public string NumberKsef { get; set; } = string.Empty;

        /// <summary>
        /// Collections and text fields start initialised, so serialising the result gives empty
        /// values instead of nulls.
        /// </summary>
        public List<AddDocument> AddDocuments { get; set; } = new List<AddDocument>();

        public string FiskalNumerDoc { get; set; } = string.Empty;

        public string DevicePay { get; set; } = string.Empty;

        public string DeviceSerial { get; set; } = string.Empty;

        public List<Line> Lines { get; set; } = new List<Line>();

        public string ShopCurrency { get; set; } = string.Empty;

        public string ShopNumer { get; set; } = string.Empty;

        public string ShopCustomer { get; set; } = string.Empty;

        public string InputPayment { get; set; } = string.Empty;

        public string OutPDFFile { get; set; } = string.Empty;

        public Message()
        {
            ShopId = 0;
            Id = 0;
            Kraj = 0;
            KrajISO = string.Empty;
            Result = false;

            IsExist = false;
            ContentFile = null;
            ContentWZ = null;
            WZId = 0;
            SUId = 0;
        }

    }


    public class ERPPayment
    {
        public int fp_Id { get; set; }
        public string fp_Nazwa { get; set; }
        public int fp_Termind { get; set; }
        public int fp_Typ { get; set; }
        public int? fp_RachBankId { get; set; }
        public int? fp_CentId { get; set; }
        public int? fp_InstKredytId { get; set; }
        public bool? fp_Glowna { get; set; }
        public bool fp_Aktywna { get; set; }
        public bool fp_TerminalPlatniczy { get; set; }
    }
}
