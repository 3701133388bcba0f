using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using emoToolKit.Eksport;
using emoToolKit.objekty;
using Xunit;
using static Tests.TestHelpers;

namespace Tests
{
    public class EmoToolKitCoreTests
    {
        // Products and Allegro offers send the barcode only when it is a valid GTIN: length,
        // digits only and the check digit (weights 3/1 from the right).
        [Fact]
        public void EanAcceptsOnlyValidGtin()
        {
            Assert.True(ean.IsValidEan("5901234123457"));
            Assert.True(ean.IsValidEan("96385074"));
            Assert.False(ean.IsValidEan("5901234123458"));
            Assert.False(ean.IsValidEan("59012341234X7"));
            Assert.False(ean.IsValidEan("123456"));
            Assert.False(ean.IsValidEan(null));
        }

        // Menu permissions, category keys and batch markers are stored under HashString keys, so the
        // same text must always give the same key.
        [Fact]
        public void HashStringIsStableMd5Hex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", emoToolKit.objekty.AB.plik.HashString("abc"));
            Assert.Equal(emoToolKit.objekty.AB.plik.HashString("Menu"), emoToolKit.objekty.AB.plik.HashString("Menu"));
        }

        // The REST helper sends the method, headers, Basic credentials and JSON body, reads the JSON
        // answer, and keeps status and body of an error answer for the caller.
        [Fact]
        public async Task SendHelperRestBuildsRequestAndKeepsErrorAnswer()
        {
            string prefix = "http://127.0.0.1:" + WolnyPort() + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                string seenMethod = null, seenKey = null, seenAuth = null, seenBody = null;
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    seenMethod = ctx.Request.HttpMethod;
                    seenKey = ctx.Request.Headers["X-Key"];
                    seenAuth = ctx.Request.Headers["Authorization"];
                    using (var r = new StreamReader(ctx.Request.InputStream))
                        seenBody = r.ReadToEnd();
                    Reply(ctx, 200, "{\"Id\":7,\"Name\":\"ok\"}");

                    ctx = listener.GetContext();
                    Reply(ctx, 422, "{\"errors\":[\"bad\"]}");
                });

                var answer = SendHelperREST.DoRequest<Answer>(prefix + "items", SendHelperREST.TypeREST.Patch, new { Name = "x" },
                    new Dictionary<string, string> { { "X-Key", "k1" } }, new NetworkCredential("u", "p"));
                Assert.Equal(7, answer.Id);
                Assert.Equal(200, SendHelperREST.LastStatusCode);

                var failed = SendHelperREST.DoRequest<Answer>(prefix + "items", SendHelperREST.TypeREST.GET);
                await server;
                Assert.Null(failed);
                Assert.Equal(422, SendHelperREST.LastStatusCode);
                Assert.Contains("bad", SendHelperREST.LastResponseBody);

                Assert.Equal("PATCH", seenMethod);
                Assert.Equal("k1", seenKey);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("u:p")), seenAuth);
                Assert.Equal("{\"Name\":\"x\"}", seenBody);
            }

            // Nobody listens any more: no status, an error text, no exception.
            Assert.Null(SendHelperREST.DoRequest<Answer>(prefix + "items", SendHelperREST.TypeREST.Get));
            Assert.Equal(0, SendHelperREST.LastStatusCode);
            Assert.False(string.IsNullOrEmpty(SendHelperREST.ErrMsg));
        }

        // The vendor's licence service is not here and no setting points at it: every licence check
        // refuses (throws), no stored date is produced, and the version query gives nothing.
        [Fact]
        public void LicenceClientRefusesWithoutItsService()
        {
            var lic = new licencje { User = "u", Pwd = "p" };
            Assert.Throws<licencje.LicencjaException>(() => lic.Pobierz(2));
            Assert.Equal(DateTime.MinValue, lic.Date);
            Assert.Throws<licencje.LicencjaException>(() => licencje.GetDate(2, null));
            Assert.Equal(string.Empty, licencje.GetVersion(2, null));
            Assert.True(licencje.SetError(new API.Request.Error { Software = 2 }).Error);
            lic.GetWebserwis2(2, 10);
            Assert.Empty(lic.SQL);
        }

        // Status notifications fill the template fields into subject, text, HTML and SMS.
        [Fact]
        public void MessageMakeFillsTemplateFields()
        {
            var m = new emoToolKit.ERP.baza.Message
            {
                Subject = "Zamówienie [NrSklep]",
                Komunikat = "Dokument [NrSubiekt], paczka [NrPaczki]",
                HTML = "<b>[NrFaktura]</b>",
                msgSMS = "[NrSklep]/[Spedytor]",
                zmNrSklep = "S-1",
                zmNrSubiekt = "ZK 1/2024",
                zmNrFaktura = "FS 5",
                zmNrPaczki = "P9",
                zmSpedytor = "DPD"
            };
            m.Make();
            Assert.Equal("Zamówienie S-1", m.Subject);
            Assert.Equal("Dokument ZK 1/2024, paczka P9", m.Komunikat);
            Assert.Equal("<b>FS 5</b>", m.HTML);
            Assert.Equal("S-1/DPD", m.msgSMS);
        }

        // Invoices imported from files: the first row names the columns, quoted fields may hold the
        // separator.
        [Fact]
        public void ReportHelperReadsCsvRowsByHeader()
        {
            string file = Path.GetTempFileName() + ".csv";
            File.WriteAllText(file, "number;buyer;total\nFV/1;\"Kowalski; Jan\";12.50\n\nFV/2;Nowak;3\n", Encoding.UTF8);
            try
            {
                var rows = emoToolKit.objekty.Excel.ReportHelper.ImportData(file);
                Assert.Equal(2, rows.Count);
                Assert.Equal("Kowalski; Jan", rows[0].RecordValue.Find(r => r.name == "buyer").Value);
                Assert.Equal("3", rows[1].RecordValue.Find(r => r.name == "total").Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Allegro offer descriptions: template fields and {fotoN} are filled from the product, and an
        // image without a photo is left out.
        [Fact]
        public void NowyOpisFillsTemplateAndDropsMissingPhotos()
        {
            string template = "{\"sections\":[{\"items\":[{\"type\":\"TEXT\",\"content\":\"<h1>{nazwa}</h1>\"},{\"type\":\"IMAGE\",\"url\":\"{foto1}\"}]},{\"items\":[{\"type\":\"IMAGE\",\"url\":\"{foto3}\"}]}]}";
            var d = emoToolKit.objekty.Allegro.NowyOpis.PrzetworzNowyStruktura(template, "Kubek", "opis", "", "", new List<string> { "http://img/1.jpg" });
            Assert.Single(d.sections);
            Assert.Equal("<h1>Kubek</h1>", d.sections[0].items[0].content);
            Assert.Equal("http://img/1.jpg", d.sections[0].items[1].url);
        }

        public class Answer
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        private static void Reply(HttpListenerContext ctx, int status, string body)
        {
            byte[] b = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
    }
}
