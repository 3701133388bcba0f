/*
 * Declares a product reader that is configured through a settable connection string, Properties
 * and event log, and returns view-model lists built from a query string or from DaneAllegro input.
 */
using bralaVik.Helpers;
using System.Collections.Generic;

namespace lormeVan.Get.Produkty
{
    public interface IProdukty
    {
        string ErrMsg { get; set; }
        string ConnStr { get; set; }
        Properties Wlasciwosci { get; set; }
        List<ProductViewModel> Produkty(string Query);

        EventLogHelper evLog { get; set; }

        List<AllegroViewModel> Allegro(DaneAllegro dane);
        string getZnacznik(string typ);

        List<SetViewModel> Zestawy(DaneAllegro dane);

        List<CustomFieldValue> GetProductCustomFields(List<string> fieldSKUs, List<string> fieldShopIds);
    }
}
