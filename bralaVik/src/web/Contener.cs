/*
 * Gathers lists of ProduktyPomoc types into one object so products and their related data travel
 * together; every list stays null until it is assigned.
 */
using System.Collections.Generic;
using bralaVik.web;
using Newtonsoft.Json;

namespace bralaVik.web
{
    public class Contener
    {
        public List<ProduktyPomoc.Produkty> Products { get; set; }
        public List<ProduktyPomoc.Wersja> Versions { get; set; }
        /// <summary>
        /// Despite the property name, the items are ProduktyPomoc.Wariant.
        /// </summary>
        public List<ProduktyPomoc.Wariant> Warranty { get; set; }
        public List<ProduktyPomoc.Parametry> Parameters { get; set; }
        public List<ProduktyPomoc.Powiazane> Related { get; set; }
        public List<ProduktyPomoc.Images> Images { get; set; }
        public List<ProduktyPomoc.Bundle> Bundles { get; set; }
        public List<ProduktyPomoc.DictionaryShop> CacheObject { get; set; }
    }
}
