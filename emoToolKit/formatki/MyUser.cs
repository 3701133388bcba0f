/*
 * Shows a dialog that reads one AppUsers row by UserID, lets the user choose a default flag, a
 * label printer and a print mode, and writes the choices back. Everything is built in the Load
 * handler, so UserID, QueryFlag and evLog must be set before the form is shown. Flags come from
 * the ERP connection, printers from the installed Windows printers and print modes from
 * PrinterHelper. The settings row itself is read and updated through the program's own connection.
 * Errors are logged and shown instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using emoToolKit.Parcel.model;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Ustawienia zalogowanego użytkownika programu (tabela AppUsers): domyślna flaga zamówień, drukarka
    /// i sposób druku etykiet.
    /// </summary>
    public class MyUser : Form
    {
        /// <summary>
        /// ConnErp is used only for the flag query, while ConnStr is the database holding AppUsers.
        /// </summary>
        private readonly string ConnErp;
        private readonly string ConnStr;
        private ComboBox cbFlaga, cbDrukarka, cbTypDruku;

        public Guid UserID { get; set; }
        /// <summary>Zapytanie listy flag w ERP (kolumny Id, Name).</summary>
        public string QueryFlag { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public MyUser(string connErp, string connStr)
        {
            ConnErp = connErp;
            ConnStr = connStr;
            // Deferring the build to Load lets properties that are assigned after construction
            // reach Zbuduj.
            Load += (s, e) => Zbuduj();
        }

        private void Zbuduj()
        {
            var uklad = new UkladOkna(this, "Moje ustawienia");
            cbFlaga = uklad.Pole("Domyślna flaga:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id" });
            cbDrukarka = uklad.Pole("Drukarka etykiet:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbTypDruku = uklad.Pole("Sposób druku:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Id" });
            uklad.Przycisk("Zamknij", (o, a) => Close());
            // Buttons flow right to left, so "Zapisz", which is added last, sits to the left of
            // "Zamknij".
            uklad.Przycisk("Zapisz", (o, a) => Zapisz());

            try
            {
                cbFlaga.DataSource = Flagi();
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    cbDrukarka.Items.Add(printer);
                cbTypDruku.DataSource = PrinterHelper.TypePrinters;

                using (var con = new SqlConnection(ConnStr))
                using (var cmd = new SqlCommand("SELECT FlagID, Printer, TypePrinter FROM AppUsers WHERE Id = @id", con))
                {
                    cmd.Parameters.AddWithValue("@id", UserID);
                    con.Open();
                    using (var r = cmd.ExecuteReader())
                    {
                        // When no row matches UserID, the combos keep whatever selection data
                        // binding left them with.
                        if (r.Read())
                        {
                            cbFlaga.SelectedValue = r.GetInt32(0);
                            // A NULL printer clears the selection, and a stored name is selected
                            // only if it is among the installed printers.
                            cbDrukarka.SelectedItem = r.IsDBNull(1) ? null : r.GetString(1);
                            cbTypDruku.SelectedValue = r.GetInt32(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Blad("Błąd przy ładowaniu ustawień użytkownika: " + ex.Message);
            }
        }

        private List<Parcel.Formatki.UniversalControl.Flag> Flagi()
        {
            // The list always starts with Id 0 "Brak", which matches the 0 that Zapisz stores when
            // nothing is selected. Without QueryFlag, "Brak" is the only entry.
            var result = new List<Parcel.Formatki.UniversalControl.Flag> { new Parcel.Formatki.UniversalControl.Flag { Id = 0, Name = "Brak" } };
            if (string.IsNullOrWhiteSpace(QueryFlag))
                return result;
            using (var con = new SqlConnection(ConnErp))
            using (var adapter = new SqlDataAdapter(QueryFlag, con))
            {
                var table = new DataTable();
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                    result.Add(new Parcel.Formatki.UniversalControl.Flag { Id = Convert.ToInt32(row[0]), Name = Convert.ToString(row[1]) });
            }
            return result;
        }

        private void Zapisz()
        {
            try
            {
                using (var con = new SqlConnection(ConnStr))
                using (var cmd = new SqlCommand("UPDATE AppUsers SET FlagID = @flag, Printer = @printer, TypePrinter = @type WHERE Id = @id", con))
                {
                    // With nothing selected, 0 is saved for the flag and for the print mode (0 is
                    // PdfFile), and NULL is saved for the printer.
                    cmd.Parameters.AddWithValue("@flag", cbFlaga.SelectedValue ?? 0);
                    cmd.Parameters.AddWithValue("@printer", (object)(cbDrukarka.SelectedItem as string) ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@type", cbTypDruku.SelectedValue ?? 0);
                    cmd.Parameters.AddWithValue("@id", UserID);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // The form closes only after the update succeeds; on an error it stays open with
                // the user's choices intact.
                Close();
            }
            catch (Exception ex)
            {
                Blad("Błąd przy zapisie ustawień użytkownika: " + ex.Message);
            }
        }

        private void Blad(string tekst)
        {
            if (evLog != null)
                evLog.WriteEntry(tekst, bralaVik.Helpers.New.EventType.Error);
            MessageBox.Show(this, tekst, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
