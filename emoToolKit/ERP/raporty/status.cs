using System;

namespace emoToolKit.ERP.raporty.status
{
    /// <summary>Wiersz raportu wysyłki stanów zamówień do sklepu.</summary>
    public class Status
    {
        public DateTime Czas { get; set; }
        /// <summary>Id zamówienia (dokumentu).</summary>
        public int Identyfikator { get; set; }
        public string Numer { get; set; }
        /// <summary>Stan zamówienia wysłany do sklepu.</summary>
        public int Status_zam { get; set; }
        public bool Wyslano { get; set; }
        public bool Odebrano { get; set; }
        public string Komunikat { get; set; } = string.Empty;
    }
}
