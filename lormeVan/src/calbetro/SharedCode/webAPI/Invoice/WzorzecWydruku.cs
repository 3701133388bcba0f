/*
 * WzorzecWydruku is a print template entry with optional document type, template, currency,
 * country, country ISO code and payment. Nullable ints let any of these be left unset. AddDocument
 * records a created document's id, type and number, plus the order numbers and order ids it
 * covers. Both of its lists start empty.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Invoice
{
    public class WzorzecWydruku
    {
        public int? TypDokumentu { get; set; }
        public int? Wzorzec { get; set; }
        public string Waluta { get; set; }
        public int? Kraj { get; set; }
        public string KrajISO { get; set; }
        public int? Pay { get; set; }
    }

    public class AddDocument
    {
        public int Id { get; set; }

        public int TypDokumentu { get; set; }
        public string Number { get; set; } = string.Empty;
        public List<string> OrdersNumbers { get; set; } = new List<string>();

        public List<long> OrdersIDs { get; set; } = new List<long>();
    }
}
