/*
 * Maps a program name and a settings group to the path string under which settings rows are kept,
 * and reads and writes single values in the sklepy_ustawienia table, keyed by setting id, path and
 * name. The settings classes call GetRegistry once to get their Rejestry path. Get and Set take
 * that path together with a connection and a database name. They switch the connection to that
 * database for one statement and then switch it back. Encode turns a typed value into stored text
 * and, on request, encrypts it with CryptoDES; Decode reverses the text step. All four share the
 * one CryptoKey constant for every encrypt and decrypt call.
 */
using bralaVik.Cryptography;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace bralaVik.Rejestry.Helpers
{
    /// <summary>
    /// Holds only static members, so callers never create an instance; the only shared state is the
    /// constant key.
    /// </summary>
    public class HelpersRejestry
    {
        /// <summary>
        /// Passed to every CryptoDES.Encrypt and Decrypt call below, so values stored with
        /// encryption on were produced under this exact value and are read back with it.
        /// </summary>
        private const string CryptoKey = "CHANGEME";

        #region Mapowanie rejestrów na odpowiednie ścieżki

        /// <summary>
        /// Works as a two-level lookup, first on the settings group in Path and then on
        /// ProgramName. Both matches are ordinal and case-sensitive. Any pair with no case returns
        /// the empty string, and so does a null argument, which matches no case. Most results are
        /// backslash-separated keys under a per-program root. migration.shop and Shop2Base get only
        /// the bare group name, for example "FTP".
        /// </summary>
        public static string GetRegistry(string ProgramName, string Path, int? suffix = null)
        {
            // Left empty unless a case assigns it, so an unknown group or program falls through to
            // an empty return value instead of an exception.
            string mRejestry = string.Empty;

            switch (Path)
            {
                case "Order":
                    switch (ProgramName)
                    {
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example\Order";
                            break;
                    }
                    break;
                case "Licencja":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\Licencja";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Licencja";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Licencja";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\Licencja";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Licencja";
                            break;
                        case "migration.shop":
                            mRejestry = @"Licencja";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Licencja";
                            break;
                    }
                    break;
                case "Webserwis":
                    switch (ProgramName)
                    {
                        case "s2s":
                            // The suffix counts only when it has a value above zero. With suffix 2
                            // the result is the base path plus "_2". Null, 0 and -1 all give the
                            // plain path.
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\s2s\Webserwis", suffix);
                            else
                                mRejestry = @"vendor.example\s2s\Webserwis";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Serwis";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Serwis";
                            break;
                        case "Wapro2sklep":
                            // Same suffix rule as the s2s branch: only a positive value appends
                            // "_" and the number.
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\w2s\Webserwis", suffix);
                            else
                                mRejestry = @"vendor.example\w2s\Webserwis";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Serwis";
                            break;
                        case "migration.shop":
                            mRejestry = @"Webserwis";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Webserwis";
                            break;
                    }
                    break;
                case "Obrazki":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\Img";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Img";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Img";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\Img";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Img";
                            break;
                        case "migration.shop":
                            mRejestry = @"Img";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Img";
                            break;
                    }
                    break;
                case "Produkty":
                    switch (ProgramName)
                    {
                        case "s2s":
                            // The suffix matters only in the Webserwis, Produkty and Delivery
                            // groups, and only for s2s and Wapro2sklep; every other branch ignores
                            // it.
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\s2s\Produkty", suffix);
                            else
                                mRejestry = @"vendor.example\s2s\Produkty";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Produkty";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Produkty";
                            break;
                        case "Wapro2sklep":
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\w2s\Produkty", suffix);
                            else
                                mRejestry = @"vendor.example\w2s\Produkty";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Produkty";
                            break;
                        case "migration.shop":
                            mRejestry = @"Produkty";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Produkty";
                            break;
                    }
                    break;
                // Action2sGT has no case in this group, so for that program it returns the empty
                // string.
                case "MySQL":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\BazaOsc";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\BazaOsc";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\BazaOsc";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\MySQL";
                            break;
                        case "migration.shop":
                            mRejestry = @"BazaOsc";
                            break;
                        case "Shop2Base":
                            mRejestry = @"BazaOsc";
                            break;
                    }
                    break;
                case "MSSQL":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\MSSQL";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\MSSQL";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\MSSQL";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\MSSQL";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\MSSQL";
                            break;
                        case "migration.shop":
                            mRejestry = @"MSSQL";
                            break;
                        case "Shop2Base":
                            mRejestry = @"MSSQL";
                            break;
                    }
                    break;
                // As in the MySQL group, Action2sGT has no FTP case and gets the empty string.
                case "FTP":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\FTP";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\FTP";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\FTP";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\FTP";
                            break;
                        case "migration.shop":
                            mRejestry = @"FTP";
                            break;
                        case "Shop2Base":
                            mRejestry = @"FTP";
                            break;
                    }
                    break;
                // Only three programs have this group; s2s, Wapro2sklep, migration.shop and
                // Shop2Base get the empty string.
                case "Ustawienia":
                    switch (ProgramName)
                    {
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Ustawienia";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Ustawienia";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Ustawienia";
                            break;
                    }
                    break;
                // Only Action2sGT and Action2osCommerce are mapped here; every other program gets
                // the empty string, and that empty string becomes the Rejestry of a Logowanie
                // instance.
                case "Logowanie":
                    switch (ProgramName)
                    {
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Logowanie";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\Logowanie";
                            break;
                    }
                    break;
                // For s2s and Wapro2sklep the Install group is the shared root with a trailing
                // backslash, so both programs read and write the same path. Action2osCommerce uses
                // its program root with no group segment.
                case "Install":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\Install";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Install";
                            break;
                        case "migration.shop":
                            mRejestry = @"Install";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Install";
                            break;
                    }
                    break;
                // Returns the program root itself rather than a group under it, and only for two
                // programs.
                case "Katalog":
                    switch (ProgramName)
                    {
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep";
                            break;
                    }
                    break;
                case "SMTP":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\SMTP";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\SMTP";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example Jan Nowak\Action2sklep\SMTP";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\SMTP";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\SMTP";
                            break;
                        case "migration.shop":
                            mRejestry = @"SMTP";
                            break;
                        case "Shop2Base":
                            mRejestry = @"SMTP";
                            break;
                    }
                    break;
                case "Allegro":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\Allegro";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example\Action2sklep\Allegro";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\Allegro";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\Allegro";
                            break;
                        case "migration.shop":
                            mRejestry = @"Allegro";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Allegro";
                            break;
                    }
                    break;
                case "DB":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"vendor.example\s2s\DB";
                            break;
                        case "Action2sGT":
                            mRejestry = @"vendor.example\Action2sGT\DB";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"vendor.example\Action2sklep\DB";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"vendor.example\w2s\DB";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\DB";
                            break;
                        case "migration.shop":
                            mRejestry = @"DB";
                            break;
                        case "Shop2Base":
                            mRejestry = @"DB";
                            break;
                    }
                    break;
                // Most programs get the bare name dbMultiple, while Excel2sGT gets the same path
                // as its DB group.
                case "dbMultiple":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"dbMultiple";
                            break;
                        case "Action2sGT":
                            mRejestry = @"dbMultiple";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"dbMultiple";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"dbMultiple";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"vendor.example\e2sGT\DB";
                            break;
                        case "migration.shop":
                            mRejestry = @"dbMultiple";
                            break;
                        case "Shop2Base":
                            mRejestry = @"dbMultiple";
                            break;
                    }
                    break;
                // Yields a name rather than a path: Action2sGT and Action2osCommerce each get
                // their own literal, and the other programs get "dbName".
                case "dbName":
                    switch (ProgramName)
                    {
                        case "s2s":
                            mRejestry = @"dbName";
                            break;
                        case "Action2sGT":
                            mRejestry = @"emoa2sgt";
                            break;
                        case "Action2osCommerce":
                            mRejestry = @"emoa2c";
                            break;
                        case "Wapro2sklep":
                            mRejestry = @"dbName";
                            break;
                        case "Excel2sGT":
                            mRejestry = @"dbName";
                            break;
                        case "migration.shop":
                            mRejestry = @"dbName";
                            break;
                        case "Shop2Base":
                            mRejestry = @"dbName";
                            break;
                    }
                    break;
                // Only four programs have this group, and the suffix rule applies to the first two
                // of them.
                case "Delivery":
                    switch (ProgramName)
                    {
                        case "s2s":
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\s2s\Delivery", suffix);
                            else
                                mRejestry = @"vendor.example\s2s\Delivery";
                            break;
                        case "Wapro2sklep":
                            if (suffix != null && suffix > 0)
                                mRejestry = string.Format("{0}_{1}", @"vendor.example\w2s\Delivery", suffix);
                            else
                                mRejestry = @"vendor.example\w2s\Delivery";
                            break;
                        case "migration.shop":
                            mRejestry = @"Delivery";
                            break;
                        case "Shop2Base":
                            mRejestry = @"Delivery";
                            break;
                    }
                    break;
            }

            return mRejestry;
        }

        #endregion

        #region Klasy pomocnicze do rejestrów

        /// <summary>
        /// Describes one stored setting. Name matches a property of the settings class. DBName is
        /// the name it is stored under, and the two can differ: MySQL stores Schema as "Baza".
        /// TypeValue holds one of the labels Encode switches on. Koduj and WithOutTrim are the
        /// flags that Decode, Encode and Get take.
        /// </summary>
        internal class MapRegistry
        {
            public string Name { get; set; }
            /// <summary>
            /// Defaults to "string", so an entry that leaves TypeValue out is encoded as text. A
            /// label that Encode does not list encodes as the empty string.
            /// </summary>
            public string TypeValue { get; set; } = "string";
            public string DBName { get; set; }
            public bool Koduj { get; set; }
            public bool WithOutTrim { get; set; }
            public bool Hidden { get; set; }
        }

        /// <summary>Name of the property picked by the expression, used as the stored name (DBName).</summary>
        internal static class NameOfMap<T>
        {
            /// <summary>
            /// Casts the lambda body straight to MemberExpression, so x =&gt; x.Host yields "Host".
            /// A body that is not a plain member access throws InvalidCastException. TValue is
            /// inferred from the member, so an int property leaves no conversion node around the
            /// access.
            /// </summary>
            internal static string Property<TValue>(System.Linq.Expressions.Expression<Func<T, TValue>> property) => ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
        }

        #endregion

        #region Metody do obsługi pojedynczej wartości rejestru

        /// <summary>
        /// Converts stored text back for use. Null or empty input returns the empty string without
        /// calling Decrypt. Otherwise the text is trimmed unless withoutTrim is set, and then
        /// decrypted when koduj is set. Trimming comes first, so spaces around the encrypted text
        /// are removed before decryption.
        /// </summary>
        internal static string Decode(string data, bool koduj, bool withoutTrim)
        {
            string result = string.Empty;

            if (koduj)
            {
                if (withoutTrim)
                    result = !string.IsNullOrEmpty(data) ? CryptoDES.Decrypt(data, CryptoKey) : string.Empty;
                else
                    result = !string.IsNullOrEmpty(data) ? CryptoDES.Decrypt(data.Trim(), CryptoKey) : string.Empty;
            }
            else
            {
                if (withoutTrim)
                    result = !string.IsNullOrEmpty(data) ? data : string.Empty;
                else
                    result = !string.IsNullOrEmpty(data) ? data.Trim() : string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Turns a typed value into stored text by switching on the valueType label, then encrypts
        /// the whole result when koduj is set. A null value becomes empty for DateTime? and string,
        /// "false" for bool, and "0" for the three numeric labels.
        /// </summary>
        internal static string Encode(object data, bool koduj, bool withoutTrim, string valueType)
        {
            string result = string.Empty;

            switch (valueType)
            {
                case "DateTime?":
                    // Formatted as zero-padded year-month-day, then a 24-hour time with seconds,
                    // so the text sorts in date order.
                    if (data == null)
                        data = string.Empty;
                    else
                        data = ((DateTime)data).ToString("yyyy-MM-dd HH:mm:ss");

                    result = data.ToString();
                    break;
                case "string":
                    if (data == null)
                        data = string.Empty;

                    result = data.ToString();
                    break;
                case "List<int>":
                    // The cast requires the value to be a List<int>. Elements are joined with
                    // commas and no spaces, so 1, 20, 3 becomes "1,20,3", and an empty list
                    // becomes the empty string.
                    var li = (List<Int32>)data;
                    result = String.Join(",", li);
                    break;
                case "List<string>":
                    // Joined the same way as the int list: "a" and "b" give "a,b".
                    var ls = (List<string>)data;
                    result = String.Join(",", ls);
                    break;
                case "bool":
                    if (data == null)
                        data = false;

                    // Written as lowercase "true" and "false", not as "True" and "False", which is
                    // what bool.ToString returns.
                    if ((bool)data == true)
                        result = "true";
                    else
                        result = "false";
                    break;
                case "int":
                    if (data == null)
                        data = 0;

                    result = data.ToString();
                    break;
                case "decimal":
                    // A null here is replaced by a boxed int zero, which still prints "0". A real
                    // decimal prints with the current culture's decimal separator.
                    if (data == null)
                        data = 0;

                    result = data.ToString();
                    break;
                case "long":
                    if (data == null)
                        data = 0;

                    result = data.ToString();
                    break;
            }

            // Encryption covers whatever text came out of the switch, including the empty string.
            // So with koduj set, a null string is stored as the encryption of "".
            result = koduj ? CryptoDES.Encrypt(result, CryptoKey) : result;

            return result;
        }

        /// <summary>
        /// Reads one value for setting id IdUstawienia, path Rejestry and name Nazwa from database
        /// baza. A non-positive id returns the empty string without touching the connection. Any
        /// failure also yields the empty string: opening, switching the database, the query or the
        /// decryption. Callers therefore get the same result for a missing row and for an error.
        /// </summary>
        public static string Get(SqlConnection Conn, string baza, int IdUstawienia, string Rejestry, string Nazwa, bool koduj, bool withoutTrim = false)
        {
            string mValue = string.Empty;

            if (IdUstawienia > 0)
            {
                try
                {
                    // Only a Closed connection is opened, and it stays open after the call. If the
                    // state is anything other than Open after this, the query is skipped and the
                    // empty string is returned.
                    if (Conn.State == System.Data.ConnectionState.Closed)
                        Conn.Open();

                    if (Conn != null && Conn.State == System.Data.ConnectionState.Open)
                    {
                        // The current database is remembered so that the finally block can switch
                        // back, which leaves the connection on the database the caller had.
                        String old = Conn.Database;

                        if (old != baza)
                            Conn.ChangeDatabase(baza);

                        try
                        {
                        // The value comes back through an output parameter, not a result set.
                        // ISNULL turns a missing row into '', and TOP 1 reads a single row even if
                        // several share the key.
                        using (var cmd = new SqlCommand("set @Value = ISNULL((Select TOP 1 su_Value  from sklepy_ustawienia Where su_Sklep=@Sklep and su_Path=@Path and su_Name=@Name), '')", Conn))
                        {
                            cmd.Parameters.Add("@Sklep", SqlDbType.Int).Value = IdUstawienia;
                            cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = Nazwa;
                            cmd.Parameters.Add("@Path", SqlDbType.NVarChar, 255).Value = Rejestry;
                            // Size -1 maps to nvarchar(max), so the returned value is not cut to a
                            // fixed length. The parameter is InputOutput, so it is sent with an
                            // initial empty value.
                            cmd.Parameters.Add("@Value", SqlDbType.NVarChar, -1).Value = string.Empty;
                            cmd.Parameters["@Value"].Direction = ParameterDirection.InputOutput;
                            cmd.ExecuteNonQuery();

                            // When trimming is done, it happens before decryption, the same order
                            // Decode uses.
                            if (koduj)
                            {
                                if (withoutTrim)
                                    mValue = CryptoDES.Decrypt(cmd.Parameters["@Value"].Value.ToString(), CryptoKey);
                                else
                                    mValue = CryptoDES.Decrypt(cmd.Parameters["@Value"].Value.ToString().Trim(), CryptoKey);
                            }
                            else
                            {
                                if (withoutTrim)
                                    mValue = cmd.Parameters["@Value"].Value.ToString();
                                else
                                    mValue = cmd.Parameters["@Value"].Value.ToString().Trim();
                            }
                        }

                        }
                        finally
                        {
                        // Runs even when the query throws, so the connection is back on its
                        // original database before the catch below sets the empty result.
                        if (old != baza)
                            Conn.ChangeDatabase(old);
                        }
                    }
                }
                catch (Exception)
                {
                    mValue = string.Empty;
                }
            }
            return mValue;
        }

        /// <summary>
        /// Writes one value as an upsert. If a row with the same id, path and name exists, its
        /// su_Value is replaced; otherwise a new row is inserted. A non-positive id makes the call
        /// do nothing and report no error. Unlike Get, any exception reaches the caller.
        /// </summary>
        public static void Set(SqlConnection Conn, string baza, int IdUstawienia, string Rejestry, string Nazwa, bool koduj, string wartosc)
        {
            if (IdUstawienia > 0)
            {
                try
                {
                    if (Conn.State == System.Data.ConnectionState.Closed)
                        Conn.Open();

                    if (Conn != null && Conn.State == System.Data.ConnectionState.Open)
                    {
                        String old = Conn.Database;

                        if (old != baza)
                            Conn.ChangeDatabase(baza);

                        try
                        {
                        // The existence check and the write go to the server as one batch in a
                        // single round trip.
                        using (var cmd = new SqlCommand("if exists (Select 1 from sklepy_ustawienia Where su_Sklep=@Sklep and su_Path=@Path and su_Name=@Name) Update sklepy_ustawienia set su_Value=@Wartosc Where su_Sklep=@Sklep and su_Path=@Path and su_Name=@Name; ELSE INSERT INTO sklepy_ustawienia(su_Value,su_Sklep,su_Path,su_Name) VALUES (@Wartosc,@Sklep,@Path,@Name); ", Conn))
                        {
                            cmd.Parameters.Add("@Sklep", SqlDbType.Int).Value = IdUstawienia;
                            cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = Nazwa;
                            cmd.Parameters.Add("@Path", SqlDbType.NVarChar, 255).Value = Rejestry;
                            // Stored as nvarchar(max). When koduj is set, the text is encrypted
                            // here with the same key that Get decrypts with.
                            cmd.Parameters.Add("@Wartosc", SqlDbType.NVarChar, -1).Value = koduj ? CryptoDES.Encrypt(wartosc, CryptoKey) : wartosc;
                            cmd.ExecuteNonQuery();
                        }

                        }
                        finally
                        {
                        // Restores the caller's database even if the write failed, before the
                        // exception continues outward.
                        if (old != baza)
                            Conn.ChangeDatabase(old);
                        }
                    }
                }
                catch (Exception)
                {
                    // The bare throw rethrows the exception with its original stack trace.
                    throw;
                }
            }
        }

        #endregion
    }
}
