using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace emoToolKit.formatki
{
    /// <summary>Wspólna część okien obsługi bazy (kopia, odtworzenie, kompaktowanie).</summary>
    public abstract class ins_baza : Form
    {
        protected readonly string ConnStr;

        /// <summary>Nazwa bazy programu.</summary>
        public string EmoBaza { get; set; }

        /// <summary>Nazwa aplikacji (do komunikatów).</summary>
        public string App { get; set; }

        protected ins_baza(string connStr)
        {
            ConnStr = connStr;
        }

        /// <summary>
        /// Wykonuje polecenie na bazie master; nazwa bazy trafia do niego przez QUOTENAME(@db), pozostałe wartości
        /// jako parametry. sql: tekst z miejscem {0} na nazwę bazy, np. "BACKUP DATABASE {0} TO DISK = @file".
        /// </summary>
        protected void Wykonaj(string sql, string database, params SqlParameter[] parameters)
        {
            var builder = new SqlConnectionStringBuilder(ConnStr) { InitialCatalog = "master" };
            using (var con = new SqlConnection(builder.ConnectionString))
            using (var cmd = new SqlCommand("DECLARE @sql nvarchar(max) = REPLACE(@tekst, N'{0}', QUOTENAME(@db)); EXEC sp_executesql @sql, @parametry, @file = @file", con))
            {
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@tekst", sql);
                cmd.Parameters.AddWithValue("@db", database ?? string.Empty);
                cmd.Parameters.AddWithValue("@parametry", "@file nvarchar(4000)");
                var file = Array.Find(parameters, p => p.ParameterName == "@file");
                cmd.Parameters.AddWithValue("@file", file != null ? file.Value : (object)string.Empty);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        protected void Komunikat(string tekst, bool blad)
        {
            MessageBox.Show(this, tekst, string.IsNullOrEmpty(App) ? Text : App, MessageBoxButtons.OK, blad ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
