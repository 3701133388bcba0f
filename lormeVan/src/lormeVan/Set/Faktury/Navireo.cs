using System;
using System.Data.SqlClient;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// Invoices and receipts in Navireo: written as for Subiekt GT, in the session that the Navireo
    /// connection logged in and left in Conn, which stays open after each call.
    /// </summary>
    internal class Navireo : SubiektGT
    {
        /// <summary>
        /// Id of the operator with this identifier (pd_uzytkownik); 0 when there is none.
        /// </summary>
        public static int GetUserId(string user, string connStr)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            using (SqlCommand cmd = new SqlCommand("Select uz_Id from pd_uzytkownik Where uz_Identyfikator= @p0", conn))
            {
                cmd.Parameters.AddWithValue("@p0", user ?? string.Empty);
                conn.Open();
                object id = cmd.ExecuteScalar();
                return id == null || id == DBNull.Value ? 0 : Convert.ToInt32(id);
            }
        }

        protected override InsERT.Subiekt Polacz()
        {
            InsERT.Navireo navireo = Conn as InsERT.Navireo;
            if (navireo == null)
            {
                ErrMsg = "Brak połączenia z Navireo.";
            }
            return navireo;
        }

        protected override void Rozlacz(InsERT.Subiekt oSub)
        {
        }
    }
}
