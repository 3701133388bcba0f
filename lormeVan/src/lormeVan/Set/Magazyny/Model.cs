/*
 * Plain data carriers for the warehouse lookup. Warehouse describes a configured warehouse,
 * MagazynInput carries the item codes and the requested warehouse and company, and CheckMagazyn
 * returns the chosen warehouse, company and database name.
 */
using System.Collections.Generic;

namespace lormeVan.Set.Magazyny
{
    public class Warehouse
    {
        public string Nazwa { get; set; }
        public string Wykluczenia { get; set; }
        public int Magazyn { get; set; }
        public int Order { get; set; }
        public bool AlwaysMM { get; set; }
    }

    public class CheckMagazyn
    {
        public string NazwaBazy { get; set; }
        public int Magazyn { get; set; }
        public int Firma { get; set; }
    }

    public class MagazynInput
    {
        public string SKU { get; set; }
        public string EAN { get; set; }
        public int Magazyn { get; set; }
        public int Firma { get; set; }
        public List<int> Selected { get; set; }
    }
}
