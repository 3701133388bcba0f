/*
 * Shows the waybill state history for one setting in a read-only grid and serves as the base form
 * for WayBillFlags. The form's Load event and the Odswiez button both call Zaladuj. Zaladuj runs
 * the virtual Zapytanie with @sklep bound to IdUstawienia, binds the result and then calls the
 * virtual PoZaladowaniu hook. IdUstawienia therefore has to be set before the form is shown; 0
 * lists every setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>Historia stanów listów przewozowych ustawienia (waybill_states z danymi listu).</summary>
    public class WayBillStates : Form
    {
        protected readonly string ConnStrEmo;
        protected readonly string ConnStrErp;
        /// <summary>Nazwa zapytania ERP zmieniającego flagę dokumentu.</summary>
        protected readonly string QueryChangeFlagName;
        /// <summary>
        /// Protected so a subclass can restyle columns after each load.
        /// </summary>
        protected readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        /// <summary>
        /// Subclasses add their own buttons here, after the Odswiez button.
        /// </summary>
        protected readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };

        public bool NoSaveGrid { get; set; }
        public int IdUstawienia { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public WayBillStates(string connStrEmo, string connStrErp, string queryChangeFlagName)
        {
            ConnStrEmo = connStrEmo;
            ConnStrErp = connStrErp;
            QueryChangeFlagName = queryChangeFlagName;
            Text = "Stany listów przewozowych";
            Width = 1000;
            Height = 600;
            var odswiez = new Button { Text = "Odśwież", AutoSize = true };
            odswiez.Click += (s, e) => Zaladuj();
            panel.Controls.Add(odswiez);
            // Adding the Fill grid before the Top panel lets the panel take its strip first and
            // the grid fill the rest.
            Controls.Add(grid);
            Controls.Add(panel);
            Load += (s, e) => Zaladuj();
        }

        protected virtual string Zapytanie
        {
            get
            {
                return @"SELECT w.Number, w.TrackingNumber, w.DocumentNumber, w.Customer, s.way_state_Date, s.way_state_Code, s.way_state_Desc
FROM waybill_states s INNER JOIN waybills w ON w.Id = s.way_state_Waybill
WHERE (w.Setting = @sklep OR @sklep = 0) ORDER BY s.way_state_Date DESC";
            }
        }

        protected void Zaladuj()
        {
            try
            {
                var table = new DataTable();
                using (var con = new SqlConnection(ConnStrEmo))
                using (var adapter = new SqlDataAdapter(Zapytanie, con))
                {
                    // Matches the "@sklep = 0" branch of the query, so an IdUstawienia of 0
                    // returns rows for all settings.
                    adapter.SelectCommand.Parameters.AddWithValue("@sklep", IdUstawienia);
                    adapter.Fill(table);
                }
                // Bound only after Fill succeeds, so a failed query leaves the previous rows on
                // screen.
                grid.DataSource = table;
                PoZaladowaniu();
            }
            catch (Exception ex)
            {
                // evLog is optional; the error is shown to the user either way.
                evLog?.WriteEntry(Text + ": " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void PoZaladowaniu()
        {
            grid.ReadOnly = true;
        }
    }
}
