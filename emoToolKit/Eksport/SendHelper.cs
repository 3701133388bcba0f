using System;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Proste zapytania do usług pośredniczących (np. łączenie konta Allegro): GET albo POST,
    /// odpowiedź JSON albo XML. Kod ostatniej odpowiedzi w LastStatusCode.
    /// </summary>
    public static class SendHelper
    {
        public static int LastStatusCode { get; private set; }

        public static string LastResponseBody { get; private set; }

        public static string ErrMsg { get; private set; } = string.Empty;

        /// <summary>
        /// post: POST z danymi data (JSON), inaczej GET. json: odpowiedź w JSON, inaczej w XML.
        /// Zwraca default(T), gdy odpowiedź nie ma kodu 2xx albo nie da się jej odczytać.
        /// </summary>
        public static T DoRequest<T>(string url, bool post, bool json, object data = null)
        {
            string body = SendHelperREST.Send(url, post ? SendHelperREST.TypeREST.Post : SendHelperREST.TypeREST.Get, data, null, null, false);
            LastStatusCode = SendHelperREST.LastStatusCode;
            LastResponseBody = body;
            ErrMsg = SendHelperREST.ErrMsg;
            if (LastStatusCode < 200 || LastStatusCode > 299 || string.IsNullOrWhiteSpace(body))
                return default(T);
            try
            {
                if (json)
                    return JsonConvert.DeserializeObject<T>(body);
                using (var reader = new StringReader(body))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (Exception ex)
            {
                ErrMsg = "Nieprawidłowa odpowiedź: " + ex.Message;
                return default(T);
            }
        }
    }
}
