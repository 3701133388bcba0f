/*
 * Pairs a list of Produkty with a list of Wariant; both start as empty lists, and nothing here
 * links variants to their products.
 */
using System.Collections.Generic;
using bralaVik.web.ProduktyPomoc;

namespace emo.SharedCode.webAPI.Product
{
    public class Contener
    {
        public List<Produkty> Products
        {
            get;
            set;
        } = new List<Produkty>();


        public List<Wariant> Variants
        {
            get;
            set;
        } = new List<Wariant>();
    }
}
