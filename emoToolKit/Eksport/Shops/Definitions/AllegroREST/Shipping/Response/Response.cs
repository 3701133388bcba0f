/*
 * Shapes for two-step parcel creation: NewParcel returns the command id, and CheckNewParcel
 * reports that command's status, any errors and the resulting shipment id.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Response
{
    /// <summary>Odpowiedź na polecenie utworzenia przesyłki.</summary>
    public class NewParcel
    {
        public string commandId { get; set; }
    }

    /// <summary>Stan polecenia utworzenia przesyłki (GET shipment-management/shipments/create-commands/{id}).</summary>
    public class CheckNewParcel
    {
        public string commandId { get; set; }
        public string status { get; set; }
        /// <summary>
        /// May hold several Error entries, each with its own code, path and messages.
        /// </summary>
        public Error[] errors { get; set; }
        public string shipmentId { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
        public string details { get; set; }
        public string path { get; set; }
        public string userMessage { get; set; }
    }
}
