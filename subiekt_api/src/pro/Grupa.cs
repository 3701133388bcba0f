/*
 * Reads and writes sl_GrupaTw rows with parameterized SqlCommands on the caller's Conn and
 * Transaction, which must be set, with Conn open, before any call. Dodaj inserts the id, name and
 * grt_NrAnalityka value held in the Grt_ properties, Zmien renames the row whose id is in Grt_id,
 * and Sprawdz looks up an id by name. Failures are caught and their message kept in ErrMsg, which
 * only these methods set and none of them clears.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace subiekt_api.pro
{
    public class Grupa
    {

        #region Pola prywatne
        private SqlConnection conn = new SqlConnection();
        private SqlTransaction transaction;
        private string errMsg = String.Empty;
        private int grt_id;
        private string grt_nazwa = String.Empty;
        private string grt_nranalityka = String.Empty;
        #endregion

        #region Właściwości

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

        public string ErrMsg
        {
            get { return errMsg; }
        }

        public Int32 Grt_id
        {
            get { return grt_id; }
            set { grt_id = value; }
        }

        public string Grt_nazwa
        {
            get { return grt_nazwa; }
            set { grt_nazwa = value; }
        }

        public string Grt_nranalityka
        {
            get { return grt_nranalityka; }
            set { grt_nranalityka = value; }
        }
        #endregion

        public bool Dodaj()
        {
            bool r = true;
            string sql = "Insert sl_GrupaTw (grt_Id,grt_Nazwa,grt_NrAnalityka) Values (@grt_id,@grt_nazwa,@grt_nranalityka)";
            try
            {
                var cmd = new SqlCommand(sql, Conn);
                // Setting the command's Transaction keeps the insert inside the caller's
                // transaction; a command on a connection with a pending transaction but no
                // Transaction set would throw.
                cmd.Transaction = this.transaction;

                // The id is not generated here; the caller supplies it through Grt_id.
                cmd.Parameters.Add("@grt_id", SqlDbType.Int).Value = this.grt_id;
                cmd.Parameters.Add("@grt_nazwa", SqlDbType.NVarChar, 50).Value = this.grt_nazwa;
                // The parameter sizes 50 and 3 bound how much of each string is sent.
                cmd.Parameters.Add("@grt_nranalityka", SqlDbType.NVarChar, 3).Value = this.grt_nranalityka;
                
                
                cmd.ExecuteNonQuery();
                r = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                r = false;
            }
            return r;
        }

        public bool Zmien()
        {
            bool r = true;
            // Only grt_nazwa changes; grt_NrAnalityka keeps its stored value.
            string sql = "Update sl_GrupaTw set grt_nazwa=@grt_nazwa Where grt_id=@grt_id";
            try
            {
                var cmd = new SqlCommand(sql, Conn);
                cmd.Transaction = this.transaction;

                cmd.Parameters.Add("@grt_id", SqlDbType.Int).Value = this.grt_id;
                cmd.Parameters.Add("@grt_nazwa", SqlDbType.NVarChar, 50).Value = this.grt_nazwa;
                cmd.ExecuteNonQuery();
                r = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                r = false;
            }
            return r;
        }

        public Int32 Sprawdz(String _nazwa)
        {
            Int32 r = -1;
            string sql = "Select grt_Id from sl_GrupaTw Where grt_nazwa=@grt_nazwa";
            try
            {
                var cmd = new SqlCommand(sql, Conn);
                cmd.Transaction = this.transaction;

                // The name is trimmed before matching, so " Narzędzia " finds a row stored as
                // "Narzędzia"; a null name throws here and the method returns -1.
                cmd.Parameters.Add("@grt_nazwa", SqlDbType.NVarChar, 50).Value = _nazwa.Trim();
                
                // ExecuteScalar gives the first column of the first row, or null when no row
                // matches, in which case r stays -1.
                Object _id = cmd.ExecuteScalar();
                if (_id != null)
                {
                    Int32.TryParse(_id.ToString(), out r);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // -1 stands for both no match and failure; only a failure also sets ErrMsg.
                r = -1;
            }
            return r;
        }
    }
}
