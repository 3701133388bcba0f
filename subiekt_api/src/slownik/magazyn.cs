/*
 * Reads and writes sl_magazyn rows. An instance carries one row's columns in its properties and
 * inserts or updates that row with Dodaj and Zmien on the Conn and Transaction set beforehand. The
 * static methods take connection and transaction as arguments and answer single lookups: the
 * mag_Glowny id, an id by symbol or by name, the row count, and the ids whose symbol differs from
 * 'EMO'. Failures give false, 0 or null instead of an exception.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.slownik
{
    public class magazyn
    {
        #region Klasy prywatne
        /// <summary>
        /// Unconfigured until replaced through Conn; Dodaj also reads its ConnectionTimeout.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        private SqlTransaction transaction;
        /// <summary>
        /// Set on failure and never cleared.
        /// </summary>
        private string errMsg = string.Empty;
        private int mag_id = 0;
        private string mag_symbol = string.Empty;
        private string mag_nazwa = string.Empty;
        private int mag_status = 0;
        private string mag_opis = string.Empty;
        private string mag_analityka = string.Empty;
        private bool mag_glowny = false;
        #endregion Klasy prywatne
        public SqlConnection Conn
        {
            get { return conn; }
            set { conn = value; }
        }
        public SqlTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }
        public string ErrMsg { get { return errMsg; } }
        public int Mag_id
        {
            get { return mag_id; }
            set { mag_id = value; }
        }
        public string Mag_symbol
        {
            get { return mag_symbol; }
            set { mag_symbol = value; }
        }
        public string Mag_nazwa
        {
            get { return mag_nazwa; }
            set { mag_nazwa = value; }
        }
        public int Mag_status
        {
            get { return mag_status; }
            set { mag_status = value; }
        }
        public string Mag_opis
        {
            get { return mag_opis; }
            set { mag_opis = value; }
        }
        public string Mag_analityka
        {
            get { return mag_analityka; }
            set { mag_analityka = value; }
        }
        public bool Mag_glowny
        {
            get { return mag_glowny; }
            set { mag_glowny = value; }
        }
        /// <summary>
        /// Inserts one row whose mag_Id comes from Mag_id, so the caller must supply a free id. The
        /// string parameters declare fixed sizes, 3 for the symbol and 5 for mag_Analityka.
        /// Virtual, so a subclass can replace the insert.
        /// </summary>
        public virtual bool Dodaj()
        {
            bool rs = true;
            string zapytanieSql = @"Insert sl_magazyn (mag_Id,mag_Symbol,mag_Nazwa,mag_Status,mag_Opis,mag_Analityka,mag_Glowny) Values (@mag_id,@mag_symbol,@mag_nazwa,@mag_status,@mag_opis,@mag_analityka,@mag_glowny)";
            try
            {
                using (SqlCommand addCmd = new SqlCommand(zapytanieSql, this.Conn, transaction))
                {
                    // Uses the connection's ConnectionTimeout, in seconds, as the command timeout
                    // in place of the command's default.
                    addCmd.CommandTimeout = conn.ConnectionTimeout;
                    addCmd.Parameters.Add("@mag_id", SqlDbType.Int).Value = mag_id;
                    addCmd.Parameters.Add("@mag_symbol", SqlDbType.VarChar, 3).Value = mag_symbol;
                    addCmd.Parameters.Add("@mag_nazwa", SqlDbType.NVarChar, 50).Value = mag_nazwa;
                    addCmd.Parameters.Add("@mag_status", SqlDbType.Int).Value = mag_status;
                    addCmd.Parameters.Add("@mag_opis", SqlDbType.NVarChar, 255).Value = mag_opis;
                    addCmd.Parameters.Add("@mag_analityka", SqlDbType.NVarChar, 5).Value = mag_analityka;
                    addCmd.Parameters.Add("@mag_glowny", SqlDbType.Bit).Value = mag_glowny;
                    addCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                // The message is prefixed with fixed Polish text suggesting that database triggers
                // be disabled.
                errMsg = "Dodawanie magazynu wirtualnego (wyłącz trigery na bazie). Opis:" + msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// Overwrites every column of the row whose mag_id equals Mag_id; when no row matches,
        /// nothing changes and true is still returned.
        /// </summary>
        public virtual bool Zmien()
        {
            bool rs = true;
            string zapytanieSql = @"Update sl_magazyn set mag_symbol=@mag_symbol,mag_nazwa=@mag_nazwa,mag_status=@mag_status,mag_opis=@mag_opis,mag_analityka=@mag_analityka,mag_glowny=@mag_glowny Where mag_id=@mag_id";
            try
            {
                using (SqlCommand updCmd = new SqlCommand(zapytanieSql, this.Conn, transaction))
                {
                    updCmd.Parameters.Add("@mag_id", SqlDbType.Int).Value = mag_id;
                    updCmd.Parameters.Add("@mag_symbol", SqlDbType.VarChar, 3).Value = mag_symbol;
                    updCmd.Parameters.Add("@mag_nazwa", SqlDbType.NVarChar, 50).Value = mag_nazwa;
                    updCmd.Parameters.Add("@mag_status", SqlDbType.Int).Value = mag_status;
                    updCmd.Parameters.Add("@mag_opis", SqlDbType.NVarChar, 255).Value = mag_opis;
                    updCmd.Parameters.Add("@mag_analityka", SqlDbType.NVarChar, 5).Value = mag_analityka;
                    updCmd.Parameters.Add("@mag_glowny", SqlDbType.Bit).Value = mag_glowny;
                    updCmd.ExecuteNonQuery();
                    rs = true;
                }
            }
            catch (System.Exception msg)
            {
                errMsg = msg.Message;
                rs = false;
            }
            return rs;
        }
        /// <summary>
        /// ExecuteScalar yields the first column of the first row, so with several rows flagged
        /// mag_Glowny = 1 the id depends on row order, and with none the null result leaves 0.
        /// Errors also return 0, so 0 cannot tell no row from failure.
        /// </summary>
        public static int Default(SqlConnection _conn, SqlTransaction _trans)
        {
            int iRet = 0;

            string zapytanieSql = "Select mag_Id from sl_Magazyn where mag_Glowny=1";
            try
            {
                using (SqlCommand cmdDef = new SqlCommand(zapytanieSql, _conn, _trans))
                {
                    var dane = cmdDef.ExecuteScalar();
                    if (dane != null)
                    {
                        iRet = Convert.ToInt32(dane.ToString());
                    }
                }
            }
            catch
            {
                iRet = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Returns the id for the given symbol, or 0 when no row matches, the value does not parse,
        /// or the query throws; TryParse leaves 0 on a failed parse.
        /// </summary>
        public static int Sprawdz(string _symbol, SqlConnection _conn, SqlTransaction _trans)
        {
            int iRet = 0;
            string zapytanieSql = "Select mag_Id from sl_Magazyn where mag_symbol=@mag_symbol";
            try
            {
                using (SqlCommand cmdDef = new SqlCommand(zapytanieSql, _conn, _trans))
                {
                    cmdDef.Parameters.Add("@mag_symbol", SqlDbType.VarChar, 3).Value = _symbol;
                    var dane = cmdDef.ExecuteScalar();
                    if (dane != null)
                    {
                        int.TryParse(dane.ToString(), out iRet);
                    }
                }
            }
            catch
            {
                iRet = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Counts all sl_Magazyn rows; 0 also stands for an error.
        /// </summary>
        public static int SprawdzIle(SqlConnection _conn, SqlTransaction _trans)
        {
            int iRet = 0;
            string zapytanieSql = "Select Count(*) from sl_Magazyn ";
            try
            {
                using (SqlCommand cmdDef = new SqlCommand(zapytanieSql, _conn, _trans))
                {
                    var dane = cmdDef.ExecuteScalar();
                    if (dane != null)
                    {
                        int.TryParse(dane.ToString(), out iRet);
                    }
                }
            }
            catch
            {
                iRet = 0;
            }
            return iRet;

        }
        public static int SprawdzName(string _name, SqlConnection _conn, SqlTransaction _trans)
        {
            int iRet = 0;
            string zapytanieSql = "Select mag_Id from sl_Magazyn where mag_Nazwa=@mag_symbol";
            try
            {
                using (SqlCommand cmdDef = new SqlCommand(zapytanieSql, _conn, _trans))
                {
                    cmdDef.Parameters.Add("@mag_symbol", SqlDbType.NVarChar, 50).Value = _name;
                    var dane = cmdDef.ExecuteScalar();
                    if (dane != null)
                    {
                        int.TryParse(dane.ToString(), out iRet);
                    }
                }
            }
            catch
            {
                iRet = 0;
            }
            return iRet;
        }
        /// <summary>
        /// Fills one table of mag_Id values; rows with a NULL symbol are left out too, as the
        /// &lt;&gt; comparison is not true for NULL. On failure the partly filled set is disposed
        /// and null is returned, so callers must check for null.
        /// </summary>
        public static DataSet Magazyny(SqlConnection _conn, SqlTransaction _trans)
        {
            DataSet dane = new DataSet();
            string zapytanieSql = "Select mag_Id from sl_Magazyn where mag_symbol <> 'EMO'";
            try
            {
                using (SqlCommand cmdDef = new SqlCommand(zapytanieSql, _conn, _trans))
                {
                    using (var ad = new SqlDataAdapter(cmdDef))
                    {
                        ad.Fill(dane);
                    }
                }
            }
            catch
            {
                dane.Dispose();
                dane = null;
            }
            return dane;
        }
    }
}
