/*
 * Wraps one HttpClient in blocking calls: each verb method starts the async request and waits on
 * .Result. It then records the response, Delete inline and the others through ProcessResponse.
 * Recording reads the whole body as bytes, decodes it as UTF-8 and stores the status code, headers
 * and body in the Last* properties. Those properties belong to the instance and are overwritten by
 * each call, so they describe only the latest request. Headers added through SetHeader stay on
 * every later request of the same instance. Dispose releases the underlying client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace lormeVan.Set
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net;
    using System.Net.Security;
    using System.Text;

    public class RESTHttpClient : IDisposable
    {
        private readonly HttpClient _client;
        private string _login;
        private string _password;
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();

        public int LastStatusCode { get; private set; }
        public string LastResponseHeader { get; private set; }
        public string LastResponseBody { get; private set; }
        public string LastRequestHeader { get; private set; }
        public string OrginalBody { get; private set; }
        public byte[] OrginalByte { get; private set; }

        public RESTHttpClient(string login = null, string password = null, int timeoutSeconds = 30)
        {
            _login = login;
            _password = password;

            // The callback accepts a server certificate only when the platform reports no SSL
            // policy errors, so an invalid certificate makes the request throw.
            var handler = new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None
            };

            // Credentials are attached only when both login and password are non-empty; if either
            // is missing, requests go out without them.
            if (!string.IsNullOrEmpty(login) && !string.IsNullOrEmpty(password))
            {
                handler.Credentials = new NetworkCredential(login, password);
            }

            _client = new HttpClient(handler)
            {
                Timeout = TimeSpan.FromSeconds(timeoutSeconds),
            }; ;
            _client.DefaultRequestHeaders.UserAgent.ParseAdd("RESTHttpClient/1.0");
        }

        /// <summary>
        /// Removing an existing header first means a second call with the same name replaces the
        /// value instead of adding another one.
        /// </summary>
        public void SetHeader(string name, string value)
        {
            _headers[name] = value;
            if (_client.DefaultRequestHeaders.Contains(name))
                _client.DefaultRequestHeaders.Remove(name);
            _client.DefaultRequestHeaders.Add(name, value);
        }

        public string Get(string url)
        {
            var response = _client.GetAsync(url).Result;
            return ProcessResponse(response, url);
        }
        /// <summary>
        /// Records status, headers and body as ProcessResponse does, but leaves LastRequestHeader
        /// holding the value from the previous call.
        /// </summary>
        public string Delete(string url)
        {
            var response = _client.DeleteAsync(url).Result;
            LastStatusCode = (int)response.StatusCode;
            LastResponseHeader = response.Headers.ToString();
            byte[] b = response.Content.ReadAsByteArrayAsync().Result;
            OrginalByte = b;
            OrginalBody = Encoding.UTF8.GetString(b);
            LastResponseBody = OrginalBody;
            return OrginalBody;
        }
        /// <summary>
        /// Only Post catches exceptions here. A timeout, a connection failure or a null body
        /// (StringContent throws on null) returns null and leaves the Last* properties unchanged,
        /// while Get, Put, Patch and Delete let the exception reach the caller.
        /// </summary>
        public string Post(string url, string body, string contentType = "application/json")
        {
            try
            {
                var content = new StringContent(body, Encoding.UTF8, contentType);
                var response = _client.PostAsync(url, content).Result;
                return ProcessResponse(response, url);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string Put(string url, string body, string contentType = "application/json")
        {
            var content = new StringContent(body, Encoding.UTF8, contentType);
            var response = _client.PutAsync(url, content).Result;
            return ProcessResponse(response, url);
        }

        public string Patch(string url, string body, string contentType = "application/json")
        {
            // PATCH is sent through SendAsync with an explicitly built HttpMethod.
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), url)
            {
                Content = new StringContent(body, Encoding.UTF8, contentType)
            };
            var response = _client.SendAsync(request).Result;
            return ProcessResponse(response, url);
        }

        private string ProcessResponse(HttpResponseMessage response, string url)
        {
            LastStatusCode = (int)response.StatusCode;
            LastResponseHeader = response.Headers.ToString();
            // Captures only the client's default headers, so content headers such as Content-Type
            // do not appear in LastRequestHeader.
            LastRequestHeader = string.Join("\n", _client.DefaultRequestHeaders);
            // The body is decoded as UTF-8 whatever charset the response declares; OrginalByte
            // keeps the raw bytes.
            byte[] b = response.Content.ReadAsByteArrayAsync().Result;
            OrginalByte = b;
            OrginalBody = Encoding.UTF8.GetString(b);
            LastResponseBody = OrginalBody;

            return OrginalBody;
        }

        public void Dispose()
        {
            _client?.Dispose();
        }

        public enum Type
        {
            XML,
            JSON,
            Binary
        }

        public enum TypeREST
        {
            GET,
            POST,
            PUT,
            DELETE,
            PATCH,
            BINARY
        }
    }
}
