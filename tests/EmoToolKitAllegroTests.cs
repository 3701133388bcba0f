/*
 * Tests the Allegro REST client, the shop price and automatic-action helpers and the A2C data
 * model, each without a live service or database. The client tests point the client's BaseUrl at a
 * LocalServer, which answers each incoming request with the next canned status and body and
 * records what it received. The tests then compare those recorded requests with the client's
 * results, status and error text. The client is built over a settings object whose token fields
 * the test fills, so whether a request goes out depends on the token's expiry and on the addresses
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using emoToolKit.AutomaticAction;
using emoToolKit.Data.A2C;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Shops;
using emoToolKit.ExtensionMethods;
using Xunit;
using static Tests.TestHelpers;
using CheckoutForms = emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms;

namespace Tests
{
    public class EmoToolKitAllegroTests
    {
        /// <summary>Serwer HTTP na 127.0.0.1 odpowiadający kolejno podanymi treściami; zapamiętuje zapytania.</summary>
        private sealed class LocalServer : IDisposable
        {
            /// <summary>
            /// Listens on the single prefix chosen in the constructor.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Filled on the background thread and read by the test after the call returns, hence
            /// the lock around each Add.
            /// </summary>
            public readonly List<(string Method, string Url, string Accept, string Auth, string Body)> Requests = new List<(string, string, string, string, string)>();
            public string BaseUrl { get; }

            /// <summary>
            /// Serves exactly responses.Length requests in order: with two responses, the first
            /// request gets the first answer, the second gets the second, and a third request would
            /// get no answer.
            /// </summary>
            public LocalServer(params (int Status, string Body)[] responses)
            {
                // The base URL ends with a slash, so the recorded PathAndQuery always starts with
                // "/" whatever form of path the client joined.
                int port = new Random().Next(20000, 40000);
                BaseUrl = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(BaseUrl);
                listener.Start();
                // GetContext blocks until a request arrives, so the loop runs off the test thread
                // while the client call is in progress.
                Task.Run(() =>
                {
                    foreach (var response in responses)
                    {
                        var ctx = listener.GetContext();
                        // The request body is read before the response is written, so the test can
                        // compare the exact JSON the client sent.
                        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        lock (Requests)
                            Requests.Add((ctx.Request.HttpMethod, ctx.Request.Url.PathAndQuery, ctx.Request.Headers["Accept"], ctx.Request.Headers["Authorization"], body));
                        byte[] bytes = Encoding.UTF8.GetBytes(response.Body);
                        ctx.Response.StatusCode = response.Status;
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Closing the response sends it and completes the client's call.
                        ctx.Response.Close();
                    }
                });
            }

            /// <summary>
            /// Closing the listener also ends a GetContext still waiting in the background loop
            /// when fewer requests came than responses were given.
            /// </summary>
            public void Dispose()
            {
                listener.Close();
            }
        }

        // the settings class reads the database in its only constructor: the test sets the token fields itself
        private static bralaVik.Rejestry.Helpers.Allegro Settings(string token, DateTime expires)
        {
            var settings = Ustawienia<bralaVik.Rejestry.Helpers.Allegro>();
            settings.RESTAccessToken = token;
            settings.RESTAccessTokenExpires = expires;
            return settings;
        }

        private static AllegroREST Client(string baseUrl)
        {
            // A token that expires five hours ahead lets each request go out at once with "Bearer
            // token-1"; the expired case is checked separately below.
            var settings = Settings("token-1", DateTime.Now.AddHours(5));
            // Setting BaseUrl after construction replaces the default address the constructor
            // picks.
            return new AllegroREST(null, settings, 1, "key", "client", "secret", "http://127.0.0.1/redirect") { BaseUrl = baseUrl };
        }

        [Fact]
        public void DoRequest_SendsAuthorizedJsonAndReadsAnswer()
        {
            using (var server = new LocalServer((200, "{\"checkoutForms\":[{\"id\":\"29738e61\",\"status\":\"READY_FOR_PROCESSING\",\"lineItems\":[{\"offer\":{\"id\":\"7712345\",\"name\":\"Kubek\"},\"quantity\":2,\"price\":{\"amount\":\"12.50\",\"currency\":\"PLN\"}}]}],\"count\":1,\"totalCount\":1}")))
            {
                var client = Client(server.BaseUrl);
                // The Accept header asserted below is the beta media type here and the public one
                // in the error test, so it follows from the call's arguments.
                var forms = client.DoRequest<CheckoutForms.CheckoutForms>(1, "/order/checkout-forms?status=READY", SendHelperREST.TypeREST.GET, false, true);

                Assert.Equal(200, client.LastStatusCode);
                Assert.Equal("GET", server.Requests[0].Method);
                Assert.Equal("/order/checkout-forms?status=READY", server.Requests[0].Url);
                Assert.Equal("Bearer token-1", server.Requests[0].Auth);
                Assert.Equal("application/vnd.allegro.beta.v1+json", server.Requests[0].Accept);
                var line = forms.checkoutForms.Single().lineItems.Single();
                // The JSON holds the offer id and the amount as strings; the form type reads them
                // as a long and a decimal.
                Assert.Equal(7712345L, line.offer.id);
                Assert.Equal(12.50m, line.price.amount);
            }
        }

        [Fact]
        public void DoRequest_ErrorAnswerGivesNullAndAllegroMessage()
        {
            using (var server = new LocalServer((422, "{\"errors\":[{\"code\":\"VALIDATION\",\"message\":\"bad\",\"userMessage\":\"Brak ceny\"}]}")))
            {
                var client = Client(server.BaseUrl);
                // A POST with an anonymous object: the body is expected as compact JSON with the
                // property name unchanged.
                var result = client.DoRequest<CheckoutForms.Checkoutform>(1, "sale/product-offers", SendHelperREST.TypeREST.Post, new { name = "Kubek" });

                // On a 422 the result is null, ErrMsg carries Allegro's userMessage and the whole
                // raw body stays in SendHelperREST.LastResponseBody.
                Assert.Null(result);
                Assert.Equal(422, client.LastStatusCode);
                Assert.Contains("Brak ceny", client.ErrMsg);
                Assert.Contains("VALIDATION", SendHelperREST.LastResponseBody);
                Assert.Equal("{\"name\":\"Kubek\"}", server.Requests[0].Body);
                Assert.Equal("application/vnd.allegro.public.v1+json", server.Requests[0].Accept);
            }
        }

        [Fact]
        public void DoListRequest_PagesUntilTotalCount()
        {
            using (var server = new LocalServer(
                (200, "{\"checkoutForms\":[{\"id\":\"a\"},{\"id\":\"b\"}],\"totalCount\":3}"),
                (200, "{\"checkoutForms\":[{\"id\":\"c\"}],\"totalCount\":3}")))
            {
                var client = Client(server.BaseUrl);
                // With limit 2 and totalCount 3, offset 0 returns a and b, offset 2 returns c, and
                // paging stops at 3 items; a third request would hang, since the server holds only
                // two answers. The extra query parameters come before offset and limit.
                var all = client.DoListRequest<CheckoutForms.CheckoutForms, CheckoutForms.Checkoutform>(1, "order/checkout-forms", "checkoutForms", SendHelperREST.TypeREST.GET, new Dictionary<string, string> { { "status", "READY" } }, false, 2);

                Assert.Equal(new[] { "a", "b", "c" }, all.Select(a => a.id));
                Assert.Equal("/order/checkout-forms?status=READY&offset=0&limit=2", server.Requests[0].Url);
                Assert.Equal("/order/checkout-forms?status=READY&offset=2&limit=2", server.Requests[1].Url);
            }
        }

        // With no RESTUrl/RESTAuthUrl settings the client takes Allegro's public addresses, the sandbox ones with RESTSandbox.
        [Fact]
        public void Client_WithEmptySettingsUsesAllegrosAddresses()
        {
            var settings = Settings("token-1", DateTime.Now.AddHours(5));
            var production = new AllegroREST(null, settings, 1, "key", "client", "secret", "redirect");
            // Empty RESTUrl and RESTAuthUrl settings give the production addresses; RESTSandbox
            // switches both to the sandbox hosts.
            Assert.Equal("https://api.allegro.pl", production.BaseUrl);
            Assert.Equal("https://allegro.pl/auth/oauth", production.AuthUrl);

            settings.RESTSandbox = true;
            var sandbox = new AllegroREST(null, settings, 1, "key", "client", "secret", "redirect");
            Assert.Equal("https://api.allegro.pl.allegrosandbox.pl", sandbox.BaseUrl);
            Assert.Equal("https://allegro.pl.allegrosandbox.pl/auth/oauth", sandbox.AuthUrl);
        }

        [Fact]
        public void Client_WithoutAddressOrValidTokenRefusesWithoutCallingOut()
        {
            // With no BaseUrl the request returns null and ErrMsg names the missing RESTUrl
            // setting, before any connection is attempted.
            var noAddress = Client(null);
            Assert.Null(noAddress.DoRequest<string>(1, "sale/offers"));
            Assert.Contains("RESTUrl", noAddress.ErrMsg);

            var settings = Settings("old", DateTime.Now.AddHours(-1));
            settings.RESTRefreshToken = "r";
            // The token expired an hour ago and a refresh token exists, but with AuthUrl null the
            // refresh cannot run, so CheckAutorize is false and ErrMsg names RESTAuthUrl; port 1
            // is never contacted.
            var expired = new AllegroREST(null, settings, 1, "key", "client", "secret", "redirect") { BaseUrl = "http://127.0.0.1:1/", AuthUrl = null };
            Assert.False(expired.CheckAutorize(1, DateTime.Now));
            Assert.Contains("RESTAuthUrl", expired.ErrMsg);
        }

        [Fact]
        public void GetSellerId_ReadsUserNameFromToken()
        {
            // Builds a base64url token payload: padding stripped, '+' to '-', '/' to '_'. The
            // token "h.<payload>.s" has three dot-separated parts and user_name, a string, is read
            // as the long 4455667.
            string payload = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"user_name\":\"4455667\",\"exp\":1}")).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            Assert.Equal(4455667L, AllegroREST.GetSellerId("h." + payload + ".s"));
            // A token without dots yields 0, not an exception.
            Assert.Equal(0L, AllegroREST.GetSellerId("bez-kropek"));
        }

        [Fact]
        public void A2CModel_BuildsOnSqlServerProvider()
        {
            var builder = new DbModelBuilder();
            // Registers the entity type of every DbSet<> property on A2CModel.
            foreach (var set in typeof(A2CModel).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                builder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
            // Building against the SqlClient provider manifest "2008" checks the mapping for that
            // provider without a database connection.
            var model = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            Assert.NotNull(model.Compile());
        }

        [Fact]
        public void GetPriceBrutto_UsesCategoryMarginRangeVatAndEnding()
        {
            // Both category entries belong to category 7; the price 40 falls in the 0–50 range, so
            // its margin of 10 applies rather than the 5 of the entry that starts at 50. The shop
            // entry with 0–0 covers any price for shop 1.
            var input = new ProductExtensions.input
            {
                kategoria = 7,
                sklep = 1,
                vat = 23m,
                grosik = true,
                xKategorieMarze = new List<kategorie_Marza> { new kategorie_Marza { km_Kategoria = 7, km_Od = 0, km_Do = 50, km_Marza = 10 }, new kategorie_Marza { km_Kategoria = 7, km_Od = 50, km_Do = 0, km_Marza = 5 } },
                xMarze = new List<marza> { new marza { mar_Sklep = 1, mar_Od = 0, mar_Do = 0, mar_Marza = 50 } }
            };
            // 40 * 1.10 = 44 netto, 54.12 brutto -> końcówka ,99
            Assert.Equal(54.99m, 40m.GetPriceBrutto(input));
            // inna kategoria: marża sklepu 50% -> 60 netto, 73.80 brutto -> 73.99
            input.kategoria = 8;
            Assert.Equal(73.99m, 40m.GetPriceBrutto(input));
            // A fixed price is returned as given, with neither margin, VAT nor the ,99 ending
            // applied.
            input.ustalona = 19.90m;
            Assert.Equal(19.90m, 40m.GetPriceBrutto(input));
        }

        [Fact]
        public void AutomatProcess_AppliesActionOnlyWhenEventConditionMatches()
        {
            // The event matches an order whose PlatnoscTekst is "Pobranie"; the second action
            // gives FlagaWejscie as the text "3", which the order receives as the number 3.
            var rule = new Automat.ToDo
            {
                Id = 5,
                Description = "Pobranie: uwaga",
                EventControl = new List<Control> { new Control { Field = "PlatnoscTekst", PropValue = "Pobranie" } },
                ActionControl = new List<Control> { new Control { Field = "Uwaga", PropValue = "Sprawdź kwotę" }, new Control { Field = "FlagaWejscie", PropValue = "3" } }
            };
            var cod = new bralaVik.web.dok { PlatnoscTekst = "Pobranie", Uwaga = string.Empty };
            var prepaid = new bralaVik.web.dok { PlatnoscTekst = "Przelew", Uwaga = string.Empty };

            Automat.ShopOrderProcess(new List<Automat.ToDo> { rule }, new List<bralaVik.web.dok> { cod, prepaid }, null, false);

            Assert.Equal("Sprawdź kwotę", cod.Uwaga);
            Assert.Equal(3, cod.FlagaWejscie);
            // The order records the Description of each rule applied to it.
            Assert.Equal(new[] { "Pobranie: uwaga" }, cod.AutomatActions);
            Assert.True(cod.IsAutomatAction);
            Assert.Equal(string.Empty, prepaid.Uwaga);
            Assert.False(prepaid.IsAutomatAction);
        }

        // The invoice path's rule: the fields the screen offers for the invoice event and the delivery and payment actions,
        // with the stored values; they are the fields of the invoice's shop order, and the payment also the invoice's own,
        // which the invoice export reads first.
        [Fact]
        public void AutomatInvoicesProcess_ChangesTheInvoicesOrderWhenItsConditionMatches()
        {
            // The controls are taken from Automat.Childrens by ControlName, so the rule uses the
            // same fields the screen offers; Single fails the test if a name is missing or
            // repeated.
            var rule = new Automat.ToDo
            {
                Id = 7,
                EventControl = new List<Control> { Automat.Childrens.Single(c => c.ControlName == "ddlPlatnosc") },
                ActionControl = new List<Control> { Automat.Childrens.Single(c => c.ControlName == "ddlDostawaNowa"), Automat.Childrens.Single(c => c.ControlName == "ddlPlatnoscNowa") }
            };
            rule.EventControl[0].PropValue = "Pobranie";
            rule.ActionControl[0].PropValue = "Kurier";
            rule.ActionControl[1].PropValue = "Przelew";
            // Only this invoice carries its own payment, which is the value the rule must change,
            // while the delivery is changed on its shop order.
            var cod = new emoToolKit.Eksport.Interface.Documents.Invoice { payment = "Pobranie", OrderEmo = new bralaVik.web.dok { PlatnoscTekst = "Pobranie", Dok_DostawaTekst = "Poczta" } };
            var prepaid = new emoToolKit.Eksport.Interface.Documents.Invoice { OrderEmo = new bralaVik.web.dok { PlatnoscTekst = "Przelew", Dok_DostawaTekst = "Poczta" } };

            Automat.ShopInvoicesProcess(new List<Automat.ToDo> { rule }, new List<emoToolKit.Eksport.Interface.Documents.Invoice> { cod, prepaid }, null, false);

            Assert.Equal("Kurier", cod.OrderEmo.Dok_DostawaTekst);
            Assert.Equal("Przelew", cod.payment);
            Assert.True(cod.OrderEmo.IsAutomatAction);
            // The prepaid invoice's order does not match the event, so its delivery stays
            // "Poczta".
            Assert.Equal("Poczta", prepaid.OrderEmo.Dok_DostawaTekst);
        }
    }
}
