/*
 * Request and response bodies for one offer price change. A new ChangePriceCommand already holds
 * an Input with an empty Buynowprice, so callers set only id, amount and currency. The response
 * reuses Input and adds Output with status and errors.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangePriceCommand
{
    /// <summary>Polecenie zmiany ceny oferty (PUT offers/{id}/change-price-commands/{uuid}).</summary>
    public class ChangePriceCommand
    {
        public string id { get; set; }
        public Input input { get; set; } = new Input();
    }

    public class Input
    {
        public Buynowprice buyNowPrice { get; set; } = new Buynowprice();
    }

    public class Buynowprice
    {
        public decimal amount { get; set; }
        public string currency { get; set; }
    }

    public class ChangePriceCommandResponse
    {
        public string id { get; set; }
        public Input input { get; set; }
        public Output output { get; set; }
    }

    public class Output
    {
        public string status { get; set; }
        /// <summary>
        /// Null when the reply has no errors key, so check it before looping over it.
        /// </summary>
        public Error[] errors { get; set; }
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
