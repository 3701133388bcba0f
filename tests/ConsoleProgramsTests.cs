using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The nexo stand-in keeps its databases as files in the folder NEXO_BAZY names: every run of the tests starts
    /// with a fresh, empty one, so that what one run laid or saved is not read by the next.</summary>
    internal static class BazyNexo
    {
        internal static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nexo");

        /// <summary>The console programs' example inputs and databases, copied beside the tests.</summary>
        internal static readonly string Przyklady = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "przyklady");

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Ustaw()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Environment.SetEnvironmentVariable("NEXO_BAZY", Folder);
        }
    }

    /// <summary>The two console programs, run in-process through their Main on the nexo stand-in.</summary>
    public class ConsoleProgramsTests
    {
        private static void Uruchom(string program, params string[] args)
        {
            Assembly.Load(program).EntryPoint.Invoke(null, new object[] { args });
        }

        /// <summary>Lays an example nexo database (a file beside the program's example input) into the stand-in's folder.</summary>
        private static void PolozBaze(string plik)
        {
            Directory.CreateDirectory(BazyNexo.Folder);
            File.Copy(Path.Combine(BazyNexo.Przyklady, plik), Path.Combine(BazyNexo.Folder, plik), true);
        }

        [Fact]
        public void CalbetroNexo_WritesInvoiceNumberAndKeptLines_AndRefusesUnknownTaxId()
        {
            PolozBaze("nexo_b2b@localhost.json");
            string b2b = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl", "subiekt2sklep", "B2B");
            Directory.CreateDirectory(b2b);
            string id1 = Guid.NewGuid().ToString(), id2 = Guid.NewGuid().ToString();
            var dokument = JObject.Parse(File.ReadAllText(Path.Combine(BazyNexo.Przyklady, "input-1.json")));
            dokument["Lines"][0]["Qty"] = 15;
            File.WriteAllText(Path.Combine(b2b, "input-" + id1 + ".json"), dokument.ToString());
            dokument["TaxID"] = "9999999999";
            File.WriteAllText(Path.Combine(b2b, "input-" + id2 + ".json"), dokument.ToString());

            foreach (var id in new[] { id1, id2 })
                Uruchom("calbetro.NEXO", "-sqlNT=False", "-sqlServer=localhost", "-sqlSchema=nexo_b2b", "-sqlUser=sa", "-sqlPwd=x", "-AppUser=Szef", "-AppPwd=haslo", "-ID=" + id, "-typeDoc=1");

            var ok = JObject.Parse(File.ReadAllText(Path.Combine(b2b, "output-" + id1 + ".json")));
            Assert.True((bool)ok["Result"], (string)ok["Msg"]);
            Assert.Equal("FS 1/" + DateTime.Now.Year, (string)ok["Msg"]);
            Assert.Equal(1, (long)ok["ShopId"]);
            // The unknown SKU is dropped and the quantity capped at the stock available.
            Assert.Equal(new[] { "KUBEK-01" }, ok["Lines"].Select(l => (string)l["SKU"]));
            Assert.Equal(10M, (decimal)ok["Lines"][0]["Qty"]);

            var zly = JObject.Parse(File.ReadAllText(Path.Combine(b2b, "output-" + id2 + ".json")));
            Assert.False((bool)zly["Result"]);
            Assert.Contains("9999999999", (string)zly["Msg"]);
            Assert.Empty(zly["Lines"]);
            foreach (var id in new[] { id1, id2 })
                foreach (var plik in new[] { "input-", "output-" })
                    File.Delete(Path.Combine(b2b, plik + id + ".json"));
        }

        [Fact]
        public void EmoNexoDocuments_WritesInvoiceNumbers_RetailThroughReceipt_AndRefusesLineWithoutSymbol()
        {
            PolozBaze("nexo_faktury@localhost.json");
            string logi = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "lormeVan Serwer", "emo.Nexo.Documents", "Logs");
            Directory.CreateDirectory(logi);
            string plik = Guid.NewGuid() + ".json";
            // The program joins the folder and the file name with a backslash, as on Windows.
            string sciezka = logi + "\\" + plik;
            File.Copy(Path.Combine(BazyNexo.Przyklady, "faktury.json"), sciezka);

            Uruchom("emo.Nexo.Documents", "-Server=localhost", "-DatabaseName=nexo_faktury", "-UserName=sa", "-Password=x", "-AppUserName=Szef", "-AppPassword=haslo",
                "-IsWindowsAuthentication=false", "-inputFilePath=" + plik, "-TypeDoc=FV");

            var wyniki = JArray.Parse(File.ReadAllText(sciezka));
            Assert.Equal(3, wyniki.Count);
            Assert.True((bool)wyniki[0]["Result"], (string)wyniki[0]["Msg"]);
            Assert.Equal("FS 1/" + DateTime.Now.Year, (string)wyniki[0]["Msg"]);
            // A retail sale without a tax id: a receipt first, then the retail invoice for a person known by first and last name.
            Assert.True((bool)wyniki[1]["Result"], (string)wyniki[1]["Msg"]);
            Assert.Equal("FD 1/" + DateTime.Now.Year, (string)wyniki[1]["Msg"]);
            Assert.False((bool)wyniki[2]["Result"]);
            Assert.StartsWith("Produkt nie może mieć pustego symbolu!", (string)wyniki[2]["Msg"]);
            File.Delete(sciezka);
        }

        [Fact]
        public void EmoNexoDocuments_ADocumentThatThrowsIsReportedAfterTheEarlierResults()
        {
            // The example database under its own name, so that the other run's invoices are not numbered on from here.
            Directory.CreateDirectory(BazyNexo.Folder);
            File.Copy(Path.Combine(BazyNexo.Przyklady, "nexo_faktury@localhost.json"), Path.Combine(BazyNexo.Folder, "nexo_faktury_bledy@localhost.json"), true);
            string logi = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "lormeVan Serwer", "emo.Nexo.Documents", "Logs");
            Directory.CreateDirectory(logi);
            string plik = Guid.NewGuid() + ".json";
            string sciezka = logi + "\\" + plik;
            var dokumenty = JArray.Parse(File.ReadAllText(Path.Combine(BazyNexo.Przyklady, "faktury.json")));
            // The second invoice comes without its customer, which the invoice procedure reads before its own error handling.
            var bezKlienta = (JObject)dokumenty[0].DeepClone();
            bezKlienta["InvoiceId"] = 104;
            bezKlienta.Remove("Customer");
            File.WriteAllText(sciezka, new JArray(dokumenty[0], bezKlienta).ToString());

            Uruchom("emo.Nexo.Documents", "-Server=localhost", "-DatabaseName=nexo_faktury_bledy", "-UserName=sa", "-Password=x", "-AppUserName=Szef", "-AppPassword=haslo",
                "-IsWindowsAuthentication=false", "-inputFilePath=" + plik, "-TypeDoc=FV");

            var wyniki = JArray.Parse(File.ReadAllText(sciezka));
            Assert.Equal(2, wyniki.Count);
            Assert.True((bool)wyniki[0]["Result"], (string)wyniki[0]["Msg"]);
            Assert.Equal("FS 1/" + DateTime.Now.Year, (string)wyniki[0]["Msg"]);
            Assert.False((bool)wyniki[1]["Result"]);
            Assert.StartsWith("ERR: ", (string)wyniki[1]["Msg"]);
            File.Delete(sciezka);
        }

        [Fact]
        public void CalbetroNexo_GrossInvoiceTakesTheGrossPriceOfTheMatchingPriceListEntry()
        {
            // The example database under its own name, its product with an entry of price list 7 (net 10, gross 12.30).
            var baza = JObject.Parse(File.ReadAllText(Path.Combine(BazyNexo.Przyklady, "nexo_b2b@localhost.json")));
            var kubek = baza["Encje"].First(e => (string)e["Symbol"] == "KUBEK-01");
            ((JArray)kubek["PozycjeCennika"]).Add(JObject.Parse("{ '$type': 'InsERT.Moria.ModelDanych.PozycjaCennika, InsERT', 'Id': 1, 'CenaNetto': 10.0, 'CenaBrutto': 12.30, "
                + "'Cennik': { '$type': 'InsERT.Moria.ModelDanych.Cennik, InsERT', 'Id': 7 } }"));
            Directory.CreateDirectory(BazyNexo.Folder);
            File.WriteAllText(Path.Combine(BazyNexo.Folder, "nexo_b2b_brutto@localhost.json"), baza.ToString());
            string b2b = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl", "subiekt2sklep", "B2B");
            Directory.CreateDirectory(b2b);
            string id = Guid.NewGuid().ToString();
            var dokument = JObject.Parse(File.ReadAllText(Path.Combine(BazyNexo.Przyklady, "input-1.json")));
            dokument["CenyNetto"] = false;
            dokument["Lines"][0]["Cennik"] = 7;
            File.WriteAllText(Path.Combine(b2b, "input-" + id + ".json"), dokument.ToString());

            Uruchom("calbetro.NEXO", "-sqlNT=False", "-sqlServer=localhost", "-sqlSchema=nexo_b2b_brutto", "-sqlUser=sa", "-sqlPwd=x", "-AppUser=Szef", "-AppPwd=haslo", "-ID=" + id, "-typeDoc=1");

            var ok = JObject.Parse(File.ReadAllText(Path.Combine(b2b, "output-" + id + ".json")));
            Assert.True((bool)ok["Result"], (string)ok["Msg"]);
            Assert.Equal(12.30M, (decimal)ok["Lines"][0]["PurchasePrice"]);
            File.Delete(Path.Combine(b2b, "input-" + id + ".json"));
            File.Delete(Path.Combine(b2b, "output-" + id + ".json"));
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks the method the runtime calls when the test assembly is loaded (the attribute .NET Framework lacks).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
