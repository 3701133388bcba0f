/*
 * Loads the cached shop dictionary rows for one settings id from the database and turns them into
 * DictionaryShop objects, giving back an empty list when anything fails.
 */
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Produkt;
using subiekt2sklep.model;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        public static List<DictionaryShop> CacheFromERP(int IdUstawienia)
        {
            List<DictionaryShop> retVal = new List<DictionaryShop>();

            try
            {
                using (var db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD), 10))
                {
                    // ToList runs the query while the context is still open; a deferred query
                    // would fail once the using block disposes it. IsUpdated starts false on every
                    // entry, and Typ is cast straight from the stored value.
                    retVal = db.CacheShops.Where(w => w.Settings == IdUstawienia).Select(s => new DictionaryShop
                    {
                        Id = s.ShopId,
                        Name = s.Name,
                        AdditionalInformation = s.AdditionalInformation,
                        ParentId = s.ParentId,
                        ParentSKU = s.ParentSKU,
                        SKU = s.SKU,
                        Typ = (emoToolKit.Eksport.Interface.Produkt.TypDictionary)s.Typ,
                        IsUpdated = false,
                        Updated = s.Updated,
                        Json = s.Json,
                    }).ToList();
                }
            }
            catch
            {
                // Any exception ends here, so callers get the same empty list for a failed read as
                // for a settings id with no rows.
                retVal = new List<DictionaryShop>();
            }
            return retVal;
        }
    }
}
