using System.Collections.Generic;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.Eksport
{
    /// <summary>Produkty powiązane i akcesoria produktów w sklepie.</summary>
    public class powiazane : Silnik
    {
        /// <summary>Powiązanie produktu Master z produktem Slave (MasterId, SlaveId: ich id w sklepie).</summary>
        public class Powiazanie
        {
            public int Id { get; set; }
            public string Master { get; set; }
            public string Slave { get; set; }
            public bool Akcesoria { get; set; }
            public long? MasterId { get; set; }
            public long? SlaveId { get; set; }
            public string EAN { get; set; }
        }

        public powiazane(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, null)
        {
        }

        /// <summary>Wysyła powiązania produktów; false przy błędzie (opis w ErrMsg).</summary>
        public bool Wyslij(List<Powiazanie> lista)
        {
            return Wykonaj("produkty/powiazane", SendHelperREST.TypeREST.Post, new { Powiazania = lista });
        }
    }
}
