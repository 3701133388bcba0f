/*
 * Pairs a Symbol string with an integer Id; Symbol has no default, so it starts null.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks;
namespace lormeVan.Set.Produkty
{
    public class SearchSKU
    {
        public string Symbol { get; set; }
        public int Id { get; set; }
    }
}
