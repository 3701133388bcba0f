/*
 * Turns the inherited waybill grid into an editor for each waybill's FlagId. It swaps in its own
 * query and, after every load, makes only FlagId editable and replaces that column with a
 * drop-down filled from the ERP flag query. Its Zapisz button writes changed rows back. The base
 * constructor already wires Load and the Odswiez button to Zaladuj, which calls the PoZaladowaniu
 * override here. ERPDB and QueryFlag must be set before the form loads for the drop-down to
 * appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>Flagi ERP przypisane listom przewozowym (waybills.FlagId) z listą flag z ERP (QueryFlag).</summary>
    public class WayBillFlags : WayBillStates
    {
        public string ERPDB { get; set; }
        /// <summary>
        /// A format string whose {0} receives ERPDB. Its first result column is read as the flag id
        /// and its second as the flag name.
        /// </summary>
        public string QueryFlag { get; set; }

        public WayBillFlags(string connStrEmo, string connStrErp, string queryChangeFlagName)
            : base(connStrEmo, connStrErp, queryChangeFlagName)
        {
            Text = "Flagi listów przewozowych";
            var zapisz = new Button { Text = "Zapisz", AutoSize = true };
            zapisz.Click += (s, e) => Zapisz();
            panel.Controls.Add(zapisz);
        }

        protected override string Zapytanie
        {
            // Id is needed by Zapisz. ISNULL maps an unset flag to 0 so it matches the "Brak"
            // entry in the drop-down.
            get { return "SELECT Id, Number, TrackingNumber, DocumentNumber, Customer, Date, ISNULL(FlagId, 0) AS FlagId FROM waybills WHERE (Setting = @sklep OR @sklep = 0) ORDER BY Date DESC"; }
        }

        protected override void PoZaladowaniu()
        {
            // Overrides the base hook without calling it, so the grid itself stays editable and
            // read-only is set per column.
            foreach (DataGridViewColumn column in grid.Columns)
                column.ReadOnly = column.Name != "FlagId";
            // Without a FlagId column or a flag query, the plain numeric FlagId column stays and
            // remains editable.
            if (!grid.Columns.Contains("FlagId") || string.IsNullOrWhiteSpace(QueryFlag))
                return;

            var flags = new List<UniversalControl.Flag> { new UniversalControl.Flag { Id = 0, Name = "Brak" } };
            using (var con = new SqlConnection(ConnStrErp))
            using (var adapter = new SqlDataAdapter(string.Format(QueryFlag, ERPDB), con))
            {
                var table = new DataTable();
                adapter.Fill(table);
                foreach (DataRow row in table.Rows)
                    flags.Add(new UniversalControl.Flag { Id = Convert.ToInt32(row[0]), Name = Convert.ToString(row[1]) });
            }
            // Replacing the column at the same index keeps the column order. The new column keeps
            // the name FlagId, so the check above still finds it on the next reload.
            int index = grid.Columns["FlagId"].Index;
            grid.Columns.RemoveAt(index);
            grid.Columns.Insert(index, new DataGridViewComboBoxColumn { Name = "FlagId", DataPropertyName = "FlagId", HeaderText = "Flaga", DataSource = flags, DisplayMember = "Name", ValueMember = "Id" });
        }

        private void Zapisz()
        {
            var table = grid.DataSource as DataTable;
            if (table == null)
                return;
            try
            {
                using (var con = new SqlConnection(ConnStrEmo))
                {
                    con.Open();
                    foreach (DataRow row in table.Rows)
                    {
                        // Only rows edited since the last load or save are written. AcceptChanges
                        // runs after all of them, so on an exception every changed row stays
                        // Modified, including rows already written, and is sent again on the next
                        // save.
                        if (row.RowState != DataRowState.Modified)
                            continue;
                        using (var cmd = new SqlCommand("UPDATE waybills SET FlagId = @flag WHERE Id = @id", con))
                        {
                            cmd.Parameters.AddWithValue("@flag", row["FlagId"]);
                            cmd.Parameters.AddWithValue("@id", row["Id"]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                table.AcceptChanges();
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry(Text + ": " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
