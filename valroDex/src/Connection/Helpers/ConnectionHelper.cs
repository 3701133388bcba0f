using System;
using System.Data;
using System.Data.SqlClient;

namespace valroDex.Connection.Helpers
{
    /// <summary>
    /// Checks whether a SQL Server connection string opens.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// Opens and closes a connection. Returns false with the server's message in error when it
        /// cannot be opened (an empty connection string counts as no connection).
        /// </summary>
        public static bool CheckConnection(string connStr, out string error)
        {
            error = string.Empty;
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    return conn.State == ConnectionState.Open;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }
    }
}
