using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lormeVan.Get.Ustawienia
{
    public static class UstawieniaExtensions
    {
        /// <summary>
        /// The product fields of LadowanieDostepnoscProduktu as a list: SKU is the field, Name its name.
        /// </summary>
        public static List<Record> GetDostepne(this IUstawienia ustawienia)
        {
            using (DataTable dt = ustawienia.LadowanieDostepnoscProduktu())
            {
                return dt.Rows.Cast<DataRow>()
                    .Select(r => new Record { SKU = r["wartosc"].ToString(), Name = r["nazwa"].ToString() })
                    .ToList();
            }
        }
    }
}
