using System;
using System.Data.SqlClient;
using subiekt_api.kontr;

namespace erp_api.wapro.kontrahenci
{
    /// <summary>
    /// Writes a customer row (KONTRAHENT) in the caller's connection and transaction. The id is
    /// set by the caller (sys.IdentityKh). The address is written afterwards by adres, on the same
    /// row. WybierzAkcje picks the columns the database version has.
    /// </summary>
    public class kontrahent : Kontrahent
    {
        SqlConnection conn;
        SqlTransaction trans;
        decimal wersja;

        /// <summary>
        /// Verified EU VAT number of the customer with id ID: country ISO code and number.
        /// </summary>
        public class VIES
        {
            public int ID { get; set; }
            public string ISO { get; set; }
            public string TAXID { get; set; }
        }

        public decimal Kh_IdFirmy { get; set; }
        public string Kh_PelnaNazwa { get; set; } = string.Empty;
        public string Kh_Nip { get; set; } = string.Empty;
        public bool Kh_PlatnikVat { get; set; }
        /// <summary>
        /// Country symbol (two letters) or a country name looked up in KRAJE.
        /// </summary>
        public string Kh_Kraj { get; set; } = string.Empty;
        /// <summary>
        /// Kept for the callers; the mapped KONTRAHENT columns have no place for it.
        /// </summary>
        public bool WysylajPowiadomieniaKSEFEmail { get; set; }

        public kontrahent(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Dodaj (Dodawanie) inserts, Zmien (EdycjaPelna) updates; Usun does nothing and returns
        /// true. From 21.8202 the login, currency and company phone are written too, from
        /// 16.7714 the excise columns that are NOT NULL there.
        /// </summary>
        public bool WybierzAkcje(decimal wersja, TrybPracy trybPracy)
        {
            this.wersja = wersja;
            switch (trybPracy)
            {
                case TrybPracy.Dodaj: return Dodaj();
                case TrybPracy.Zmien: return Zmien();
                default: return true;
            }
        }

        private string SymbolKraju()
        {
            if (string.IsNullOrEmpty(Kh_Kraj)) return null;
            if (Kh_Kraj.Length == 2) return Kh_Kraj;
            string symbol = sys.SymbolKraju(Kh_Kraj, conn, trans);
            return symbol == string.Empty ? "PL" : symbol;
        }

        public override bool Dodaj()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Over-long texts are cut to the column instead of failing the insert.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string kolumny = "ID_KONTRAHENTA, ID_FIRMY, ID_GRUPY, NAZWA, NAZWA_PELNA, ODBIORCA, DOSTAWCA, NIP, PLATNIK_VAT, SYM_KRAJU, ADRES_EMAIL, FORMA_PLATNOSCI, " +
                        "POLE1, POLE2, POLE3, POLE4, POLE5, POLE6, POLE7, POLE8, POLE9, POLE10";
                    string wartosci = "{0}, {1}, {2}, {3}, {4}, 1, 0, {5}, {6}, {7}, {8}, (Select TOP 1 NAZWA from dbo.FORMA_PLATNOSCI Where ID_FORMY = {9}), " +
                        "{10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}";
                    if (wersja >= 16.7714M)
                    {
                        kolumny += ", NR_AKCYZOWY, AKCYZA_ZWOLNIONY";
                        wartosci += ", '', 0";
                    }
                    if (wersja >= 21.8202M)
                    {
                        kolumny += ", LOGIN_ALLEGRO, DOM_SYM_WAL, TELEFON_FIRMOWY";
                        wartosci += ", {20}, {21}, {22}";
                    }
                    db.ExecuteCommand("INSERT INTO dbo.KONTRAHENT (" + kolumny + ") VALUES (" + wartosci + ")",
                        (decimal)Kh_Id, Kh_IdFirmy, Kh_IdGrupa > 0 ? (object)Kh_IdGrupa : null, Kh_Symbol, Kh_PelnaNazwa,
                        Kh_Nip, Kh_PlatnikVat ? 1 : 0, SymbolKraju(), Kh_EMail, Kh_IdFormaP,
                        Kh_Pole1, Kh_Pole2, Kh_Pole3, Kh_Pole4, Kh_Pole5, Kh_Pole6, Kh_Pole7, Kh_Pole8, Kh_Pole9, Kh_Pole10,
                        LoginAllegro ?? string.Empty, string.IsNullOrEmpty(Waluta) ? null : Waluta, Kh_Telefon);
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                ok = false;
                errMsg = exc.Message;
            }
            return ok;
        }

        /// <summary>
        /// Overwrites the names, tax number, e-mail and (from 21.8202) the login of customer
        /// Kh_Id; an empty value leaves its column as it is. Fails when the customer is missing.
        /// </summary>
        public override bool Zmien()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string sql = "Update dbo.KONTRAHENT set NAZWA = case when {1} = '' then NAZWA else {1} end, NAZWA_PELNA = case when {2} = '' then NAZWA_PELNA else {2} end, " +
                        "NIP = case when {3} = '' then NIP else {3} end, PLATNIK_VAT = {4}, ADRES_EMAIL = case when {5} = '' then ADRES_EMAIL else {5} end";
                    if (wersja >= 21.8202M)
                        sql += ", LOGIN_ALLEGRO = case when {6} = '' then LOGIN_ALLEGRO else {6} end";
                    int ile = db.ExecuteCommand(sql + " Where ID_KONTRAHENTA = {0}", (decimal)Kh_Id, Kh_Symbol ?? string.Empty, Kh_PelnaNazwa ?? string.Empty,
                        Kh_Nip ?? string.Empty, Kh_PlatnikVat ? 1 : 0, Kh_EMail ?? string.Empty, LoginAllegro ?? string.Empty);
                    if (ile == 0)
                    {
                        ok = false;
                        errMsg = string.Format("Brak kontrahenta o id {0}.", Kh_Id);
                    }
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                ok = false;
                errMsg = exc.Message;
            }
            return ok;
        }

        /// <summary>
        /// Marks the customer as an EU customer and stores the verified VAT number with its country
        /// prefix, e.g. "DE123456789".
        /// </summary>
        public bool ViesData(VIES vies, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    string nip = string.IsNullOrEmpty(vies.TAXID) ? string.Empty : (vies.ISO ?? string.Empty) + vies.TAXID;
                    db.ExecuteCommand("Update dbo.KONTRAHENT set KontrahentUE = 1, NIP = case when {1} = '' then NIP else {1} end Where ID_KONTRAHENTA = {0}", (decimal)vies.ID, nip);
                }
                return true;
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                return false;
            }
        }
    }
}
