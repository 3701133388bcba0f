/*
 * Static helpers that look up or update rows in an accounting database: customers, products, VAT
 * rates, addresses, countries, warehouses, documents and stock. Each database method takes the
 * caller's open connection and transaction and sets the transaction on its command. That lets
 * lookups run inside a pending local transaction and see its uncommitted writes, which SqlClient
 * requires whenever the connection has one open. Most methods run one parameterized query and turn
 * a missing row or any exception into a sentinel (-1, empty string, zero, false, null or an empty
 * list), so callers must check the return value rather than catch. Private helpers (NormalizeVat,
 * HasCountryPrefix and the two NIP formatters) build the match variants that znajdzKontrahenta
 * sends to SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection.Emit;

namespace subiekt_api
{
    /// <summary>
    /// Has no fields, so calls share no state beyond the connection and transaction the caller
    /// passes in; methods can be called in any order.
    /// </summary>
    public class sys
    {
        /// <summary>
        /// Asks the stored procedure spIdentyfikator for an identifier for the named table and
        /// returns it, or -1 if the call fails for any reason.
        /// </summary>
        public static int Identity(string _tabela, SqlConnection _conn, SqlTransaction _trans)
        {
            int wynik = 0;
            try
            {
                // The command is built with the caller's transaction so the identifier is reserved
                // inside the same unit of work as the insert that will use it.
                SqlCommand cmd = new SqlCommand("spIdentyfikator", _conn) { Transaction = _trans, CommandType = CommandType.StoredProcedure, Parameters = { { "@nazwa", SqlDbType.NVarChar } } };
                cmd.Parameters["@nazwa"].Direction = ParameterDirection.Input;
                cmd.Parameters["@nazwa"].Value = _tabela;
                cmd.Parameters.Add("@liczba", SqlDbType.NVarChar);
                cmd.Parameters["@liczba"].Direction = ParameterDirection.Input;
                // @liczba is sent as the fixed value 1 on every call; the procedure receives
                // nothing else besides the table name.
                cmd.Parameters["@liczba"].Value = 1;
                cmd.Parameters.Add("@wynik", SqlDbType.Int);
                // InputOutput direction is needed so the procedure can overwrite the 0 sent in and
                // ExecuteNonQuery leaves the new value in the parameter.
                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;
                cmd.Parameters["@wynik"].Value = 0;
                cmd.ExecuteNonQuery();
                // The cast assumes the procedure set an int; a NULL output comes back as DBNull,
                // the cast throws and the catch turns it into -1.
                wynik = (int)cmd.Parameters["@wynik"].Value;

            }
            catch
            {
                // Any failure, including a missing procedure or a closed connection, reports -1,
                // so a valid identifier is always distinguishable from the error value.
                wynik = -1;
            }
            finally
            {
            }
            return wynik;
        }

        /// <summary>
        /// Returns the sales VAT rate id stored on the product (tw_IdVatSp), or -1 when the product
        /// does not exist or the query fails.
        /// </summary>
        public static int znajdzVATProduktu(int _produkt, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 tw_IdVatSp from tw__Towar Where tw_Id=@id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = _produkt;
                // ExecuteScalar returns null only when no row matches; the query then runs a
                // second time to read the value. A NULL tw_IdVatSp comes back as DBNull, fails the
                // int cast and ends in -1 through the catch.
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the numeric VAT percentage of a product by joining its sales VAT id to the rate
        /// dictionary; a missing product, a dangling VAT id or an error all give 0.
        /// </summary>
        public static decimal znajdzVATStawkaProduktu(int _produkt, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 vat_Stawka from tw__Towar Inner JOIN  sl_StawkaVAT on ( vat_Id= tw_IdVatSp) Where tw_Id=@id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = _produkt;
                // The inner join drops a product whose VAT id has no dictionary row, so that case
                // also reaches this null check and returns zero.
                if (cmd.ExecuteScalar() == null) return decimal.Zero;
                return (decimal)cmd.ExecuteScalar();

            }
            catch
            {
                return decimal.Zero;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds the id of a visible VAT rate with the given percentage, or -1; hidden rates
        /// (vat_CzyWidoczna not '1') are never returned.
        /// </summary>
        public static int znajdzVAT(decimal _stawka, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 vat_Id from sl_StawkaVAT Where vat_Stawka=@vat_Stawka and vat_CzyWidoczna='1'", _conn);
                cmd.Transaction = _trans;
                // Sent as Money so the comparison is numeric: a rate of 8 matches a stored 8.00
                // without any string formatting.
                cmd.Parameters.Add("@vat_Stawka", SqlDbType.Money).Value = _stawka;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds the id of a visible VAT rate by its symbol text, or -1; the match is an exact
        /// equality under the database collation.
        /// </summary>
        public static int znajdzVATSymbol(string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 vat_Id from sl_StawkaVAT Where vat_Symbol=@vat_Symbol and vat_CzyWidoczna='1'", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@vat_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }
        /// <summary>
        /// Returns the percentage for a VAT rate id. Unlike the other lookups it falls back to 23
        /// rather than a negative sentinel, so callers cannot tell a missing id from a real 23
        /// rate.
        /// </summary>
        public static decimal znajdzVATStawke(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            decimal result = 23;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("Select TOP 1 vat_Stawka from sl_StawkaVAT Where vat_Id=@vat_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@vat_Id", SqlDbType.Int).Value = _id;
                if (cmd.ExecuteScalar() == null) return result;
                // The value goes through ToString and TryParse with the current culture; if
                // parsing fails, TryParse sets result to 0, so 0 rather than 23 is returned in
                // that case.
                decimal.TryParse(cmd.ExecuteScalar().ToString(), out result);
                return result;

            }
            catch
            {
                return result;
            }
            finally
            {
                cmd = null;
            }
        }
        /// <summary>
        /// Finds a visible foreign VAT rate (vat_StawkaZagraniczna = '1') for a given country id
        /// and percentage, or -1.
        /// </summary>
        public static int znajdzVATStawkeZagranica(decimal stawka, int kraj, SqlConnection _conn, SqlTransaction _trans)
        {
            int result = -1;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("Select TOP 1 vat_Id from sl_StawkaVAT Where  vat_IdPanstwo =@country and vat_Stawka=@vat_Stawka and vat_StawkaZagraniczna='1' and vat_CzyWidoczna='1'", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@vat_Stawka", SqlDbType.Money).Value = stawka;
                cmd.Parameters.Add("@country", SqlDbType.Int).Value = kraj;
                if (cmd.ExecuteScalar() == null) return result;
                // TryParse sets result to 0 on failure, so an unparsable id yields 0 instead of
                // the -1 set above; with an int column this path always parses.
                int.TryParse(cmd.ExecuteScalar().ToString(), out result);
                return result;

            }
            catch
            {
                return result;
            }
            finally
            {
                cmd = null;
            }
        }
        /// <summary>
        /// Finds an active customer whose main address (type 1) has this NIP and whose customer
        /// record has exactly this e-mail. Blocked customers and the fixed all-asterisk symbol are
        /// skipped.
        /// </summary>
        public static int znajdzKontrahentaNIPEmail(string _nip, string _email, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // Dashes and spaces are stripped on both sides in SQL, so "123-456 78 90" typed by
                // a user matches "1234567890" stored; other separators are not removed.
                cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Inner JOIN dbo.adr__Ewid on (adr_IdObiektu =kh_Id and adr_TypAdresu=1) Where kh_Zablokowany='0' and kh_Symbol<>'********************' and replace(replace(adr_NIP, '-', ''), ' ', '')=replace(replace(@NIP,'-',''), ' ', '') and kh_Email=@Email", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@NIP", SqlDbType.NVarChar, 20).Value = _nip;
                cmd.Parameters.Add("@Email", SqlDbType.NVarChar, 255).Value = _email;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// A customer with this NIP whose main address bears the name as its short or full name;
        /// blocked customers and the one-off symbol are skipped. No match or an error gives -1.
        /// </summary>
        public static int znajdzKontrahentaNIPNazwa(string _nip, string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Inner JOIN dbo.adr__Ewid on (adr_IdObiektu =kh_Id and adr_TypAdresu=1) Where kh_Zablokowany='0' and kh_Symbol<>'********************' and replace(replace(adr_NIP, '-', ''), ' ', '')=replace(replace(@NIP,'-',''), ' ', '') and (adr_Nazwa=@Nazwa or adr_NazwaPelna=@Nazwa)", _conn, _trans))
                {
                    cmd.Parameters.Add("@NIP", SqlDbType.NVarChar, 20).Value = _nip;
                    cmd.Parameters.Add("@Nazwa", SqlDbType.NVarChar, 255).Value = _nazwa;
                    object scalar = cmd.ExecuteScalar();
                    // DBNull is checked as well as null, so a NULL id column cannot reach the int
                    // cast.
                    return scalar == null || scalar == DBNull.Value ? -1 : (int)scalar;
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Keeps only letters and digits and upper-cases them, so input spacing and punctuation do
        /// not matter. Example: " pl 123-456-78-90 " becomes "PL1234567890"; null or whitespace
        /// becomes "".
        /// </summary>
        private static string NormalizeVat(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            return new string(s.Trim()
                .Where(char.IsLetterOrDigit)
                .Select(char.ToUpperInvariant)
                .ToArray());
        }

        /// <summary>
        /// Treats the first two characters as a country code when both are letters, splitting the
        /// normalized value. "DE123456789" gives cc "DE" and rest "123456789"; "1234567890" returns
        /// false with cc null and rest equal to the input.
        /// </summary>
        private static bool HasCountryPrefix(string norm, out string cc, out string rest)
        {
            cc = null; rest = norm;
            if (norm.Length >= 2 && char.IsLetter(norm[0]) && char.IsLetter(norm[1]))
            {
                cc = norm.Substring(0, 2);
                rest = norm.Substring(2);
                return true;
            }
            return false;
        }

        // PL formatters for possible stored values
        private static string PolishNipDash(string digits10)
        {
            // Expects at least ten characters, otherwise Substring throws; "1234567890" becomes
            // "123-456-78-90". Callers only pass it the ten-digit value.
            return digits10.Substring(0, 3) + "-" + digits10.Substring(3, 3) + "-" + digits10.Substring(6, 2) + "-" + digits10.Substring(8, 2);
        }

        /// <summary>
        /// Same split as PolishNipDash but with spaces: "1234567890" becomes "123 456 78 90".
        /// </summary>
        private static string PolishNipSpace(string digits10)
        {
            return digits10.Substring(0, 3) + " " + digits10.Substring(3, 3) + " " + digits10.Substring(6, 2) + " " + digits10.Substring(8, 2);
        }

        // Primary: strict VAT equality; normalized compare only as last resort.
        public static int znajdzKontrahenta(
            string nipInput,
            System.Data.SqlClient.SqlConnection conn,
            System.Data.SqlClient.SqlTransaction trans)
        {
            // Finds an active customer by tax number in two passes. The first pass is an
            // index-friendly exact IN against every spelling the number might have been stored in.
            // The second pass is a normalizing scan with a suffix match, run only when the first
            // pass finds nothing. Empty input, no match or any error gives -1.
            try
            {
                // Normalization happens first so the rest of the method only deals with upper-case
                // letters and digits; input with no letters or digits stops here with -1.
                string vat = NormalizeVat(nipInput);
                if (vat.Length == 0) return -1;

                string cc; string noPrefix;
                bool has = HasCountryPrefix(vat, out cc, out noPrefix);
                // Only a foreign prefix is stripped for the non-Polish search; for "PL…" or
                // unprefixed input the whole normalized value is kept.
                string vatNoPrefix = (has && cc != "PL") ? noPrefix : vat;

                // For Polish validation
                string plDigits = null;
                // Polish digits come either from a "PL" prefix or from input that is purely
                // digits. "PL1234567890" and "1234567890" both give "1234567890"; "DE123456789"
                // gives null.
                if (has && cc == "PL")
                    plDigits = new string(noPrefix.Where(char.IsDigit).ToArray());
                else if (vat.All(char.IsDigit))
                    plDigits = vat;

                // The Polish branch is taken only for exactly ten digits. Nine digits, or a
                // foreign prefix, send the search down the non-Polish branch instead.
                bool isPL = plDigits != null && plDigits.Length > 0 && plDigits.All(char.IsDigit) && plDigits.Length == 10;

                int digitsLen = isPL ? plDigits.Length : 0;
                // For "1234567890" the six candidates become "1234567890", "123-456-78-90", "123
                // 456 78 90", "PL1234567890", "PL123-456-78-90" and "PL123 456 78 90". Outside the
                // Polish case the dash and space variants just repeat plDigits.
                string plNipDash = isPL && plDigits.Length == 10 ? PolishNipDash(plDigits) : plDigits;
                string plNipSpace = isPL && plDigits.Length == 10 ? PolishNipSpace(plDigits) : plDigits;
                string plWithPrefix = isPL ? "PL" + plDigits : "";

                string plWithPrefixDash = isPL && plDigits.Length == 10 ? "PL" + PolishNipDash(plDigits) : "";
                string plWithPrefixSpace = isPL && plDigits.Length == 10 ? "PL" + PolishNipSpace(plDigits) : "";

                // The @isPL bit selects which IN list applies, so a single statement serves both
                // branches. For "DE123456789" the non-Polish list is "DE123456789" and
                // "123456789".
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1) k.kh_Id
                FROM kh__Kontrahent k
                JOIN dbo.adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1
                WHERE k.kh_Zablokowany = '0'
                  AND k.kh_Symbol <> '********************'
                  AND (
                        (@isPL = 1 AND a.adr_NIP IN (@plDigits, @nipDash, @nipSpace, @plWithPrefix, @plWithPrefixDash, @plWithPrefixSpace))
                        OR
                        (@isPL = 0 AND a.adr_NIP IN (@vatNorm, @noPrefixNorm))
                      );", conn, trans))
                {
                    // Raised from the 30-second default because the fallback query scans and
                    // normalizes every main address.
                    cmd.CommandTimeout = 60;

                    // All parameters, including @digitsLen and @noPrefixLen, which only the
                    // fallback query reads, are added before the first run. Changing CommandText
                    // later keeps the parameter collection, so the second query reuses them.
                    cmd.Parameters.Add("@vatNorm", SqlDbType.VarChar, 40).Value = vat;
                    cmd.Parameters.Add("@isPL", SqlDbType.Bit).Value = isPL ? 1 : 0;

                    cmd.Parameters.Add("@digitsLen", SqlDbType.Int).Value = digitsLen;

                    // Polish variants
                    cmd.Parameters.Add("@plDigits", SqlDbType.VarChar, 20).Value = (plDigits ?? "");
                    // Null variants are sent as empty strings, so the IN list never contains NULL;
                    // an empty candidate only matches an empty stored NIP.
                    cmd.Parameters.Add("@nipDash", SqlDbType.VarChar, 25).Value = (plNipDash ?? "");
                    cmd.Parameters.Add("@nipSpace", SqlDbType.VarChar, 25).Value = (plNipSpace ?? "");
                    cmd.Parameters.Add("@plWithPrefix", SqlDbType.VarChar, 25).Value = (plWithPrefix ?? "");
                    cmd.Parameters.Add("@plWithPrefixDash", SqlDbType.VarChar, 30).Value = (plWithPrefixDash ?? "");
                    cmd.Parameters.Add("@plWithPrefixSpace", SqlDbType.VarChar, 30).Value = (plWithPrefixSpace ?? "");

                    // Non-PL: accept rest as well
                    cmd.Parameters.Add("@noPrefixNorm", SqlDbType.VarChar, 40).Value = vatNoPrefix;
                    cmd.Parameters.Add("@noPrefixLen", SqlDbType.Int).Value = vatNoPrefix.Length;

                    var scalar = cmd.ExecuteScalar();
                    // Convert.ToInt32 is used instead of a cast so the id converts whatever
                    // integer type the driver returns.
                    if (scalar != null && scalar != DBNull.Value)
                        return Convert.ToInt32(scalar);

                    // Last resort: compare normalized stored values (also by suffix).
                    cmd.CommandText = @"
                            SELECT TOP (1) k.kh_Id
                            FROM kh__Kontrahent k
                            JOIN dbo.adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1
                            CROSS APPLY (
                                SELECT UPPER(
                                    REPLACE(REPLACE(REPLACE(REPLACE(a.adr_NIP, '-', ''), ' ', ''), '.', ''), '/', '')
                                ) AS NipNorm
                            ) x
                            WHERE k.kh_Zablokowany = '0'
                              AND k.kh_Symbol <> '********************'
                              AND (
                                    (@isPL = 0 AND (x.NipNorm = @vatNorm OR x.NipNorm = @noPrefixNorm OR RIGHT(x.NipNorm, @noPrefixLen) = @noPrefixNorm))
                                    OR
                                    (@isPL = 1 AND (
                                          x.NipNorm = @plDigits
                                       OR x.NipNorm = @plWithPrefix
                                       OR RIGHT(x.NipNorm, @digitsLen) = @plDigits
                                    ))
                                  )
                            OPTION (RECOMPILE);";

                    // The fallback strips dashes, spaces, dots and slashes from stored values and
                    // upper-cases them, then also compares by suffix. For "DE123456789" a stored
                    // "de 123.456.789" normalizes to "DE123456789" and matches; a stored
                    // "ATDE123456789" matches by its last 9 characters. OPTION (RECOMPILE) lets
                    // the plan use the actual length values.
                    scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                // mirror existing pattern: return -1 quietly
                return -1;
            }
        }

        /// <summary>
        /// Finds an active customer by NIP with separators removed on both sides. It also accepts a
        /// stored value whose trailing characters equal the input, so a stored "PL1234567890"
        /// matches input "1234567890".
        /// </summary>
        public static int znajdzKontrahenta222(string _NIP, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Inner JOIN dbo.adr__Ewid on (adr_IdObiektu =kh_Id and adr_TypAdresu=1) Where kh_Zablokowany='0' and kh_Symbol<>'********************' and ( replace(replace(adr_NIP, '-', ''), ' ', '')= replace(replace(@kh_Symbol,'-',''), ' ', '') or RIGHT(replace(replace(adr_NIP, '-', ''), ' ', ''), @length)= replace(replace(@kh_Symbol,'-',''), ' ', ''))", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@kh_Symbol", SqlDbType.NVarChar, 20).Value = _NIP;
                // Example: "123-456-78-90" trims and loses its dashes, giving length 10, so RIGHT
                // takes the last 10 characters of the stored value. Spaces are not removed here,
                // so "123 456 78 90" gives 13. A null _NIP throws and returns -1.
                cmd.Parameters.Add("@length", SqlDbType.Int).Value = _NIP.Trim().Replace("-", string.Empty).Length;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Counts active customers matching the NIP under the same exact-or-suffix rule as
        /// znajdzKontrahenta222, letting a caller detect duplicate tax numbers before choosing one.
        /// </summary>
        public static int znajdzKontrahentaCount(string _NIP, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand("Select Count(1) kh_Id from kh__Kontrahent Inner JOIN dbo.adr__Ewid on (adr_IdObiektu =kh_Id and adr_TypAdresu=1) Where kh_Zablokowany='0' and kh_Symbol<>'********************' and ( replace(replace(adr_NIP, '-', ''), ' ', '')= replace(replace(@kh_Symbol,'-',''), ' ', '') or RIGHT(replace(replace(adr_NIP, '-', ''), ' ', ''), @length)= replace(replace(@kh_Symbol,'-',''), ' ', ''))", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@kh_Symbol", SqlDbType.NVarChar, 20).Value = _NIP;
                cmd.Parameters.Add("@length", SqlDbType.Int).Value = _NIP.Trim().Replace("-", string.Empty).Length;
                // COUNT always returns a row, so the null check never fires; 0 means no match and
                // -1 only comes from an exception.
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the symbol of the customer with this id, or an empty string when the id is
        /// unknown, the symbol is NULL or the query fails.
        /// </summary>
        public static string GetSymbolKontrahenta(int id, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1) kh_Symbol
                FROM kh__Kontrahent
                WHERE kh_Id = @kh_Id;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@kh_Id", SqlDbType.Int).Value = id;

                    var scalar = cmd.ExecuteScalar();
                    if (scalar == null || scalar == DBNull.Value) return string.Empty;
                    return Convert.ToString(scalar);
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Finds an active customer by exact symbol, or -1. Unlike the NIP and e-mail lookups it
        /// does not exclude the all-asterisk symbol, so passing that symbol can return it.
        /// </summary>
        public static int znajdzKontrahentaSymbol(string symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Where kh_Zablokowany='0' and kh_Symbol=@kh_Symbol", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@kh_Symbol", SqlDbType.NVarChar, 20).Value = symbol;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds an active customer whose own e-mail field equals the input exactly, skipping the
        /// all-asterisk symbol; -1 when none.
        /// </summary>
        public static int znajdzKontrahentaEmail(string _email, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Where kh_Zablokowany='0' and kh_Email=@Email and kh_Symbol<>'********************'", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@Email", SqlDbType.NVarChar, 255).Value = _email;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }
        /// <summary>
        /// Looks for a private-person customer by e-mail in two steps and returns the first hit. A
        /// customer counts as a person when kh_Rodzaj is 2 or its main address has no NIP.
        /// </summary>
        public static int znajdzKontrahentaEmailOsoba(string _email, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                // Shared between both steps; a non-null value from the first step returns before
                // the second query is built.
                object scalar = null;

                // A) email on kontrahent record itself, where rodzaj = 2 (osoba prywatna) or NIP is empty/null
                using (var cmdPerson1 = new SqlCommand(
                    "Select TOP 1 kh_Id from kh__Kontrahent Left JOIN adr__Ewid on (adr_IdObiektu=kh_Id and adr_TypAdresu=1) " +
                    "Where ( (kh_Rodzaj= 2 or adr_NIP is null or LEN(adr_nip) = 0) ) " +
                    "and kh_Zablokowany='0' and kh_Email=@Email and kh_Symbol<>'********************'", _conn))
                {
                    cmdPerson1.Transaction = _trans;
                    cmdPerson1.Parameters.Add("@Email", SqlDbType.NVarChar, 255).Value = _email;
                    scalar = cmdPerson1.ExecuteScalar();
                    // A match here wins even if the second step would have found a different
                    // customer.
                    if (scalar != null) return (int)scalar;
                }

                // B) email in adr_Email linked to customers where rodzaj = 2 (osoba prywatna) or NIP is empty/null
                using (var cmdPerson2 = new SqlCommand(
                    "SELECT TOP 1 kh_Id FROM kh__Kontrahent " + Environment.NewLine +
                    "LEFT JOIN adr__Ewid ON (adr_IdObiektu = kh_Id AND adr_TypAdresu = 1) " + Environment.NewLine +
                    "LEFT JOIN adr_Email ON (am_IdAdres = adr_Id) " + Environment.NewLine +
                    "WHERE (kh_Rodzaj = 2 OR adr_NIP IS NULL OR LEN(adr_NIP) = 0) " + Environment.NewLine +
                    "AND kh_Zablokowany = '0' AND am_Email = @Email2 AND kh_Symbol <> '********************'", _conn))
                {
                    cmdPerson2.Transaction = _trans;
                    cmdPerson2.Parameters.Add("@Email2", SqlDbType.NVarChar, 255).Value = _email;
                    scalar = cmdPerson2.ExecuteScalar();
                    if (scalar != null) return (int)scalar;
                }

                // Reached only when neither step matched.
                return -1;
            }
            catch
            {
                return -1;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Keeps only the digits, so "+12 345-678" becomes "12345678"; null or whitespace gives "".
        /// </summary>
        public static string NormalizePhone(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return "";
            return new string(s.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Finds the customer owning a primary phone (tel_Podstawowy = 1) whose stored number
        /// equals the digits-only form of the input. A stored value with spaces or a plus sign does
        /// not match, because only the input side is normalized.
        /// </summary>
        public static int znajdzKontrahentaTelefon(string telefon, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                var norm = NormalizePhone(telefon);
                // Input with no digits returns -1 without querying, so an empty number never
                // matches an empty stored number.
                if (norm.Length == 0) return -1;

                // The join to kh__Kontrahent limits results to addresses owned by customers; the
                // returned value is the address owner id, which is the customer id.
                using (var cmd = new SqlCommand(@"
                    SELECT TOP (1) a.adr_IdObiektu
                    FROM dbo.tel__Ewid t
                    JOIN dbo.adr__Ewid a ON a.adr_Id = t.tel_IdAdresu
                    JOIN dbo.kh__Kontrahent k ON k.kh_Id = a.adr_IdObiektu
                    WHERE t.tel_Podstawowy = 1
                      AND t.tel_Numer = @Telefon;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@Telefon", SqlDbType.NVarChar, 32).Value = norm;

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Like znajdzKontrahentaTelefon, but only for customers with kh_Rodzaj = 2. It strips plus
        /// signs and spaces from both the stored and the input number in SQL, so "+12 345 678"
        /// matches a stored "12345678".
        /// </summary>
        public static int znajdzKontrahentaTelefonOsoba(string _telefon, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 adr_IdObiektu  FROM[dbo].[tel__Ewid] Inner JOIN dbo.adr__Ewid on(tel_IdAdresu=[adr_Id]) Inner JOIN dbo.kh__Kontrahent on(adr_IdObiektu= kh_Id and kh_Rodzaj = 2) Where tel_Podstawowy=1 and RTRIM(LTRIM(Replace(Replace(tel_Numer, '+', ''), ' ',''))) = RTRIM(LTRIM(Replace(Replace(@Telefon, '+', ''), ' ','')))", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@Telefon", SqlDbType.NVarChar, 255).Value = _telefon;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns 3 when a customer with id 3 exists and -1 otherwise; the id is fixed in code
        /// rather than read from settings.
        /// </summary>
        public static int defaultDostawca(SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 kh_Id from kh__Kontrahent Where kh_Id=@kh_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@kh_Id", SqlDbType.Int).Value = 3;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the id of a customer's address of the given type. Types 11 and 2 count only when
        /// the matching flag on the customer is set to '1' (Kh_AdresDostawy or kh_AdresKoresp). Any
        /// other type only needs the row to exist. For example, typ 11 with Kh_AdresDostawy = '0'
        /// gives -1 even if the address row exists.
        /// </summary>
        public static int znajdzAdres2(int kontrahent, int typ, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                        SELECT TOP (1) e.adr_Id
                        FROM adr__Ewid e
                        JOIN dbo.kh__Kontrahent k ON k.kh_Id = e.adr_IdObiektu
                        WHERE e.adr_TypAdresu = @adr_TypAdresu
                          AND e.adr_IdObiektu = @adr_IdObiektu
                          AND (
                                @adr_TypAdresu NOT IN (11, 2)
                                OR (@adr_TypAdresu = 11 AND k.Kh_AdresDostawy = '1')
                                OR (@adr_TypAdresu = 2  AND k.kh_AdresKoresp  = '1')
                              );", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = typ;
                    cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = kontrahent;

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the country id of a customer's address of the given type, defaulting to 1 when
        /// the address is missing, its country is NULL or the query fails. znajdzPanstwo also
        /// returns 1 for "PL", so both methods use the same default.
        /// </summary>
        public static int znajdzAdresKraj(int kontrahent, int typ, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                    SELECT TOP (1) ISNULL(adr_IdPanstwo, 1)
                    FROM adr__Ewid
                    WHERE adr_TypAdresu = @adr_TypAdresu
                      AND adr_IdObiektu = @adr_IdObiektu;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = typ;
                    cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = kontrahent;

                    var scalar = cmd.ExecuteScalar();
                    // ISNULL in the query already maps a NULL country to 1; this check covers the
                    // no-row case.
                    if (scalar == null || scalar == DBNull.Value) return 1;
                    return Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the id of any address of the given type for the object id, with no check on the
        /// customer's address flags; -1 when none.
        /// </summary>
        public static int znajdzAdres(int kontrahent, int typ, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                    SELECT TOP (1) adr_Id
                    FROM adr__Ewid
                    WHERE adr_TypAdresu = @adr_TypAdresu
                      AND adr_IdObiektu = @adr_IdObiektu;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = typ;
                    cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = kontrahent;

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the highest history entry id recorded for an address. MAX over no rows yields
        /// NULL, which arrives as DBNull and becomes -1.
        /// </summary>
        public static int znajdzAdresHistoria(int adres, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                SELECT MAX(adrh_Id)
                FROM adr_Historia
                WHERE adrh_IdAdresu = @adrh_IdAdresu;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@adrh_IdAdresu", SqlDbType.Int).Value = adres;

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Finds a product by the supplier's symbol stored on it (tw_DostSymbol), or -1.
        /// </summary>
        public static int znajdzTowarDostawcy(string _symbolDostawcy, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 tw_Id from tw__Towar Where tw_DostSymbol=@tw_DostSymbol", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_DostSymbol", SqlDbType.NVarChar, 20).Value = _symbolDostawcy;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds a product by its own symbol after trimming the input; null becomes an empty
        /// string, which only matches an empty stored symbol.
        /// </summary>
        public static int znajdzTowar(string symbol, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1) tw_Id
                FROM tw__Towar
                WHERE tw_Symbol = @tw_Symbol;", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = (symbol ?? string.Empty).Trim();

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Finds a product by barcode, first among main barcodes and then among additional
        /// barcodes. Both the digits-only code and the code without leading zeros are accepted, so
        /// leading zeros added or lost elsewhere do not block a match.
        /// </summary>
        public static int znajdzTowarEAN(string EAN, SqlConnection conn, SqlTransaction trans)
        {
            try
            {
                // Non-digits are dropped first: "00-590123" becomes "00590123", and input with no
                // digits returns -1.
                string digits = new string((EAN ?? "").Where(char.IsDigit).ToArray());
                if (digits.Length == 0) return -1;

                // "00590123" gives "590123". An all-zero code such as "000" would trim to "", so
                // it is replaced by "0" to keep a usable parameter.
                string noZerosOrZero = digits.TrimStart('0');
                if (noZerosOrZero.Length == 0) noZerosOrZero = "0";

                // 1) tw_PodstKodKresk
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1) t.tw_Id
                FROM tw__Towar t
                WHERE t.tw_PodstKodKresk IN (@EAN, @noLeadingZeros)
                  AND t.tw_PodstKodKresk <> N'';", conn, trans))
                {
                    // The first query also requires a non-empty main barcode, so products without
                    // one are never matched through this column.
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@EAN", SqlDbType.NVarChar, 20).Value = digits;
                    cmd.Parameters.Add("@noLeadingZeros", SqlDbType.NVarChar, 20).Value = noZerosOrZero;

                    var scalar = cmd.ExecuteScalar();
                    if (scalar != null && scalar != DBNull.Value)
                        return Convert.ToInt32(scalar);
                }

                // 2) fallback: tw_KodKreskowy (SQL expects nvarchar)
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1) t.tw_Id
                FROM tw_KodKreskowy k
                JOIN tw__Towar t ON t.tw_Id = k.kk_IdTowar
                WHERE k.kk_Kod IN (@EAN, @noLeadingZeros);", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@EAN", SqlDbType.NVarChar, 20).Value = digits;
                    cmd.Parameters.Add("@noLeadingZeros", SqlDbType.NVarChar, 20).Value = noZerosOrZero;

                    // The second query finds the product through the additional-barcode table; a
                    // miss here is the final -1.
                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? -1 : Convert.ToInt32(scalar);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the symbol of the product whose main or additional barcode matches, following
        /// the same two-step order as znajdzTowarEAN. An empty string means not found or an error;
        /// a null _EAN throws in the first line and also gives "".
        /// </summary>
        public static string znajdzSymbolpoEAN(string _EAN, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                string digits = new string(_EAN.Where(char.IsDigit).ToArray());
                // An all-zero code trims to "", so "0" is used instead.
                string noLeading0 = digits.TrimStart('0');
                if (noLeading0.Length == 0) noLeading0 = "0";

                // 1) tw_PodstKodKresk
                using (var cmd = new SqlCommand(@"
                    SELECT TOP (1) t.tw_Symbol
                    FROM tw__Towar t
                    WHERE t.tw_PodstKodKresk IN (@EAN, @noLeadingZeros)
                      AND t.tw_PodstKodKresk <> N''", _conn, _trans))
                {
                    cmd.CommandTimeout = 60;
                    // @EAN here receives the input exactly as passed, not the digits-only form,
                    // while @noLeadingZeros gets the cleaned and trimmed digits; a code written
                    // with separators can therefore only match through the second value.
                    cmd.Parameters.Add("@EAN", SqlDbType.NVarChar, 20).Value = _EAN;
                    cmd.Parameters.Add("@noLeadingZeros", SqlDbType.NVarChar, 20).Value = noLeading0;

                    var scalar = cmd.ExecuteScalar();
                    if (scalar != null && scalar != DBNull.Value)
                        return scalar.ToString();
                }

                // 2) fallback: tw_KodKreskowy (SQL expects nvarchar)
                using (var cmd = new SqlCommand(@"
                    SELECT TOP (1) t.tw_Symbol
                    FROM tw_KodKreskowy k
                    JOIN tw__Towar t ON t.tw_Id = k.kk_IdTowar
                    WHERE k.kk_Kod in (@EAN, @noLeadingZeros)", _conn, _trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@EAN", SqlDbType.NVarChar, 20).Value = _EAN;
                    cmd.Parameters.Add("@noLeadingZeros", SqlDbType.NVarChar, 20).Value = noLeading0;

                    var scalar = cmd.ExecuteScalar();
                    return (scalar == null || scalar == DBNull.Value) ? string.Empty : scalar.ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Finds a product where the column named by _poCzymSzukac equals _symbol. A column name
        /// containing "pwd_" redirects the search to the pw_Dane extra-data table (rows with
        /// pwd_TypObiektu = -14), returning the owning object id instead of tw_Id.
        /// </summary>
        public static int znajdzTowar(string _poCzymSzukac, string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // The column name is inserted into the SQL text, not passed as a parameter, so it
                // must be a real column of the queried table; otherwise the query fails and -1 is
                // returned.
                string query = string.Format("Select TOP 1 tw_Id from tw__Towar Where {0}=@tw_Symbol", _poCzymSzukac);
                if (_poCzymSzukac.Contains("pwd_"))
                    query = string.Format("Select TOP 1 [pwd_IdObiektu] from pw_Dane Where pwd_TypObiektu=-14 and {0}=@tw_Symbol", _poCzymSzukac);

                cmd = new SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 255).Value = _symbol;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Like the three-argument-plus-name overload, but joins to stock in the given warehouse.
        /// Products with no stock row there are excluded, and the product with the most free stock
        /// (stock minus reserved) is preferred.
        /// </summary>
        public static int znajdzTowar(string _poCzymSzukac, string _symbol, int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // With two products sharing a symbol and free stock of 5 and 12, ordering by
                // descending free stock makes TOP 1 return the one with 12.
                string query = string.Format("Select TOP 1 tw_Id from tw__Towar Inner JOIN tw_Stan on (tw_Id=st_TowId and st_MagId=@Magazyn) Where {0}=@tw_Symbol Order by (st_Stan - st_StanRez) desc ", _poCzymSzukac);
                if (_poCzymSzukac.Contains("pwd_"))
                    query = string.Format("Select TOP 1 [pwd_IdObiektu] from pw_Dane Inner JOIN tw_Stan on (pwd_IdObiektu=st_TowId and st_MagId=@Magazyn) Where pwd_TypObiektu=-14 and {0}=@tw_Symbol Order by (st_Stan - st_StanRez) desc", _poCzymSzukac);

                cmd = new SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 255).Value = _symbol;
                cmd.Parameters.Add("@Magazyn", SqlDbType.Int).Value = _magazyn;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// One product row returned by znajdzTowary: its id, the value of the searched column and
        /// its free quantity in the requested warehouse.
        /// </summary>
        public class BreakingSKU
        {
            public int Id { get; set; }
            public string SKU { get; set; }
            public string EAN { get; set; }
            public decimal Quantity { get; set; }
        }
        /// <summary>
        /// Returns every product whose chosen column equals _symbol and that has a stock row in the
        /// warehouse, ordered by tw_Id, with free quantity clamped at zero. An error returns the
        /// items added before it, which is an empty list if the query itself failed.
        /// </summary>
        public static List<BreakingSKU> znajdzTowary(string _poCzymSzukac, string _symbol, int magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            List<BreakingSKU> result = new List<BreakingSKU>();
            DataTable dataTable = new DataTable();
            try
            {
                // The CASE clamps free stock at 0: stock 3 with 5 reserved gives 0, not -2. ISNULL
                // treats missing stock or reservation values as 0.
                string query = string.Format("Select tw_Id as [Id], {0} as [SKU], tw_PodstKodKresk as [EAN],case when ISNULL(mag.st_Stan,0) - ISNULL(mag.st_StanRez,0) > 0    then  ISNULL(mag.st_Stan,0) - ISNULL(mag.st_StanRez,0)    else 0 end [Quantity] from tw__Towar Inner JOIN tw_Stan mag on (mag.st_TowId=tw_Id and mag.st_MagId=@magazyn) Where {0}=@tw_Symbol Order by tw_Id", _poCzymSzukac);
                SqlCommand cmd = new SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@magazyn", SqlDbType.Int).Value = magazyn;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dataTable);
                foreach (DataRow item in dataTable.Rows)
                {
                    int id = 0;
                    // Values go through ToString and TryParse, so an unparsable id becomes 0 and
                    // an unparsable quantity becomes 0 instead of throwing.
                    int.TryParse(item["Id"].ToString(), out id);
                    BreakingSKU breakingSKU = new BreakingSKU();
                    breakingSKU.Id = id;
                    // The searched column is read back as text whatever its SQL type, and a NULL
                    // becomes "".
                    breakingSKU.SKU = item["SKU"].ToString();
                    decimal stock = new decimal();
                    decimal.TryParse(item["Quantity"].ToString(), out stock);
                    breakingSKU.Quantity = stock;
                    result.Add(breakingSKU);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                dataTable = null;
            }
            return result;
        }
        /// <summary>
        /// Flat copy of one address row, filled by znajdzCalyAdres; every property is null until a
        /// row is read.
        /// </summary>
        public class Adres
        {
            public string Nazwa { get; set; }
            public string NazwaPelna { get; set; }
            public string Telefon { get; set; }
            public string Ulica { get; set; }
            public string NrDomu { get; set; }
            public string NrLokalu { get; set; }
            public string Miejscowosc { get; set; }
            public string KodPocztowy { get; set; }
            public string NIP { get; set; }
            public string Panstwo { get; set; }
        }
        /// <summary>
        /// Reads the newest address (highest adr_Id) of the given type for an object and copies it
        /// into an Adres. No row or an error returns an Adres whose properties are all null. A row
        /// that is read gets empty strings for NULL columns and "PL" for a missing country.
        /// </summary>
        public static Adres znajdzCalyAdres(int kontrahent, int typ, SqlConnection conn, SqlTransaction trans)
        {
            // Created before the query so every exit path returns an object rather than null.
            var a = new Adres();
            try
            {
                using (var cmd = new SqlCommand(@"
                SELECT TOP (1)
                    adr_Nazwa,
                    adr_NazwaPelna,
                    adr_Telefon,
                    adr_Ulica,
                    adr_NrDomu,
                    adr_NrLokalu,
                    adr_Miejscowosc,
                    adr_NIP,
                    adr_Kod,
                    ISNULL(pa_KodPanstwaISO, 'PL') AS Panstwo
                FROM adr__Ewid e
                LEFT JOIN sl_Panstwo p ON p.pa_Id = e.adr_IdPanstwo
                WHERE e.adr_IdObiektu = @adr_IdObiektu
                  AND e.adr_TypAdresu = @adr_TypAdresu
                ORDER BY e.adr_Id DESC; 
             ", conn, trans))
                {
                    cmd.CommandTimeout = 60;
                    cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = kontrahent;
                    cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = typ;

                    using (var r = cmd.ExecuteReader())
                    {
                        // Without a row the Adres stays as constructed, with null properties, not
                        // empty strings.
                        if (!r.Read()) return a;

                        // Using as string maps DBNull to null, which ?? then replaces; a
                        // non-string column type would also come out as "".
                        a.Nazwa = r["adr_Nazwa"] as string ?? "";
                        a.NazwaPelna = r["adr_NazwaPelna"] as string ?? "";
                        a.Telefon = r["adr_Telefon"] as string ?? "";
                        a.Ulica = r["adr_Ulica"] as string ?? "";
                        a.NrDomu = r["adr_NrDomu"] as string ?? "";
                        a.NrLokalu = r["adr_NrLokalu"] as string ?? "";
                        a.Miejscowosc = r["adr_Miejscowosc"] as string ?? "";
                        a.NIP = r["adr_NIP"] as string ?? "";
                        a.KodPocztowy = r["adr_Kod"] as string ?? "";
                        a.Panstwo = r["Panstwo"] as string ?? "PL";
                    }
                }
            }
            catch
            {
                // keep pattern: return empty on failure
            }

            return a;
        }

        /// <summary>
        /// Finds a product whose chosen column starts with _symbol and which carries both named
        /// features. Prefix matching means "AB" matches "AB-01" and "AB-02", and TOP 1 without
        /// ORDER BY returns either one.
        /// </summary>
        public static int znajdzTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, string _cecha2, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // Each feature needs its own pair of joins (b/c and d/e); sharing one join would
                // require a single feature row to have both names at once.
                cmd = new SqlCommand(string.Format("Select TOP 1 tw_Id from tw__Towar a INNER JOIN dbo.tw_CechaTw b on (a.tw_Id=b.cht_IdTowar) Inner JOIN dbo.sl_CechaTw c on (b.cht_IdCecha=c.ctw_Id and c.ctw_Nazwa=@cecha) INNER JOIN dbo.tw_CechaTw d on (a.tw_Id=d.cht_IdTowar) Inner JOIN dbo.sl_CechaTw e on (d.cht_IdCecha=e.ctw_Id and e.ctw_Nazwa=@cecha2) Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol", _poCzymSzukac), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                cmd.Parameters.Add("@cecha2", SqlDbType.NVarChar, 50).Value = _cecha2;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Single-feature form: a product whose chosen column starts with _symbol and which has a
        /// feature with exactly this name; -1 when none.
        /// </summary>
        public static int znajdzTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand(string.Format("Select TOP 1 tw_Id from tw__Towar a INNER JOIN dbo.tw_CechaTw b on (a.tw_Id=b.cht_IdTowar) Inner JOIN dbo.sl_CechaTw c on (b.cht_IdCecha=c.ctw_Id and c.ctw_Nazwa=@cecha) Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol", _poCzymSzukac), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds a product whose chosen column starts with _symbol and whose second chosen column
        /// (_pole) equals _cecha, for filtering by a product's own field rather than the feature
        /// tables.
        /// </summary>
        public static int znajdzTowarCechaPole(string _poCzymSzukac, string _symbol, string _pole, string _cecha, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            try
            {
                // Both column names go into the SQL text; only the values are parameters.
                cmd = new SqlCommand(string.Format("Select TOP 1 tw_Id from tw__Towar a Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol and {1}=@cecha", _poCzymSzukac, _pole), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Two-field form: both _pole = _cecha and _pole2 = _cecha2 must hold alongside the symbol
        /// prefix.
        /// </summary>
        public static int znajdzTowarCechaPole(string _poCzymSzukac, string _symbol, string _pole, string _cecha, string _pole2, string _cecha2, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand(string.Format("Select TOP 1 tw_Id from tw__Towar a Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol and {1}=@cecha and {2}=@cecha2", _poCzymSzukac, _pole, _pole2), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                cmd.Parameters.Add("@cecha2", SqlDbType.NVarChar, 50).Value = _cecha2;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();
            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the value of the chosen column for a product id as text. An empty string means
        /// the product is missing, the value is NULL or the query failed.
        /// </summary>
        public static string znajdzSymbolTowarupoId(string _poCzymSzukac, int towar, SqlConnection _conn, SqlTransaction _trans)
        {
            using (SqlCommand cmd = new SqlCommand(string.Format("Select TOP 1 {0} from tw__Towar Where tw_Id=@tw_Id", _poCzymSzukac), _conn))
            {
                try
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@tw_Id", SqlDbType.NVarChar, 20).Value = towar;
                    // A NULL column value is not caught by this check, but DBNull.ToString()
                    // returns "", so it still comes back empty.
                    if (cmd.ExecuteScalar() == null) return string.Empty;
                    return cmd.ExecuteScalar().ToString();

                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the chosen column of the first product whose value starts with _symbol and which
        /// has both named features.
        /// </summary>
        public static string znajdzSymbolTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, string _cecha2, SqlConnection _conn, SqlTransaction _trans)
        {
            using (SqlCommand cmd = new SqlCommand(string.Format("Select TOP 1 {0} from tw__Towar a INNER JOIN dbo.tw_CechaTw b on (a.tw_Id=b.cht_IdTowar) Inner JOIN dbo.sl_CechaTw c on (b.cht_IdCecha=c.ctw_Id and c.ctw_Nazwa=@cecha) INNER JOIN dbo.tw_CechaTw d on (a.tw_Id=d.cht_IdTowar) Inner JOIN dbo.sl_CechaTw e on (d.cht_IdCecha=e.ctw_Id and e.ctw_Nazwa=@cecha2) Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol", _poCzymSzukac), _conn))
            {
                try
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                    cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                    cmd.Parameters.Add("@cecha2", SqlDbType.NVarChar, 50).Value = _cecha2;
                    // No matching row makes ExecuteScalar return null, ToString throws, and the
                    // catch returns an empty string; not-found and errors look the same.
                    return cmd.ExecuteScalar().ToString();

                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Single-feature form of the symbol lookup; a miss or an error gives "".
        /// </summary>
        public static string znajdzSymbolTowarCecha(string _poCzymSzukac, string _symbol, string _cecha, SqlConnection _conn, SqlTransaction _trans)
        {
            string result = string.Empty;
            using (SqlCommand cmd = new SqlCommand(string.Format("Select TOP 1 {0} from tw__Towar a INNER JOIN dbo.tw_CechaTw b on (a.tw_Id=b.cht_IdTowar) Inner JOIN dbo.sl_CechaTw c on (b.cht_IdCecha=c.ctw_Id and c.ctw_Nazwa=@cecha) Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol", _poCzymSzukac), _conn))
            {
                try
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                    cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                    result = cmd.ExecuteScalar().ToString();
                    return result;
                }
                catch (Exception)
                {
                    result = string.Empty;
                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the chosen column of a product whose value starts with _symbol and whose _pole
        /// equals _cecha; a miss throws on ToString and ends as "".
        /// </summary>
        public static string znajdzSymbolTowarPole(string _poCzymSzukac, string _symbol, string _pole, string _cecha, SqlConnection _conn, SqlTransaction _trans)
        {
            string result = string.Empty;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand(string.Format("Select TOP 1 {0} from tw__Towar a Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol and {1}=@cecha", _poCzymSzukac, _pole), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                result = cmd.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                result = string.Empty;
                return result;
            }
            finally
            {
                cmd = null;
            }
        }
        /// <summary>
        /// Two-field form of znajdzSymbolTowarPole, requiring both _pole = _cecha and _pole2 =
        /// _cecha2.
        /// </summary>
        public static string znajdzSymbolTowarPole(string _poCzymSzukac, string _symbol, string _pole, string _cecha, string _pole2, string _cecha2, SqlConnection _conn, SqlTransaction _trans)
        {
            string result = string.Empty;
            SqlCommand cmd;
            try
            {
                cmd = new SqlCommand(string.Format("Select TOP 1 {0} from tw__Towar a Where LEFT({0}, LEN(@tw_Symbol))=@tw_Symbol and {1}=@cecha and {2}=@cecha2", _poCzymSzukac, _pole, _pole2), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                cmd.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = _cecha;
                cmd.Parameters.Add("@cecha2", SqlDbType.NVarChar, 50).Value = _cecha2;
                result = cmd.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                result = string.Empty;
                return result;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns an address id for an object and address type, or -1; the same query as
        /// znajdzAdres without the longer timeout.
        /// </summary>
        public static int znajdzAdresGl(int _klient, int _typ, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 adr_Id from adr__Ewid Where adr_IdObiektu=@adr_IdObiektu and adr_TypAdresu=@adr_TypAdresu", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@adr_IdObiektu", SqlDbType.Int).Value = _klient;
                cmd.Parameters.Add("@adr_TypAdresu", SqlDbType.Int).Value = _typ;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the full number of the document with this id, or "" when it does not exist or
        /// the query fails.
        /// </summary>
        public static string zzNumerPelny(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 dok_NrPelny from dok__Dokument Where dok_Id=@dok_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@dok_Id", SqlDbType.BigInt).Value = _id;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the full number of a document whose dok_DoDokId points at the given id, that is,
        /// a document linked to it, rather than the number of the given document itself.
        /// </summary>
        public static string zzNumerPelnyFA(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 dok_NrPelny from dok__Dokument Where dok_DoDokId=@dok_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@dok_Id", SqlDbType.BigInt).Value = _id;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }


        /// <summary>
        /// Returns the linked document's full number as stored on the given document
        /// (dok_DoDokNrPelny), without reading the linked document.
        /// </summary>
        public static string zzNumerPelnyZam(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 dok_DoDokNrPelny from dok__Dokument Where dok_Id=@dok_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@dok_Id", SqlDbType.BigInt).Value = _id;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }



        /// <summary>
        /// Clears tw_Pole7 on one product. True means no exception occurred, even when no row has
        /// that id.
        /// </summary>
        public static bool Pole7update(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            bool result = false;
            try
            {
                SqlCommand cmd = new SqlCommand("Update tw__Towar set tw_Pole7='' Where tw_Id=@Id", _conn) { Transaction = _trans, CommandType = CommandType.Text };
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = _id;
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Finds a province id by exact name, or -1.
        /// </summary>
        public static int znajdzWojewodztwo(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 woj_Id from sl_Wojewodztwo Where woj_nazwa=@woj_nazwa", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@woj_nazwa", SqlDbType.NVarChar, 50).Value = _nazwa;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds a country id by name. "PL" and "POLSKA", in any case and with surrounding spaces,
        /// return 1 without querying; other names must match pa_nazwa exactly. A null name throws
        /// on Trim and gives -1.
        /// </summary>
        public static int znajdzPanstwo(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // This shortcut keeps the default country consistent with znajdzAdresKraj, which
                // also falls back to 1.
                if (_nazwa.Trim().ToUpper() == "PL" || _nazwa.Trim().ToUpper() == "POLSKA")
                    return 1;
                cmd = new SqlCommand("Select TOP 1 pa_Id from sl_Panstwo Where pa_nazwa=@pa_nazwa", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@pa_nazwa", SqlDbType.NVarChar, 50).Value = _nazwa;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds a country id by two-letter code, with "PL" or "POLSKA" shortcut to 1. The EU code
        /// is tried first. The ISO code counts only when the row has no EU code or a different one,
        /// so a country whose two codes differ can be found by either.
        /// </summary>
        public static int znajdzPanstwoSymbol(string _kod, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                if (_kod.Trim().ToUpper() == "PL" || _kod.Trim().ToUpper() == "POLSKA")
                    return 1;
                cmd = new SqlCommand("Select TOP 1 pa_Id from sl_Panstwo Where pa_kodpanstwaUE=@kodpanstwaUE or ((LEN(ISNULL(pa_kodpanstwaUE, '')) = 0 or pa_KodPanstwaISO <> pa_kodpanstwaUE ) and pa_KodPanstwaISO = @kodpanstwaUE)", _conn);
                cmd.Transaction = _trans;
                // The parameter is declared two characters long, so a longer code is cut to two
                // characters before it reaches SQL.
                cmd.Parameters.Add("@kodpanstwaUE", SqlDbType.NVarChar, 2).Value = _kod;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Maps a price name to its price level number, 1 to 10, by checking which of the ten
        /// price-name settings equals it. An unknown name gives 1, as does an error; -1 appears
        /// only when tw_Parametr has no row.
        /// </summary>
        public static int znajdzPoziomCenowy(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // The CASE takes the first matching column, so if two price levels share a name
                // the lower number wins.
                cmd = new SqlCommand("Select case when twp_NazwaCeny1 = @nazwa then 1" +
                                    " when twp_NazwaCeny2 = @nazwa then 2" +
                                    " when twp_NazwaCeny3 = @nazwa then 3" +
                                    " when twp_NazwaCeny4 = @nazwa then 4" +
                                    " when twp_NazwaCeny5 = @nazwa then 5" +
                                    " when twp_NazwaCeny6 = @nazwa then 6" +
                                    " when twp_NazwaCeny7 = @nazwa then 7" +
                                    " when twp_NazwaCeny8 = @nazwa then 8" +
                                    " when twp_NazwaCeny9 = @nazwa then 9" +
                                    " when twp_NazwaCeny10 = @nazwa then 10" +
                                    " else 1 end" +
                                    " from tw_Parametr", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 255).Value = _nazwa;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return 1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the product type (tw_Rodzaj) for a product symbol, or -1.
        /// </summary>
        public static int znajdzRodzajTowaru(string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 tw_Rodzaj from tw__Towar Where tw_Symbol=@tw_Symbol", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the product type for a product found by the chosen column, or -1; the column
        /// name goes into the SQL text.
        /// </summary>
        public static int znajdzRodzajTowaru(string _poCzymSzukac, string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand(string.Format("Select TOP 1 tw_Rodzaj from tw__Towar Where {0}=@tw_Symbol", _poCzymSzukac), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the product type for a product id, or -1.
        /// </summary>
        public static int znajdzRodzajTowaru(int _id, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand("Select TOP 1 tw_Rodzaj from tw__Towar Where tw_Id=@tw_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Id", SqlDbType.Int).Value = _id;
                if (cmd.ExecuteScalar() == null) return -1;
                return (int)cmd.ExecuteScalar();

            }
            catch
            {
                return -1;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Finds a warehouse id by exact name, or -1. Without TOP 1, ExecuteScalar still reads only
        /// the first row's first column.
        /// </summary>
        public static int znajdzMagazyn(string _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (var cmd = new SqlCommand("Select mag_Id from sl_Magazyn Where mag_Nazwa=@nazwa", _conn))
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = _magazyn;

                    if (cmd.ExecuteScalar() == null) return -1;
                    return (int)cmd.ExecuteScalar();
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Assigns a caretaker to a customer only when it has none (NULL or 0), so an existing
        /// assignment is never replaced. True means the statement ran, not that a row changed.
        /// </summary>
        public static bool ZmienOpiekuna(int _klient, int _opiekun, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (var cmd = new SqlCommand("Update kh__Kontrahent  set kh_IdOpiekun=@opiekun " +
                                                " Where kh_Id =@id and  ISNULL(kh_IdOpiekun,0) =0 ", _conn))
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = _klient;
                    cmd.Parameters.Add("@opiekun", SqlDbType.Int).Value = _opiekun;
                    cmd.ExecuteNonQuery();
                }


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets a product's producer only when it has none (NULL or 0). Like ZmienOpiekuna, it
        /// returns true even when nothing was updated.
        /// </summary>
        public static bool UpdateProducer(int _towar, int _producer, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (var cmd = new SqlCommand("Update tw__Towar  set Tw_idproducenta=@producer " +
                                                " Where tw_Id =@id and  ISNULL(Tw_idproducenta,0) =0 ", _conn))
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = _towar;
                    cmd.Parameters.Add("@producer", SqlDbType.Int).Value = _producer;
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a warehouse name for an id, or "" when unknown or on error.
        /// </summary>
        public static string znajdzMagazyn(int _magazyn, SqlConnection _conn, SqlTransaction _trans)
        {
            try
            {
                using (var cmd = new SqlCommand("Select mag_Nazwa from sl_Magazyn Where mag_Id=@id", _conn))
                {
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@id", SqlDbType.NVarChar, 50).Value = _magazyn;

                    if (cmd.ExecuteScalar() == null) return string.Empty;
                    return cmd.ExecuteScalar().ToString();
                }

            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Translates a user-defined product field label into the column that holds it (tw_Pole1 to
        /// tw_Pole8). Fields with an empty label are skipped. The result is a column name of the
        /// kind the _poCzymSzukac and pole parameters of other methods take; an unknown label gives
        /// "".
        /// </summary>
        public static string znajdzPoleWlasne(string _nazwa, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                // Each branch turns one label setting into a row of column name plus label, and
                // the outer WHERE picks the row whose label equals the input.
                cmd = new SqlCommand("Select TOP 1 wartosc from (Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                                     " Union " +
                                     " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0"
                                     + " Union "
                                     + " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0" +
                                     "Union " +
                                     "Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0" +
                                     "Union " +
                                     "Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0" +
                                     "Union " +
                                     "Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0" +
                                     "Union " +
                                     "Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0" +
                                     "Union " +
                                     "Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0) A Where nazwa=@nazwa", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = _nazwa;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns a product's purchase price in a warehouse, taken from the most recent stock
        /// movement of a type-1 document still open on both the position and the movement. When
        /// that gives zero and orderPurchisePrice is false, it falls back to the stored net price
        /// tc_CenaNetto0.
        /// </summary>
        public static decimal GetCenaZakupu(int _produkt, int _magazyn, SqlConnection _conn, SqlTransaction _trans, bool orderPurchisePrice = false)
        {
            SqlCommand cmd;
            decimal result = new decimal();

            try
            {
                // ROW_NUMBER restarts for each product and numbers movements from newest to
                // oldest, so rn = 1 is the latest; with a single product id this returns at most
                // one price.
                cmd = new SqlCommand(@"WITH CTE_LastPrice AS (
                SELECT 
                    mr_TowId AS Id, 
                    mr_Data AS DataPZ, 
                    mr_Cena AS PurchisePrice,
                ROW_NUMBER() OVER(PARTITION BY mr_TowId ORDER BY mr_Data DESC) AS rn
                FROM [dbo].[dok_MagRuch] 
INNER JOIN dok_Pozycja on (ob_Id=mr_PozId and ob_DoId is null) 
INNER  JOIN dok__Dokument on (dok_Id=ob_DokHanId and dok_Typ=1)
                WHERE mr_MagId = @magazyn AND mr_TowId=@id AND mr_DoId IS NULL) 
                SELECT PurchisePrice 
                FROM CTE_LastPrice WHERE rn = 1
                ORDER BY Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = _produkt;
                cmd.Parameters.Add("@magazyn", SqlDbType.Int).Value = _magazyn;
                // No movement leaves the result at 0, which sends the method to the fallback
                // below.
                if (cmd.ExecuteScalar() == null) result = new decimal();
                else
                    decimal.TryParse(cmd.ExecuteScalar().ToString(), out result);
                // Example: no open deliveries in the warehouse gives 0. With orderPurchisePrice
                // false the price comes from tw_Cena; with it true, 0 is returned. A real price of
                // 0 also triggers the fallback.
                if (result == decimal.Zero && !orderPurchisePrice)
                {
                    cmd =
            new SqlCommand("Select TOP 1  tc_CenaNetto0 from tw_Cena Where tc_IdTowar=@id", _conn);
                    cmd.Transaction = _trans;
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = _produkt;
                    // A product without a tw_Cena row makes ExecuteScalar return null; ToString
                    // throws and the catch returns 0.
                    decimal.TryParse(cmd.ExecuteScalar().ToString(), out result);
                }
                return result;
            }
            catch
            {
                return decimal.Zero;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Writes a text value (up to 50 characters) into the named product column. The column name
        /// is inserted into the SQL text and only the value and id are parameters. True means no
        /// exception, even if no product has that id.
        /// </summary>
        public static bool ustawPoleWlasneProduktu(int towar, string pole, string _wartosc, SqlConnection _conn, SqlTransaction _trans)
        {
            bool result = false;
            SqlCommand cmd;
            try
            {
                cmd = new
         SqlCommand(string.Format("update tw__Towar set {0}=@wartosc Where tw_Id=@id", pole), _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = towar;
                cmd.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = _wartosc;
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
                cmd = null;
            }
            return result;
        }

        /// <summary>
        /// Overwrites tc_CenaNetto0, the same value GetCenaZakupu falls back to. Every tw_Cena row
        /// for the product is updated, and true is returned even when none exists.
        /// </summary>
        public static bool SetPurchisePrice(int towar, decimal purchisePrice, SqlConnection _conn, SqlTransaction _trans)
        {
            bool result = false;
            SqlCommand cmd;
            try
            {
                cmd = new
         SqlCommand("update tw_Cena set tc_cenanetto0=@tc_cenanetto0 Where tc_idtowar=@tc_idtowar", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tc_idtowar", SqlDbType.Int).Value = towar;
                cmd.Parameters.Add("@tc_cenanetto0", SqlDbType.Money).Value = purchisePrice;
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch
            {
                result = false;
            }
            finally
            {
                cmd = null;
            }
            return result;
        }

        /// <summary>
        /// Reports whether any object with the given name has a column with the given name.
        /// sys.objects covers all schemas and object kinds, so a view or a table in another schema
        /// with that name also counts.
        /// </summary>
        public static bool ExistColums(string _columnName, string _tableName, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            try
            {
                string query = "Select Count(1) from sys.columns c Inner JOIN sys.objects o on(c.object_id = o.object_id) where c.name = @columnName and o.name = @tableName";
                cmd = new
         SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                // Null names are sent as NULL; equality with NULL never holds, so the count is 0
                // and the result false.
                cmd.Parameters.Add("@columnName", SqlDbType.NVarChar, 128).Value = (object)_columnName ?? DBNull.Value;
                cmd.Parameters.Add("@tableName", SqlDbType.NVarChar, 128).Value = (object)_tableName ?? DBNull.Value;
                var resp = cmd.ExecuteScalar();
                if (resp != null)
                {
                    int ret = 0;
                    int.TryParse(resp.ToString(), out ret);
                    if (ret > 0)
                        return true;
                    else
                        return false;
                }
                else return false;
            }
            catch
            {
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns stock rows for a product found by the chosen column (tw_Symbol when the column
        /// name is empty), one row per warehouse that has a stock record. Each row carries the
        /// warehouse name, net price and VAT rate. On error it returns null, not an empty table.
        /// </summary>
        public static DataTable CheckStan(string _symbol, int _magazyn, decimal _ilosc, SqlConnection _conn, SqlTransaction _trans, string poleSymbol)
        {
            SqlCommand cmd;
            DataTable dataTable = new DataTable();
            try
            {
                // All joins are inner, so a product missing a price row, a VAT rate or a warehouse
                // dictionary entry produces no rows at all.
                string query = string.Format("Select tw_Id, st_Stan, st_StanRez, st_MagId, mag_Nazwa, tw_IdVatSp, tw_JednMiary, tw_Symbol, tc_CenaNetto0, vat_Stawka from tw__Towar Inner JOIN tw_Stan on (st_TowId=tw_Id) Inner JOIN sl_Magazyn on (mag_Id=st_MagId) Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) Inner JOIN sl_StawkaVAT on (vat_Id=tw_IdVatSp) Where {0}=@tw_Symbol",
                    string.IsNullOrEmpty(poleSymbol) ? "tw_Symbol" : poleSymbol);
                cmd = new SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Symbol", SqlDbType.NVarChar, 20).Value = _symbol;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dataTable);
                return dataTable;
            }
            catch
            {
                return null;
            }
            finally
            {
                dataTable = null;
            }
        }

        /// <summary>
        /// true reports that at least one matching column was found for the table.
        /// </summary>
        public static bool isExistTableColumn(string table, string column, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;
            bool result = false;

            try
            {
                // LIKE with wildcards on both sides makes this a substring match: column "Pole"
                // matches "tw_Pole1". OBJECT_ID returns NULL for an unknown table, so nothing
                // matches.
                string query = @"SELECT Name from sys.columns where Name like '%' + @column + '%' and Object_ID = Object_ID(@table)";
                cmd = new SqlCommand(query, _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@column", SqlDbType.NVarChar, 128).Value = (object)column ?? DBNull.Value;
                cmd.Parameters.Add("@table", SqlDbType.NVarChar, 256).Value = (object)table ?? DBNull.Value;
                var resp = cmd.ExecuteScalar();
                // ExecuteScalar returns only the first name found; any returned row is enough for
                // true.
                result = resp != null && resp != DBNull.Value;
            }
            catch
            {
                result = false;
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Returns the product's tw_KodTowaru code as text, or "" when missing, NULL or on error.
        /// </summary>
        public static string GetCNProductCode(int idProduct, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand(@"Select TOP 1 tw_KodTowaru from tw__Towar Where tw_Id=@tw_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Id", SqlDbType.Int).Value = idProduct;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Returns the product's tw_PKWiU code as text, or "" when missing, NULL or on error.
        /// </summary>
        public static string GetPKWiUProductCode(int idProduct, SqlConnection _conn, SqlTransaction _trans)
        {
            SqlCommand cmd;

            try
            {
                cmd = new SqlCommand(@"Select TOP 1 tw_PKWiU from tw__Towar Where tw_Id=@tw_Id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@tw_Id", SqlDbType.Int).Value = idProduct;
                if (cmd.ExecuteScalar() == null) return string.Empty;
                return cmd.ExecuteScalar().ToString();

            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                cmd = null;
            }
        }

        /// <summary>
        /// Plain holder for a product's stock in one warehouse. The string fields start as empty
        /// strings and the numeric fields as zero, so an unfilled instance has no nulls.
        /// </summary>
        public class magazyny
        {
            public int tw_Id;
            public int mag_Id;
            public string mag_Nazwa = string.Empty;
            public string tw_Symbol = string.Empty;
            public bool magazyn_MM;
            public decimal st_Stan;
            public decimal st_Rezerwacja;
        }
        /// <summary>
        /// One product and warehouse pair with a non-negative stock quantity, as returned by
        /// CheckStanMagazyn.
        /// </summary>
        public class Stany
        {
            public int Towar { get; set; }
            public int Magazyn { get; set; }
            public decimal Stan { get; set; }
        }

        /// <summary>
        /// Reads stock for every combination of the given products and warehouses, returning one
        /// entry per existing tw_Stan row. With withReservation, reserved stock is subtracted.
        /// Negative results are clamped to zero.
        /// </summary>
        public static List<Stany> CheckStanMagazyn(List<int> towary, List<int> magazyny, SqlConnection _conn, SqlTransaction _trans, bool withReservation)
        {
            List<Stany> result = new List<Stany>();
            try
            {
                // An empty list would produce "in ()", which is invalid SQL, so either list being
                // empty returns an empty result without querying.
                if (towary.Count > 0 && magazyny.Count > 0)
                {
                    // The lists hold ints, so the joined text contains only digits, minus signs
                    // and commas. For products [5, 7] and warehouse [1] the filter becomes
                    // "st_TowId in (5,7) and st_MagId in (1)".
                    string idTowarow = string.Join(",", towary.ToArray());
                    string mag = string.Join(",", magazyny.ToArray());
                    string query = string.Format("Select * from tw_Stan Where st_TowId in ({0}) and st_MagId in ({1})", idTowarow, mag);
                    using (SqlCommand cmd = new SqlCommand(query, _conn))
                    {
                        cmd.Transaction = _trans;
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            using (DataTable dataTable = new DataTable())
                            {
                                da.Fill(dataTable);
                                foreach (DataRow item in dataTable.Rows)
                                {
                                    int twId = new int();
                                    int mgId = new int();
                                    decimal stan = new decimal();
                                    decimal rezerwacja = new decimal();
                                    decimal stanDoZwrotu = new decimal();
                                    int.TryParse(item["st_TowId"].ToString(), out twId);
                                    int.TryParse(item["st_MagId"].ToString(), out mgId);
                                    decimal.TryParse(item["st_Stan"].ToString(), out stan);
                                    decimal.TryParse(item["st_StanRez"].ToString(), out rezerwacja);
                                    // Example: stock 4 with 6 reserved gives -2 when reservations
                                    // count, which the clamp below turns into 0; without
                                    // reservations the result is 4.
                                    if (withReservation)
                                        stanDoZwrotu = stan - rezerwacja;
                                    else
                                        stanDoZwrotu = stan;
                                    result.Add(new Stany
                                    {
                                        Magazyn = mgId,
                                        Stan = stanDoZwrotu < 0 ? 0 : stanDoZwrotu,
                                        Towar = twId
                                    });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An error discards any rows already collected, so callers get either the full
                // result or an empty list.
                result = new List<Stany>();
            }
            return result;
        }
    }

}
