/*
 * Sends product photos to the shop. Wczytaj first lets GetParametr fill in the marker field and
 * photo query. It then takes the product ids assigned to the current setting in the program
 * database, runs the photo query once per product, and merges the results into one table. Wyslij
 * posts each photo row to the "zdjecia" endpoint with an MD5 of its bytes, and also with the bytes
 * as Base64 when the webservice type calls for it.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.Obrazki;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Tylko zdjęcia produktów z ERP do sklepu: dla produktów przypisanych do ustawienia (tabela produkty bazy programu)
    /// zdjęcia z zapytania QueryZdjecia ({0} id produktu, {1} pole znacznika Znacznik), wysyłane do webserwisu sklepu.
    /// </summary>
    public class s_zdjecia : EksportDoSklepu
    {
        public FTP uFTP { get; set; }
        public Obrazki uObrazki { get; set; }
        public Licencja uLicencja { get; set; }
        /// <summary>Nazwa programu przekazywana jako źródło zdjęcia.</summary>
        public string App { get; set; } = string.Empty;
        /// <summary>Pole ERP, którym produkt jest oznaczony do sklepu.</summary>
        public string Znacznik { get; set; } = string.Empty;
        public string QueryZdjecia { get; set; } = string.Empty;

        public s_zdjecia(string connStr, string connStrEmo) : base("Zdjęcia do sklepu")
        {
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        /// <summary>Uzupełnia znacznik produktów i zapytanie zdjęć z ustawień programu, gdy nie zostały podane.</summary>
        public void GetParametr()
        {
            // Znacznik is looked up only when it is empty and uProdukty is set. Otherwise an empty
            // Znacznik goes into the query as is.
            if (string.IsNullOrEmpty(Znacznik) && uProdukty != null)
                Znacznik = lormeVan.Get.Fabryka.GetProdukt(IdProgramu).getZnacznik(uProdukty.WyborZnacznika.ToString());
            if (string.IsNullOrEmpty(QueryZdjecia))
                QueryZdjecia = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "zdjecia");
        }

        protected override DataTable Wczytaj()
        {
            GetParametr();
            int[] produkty;
            using (var db = new ralrotro(ConnStrEmo))
            {
                // Rows without a product id are skipped. Distinct keeps a product assigned more
                // than once from being queried twice.
                produkty = db.produkty.Where(p => p.pro_Sklep == IdUstawienia && p.pro_ProduktId != null).Select(p => p.pro_ProduktId.Value).Distinct().ToArray();
            }
            // The first result becomes the base table and later ones are merged into it. Merge
            // updates rows with a matching primary key when the table has one, and otherwise
            // appends them. With no products, an empty table with no columns is returned.
            DataTable wynik = null;
            foreach (int produkt in produkty)
            {
                DataTable zdjecia = Zapytanie(string.Format(QueryZdjecia, produkt, Znacznik));
                if (wynik == null)
                    wynik = zdjecia;
                else
                    wynik.Merge(zdjecia);
            }
            return wynik ?? new DataTable();
        }

        protected override bool Wyslij(DataRow wiersz, Sklep sklep)
        {
            // A missing or non-binary image is treated as zero bytes, so the hash and size still
            // compute and the size is sent as "0".
            byte[] obraz = wiersz["zd_Zdjecie"] as byte[] ?? new byte[0];
            string md5;
            using (var hash = MD5.Create())
                md5 = BitConverter.ToString(hash.ComputeHash(obraz)).Replace("-", string.Empty).ToLowerInvariant();
            string nazwa = wiersz.Table.Columns.Contains("NazwaZdjecia") ? Convert.ToString(wiersz["NazwaZdjecia"]) : string.Empty;
            // Without a NazwaZdjecia column, or with an empty value, the name falls back to the
            // photo id plus ".jpg", so id 15 gives "15.jpg". The bytes go as Base64 only if
            // CheckBase64 accepts the webservice type; with no uWebserwis it receives null.
            var zdjecie = new HTTP.zdjecie
            {
                po_Produkt = Convert.ToString(wiersz["zd_IdTowar"]),
                po_KluczObcy = Convert.ToString(wiersz["zd_Id"]),
                po_Nazwa = string.IsNullOrEmpty(nazwa) ? wiersz["zd_Id"] + ".jpg" : nazwa,
                po_Size = obraz.Length.ToString(),
                po_Zrodlo = App,
                glowne = Convert.ToBoolean(wiersz["zd_Glowne"]),
                md5 = md5,
                md5byte = md5,
                base64 = MetodyPomocnicze.CheckBase64(uWebserwis?.typWebserwisu) ? Convert.ToBase64String(obraz) : string.Empty
            };
            if (sklep.Post("zdjecia", zdjecie))
                return true;
            // The error names the photo by its zd_Id and carries the shop's message.
            Blad(string.Format("Zdjęcie {0}: {1}", zdjecie.po_KluczObcy, sklep.ErrMsg));
            return false;
        }
    }
}
