using System.Collections.Generic;

namespace emoToolKit.Eksport.Interface.Status
{
    /// <summary>
    /// Pozycja słownika sklepu (stan zamówienia, płatność, dostawa, kanał, magazyn, pole...):
    /// id i nazwa w sklepie; Color "lightpink" oznacza pozycję bez odpowiednika w programie.
    /// </summary>
    public class ShopStatus
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string SKU { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
        /// <summary>Id w sklepie jest identyfikatorem tekstowym (GUID), a nie liczbą.</summary>
        public bool IsGUID { get; set; }
        /// <summary>Rodzaj pola (dla pól dodatkowych).</summary>
        public string TypeField { get; set; } = string.Empty;
        public int ShopStatusID { get; set; }
    }

    /// <summary>Zmiana stanu zamówienia w sklepie z danymi przekazywanymi razem z nią.</summary>
    public class Status
    {
        /// <summary>Nowy stan zamówienia w sklepie.</summary>
        public int Id { get; set; }
        public long OrderId { get; set; }
        public string OrderNumer { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        /// <summary>GUID-y wszystkich części zamówienia rozdzielonego.</summary>
        public List<string> GUIDs { get; set; } = new List<string>();
        public int TagID { get; set; }
        /// <summary>Dokument w ERP: id i numer.</summary>
        public int DokumentSubiekt { get; set; }
        public string DokumnetSubiektNumer { get; set; } = string.Empty;
        public string Komunikat { get; set; } = string.Empty;
        public string Aktualizacja { get; set; } = string.Empty;
        public string NumerPaczki { get; set; } = string.Empty;
        public bool BezStatusu { get; set; }
        public bool czyZrealizowano { get; set; }
        public bool czyWyslanoEmail { get; set; }
        /// <summary>Pozycje dokumentu ERP (zastępują pozycje zamówienia, gdy ReplaceLines).</summary>
        public IEnumerable<object> Lines { get; set; }
        public bool ReplaceLines { get; set; }
        public bool ReplaceLinesWithRemove { get; set; }
        /// <summary>Numer dokumentu ERP zapisywany w polu 1 zamówienia.</summary>
        public bool Field1 { get; set; }
        public bool SendBraki { get; set; }
        public string MsgBraki { get; set; } = string.Empty;
        public bool Kompletacja { get; set; }
        public bool CzyWymusicSzukanieProduktowPoEAN { get; set; }
        public bool SetOrderOnlyInvoice { get; set; }
        public bool EnableURLEncode { get; set; }
        public string OrderPDF { get; set; }
    }

    public static class Statusy
    {
        /// <summary>Stan zamówienia zamkniętego bez realizacji ('A' obok 'Z' w zapytaniach ERP): wysyłany jest ze statusem unieważnienia.</summary>
        public const string Unified = "A";
    }

    /// <summary>Aktywność produktu w sklepie.</summary>
    public enum EProductActivity
    {
        Inactive = 0,
        Active = 1
    }
}
