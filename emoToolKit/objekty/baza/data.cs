using System.Data.SqlClient;

namespace emoToolKit.objekty.baza
{
    public static class data
    {
        /// <summary>
        /// Sprawdza, czy na serwerze z connStr jest baza o nazwie dbName. Błąd połączenia
        /// przechodzi do wołającego.
        /// </summary>
        public static bool SprawdzenieBazy(string connStr, string dbName)
        {
            using (var conn = new SqlConnection(connStr))
            using (var cmd = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", conn))
            {
                cmd.Parameters.AddWithValue("@name", dbName ?? string.Empty);
                conn.Open();
                return (int)cmd.ExecuteScalar() > 0;
            }
        }
    }
}
