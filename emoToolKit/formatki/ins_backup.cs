using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace emoToolKit.formatki
{
    /// <summary>Kopia bazy programu do pliku .bak (BACKUP DATABASE).</summary>
    public class ins_backup : ins_baza
    {
        private TextBox txtPlik;

        public ins_backup(string connStr) : base(connStr)
        {
            Load += (s, e) =>
            {
                var uklad = new UkladOkna(this, "Kopia bazy danych");
                uklad.Opis("Baza: " + EmoBaza);
                txtPlik = uklad.Tekst("Plik kopii (na serwerze SQL):", string.Format("{0}_{1:yyyyMMdd_HHmm}.bak", EmoBaza, DateTime.Now));
                uklad.Przycisk("Zamknij", (o, a) => Close());
                uklad.Przycisk("Wykonaj kopię", (o, a) => Kopia());
            };
        }

        private void Kopia()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Wykonaj("BACKUP DATABASE {0} TO DISK = @file WITH INIT", EmoBaza, new SqlParameter("@file", txtPlik.Text.Trim()));
                Komunikat("Kopia bazy została wykonana: " + txtPlik.Text.Trim(), false);
            }
            catch (Exception ex)
            {
                Komunikat("Nie udało się wykonać kopii bazy: " + ex.Message, true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
