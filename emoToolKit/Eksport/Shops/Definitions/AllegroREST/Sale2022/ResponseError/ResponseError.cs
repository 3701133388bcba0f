/*
 * Reads the errors array of a failed call. Each Error gives a code, the path of the failing field,
 * details and separate message and userMessage texts.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ResponseError
{
    /// <summary>Treść błędu zwracana przez API (pole errors).</summary>
    public class ResponseError
    {
        public Error[] errors { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string details { get; set; }
        public string message { get; set; }
        public string path { get; set; }
        public string userMessage { get; set; }
    }
}
