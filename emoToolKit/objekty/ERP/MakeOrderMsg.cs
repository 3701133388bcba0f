using System.Collections.Generic;

namespace emoToolKit.objekty.ERP
{
    /// <summary>
    /// Wynik przeniesienia zamówienia ze sklepu do ERP: identyfikatory zamówienia w sklepie (id,
    /// numer, GUID) i dokumentu w ERP (extId, extNr), wybrany stan i dane zapisywane w historii
    /// zamówień oraz przekazywane do sklepu razem ze zmianą stanu.
    /// </summary>
    public class MakeOrderMsg
    {
        /// <summary>Id zamówienia w sklepie.</summary>
        public long id { get; set; }
        /// <summary>Numer zamówienia w sklepie.</summary>
        public string numer { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        /// <summary>Id dokumentu w ERP.</summary>
        public int extId { get; set; }
        /// <summary>Numer dokumentu w ERP.</summary>
        public string extNr { get; set; } = string.Empty;

        /// <summary>Stan zamówienia do ustawienia w sklepie.</summary>
        public int SelectedState { get; set; }
        public string SelectedStateName { get; set; } = string.Empty;
        /// <summary>Stan zamówienia w sklepie przed zmianą.</summary>
        public int CurrentStatus { get; set; }
        public string CurrentStateName { get; set; } = string.Empty;
        public int TagID { get; set; }

        /// <summary>Zdarzenie (automatyzacja), które wywołało zmianę; 0, gdy żadne.</summary>
        public int EventID { get; set; }
        public string EventName { get; set; } = string.Empty;
        /// <summary>Nazwy wykonanych akcji automatycznych.</summary>
        public List<string> AutomatActions { get; set; } = new List<string>();

        /// <summary>Części zamówienia rozdzielonego na kilka zamówień w sklepie.</summary>
        public List<GroupNumber> ManyOrders { get; set; } = new List<GroupNumber>();

        /// <summary>Numery dokumentów MM i ZD utworzonych przy przenoszeniu.</summary>
        public string MMs { get; set; } = string.Empty;
        public string ZDs { get; set; } = string.Empty;

        public string Mail { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        public string Magazyn { get; set; } = string.Empty;
        public string Dostawa { get; set; } = string.Empty;
        public string Platnosc { get; set; } = string.Empty;
        public string Paczkomat { get; set; } = string.Empty;
        public decimal? Zaplacono { get; set; }
        public string NumerListu { get; set; } = string.Empty;
        public string NumerFaktury { get; set; } = string.Empty;
        public bool CzyFaktura { get; set; }
        /// <summary>Skrót danych zamówienia, do wykrywania zmian.</summary>
        public string MD5Hash { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;

        /// <summary>Zamówienie można skompletować (wszystkie pozycje dostępne).</summary>
        public bool Kompletacja { get; set; }
        /// <summary>Komunikat o brakach przy zwrocie.</summary>
        public string MsgZwrotBraki { get; set; } = string.Empty;
        /// <summary>Zastąpić pozycje zamówienia w sklepie pozycjami z ERP (i usunąć brakujące).</summary>
        public bool ReplaceLines { get; set; }
        public bool ReplaceLinesWithRemove { get; set; }
        /// <summary>Dokument zamówienia w PDF (base64) do przekazania do sklepu.</summary>
        public string OrderPDF { get; set; }
    }

    /// <summary>Część zamówienia rozdzielonego: id, numer i GUID zamówienia w sklepie.</summary>
    public class GroupNumber
    {
        public long ID { get; set; }
        public string Number { get; set; }
        public string GUID { get; set; }
    }
}
