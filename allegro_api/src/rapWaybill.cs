/*
 * Carries one waybill result as five auto-properties. Their DisplayName attributes supply the
 * captions shown wherever these objects are displayed by property metadata. The class only holds
 * data and does no processing.
 */
using allegro_api;

using System.Data.SqlClient;


using System.Xml.Serialization;
using Telerik.WinControls;
using allegro_api.obiekty.Allegro;

namespace allegro_api.obiekty.Allegro
{
    public class RapWayBill
    {
        [System.ComponentModel.DisplayName("Numer allegro")]
        public string GUID { get; set; }
        [System.ComponentModel.DisplayName("Numer listu")]
        public string Waybill { get; set; }

        [System.ComponentModel.DisplayName("Zamówienie ERP")]
        public string NumberERP { get; set; }
        [System.ComponentModel.DisplayName("Komunikat")]
        public string ErrMsg { get; set; }

        [System.ComponentModel.DisplayName("Błąd")]
        public bool IsError { get; set; }
    }
}
