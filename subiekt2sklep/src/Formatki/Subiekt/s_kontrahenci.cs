/*
 * Reads customers from the ERP query stored for the program under "kontrahenci", optionally
 * narrows them to the numbers in CheckNIP, and posts each remaining row to the shop's "klienci"
 * endpoint as a Klient. Wczytaj and Wyslij are the two overrides of EksportDoSklepu. NIP values on
 * both sides pass through Cyfry before they are compared, so spaces, dashes or a country prefix in
 * either value do not affect a match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using emoToolKit.Eksport.Interface.Klient;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Klienci z ERP do sklepu: kontrahenci oznaczeni do eksportu (zapytanie ERP "kontrahenci"), wysyłani do webserwisu
    /// sklepu. Gdy CheckNIP nie jest pusta, wysyłani są tylko kontrahenci o tych numerach NIP.
    /// </summary>
    public class s_kontrahenci : EksportDoSklepu
    {
        public List<string> CheckNIP { get; set; } = new List<string>();

        public s_kontrahenci(string connStr) : base("Klienci do sklepu")
        {
            ConnStr = connStr;
        }

        /// <summary>
        /// Keeps only the digit characters of the value's text. For example, "PL 123-456-78-90"
        /// becomes "1234567890", and null or DBNull gives an empty string.
        /// </summary>
        private static string Cyfry(object nip)
        {
            return new string(Convert.ToString(nip).Where(char.IsDigit).ToArray());
        }

        protected override DataTable Wczytaj()
        {
            DataTable tabela = Zapytanie(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "kontrahenci"));
            // Entries with no digits are dropped. A null CheckNIP, or one holding only blanks,
            // therefore behaves like an empty list, and no filtering is done.
            var nipy = (CheckNIP ?? new List<string>()).Select(Cyfry).Where(n => n.Length > 0).ToList();
            // Filtering also needs a NIP column. If the query returns none, every row is kept even
            // when numbers were given.
            if (nipy.Count > 0 && tabela.Columns.Contains("NIP"))
            {
                // Select() takes a snapshot array of the rows, so removing rows from the table
                // inside the loop does not disturb the enumeration.
                foreach (DataRow wiersz in tabela.Select().Where(w => !nipy.Contains(Cyfry(w["NIP"]))))
                    tabela.Rows.Remove(wiersz);
            }
            return tabela;
        }

        private static string Pole(DataRow wiersz, string kolumna)
        {
            return wiersz.Table.Columns.Contains(kolumna) && wiersz[kolumna] != DBNull.Value ? Convert.ToString(wiersz[kolumna]) : string.Empty;
        }

        protected override bool Wyslij(DataRow wiersz, Sklep sklep)
        {
            // Id must convert to an integer, or the conversion throws. Symbol is the same Id as
            // text. CzyFirma is true unless Detalista reads exactly "True", so a missing or null
            // column counts as a company.
            var klient = new Klient
            {
                Id = Convert.ToInt32(wiersz["Id"]),
                Symbol = Pole(wiersz, "Id"),
                Firma = Pole(wiersz, "Nazwa"),
                CzyFirma = Pole(wiersz, "Detalista") != bool.TrueString,
                Imie = Pole(wiersz, "Imie"),
                Nazwisko = Pole(wiersz, "Nazwisko"),
                NIP = Pole(wiersz, "NIP"),
                REGON = Pole(wiersz, "Regon"),
                Mail = Pole(wiersz, "Email"),
                Telefon = Pole(wiersz, "Telefon"),
                Eksport = true
            };
            if (sklep.Post("klienci", klient))
                return true;
            // The error names the company and carries the shop's message.
            Blad(string.Format("Klient {0}: {1}", klient.Firma, sklep.ErrMsg));
            return false;
        }
    }
}
