/*
 * Edits the Shippings table of the program database in a grid: Zaladuj reads the rows into a
 * DataTable and builds combo columns whose choices come from Shipping.DeliveryTypes and from
 * QueryShipping and QueryFlag run on the ERP database, and Zapisz writes each added, changed or
 * deleted row back with its own statement and then reloads. Zaladuj runs on the form's Load event,
 * so QueryShipping and QueryFlag must be set before the form is shown. Errors from either step go
 * to Blad instead of escaping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>
    /// Konta wysyłek (tabela Shippings): nazwa, usługa przewoźnika, sposób dostawy w ERP (QueryShipping),
    /// flaga (QueryFlag) i aktywność.
    /// </summary>
    public class MyShipping : Form
    {
        /// <summary>Pozycja listy wyboru (wynik zapytania ERP: Id, Name).</summary>
        public class DDL
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        private readonly string ConnStrErp;
        private readonly string ConnStrEmo;
        private readonly int SklepId;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private DataTable table;

        public string QueryFlag { get; set; }
        public string QueryShipping { get; set; }
        public string EmoProgramName { get; set; }
        public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public MyShipping(string connStrErp, string connStrEmo, int sklepId)
        {
            ConnStrErp = connStrErp;
            ConnStrEmo = connStrEmo;
            SklepId = sklepId;
            Text = "Konta wysyłek";
            Width = 900;
            Height = 500;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var zapisz = new Button { Text = "Zapisz", AutoSize = true };
            zapisz.Click += (s, e) => Zapisz();
            panel.Controls.Add(zapisz);
            // The grid is added before the top panel so the panel takes its strip first and the
            // grid fills what is left.
            Controls.Add(grid);
            Controls.Add(panel);
            Load += (s, e) => Zaladuj();
        }

        private List<DDL> Lista(string query)
        {
            // Every list starts with "Brak" as Id 0, the value Zapisz stores for an empty choice,
            // so such rows show "Brak"; a blank query gives only that entry.
            var result = new List<DDL> { new DDL { Id = 0, Name = "Brak" } };
            if (string.IsNullOrWhiteSpace(query))
                return result;
            using (var con = new SqlConnection(ConnStrErp))
            using (var adapter = new SqlDataAdapter(query, con))
            {
                var data = new DataTable();
                adapter.Fill(data);
                // The query must return the id in its first column and the name in its second;
                // Convert.ToInt32 throws on a NULL id, which Zaladuj's catch reports.
                foreach (DataRow row in data.Rows)
                    result.Add(new DDL { Id = Convert.ToInt32(row[0]), Name = Convert.ToString(row[1]) });
            }
            return result;
        }

        private void Zaladuj()
        {
            try
            {
                // ISNULL gives Active and TypeShipping a value for the check box and combo
                // columns; ShippingERP and Flag may stay NULL until saved.
                table = new DataTable();
                using (var con = new SqlConnection(ConnStrEmo))
                using (var adapter = new SqlDataAdapter("SELECT Id, Name, ISNULL(Active, 0) AS Active, ISNULL(TypeShipping, 0) AS TypeShipping, ShippingERP, Flag FROM Shippings", con))
                    adapter.Fill(table);
                // New grid rows get ids -1, -2 and so on; the INSERT leaves Id out, so these
                // values never reach the database.
                table.Columns["Id"].AutoIncrement = true;
                table.Columns["Id"].AutoIncrementSeed = -1;
                table.Columns["Id"].AutoIncrementStep = -1;

                // Columns are built by hand and cleared first because Zaladuj runs again after
                // every save.
                grid.AutoGenerateColumns = false;
                grid.Columns.Clear();
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "Nazwa" });
                grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "TypeShipping", DataPropertyName = "TypeShipping", HeaderText = "Usługa przewoźnika",
                    DataSource = new[] { new DDL { Id = 0, Name = "Brak" } }.Concat(Shipping.DeliveryTypes.Select(a => new DDL { Id = a.Id, Name = a.Name })).ToList(), DisplayMember = "Name", ValueMember = "Id" });
                grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "ShippingERP", DataPropertyName = "ShippingERP", HeaderText = "Dostawa w ERP", DataSource = Lista(QueryShipping), DisplayMember = "Name", ValueMember = "Id" });
                grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "Flag", DataPropertyName = "Flag", HeaderText = "Flaga", DataSource = Lista(QueryFlag), DisplayMember = "Name", ValueMember = "Id" });
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Active", DataPropertyName = "Active", HeaderText = "Aktywne" });
                grid.DataSource = table;
            }
            catch (Exception ex)
            {
                Blad(ex);
            }
        }

        private void Zapisz()
        {
            try
            {
                // EndEdit pushes a cell still being edited into its DataRow; without it that last
                // change would not yet mark the row as modified and would be skipped.
                grid.EndEdit();
                using (var con = new SqlConnection(ConnStrEmo))
                {
                    con.Open();
                    foreach (DataRow row in table.Rows)
                    {
                        string sql;
                        if (row.RowState == DataRowState.Added)
                            sql = "INSERT INTO Shippings (Name, Active, TypeShipping, ShippingERP, Flag) VALUES (@name, @active, @type, @erp, @flag)";
                        else if (row.RowState == DataRowState.Modified)
                            sql = "UPDATE Shippings SET Name = @name, Active = @active, TypeShipping = @type, ShippingERP = @erp, Flag = @flag WHERE Id = @id";
                        else if (row.RowState == DataRowState.Deleted)
                            sql = "DELETE FROM Shippings WHERE Id = @id";
                        else
                            continue;
                        using (var cmd = new SqlCommand(sql, con))
                        {
                            // A deleted row's current values cannot be read, so its Id comes from
                            // the original version and no other column is touched.
                            var version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                            cmd.Parameters.AddWithValue("@id", row["Id", version]);
                            if (row.RowState != DataRowState.Deleted)
                            {
                                cmd.Parameters.AddWithValue("@name", row["Name"] ?? DBNull.Value);
                                // NULLs are written as false or 0, matching the "Brak" entries of
                                // the lists.
                                cmd.Parameters.AddWithValue("@active", row["Active"] == DBNull.Value ? false : row["Active"]);
                                cmd.Parameters.AddWithValue("@type", row["TypeShipping"] == DBNull.Value ? 0 : row["TypeShipping"]);
                                cmd.Parameters.AddWithValue("@erp", row["ShippingERP"] == DBNull.Value ? 0 : row["ShippingERP"]);
                                cmd.Parameters.AddWithValue("@flag", row["Flag"] == DBNull.Value ? 0 : row["Flag"]);
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Reloading replaces the table, so rows just written lose their Added, Modified or
                // Deleted state and are not written again on the next save; it also picks up the
                // ids the database assigned.
                Zaladuj();
            }
            catch (Exception ex)
            {
                Blad(ex);
            }
        }

        private void Blad(Exception ex)
        {
            // evLog is optional; the message box is shown whether or not it is set.
            evLog?.WriteEntry(Text + ": " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
