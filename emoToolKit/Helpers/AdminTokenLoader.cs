using System;
using System.Data.SqlClient;

namespace emoToolKit.Helpers
{
    /// <summary>
    /// Kod administratora lokalnych usług Web API, zapisany w ustawieniach bazy programu
    /// (sklepy_ustawienia, su_Name = "AdminToken").
    /// </summary>
    public static class AdminTokenLoader
    {
        public const string SettingName = "AdminToken";

        /// <summary>Kod administratora; null, gdy go nie ma albo nie da się odczytać bazy.</summary>
        public static string TryLoad(string connStrEmo)
        {
            try
            {
                using (var con = new SqlConnection(connStrEmo))
                using (var cmd = new SqlCommand("SELECT TOP 1 su_Value FROM sklepy_ustawienia WHERE su_Name = @name AND ISNULL(su_Value, '') <> ''", con))
                {
                    cmd.Parameters.AddWithValue("@name", SettingName);
                    con.Open();
                    return cmd.ExecuteScalar() as string;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
