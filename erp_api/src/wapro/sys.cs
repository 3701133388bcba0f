using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro
{
    /// <summary>
    /// Lookups and new ids in the WAPRO database, the counterpart of subiekt_api.sys for Subiekt GT.
    /// Every method runs on the caller's connection and transaction. Lookups return -1 (or an
    /// empty string, or null) when nothing is found or the query fails. Column names taken from
    /// settings (_poCzymSzukac) are placed into the SQL text; values are always parameters.
    /// </summary>
    public class sys
    {
        /// <summary>
        /// One article with its free stock (stock minus reserved, never below 0) in a warehouse.
        /// </summary>
        public class TowarStan
        {
            public int ID { get; set; }
            public decimal Qty { get; set; }
        }

        /// <summary>
        /// Article id and catalogue index found by a barcode.
        /// </summary>
        public class SearchSKU
        {
            public int Id { get; set; }
            public string Symbol { get; set; }
        }

        private static object Skalar(string query, SqlConnection _conn, SqlTransaction _trans, params object[] wartosci)
        {
            using (SqlCommand cmd = new SqlCommand(query, _conn, _trans))
            {
                for (int i = 0; i < wartosci.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
                object wynik = cmd.ExecuteScalar();
                return wynik == DBNull.Value ? null : wynik;
            }
        }

        private static int SkalarInt(string query, SqlConnection _conn, SqlTransaction _trans, params object[] wartosci)
        {
            try
            {
                object wynik = Skalar(query, _conn, _trans, wartosci);
                return wynik == null ? -1 : Convert.ToInt32(wynik);
            }
            catch
            {
                return -1;
            }
        }

        #region Nowe identyfikatory
        /// <summary>
        /// Next id of a table: the highest id plus one, 1 for an empty table, -1 on error. The
        /// number is not reserved, so it holds only until the row is written in the same
        /// transaction.
        /// </summary>
        private static int NowyId(string _tabela, string _kolumna, SqlConnection _conn, SqlTransaction _trans)
        {
            return SkalarInt(string.Format("Select ISNULL(MAX({1}), 0) + 1 from dbo.{0}", _tabela, _kolumna), _conn, _trans);
        }

        public static int IdentityTw(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("ARTYKUL", "ID_ARTYKULU", _conn, _trans);
        }

        /// <summary>
        /// ID_ARTYKULU_PROD of a new article points at the article itself, so it is the same next
        /// ARTYKUL id that IdentityTw gives before the row is written.
        /// </summary>
        public static int IdentityTwProd(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("ARTYKUL", "ID_ARTYKULU", _conn, _trans);
        }

        public static int IdentityCena(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("CENA_ARTYKULU", "ID_CENA_ARTYKULU", _conn, _trans);
        }

        public static int IdentityZamPoz(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("POZYCJA_ZAMOWIENIA", "ID_POZYCJI_ZAMOWIENIA", _conn, _trans);
        }

        public static int IdentityKh(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("KONTRAHENT", "ID_KONTRAHENTA", _conn, _trans);
        }

        /// <summary>
        /// Contact persons are written to KONTAKT (see kontrahenci.pracownik).
        /// </summary>
        public static int IdentityPrac(SqlConnection _conn, SqlTransaction _trans)
        {
            return NowyId("KONTAKT", "ID_KONTAKTU", _conn, _trans);
        }
        #endregion

        #region Baza
        /// <summary>
        /// Database version of WAPRO Mag (WAPRODBSTATE.DBWER, e.g. 21.8202); 0 when it cannot be
        /// read, so the callers take their oldest branch.
        /// </summary>
        public static decimal ZnajdzWersje(SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select TOP 1 DBWER from dbo.WAPRODBSTATE Where PRGNAZWA like @p0 Order by DBWER desc", _conn, _trans, "%wapro mag%");
                return wynik == null ? 0 : Convert.ToDecimal(wynik);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// True when the table has the column; false when not or when the query fails.
        /// </summary>
        public static bool CheckColumn(WaproDataContext db, string kolumna, string tabela)
        {
            try
            {
                return db.ExecuteQuery<int>("Select COUNT(1) from INFORMATION_SCHEMA.COLUMNS Where TABLE_NAME = {0} and COLUMN_NAME = {1}", tabela, kolumna).First() > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Column of the active custom field captioned _nazwa in the group _grupa (Kontrahent,
        /// Zamowienie, Dokument_handlowy, Dokument_Magazynowy), in lower case as the callers
        /// compare it ("pole1" ... "pole10"); an empty string when there is none.
        /// </summary>
        public static string CheckCustomerField(string _nazwa, string _grupa, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select TOP 1 NAZWA_POLA_MAP from dbo.KLASYFIKATOR_POLE Where KOD_KLAS_GRUPY = @p1 and NAZWA_POLA = @p0 and CZY_AKTYWNE = 1", _conn, _trans, _nazwa, _grupa);
                return wynik == null ? string.Empty : wynik.ToString().Trim().ToLower();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region Kontrahenci
        /// <summary>
        /// Keeps digits only, so "+48 600-100-200" becomes "48600100200".
        /// </summary>
        public static string NormalizePhone(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            return new string(s.Where(char.IsDigit).ToArray());
        }

        private const string WarunekFirmy = " and (@p9 = 0 or ID_FIRMY = @p9)";
        private const string WarunekNIP = "replace(replace(NIP, '-', ''), ' ', '') = replace(replace(@p0, '-', ''), ' ', '')";

        private static object[] Wartosci(int _firmaId, params object[] wartosci)
        {
            object[] wynik = new object[10];
            Array.Copy(wartosci, wynik, wartosci.Length);
            for (int i = wartosci.Length; i < 9; i++)
                wynik[i] = string.Empty;
            wynik[9] = _firmaId;
            return wynik;
        }

        /// <summary>
        /// Customer whose tax number (dashes and spaces ignored) or short name equals _nip; with an
        /// e-mail given, its e-mail must match too. A firm id of 0 searches every firm.
        /// </summary>
        public static int ZnajdzKontrahenta(string _nip, string _email, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_nip)) return -1;
            return SkalarInt("Select TOP 1 ID_KONTRAHENTA from dbo.KONTRAHENT Where (" + WarunekNIP + " or NAZWA = @p0) and (@p1 = '' or ADRES_EMAIL = @p1)" + WarunekFirmy + " Order by ID_KONTRAHENTA",
                _conn, _trans, Wartosci(_firmaId, _nip, _email ?? string.Empty));
        }

        /// <summary>
        /// Number of customers with this tax number; 0 for an empty one.
        /// </summary>
        public static int ZnajdzKontrahentaCount(string _nip, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_nip)) return 0;
            return SkalarInt("Select COUNT(1) from dbo.KONTRAHENT Where " + WarunekNIP + WarunekFirmy, _conn, _trans, Wartosci(_firmaId, _nip));
        }

        /// <summary>
        /// Among customers sharing a tax number, the one whose short or full name is _nazwa.
        /// </summary>
        public static int ZnajdzKontrahentaNazwa(string _nip, string _nazwa, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_nip)) return -1;
            return SkalarInt("Select TOP 1 ID_KONTRAHENTA from dbo.KONTRAHENT Where " + WarunekNIP + " and (NAZWA = @p1 or NAZWA_PELNA = @p1)" + WarunekFirmy + " Order by ID_KONTRAHENTA",
                _conn, _trans, Wartosci(_firmaId, _nip, _nazwa ?? string.Empty));
        }

        /// <summary>
        /// Customer having a contact person with this phone or mobile number, digits compared only.
        /// </summary>
        public static int ZnajdzKontrahentaTelefon(string _telefon, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            string tel = NormalizePhone(_telefon);
            if (tel.Length == 0) return -1;
            return SkalarInt("Select TOP 1 k.ID_KONTRAHENTA from dbo.KONTAKT c Inner JOIN dbo.KONTRAHENT k on (k.ID_KONTRAHENTA = c.ID_KONTRAHENTA) Where " +
                "(replace(replace(replace(replace(c.TEL, ' ', ''), '-', ''), '+', ''), '/', '') = @p0 or replace(replace(replace(replace(c.TEL_KOM, ' ', ''), '-', ''), '+', ''), '/', '') = @p0)" +
                " and (@p9 = 0 or k.ID_FIRMY = @p9) Order by k.ID_KONTRAHENTA", _conn, _trans, Wartosci(_firmaId, tel));
        }

        public static int ZnajdzKontrahentaEmail(string _email, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_email)) return -1;
            return SkalarInt("Select TOP 1 ID_KONTRAHENTA from dbo.KONTRAHENT Where ADRES_EMAIL = @p0" + WarunekFirmy + " Order by ID_KONTRAHENTA", _conn, _trans, Wartosci(_firmaId, _email));
        }

        /// <summary>
        /// The customer's symbol is its short name (NAZWA).
        /// </summary>
        public static int ZnajdzKontrahentaSymbol(string _symbol, int _firmaId, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_symbol)) return -1;
            return SkalarInt("Select TOP 1 ID_KONTRAHENTA from dbo.KONTRAHENT Where NAZWA = @p0" + WarunekFirmy + " Order by ID_KONTRAHENTA", _conn, _trans, Wartosci(_firmaId, _symbol));
        }

        /// <summary>
        /// Type 1 is the main address, kept on the customer row itself, so the customer id comes
        /// back when the customer exists. Type 3 is a delivery place matched by street line and
        /// postcode, as kontrahenci.adres stores it.
        /// </summary>
        public static int znajdzAdres(int _kontrahent, int _typ, string _ulicaLokal, string _kodPocztowy, SqlConnection _conn, SqlTransaction _trans)
        {
            if (_typ == 1)
                return SkalarInt("Select TOP 1 ID_KONTRAHENTA from dbo.KONTRAHENT Where ID_KONTRAHENTA = @p0", _conn, _trans, _kontrahent);
            return SkalarInt("Select TOP 1 ID_MIEJSCA_DOSTAWY from dbo.MIEJSCE_DOSTAWY Where ID_KONTRAHENTA = @p0 and ULICA_LOKAL = @p1 and KOD_POCZTOWY = @p2 Order by ID_MIEJSCA_DOSTAWY",
                _conn, _trans, _kontrahent, _ulicaLokal ?? string.Empty, _kodPocztowy ?? string.Empty);
        }

        /// <summary>
        /// Country symbol for a country name; an empty string when unknown.
        /// </summary>
        public static string SymbolKraju(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select TOP 1 SYM_KRAJU from dbo.KRAJE Where NAZWA = @p0", _conn, _trans, _nazwa ?? string.Empty);
                return wynik == null ? string.Empty : wynik.ToString().Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region Dokumenty
        /// <summary>
        /// Id of the delivery form with this name; -1 when there is none.
        /// </summary>
        public static decimal SprawdzFormeDostawy(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            return SkalarInt("Select TOP 1 ID_FORMY_DOSTAWY from dbo.FORMA_DOSTAWY Where NAZWA = @p0 Order by ID_FORMY_DOSTAWY", _conn, _trans, _nazwa ?? string.Empty);
        }

        /// <summary>
        /// Warehouse id by name.
        /// </summary>
        public static int znajdzMagazyn(string _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            return SkalarInt("Select TOP 1 ID_MAGAZYNU from dbo.MAGAZYN Where NAZWA = @p0", _conn, _trans, _magazyn ?? string.Empty);
        }

        /// <summary>
        /// Warehouse name by id; an empty string when unknown.
        /// </summary>
        public static string znajdzMagazyn(int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select NAZWA from dbo.MAGAZYN Where ID_MAGAZYNU = @p0", _conn, _trans, _magazyn);
                return wynik == null ? string.Empty : wynik.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region VAT
        /// <summary>
        /// VAT code (numeric, e.g. 23) of the rate given in percent; -1 when no rate has a numeric
        /// code for it. Active rates come first.
        /// </summary>
        public static int znajdzVAT(decimal _stawka, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(_conn))
                {
                    db.Transaction = _trans;
                    foreach (string kod in db.STAWKA_VATs.Where(s => s.STAWKA == _stawka).OrderByDescending(s => s.AKTYWNY).Select(s => s.KOD_VAT).ToList())
                    {
                        int wynik;
                        if (int.TryParse(kod.Trim(), out wynik))
                            return wynik;
                    }
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Sales VAT rate of the article in percent (e.g. 23); -1 when unknown.
        /// </summary>
        public static decimal znajdzVATProduktu(int _produkt, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select TOP 1 s.STAWKA from dbo.ARTYKUL a Inner JOIN dbo.STAWKA_VAT s on (s.KOD_VAT = a.VAT_SPRZEDAZY) Where a.ID_ARTYKULU = @p0", _conn, _trans, _produkt);
                return wynik == null ? -1 : Convert.ToDecimal(wynik);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// VAT code by its code or name (zero rates, e.g. "zw", "np", "0"); empty when unknown.
        /// </summary>
        public static string znajdzKodVAT(string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            return KodVAT("Select TOP 1 KOD_VAT from dbo.STAWKA_VAT Where KOD_VAT = @p0 or NAZWA = @p0 Order by AKTYWNY desc", _conn, _trans, _symbol ?? string.Empty);
        }

        /// <summary>
        /// VAT code of the rate given in percent; empty when unknown.
        /// </summary>
        public static string znajdzKodVAT(decimal _stawka, SqlConnection _conn, SqlTransaction _trans)
        {
            return KodVAT("Select TOP 1 KOD_VAT from dbo.STAWKA_VAT Where STAWKA = @p0 Order by AKTYWNY desc", _conn, _trans, _stawka);
        }

        private static string KodVAT(string query, SqlConnection _conn, SqlTransaction _trans, object wartosc)
        {
            try
            {
                object wynik = Skalar(query, _conn, _trans, wartosc);
                return wynik == null ? string.Empty : wynik.ToString().Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region Towary
        private const string WolnyStan = "(ISNULL(STAN, 0) - ISNULL(ZAREZERWOWANO, 0))";

        /// <summary>
        /// Article in the warehouse whose chosen column equals the symbol. With
        /// _QtyGreaterThanZero the one with the most free stock wins, otherwise the oldest.
        /// </summary>
        public static int znajdzTowar(string _poCzymSzukac, string _symbol, int _magazyn, SqlConnection _conn, SqlTransaction _trans, bool _QtyGreaterThanZero)
        {
            return SkalarInt(string.Format("Select TOP 1 ID_ARTYKULU from dbo.ARTYKUL ARTYKUL Where {0} = @p0 and ID_MAGAZYNU = @p1 Order by {1}", _poCzymSzukac,
                _QtyGreaterThanZero ? WolnyStan + " desc, ID_ARTYKULU" : "ID_ARTYKULU"), _conn, _trans, _symbol ?? string.Empty, _magazyn);
        }

        /// <summary>
        /// Lookup by the fallback column from the settings.
        /// </summary>
        public static int znajdzTowarZapasowy(string _poCzymSzukac, string _symbol, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            return znajdzTowar(_poCzymSzukac, _symbol, _magazyn, _conn, _trans, false);
        }

        /// <summary>
        /// Every article in the warehouse with this catalogue index and its free stock.
        /// </summary>
        public static List<TowarStan> znajdzTowarMultiple(string _symbol, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            List<TowarStan> wynik = new List<TowarStan>();
            try
            {
                using (SqlCommand cmd = new SqlCommand("Select ID_ARTYKULU, case when " + WolnyStan + " > 0 then " + WolnyStan + " else 0 end from dbo.ARTYKUL Where INDEKS_KATALOGOWY = @p0 and ID_MAGAZYNU = @p1 Order by ID_ARTYKULU", _conn, _trans))
                {
                    cmd.Parameters.AddWithValue("@p0", _symbol ?? string.Empty);
                    cmd.Parameters.AddWithValue("@p1", _magazyn);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                            wynik.Add(new TowarStan { ID = Convert.ToInt32(dr[0]), Qty = Convert.ToDecimal(dr[1]) });
                    }
                }
            }
            catch
            {
            }
            return wynik;
        }

        /// <summary>
        /// A variant created from an order keeps its features as "Nazwa: Wartosc" text in
        /// WYROZNIK, and its symbol starts with the base symbol and separator. The features are
        /// compared without spaces, so "Kolor:Czerwony" finds "Kolor: Czerwony".
        /// </summary>
        public static int znajdzTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, string _cecha2, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            return SkalarInt(string.Format("Select TOP 1 ID_ARTYKULU from dbo.ARTYKUL ARTYKUL Where LEFT({0}, LEN(@p0)) = @p0 and ID_MAGAZYNU = @p1 " +
                "and replace(WYROZNIK, ' ', '') like '%' + replace(@p2, ' ', '') + '%' and replace(WYROZNIK, ' ', '') like '%' + replace(@p3, ' ', '') + '%' Order by ID_ARTYKULU", _poCzymSzukac),
                _conn, _trans, _symbol ?? string.Empty, _magazyn, _cecha ?? string.Empty, _cecha2 ?? string.Empty);
        }

        public static int znajdzTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            return znajdzTowarCecha(_poCzymSzukac, _symbol, _cecha, string.Empty, _magazyn, _conn, _trans);
        }

        private const string WarunekEAN = "from dbo.ARTYKUL a Where a.ID_MAGAZYNU = @p1 and (a.KOD_KRESKOWY = @p0 or exists (Select 1 from dbo.KOD_KRESKOWY k Where k.ID_ARTYKULU = a.ID_ARTYKULU and k.KOD_KRESKOWY = @p0)) Order by a.ID_ARTYKULU";

        /// <summary>
        /// Article in the warehouse with this main or additional barcode.
        /// </summary>
        public static int znajdzTowarEAN(string _EAN, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            if (string.IsNullOrWhiteSpace(_EAN)) return -1;
            return SkalarInt("Select TOP 1 a.ID_ARTYKULU " + WarunekEAN, _conn, _trans, _EAN, _magazyn);
        }

        /// <summary>
        /// As znajdzTowarEAN, with the catalogue index; null when nothing matches.
        /// </summary>
        public static SearchSKU SearchEAN(string _EAN, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            using (SqlCommand cmd = new SqlCommand("Select TOP 1 a.ID_ARTYKULU, a.INDEKS_KATALOGOWY " + WarunekEAN, _conn, _trans))
            {
                cmd.Parameters.AddWithValue("@p0", _EAN ?? string.Empty);
                cmd.Parameters.AddWithValue("@p1", _magazyn);
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (!dr.Read()) return null;
                    return new SearchSKU { Id = Convert.ToInt32(dr[0]), Symbol = dr[1].ToString() };
                }
            }
        }

        /// <summary>
        /// Kind of the article (RODZAJ, e.g. "towar", "zestaw"); an empty string when unknown. The
        /// article id is unique across warehouses, so the warehouse is not needed to find it.
        /// </summary>
        public static string znajdzRodzajTowaru(int _produkt, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                object wynik = Skalar("Select RODZAJ from dbo.ARTYKUL Where ID_ARTYKULU = @p0", _conn, _trans, _produkt);
                return wynik == null ? string.Empty : wynik.ToString().Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static bool ChangePurchasePrice(int _produkt, decimal _cenaNetto, decimal _cenaBrutto, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("Update dbo.ARTYKUL set CENA_ZAKUPU_NETTO = @p1, CENA_ZAKUPU_BRUTTO = @p2 Where ID_ARTYKULU = @p0", _conn, _trans))
                {
                    cmd.Parameters.AddWithValue("@p0", _produkt);
                    cmd.Parameters.AddWithValue("@p1", _cenaNetto);
                    cmd.Parameters.AddWithValue("@p2", _cenaBrutto);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Root of the firm's category tree in the warehouse (the branch with an empty code, see
        /// kategorie.kategoria); 0 when there is none.
        /// </summary>
        public static decimal GetKat(int _firmaId, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(_conn))
                {
                    db.Transaction = _trans;
                    return db.KATEGORIA_ARTYKULU_TREEs.Where(k => k.ID_FIRMY == _firmaId && k.ID_MAGAZYNU == _magazyn && (k.KOD_TREE == null || k.KOD_TREE == string.Empty))
                        .OrderBy(k => k.ID_KATEGORII_TREE).Select(k => k.ID_KATEGORII_TREE).FirstOrDefault();
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Id of the firm's unit with this abbreviation, general units before an article's own; 0
        /// when there is none.
        /// </summary>
        public static decimal znajdzJednostke(int _firmaId, string _jm, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(_conn))
                {
                    db.Transaction = _trans;
                    return db.JEDNOSTKAs.Where(j => j.ID_FIRMY == _firmaId && j.SKROT == _jm)
                        .OrderBy(j => j.ID_ARTYKULU == null ? 0 : 1).ThenBy(j => j.ID_JEDNOSTKI).Select(j => j.ID_JEDNOSTKI).FirstOrDefault();
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The article's unit named by one of its unit columns (_kolumna: ID_JEDNOSTKI,
        /// ID_JEDNOSTKI_ZAK or ID_JEDNOSTKI_SPRZ; "0" or empty mean the sales unit); null when the
        /// article or unit is missing.
        /// </summary>
        public static JEDNOSTKA znajdzDomyslnaJednostkeSprzedazy(int _firmaId, int _produkt, string _kolumna, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(_conn))
                {
                    db.Transaction = _trans;
                    ARTYKUL art = db.ARTYKULs.FirstOrDefault(a => a.ID_ARTYKULU == _produkt);
                    if (art == null) return null;
                    decimal? jednostka;
                    switch ((_kolumna ?? string.Empty).Trim().ToUpper())
                    {
                        case "ID_JEDNOSTKI": jednostka = art.ID_JEDNOSTKI; break;
                        case "ID_JEDNOSTKI_ZAK": jednostka = art.ID_JEDNOSTKI_ZAK; break;
                        default: jednostka = art.ID_JEDNOSTKI_SPRZ; break;
                    }
                    if (jednostka == null) return null;
                    return db.JEDNOSTKAs.FirstOrDefault(j => j.ID_JEDNOSTKI == jednostka.Value);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The article's base unit.
        /// </summary>
        public static JEDNOSTKA znajdzDomyslnaJednostkeSprzedazy(int _firmaId, int _produkt, SqlConnection _conn, SqlTransaction _trans)
        {
            return znajdzDomyslnaJednostkeSprzedazy(_firmaId, _produkt, "ID_JEDNOSTKI", _conn, _trans);
        }
        #endregion
    }
}
