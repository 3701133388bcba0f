/*
 * Performs one JSON REST call per DoRequest. It joins the base URL with the endpoint, opens a
 * fresh RESTHttpClient with the configured timeout and sends the request by verb. Any body is
 * serialized with Json.NET so that null string properties become empty strings, and the reply is
 * deserialized into T. Results and errors come back through the public properties rather than
 * exceptions. A thrown error sets ErrMsg, sets LastRequestResult to false and LastStatusCode to
 * 500, and returns default(T). Each call overwrites these properties, so read them straight after
 * the call they describe.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;
using System.Diagnostics;
using System.Net.Http;
using static lormeVan.Set.RESTHttpClient;

namespace lormeVan.Set
{
    class WebClient
    {
        public string ErrMsg { get; set; }
        public bool LastRequestResult { get; set; }
        public string LastRequestResponse { get; set; }
        public int LastStatusCode { get; set; }
        private string Url { get; set; }
        private string ConnStr = string.Empty;
        private string Endpoint = "/";
        private RESTHttpClient _client;
        private int TimeOut { get; set; }
        public string LastResponseBody { get; set; } = string.Empty;

        public WebClient(string connStr, string url, int timeOut = 60)
        {
            ConnStr = connStr;
            Url = url;
            TimeOut = timeOut;
        }

        public T DoRequest<T>(string endpoint, TypeREST type, object body = null, string contentType = "application/json")
        {
            DateTime dtRequest = DateTime.Now;
            Stopwatch stopWatch = Stopwatch.StartNew();
            // Joins Url, the fixed "/" and the endpoint with no normalisation: Url "X" and
            // endpoint "orders" give "X/orders", and an endpoint starting with "/" gives a double
            // slash.
            string url = GetUrl(endpoint);
            string responseRaw = string.Empty;
            try
            {
                // A new client is created and disposed for every request, so no headers carry over
                // between calls. After the block the field still refers to the disposed client.
                using (_client = new RESTHttpClient(null, null, TimeOut))
                {
                    // TypeREST.BINARY has no case. It sends nothing, leaves responseRaw empty,
                    // still marks the request successful and ends in default(T).
                    switch (type)
                    {
                        case TypeREST.GET:
                            responseRaw = _client.Get(url);
                            break;
                        case TypeREST.DELETE:
                            responseRaw = _client.Delete(url);
                            break;
                        case TypeREST.POST:
                            // Post catches its own exceptions and returns null, so a failed POST
                            // never reaches the catch below. LastRequestResult becomes true,
                            // LastStatusCode is 0 from the fresh client, and the null response
                            // yields default(T).
                            responseRaw = _client.Post(url, (JsonConvert.SerializeObject(body, Formatting.None, new JsonSerializerSettings { ContractResolver = new NullToEmptyStringResolver() })), contentType);
                            break;
                        case TypeREST.PUT:
                            responseRaw = _client.Put(url, (JsonConvert.SerializeObject(body, Formatting.None, new JsonSerializerSettings { ContractResolver = new NullToEmptyStringResolver() })), contentType);
                            break;
                        case TypeREST.PATCH:
                            responseRaw = _client.Patch(url, (JsonConvert.SerializeObject(body, Formatting.None, new JsonSerializerSettings { ContractResolver = new NullToEmptyStringResolver() })), contentType);
                            break;
                    }
                    // Copied after any verb, so an HTTP error status such as 404 still leaves
                    // LastRequestResult true; only LastStatusCode tells success from failure.
                    LastStatusCode = _client.LastStatusCode;
                    LastResponseBody = _client.LastResponseBody;
                    LastRequestResponse = responseRaw;
                    LastRequestResult = true;
                    ErrMsg = string.Empty;
                }
                stopWatch.Stop();
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd: " + e.Message;
                LastRequestResult = false;
                LastStatusCode = 500;
                LastResponseBody = string.Empty;
                return default(T);
            }
            // A blank body, for example from a 204 response, returns default(T) without trying to
            // deserialize.
            if (string.IsNullOrWhiteSpace(responseRaw))
                return default(T);
            else
                return DeserializeResponse<T>(responseRaw);
        }

        private string GetUrl(string invoke = "")
        {
            return Url + Endpoint + invoke;
        }

        /// <summary>
        /// A parse or conversion failure sets ErrMsg and returns default, but LastRequestResult
        /// stays true, so ErrMsg is the only sign of the failure.
        /// </summary>
        T DeserializeResponse<T>(string response)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception err)
            {
                try
                {
                    ErrMsg = "Błąd: " + err.Message;
                }
                catch
                {
                    ErrMsg = "Błąd deserializacji odpowiedzi: " + response;
                }
                return default;
            }

        }

        /// <summary>
        /// Used for Post, Put and Patch bodies. Each string property gets a wrapping value
        /// provider, so a null Name property is written as "Name":"" instead of "Name":null.
        /// </summary>
        public class NullToEmptyStringResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                // Only string properties are wrapped; numbers, nullable values and nested objects
                // keep their default provider and still serialize null as null.
                var property = base.CreateProperty(member, memberSerialization);

                // Sprawdzamy, czy właściwość jest typu string
                if (property.PropertyType == typeof(string))
                {
                    // Dodajemy custom serializer
                    property.ValueProvider = new NullToEmptyValueProvider(property.ValueProvider);
                }

                return property;
            }

            private class NullToEmptyValueProvider : IValueProvider
            {
                private readonly IValueProvider _innerProvider;

                public NullToEmptyValueProvider(IValueProvider innerProvider)
                {
                    _innerProvider = innerProvider;
                }

                public object GetValue(object target)
                {
                    // Zwracamy pustą stringa, jeśli wartość jest null
                    return _innerProvider.GetValue(target) ?? string.Empty;
                }

                public void SetValue(object target, object value)
                {
                    // Ustawienie wartości na pustą stringa, jeśli jest null
                    _innerProvider.SetValue(target, value ?? string.Empty);
                }
            }
        }
    }
}
