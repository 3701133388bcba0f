using System.Collections.Generic;

namespace emoToolKit.ERP.wyslij.listy
{
    /// <summary>Listy przewozowe wysyłane do sklepu.</summary>
    public class listy
    {
        public List<list> Listy_przewozowe { get; set; } = new List<list>();
    }

    /// <summary>List przewozowy zamówienia; Msg i Odebrano wypełnia wysyłka odpowiedzią sklepu.</summary>
    public class list
    {
        public string Dok_Id { get; set; }
        public long OrderId { get; set; }
        public string OrderShopNumber { get; set; }
        public string GUID { get; set; }
        /// <summary>Id dokumentu ERP.</summary>
        public string Dokument { get; set; }
        public string ERPNumber { get; set; }
        /// <summary>Data nadania (tekst daty).</summary>
        public string Data { get; set; }
        /// <summary>Numer listu przewozowego.</summary>
        public string Numer { get; set; }
        public string Spedytor { get; set; }
        /// <summary>Identyfikator przewoźnika w sklepie.</summary>
        public string OuterID { get; set; }
        /// <summary>Stan zamówienia do ustawienia w sklepie po nadaniu.</summary>
        public int Status { get; set; }
        /// <summary>Separator pól dodatkowych zamówienia w sklepie.</summary>
        public string Separator { get; set; }
        public bool Odebrano { get; set; }
        public string Msg { get; set; } = string.Empty;
    }
}
