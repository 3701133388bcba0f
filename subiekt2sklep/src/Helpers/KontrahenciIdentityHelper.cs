using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Naprawa numeracji kontrahentów (tabela kontrahenci w bazie programu), wywoływana z menu okna głównego.
    /// </summary>
    public static class KontrahenciIdentityHelper
    {
        /// <summary>
        /// Sets the identity of the customers table to the highest id plus offset, so new customers never take the
        /// ids of deleted ones. The identity is only raised, never lowered: once it stands there, running it again
        /// changes nothing. Returns false when the database could not be changed (the error goes to the event log).
        /// </summary>
        public static bool BumpIdentityByOffset(string connStr, bralaVik.Helpers.EventLogHelper evLog, int offset)
        {
            const string sql =
                "DECLARE @seed BIGINT = ISNULL((SELECT MAX(kh_Id) FROM dbo.kontrahenci), 0) + @offset; " +
                "IF ISNULL(IDENT_CURRENT('dbo.kontrahenci'), 0) < @seed DBCC CHECKIDENT ('dbo.kontrahenci', RESEED, @seed);";
            try
            {
                using (var conn = new SqlConnection(connStr))
                using (var cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@offset", (long)offset);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("BumpIdentityByOffset: " + ex.Message, EventLogEntryType.Error);
                return false;
            }
        }
    }
}
