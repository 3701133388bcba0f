/*
 * Maintains rows of the sl_CechaKh table: it inserts a row under a newly obtained id, renames a
 * row, deletes a row by id, and looks up an id by name. Every method runs its command on the
 * connection and transaction the caller assigned through Conn and Trans, so both must be set, with
 * the connection open, before any call. Failures are caught, reported as false or 0, and their
 * message is kept in ErrMsg.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace subiekt_api.kat
{
    public class cechaKontrahenta
    {
        private int id;
        private int rodzic;
        private string nazwa = string.Empty;
        private SqlConnection conn;
        private SqlTransaction trans;
        /// <summary>
        /// Holds the message of the last caught exception. No method here clears it, so after a
        /// later successful call it can still hold an old message.
        /// </summary>
        private string errMsg = string.Empty;
      

        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        public int Id { get { return id; } set { id = value; } }
        public int Rodzic { get { return rodzic; } set { rodzic = value; } }
        public SqlConnection Conn { get { return conn; } set { conn = value; } }
        public SqlTransaction Trans { get { return trans; } set { trans = value; } }
        public string ErrMsg { get { return errMsg; } }


        public Boolean Dodaj()
        {
            Boolean result = false;
            string zapytanieSql = "INSERT INTO [sl_CechaKh] (ckh_Id, ckh_Nazwa) VALUES (@ckh_Id,@ckh_Nazwa)";
            try
            {

                SqlCommand cmd = new SqlCommand(zapytanieSql, conn);
                cmd.Transaction = trans;
                // The key comes from sys.Identity for sl_CechaKh, inside the same transaction, and
                // is written into id before the insert. After a true result, Id holds the new
                // row's key. If the insert itself then fails, id already holds the new value even
                // though no row exists.
                id = sys.Identity("sl_CechaKh", conn, trans);

                cmd.Parameters.Add("@ckh_Id", System.Data.SqlDbType.Int).Value = id;
                // A name longer than 50 characters is cut to 50 when sent.
                cmd.Parameters.Add("@ckh_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = nazwa;
             

                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = false;
            }
            finally
            {

            }

            return result;
        }

        public Boolean Zmien()
        {
            Boolean result = false;
            // Only the name changes, and the row is chosen by the current id. An id that matches
            // no row updates nothing, yet the method still returns true.
            string zapytanieSql = "Update [sl_CechaKh] SET ckh_Nazwa=@ckh_Nazwa Where ckh_Id=@ckh_Id";
            try
            {

                SqlCommand cmd = new SqlCommand(zapytanieSql, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@ckh_Id", System.Data.SqlDbType.Int).Value = id;
                cmd.Parameters.Add("@ckh_Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = nazwa;
               
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = false;
            }
            finally
            {

            }

            return result;
        }


        public Boolean Usun()
        {
            Boolean result = false;
            // An id with no row deletes nothing and still returns true.
            string zapytanieSql = "Delete [sl_CechaKh] Where ckh_Id=@ckh_Id";
            try
            {
                SqlCommand cmd = new SqlCommand(zapytanieSql, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@ckh_Id", System.Data.SqlDbType.Int).Value = id;
                cmd.ExecuteNonQuery();
                result = true;

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = false;
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Returns the ckh_Id whose name equals _nazwa, or 0 when there is no match or an error.
        /// </summary>
        public int SprawdzNazwa(string _nazwa)
        {
            int result = 0;
            string cmdText = "Select ckh_Id  from [sl_CechaKh] Where ckh_Nazwa=@Nazwa";
            try
            {
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.Transaction = trans;
                cmd.Parameters.Add("@Nazwa", System.Data.SqlDbType.NVarChar, 50).Value = _nazwa;
                // With no matching row, ExecuteScalar returns null and ToString throws. The catch
                // then turns that into 0, with the message stored in errMsg. With several matches,
                // the first row's id is used.
                Int32.TryParse(cmd.ExecuteScalar().ToString(), out result);
                

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                result = 0;
            }
            finally
            {
            }
            return result;

        }
    }
}
