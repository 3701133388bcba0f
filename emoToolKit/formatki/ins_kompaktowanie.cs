using System;
using System.Windows.Forms;

namespace emoToolKit.formatki
{
    /// <summary>Kompaktowanie bazy programu (DBCC SHRINKDATABASE).</summary>
    public class ins_kompaktowanie : ins_baza
    {
        public ins_kompaktowanie(string connStr) : base(connStr)
        {
            Load += (s, e) =>
            {
                var uklad = new UkladOkna(this, "Kompaktowanie bazy danych");
                uklad.Opis("Baza: " + EmoBaza);
                uklad.Przycisk("Zamknij", (o, a) => Close());
                uklad.Przycisk("Kompaktuj", (o, a) => Kompaktuj());
            };
        }

        private void Kompaktuj()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Wykonaj("DBCC SHRINKDATABASE ({0})", EmoBaza);
                Komunikat("Baza " + EmoBaza + " została skompaktowana.", false);
            }
            catch (Exception ex)
            {
                Komunikat("Nie udało się skompaktować bazy: " + ex.Message, true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
