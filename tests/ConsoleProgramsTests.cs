using System;
using System.IO;
using System.Linq;
using System.Reflection;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The two console programs, run in-process through their Main on the nexo stand-in.</summary>
    public class ConsoleProgramsTests
    {
        private static void Uruchom(string program, params string[] args)
        {
            Assembly.Load(program).EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void CalbetroNexo_WritesInvoiceNumberAndKeptLines_AndRefusesUnknownTaxId()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_b2b");
            baza.DodajOperatora("Szef", "haslo");
            baza.Dodaj(new Waluta { Symbol = "PLN" });
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "FakturaVAT", Symbol = "FS" });
            baza.Dodaj(new StatusDokumentu { Klucz = "Sprzedaz_WydanoWykonano" });
            baza.Dodaj(new FormaPlatnosci { Nazwa = "Gotówka" });
            baza.Dodaj(new Podmiot { NazwaSkrocona = "Sklep", NIP = "1111111111", Firma = new Firma { Nazwa = "Sklep" } });
            var magazyn = baza.Dodaj(new Magazyn { Symbol = "MAG" });
            var kubek = new Asortyment { Symbol = "KUBEK-01", CenaEwidencyjna = 9M };
            kubek.StanyMagazynowe.Add(new StanMagazynowy { Magazyn = magazyn, IloscDostepna = 3 });
            baza.Dodaj(kubek);

            string b2b = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl", "subiekt2sklep", "B2B");
            Directory.CreateDirectory(b2b);
            string id1 = Guid.NewGuid().ToString(), id2 = Guid.NewGuid().ToString();
            string dokument = "{{\"Lines\":[{{\"SKU\":\"KUBEK-01\",\"Qty\":5,\"PurchasePrice\":12.5,\"OrderNumber\":\"ZAM/1\"}},{{\"SKU\":\"BRAK\",\"Qty\":1,\"OrderNumber\":\"ZAM/1\"}}],"
                + "\"OrderNumber\":\"ZAM/1\",\"ShopId\":7,\"NumerWewnetrzny\":\"ZAM/1/H\",\"Warehouse\":{0},\"CenyNetto\":true,\"SkutekMagazynowy\":1,\"TaxID\":\"{1}\",\"Waluta\":\"PLN\"}}";
            File.WriteAllText(Path.Combine(b2b, "input-" + id1 + ".json"), string.Format(dokument, magazyn.Id, "1111111111"));
            File.WriteAllText(Path.Combine(b2b, "input-" + id2 + ".json"), string.Format(dokument, magazyn.Id, "9999999999"));

            foreach (var id in new[] { id1, id2 })
                Uruchom("calbetro.NEXO", "-sqlNT=False", "-sqlServer=localhost", "-sqlSchema=nexo_b2b", "-sqlUser=sa", "-sqlPwd=x", "-AppUser=Szef", "-AppPwd=haslo", "-ID=" + id, "-typeDoc=1");

            var ok = JObject.Parse(File.ReadAllText(Path.Combine(b2b, "output-" + id1 + ".json")));
            Assert.True((bool)ok["Result"]);
            Assert.Equal("FS 1/" + DateTime.Now.Year, (string)ok["Msg"]);
            Assert.Equal(7, (long)ok["ShopId"]);
            // The unknown SKU is dropped and the quantity capped at the stock available.
            Assert.Equal(new[] { "KUBEK-01" }, ok["Lines"].Select(l => (string)l["SKU"]));
            Assert.Equal(3M, (decimal)ok["Lines"][0]["Qty"]);

            var zly = JObject.Parse(File.ReadAllText(Path.Combine(b2b, "output-" + id2 + ".json")));
            Assert.False((bool)zly["Result"]);
            Assert.Contains("9999999999", (string)zly["Msg"]);
            Assert.Empty(zly["Lines"]);
            foreach (var id in new[] { id1, id2 })
                foreach (var plik in new[] { "input-", "output-" })
                    File.Delete(Path.Combine(b2b, plik + id + ".json"));
        }

        [Fact]
        public void EmoNexoDocuments_WritesInvoiceNumbers_AndRefusesLineWithoutSymbol()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_faktury");
            baza.DodajOperatora("Szef", "haslo");
            baza.Dodaj(new Waluta { Symbol = "PLN" });
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "FakturaVAT", Symbol = "FS" });
            baza.Dodaj(new StatusDokumentu { Klucz = "Sprzedaz_WydanoWykonano" });
            baza.Dodaj(new FormaPlatnosci { Nazwa = "Przelew" });
            baza.Dodaj(new StawkaVat { Symbol = "23", Stawka = 23 });
            baza.Dodaj(new Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL" });
            var magazyn = baza.Dodaj(new Magazyn { Symbol = "MAG" });
            var kubek = new Asortyment { Symbol = "KUBEK-01", Nazwa = "Kubek" };
            kubek.StanyMagazynowe.Add(new StanMagazynowy { Magazyn = magazyn, IloscDostepna = 10 });
            baza.Dodaj(kubek);

            string logi = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "lormeVan Serwer", "emo.Nexo.Documents", "Logs");
            Directory.CreateDirectory(logi);
            string plik = Guid.NewGuid() + ".json";
            // The program joins the folder and the file name with a backslash, as on Windows.
            string sciezka = logi + "\\" + plik;
            string faktura = "{{\"InvoiceId\":{0},\"Numer\":\"ZAM/{0}\",\"Magazyn\":{1},\"Currency\":\"PLN\",\"Country\":\"PL\",\"Payment\":\"Przelew\",\"TAXID\":\"1111111111\","
                + "\"Customer\":{{\"CompanyName\":\"Sklep\",\"FullName\":\"Sklep\",\"TAXID\":\"1111111111\",\"City\":\"Warszawa\",\"Country\":\"PL\"}},"
                + "\"Lines\":[{{\"Name\":\"Kubek\",\"SKU\":\"{2}\",\"Qty\":2,\"VAT\":23,\"Net\":10,\"Gross\":12.3}}]}}";
            File.WriteAllText(sciezka, "[" + string.Format(faktura, 1, magazyn.Id, "KUBEK-01") + "," + string.Format(faktura, 2, magazyn.Id, "") + "]");

            Uruchom("emo.Nexo.Documents", "-Server=localhost", "-DatabaseName=nexo_faktury", "-UserName=sa", "-Password=x", "-AppUserName=Szef", "-AppPassword=haslo",
                "-IsWindowsAuthentication=false", "-inputFilePath=" + plik, "-TypeDoc=FV");

            var wyniki = JArray.Parse(File.ReadAllText(sciezka));
            Assert.Equal(2, wyniki.Count);
            Assert.True((bool)wyniki[0]["Result"], (string)wyniki[0]["Msg"]);
            Assert.Equal("FS 1/" + DateTime.Now.Year, (string)wyniki[0]["Msg"]);
            Assert.False((bool)wyniki[1]["Result"]);
            Assert.StartsWith("Produkt nie może mieć pustego symbolu!", (string)wyniki[1]["Msg"]);
            File.Delete(sciezka);
        }
    }
}
