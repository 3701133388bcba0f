/*
 * Builds a command to create a shipment. NewParcel wraps an Input that names the delivery method
 * and credentials, the sender and receiver, the packages and the label format. Every measurement
 * is a separate value and unit pair kept as strings, so numbers go out exactly as written.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request
{
    /// <summary>Polecenie utworzenia przesyłki (POST shipment-management/shipments/create-commands).</summary>
    public class NewParcel
    {
        /// <summary>
        /// Set by the caller, and it names this command in the request.
        /// </summary>
        public string commandId { get; set; }
        public Input input { get; set; }
    }

    public class Input
    {
        public string deliveryMethodId { get; set; }
        public string credentialsId { get; set; }
        public Sender sender { get; set; }
        public Receiver receiver { get; set; }
        /// <summary>
        /// An array, so one command can describe several packages.
        /// </summary>
        public Package[] packages { get; set; }
        public string referenceNumber { get; set; }
        /// <summary>
        /// A plain string passed on unchanged.
        /// </summary>
        public string labelFormat { get; set; }
    }

    public class Sender
    {
        public string name { get; set; }
        public string company { get; set; }
        public string street { get; set; }
        public string streetNumber { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string countryCode { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
    }

    public class Receiver
    {
        public string name { get; set; }
        public string company { get; set; }
        public string street { get; set; }
        public string streetNumber { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string countryCode { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// The only field Receiver has beyond the fields of Sender.
        /// </summary>
        public string point { get; set; }
    }

    public class Package
    {
        public string type { get; set; }
        /// <summary>
        /// Length, Width, Height and Weight are separate classes with the same value and unit
        /// fields, so one cannot be assigned to another.
        /// </summary>
        public Length length { get; set; }
        public Width width { get; set; }
        public Height height { get; set; }
        public Weight weight { get; set; }
        public string textOnLabel { get; set; }
    }

    public class Length
    {
        /// <summary>
        /// A string, so "12.5" goes out exactly as written and the decimal separator is whatever
        /// the caller used.
        /// </summary>
        public string value { get; set; }
        public string unit { get; set; }
    }

    public class Width
    {
        public string value { get; set; }
        public string unit { get; set; }
    }

    public class Height
    {
        public string value { get; set; }
        public string unit { get; set; }
    }

    public class Weight
    {
        /// <summary>
        /// Also a string, which keeps the unit separate from the number.
        /// </summary>
        public string value { get; set; }
        public string unit { get; set; }
    }
}
