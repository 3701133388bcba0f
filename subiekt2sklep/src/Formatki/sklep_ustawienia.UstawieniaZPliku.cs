/*
 * Imports per-shop settings from a JSON text file, loads a checkable warehouse list, and clears
 * change records on the shop settings form. The import handler takes the shop from the selected
 * grid row and has SQL Server back up the connected database. It then asks the user, category by
 * category, which file entries to upsert into sklepy_ustawienia for that shop. The warehouse
 * loader fills lVStanyWieleBaz from MagazynyStanDostepny and ticks the rows whose ids sprWieleBaz
 * finds in the semicolon-separated uProdukty.StanWieleBaz value. UsunProduktyZmiana deletes
 * zmiana_produkty rows for IdUstawienia and logs failures instead of raising them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Data.SqlClient;
using System.Data;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;
using subiekt2sklep.model;
using Newtonsoft.Json;
using System.IO;
using System.Data.Entity;
using Z.EntityFramework.Extensions;
using System.Linq;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// The steps run in a fixed order: check rights, pick the shop, confirm, choose the file,
        /// back up, pick categories, merge, then close windows. Any exception from any step ends in
        /// the single catch at the bottom, so a failed backup stops the handler before the file is
        /// read.
        /// </summary>
        private void skopiujZaznaczoneUstawieniaZPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a known non-admin user is blocked; when EmoUser is null the import goes ahead.
            if (Form1.EmoUser!=null && Form1.EmoUser.IsAdmin == false)
            {
                MessageBox.Show(this, "Nie masz uprawnień do wykonania tej operacji!!", "err 555-455-445-716", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                int mojShopId = 0;
                string DbName = string.Empty, BackupName=string.Empty;
                bool BackupOk = false;
                string mojSkId = string.Empty;
                // With several rows selected, the last one in SelectedRows wins. With none,
                // mojShopId stays 0 and the guard below stops the handler. A non-numeric Shop cell
                // makes int.Parse throw, which the outer catch reports.
                foreach (GridViewRowInfo row in dGVustawienia.SelectedRows)
                {
                    mojShopId = int.Parse(row.Cells["Shop"].Value.ToString());
                    mojSkId = row.Cells["Sklep"].Value.ToString();
                }

                if (mojShopId == 0)
                {
                    MessageBox.Show(this, "Najpierw zaznacz aukurat ustawienia z bazy!", "errrrr889w9", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show(this, "Czy napewno zaktualizować ustawienia z pliku bazy o id: " + mojSkId + "?\n\nPamiętaj, że jeśli ustawienia sa dostępne tylko z pliku bazy to zostana one usunięte", "mam nadzieje", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                openFileDialog.Filter = "txt files (*.txt)|*.txt";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                // Cancelling the dialog ends the handler without touching the database.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    using (SqlConnection conn = new SqlConnection(ConnStrEmo))
                    {
                        conn.Open();
                        if (conn.State == System.Data.ConnectionState.Open)
                        {
                            // The server does the backup itself: xp_instance_regread reads the
                            // instance's default backup folder into @path, and dynamic SQL writes
                            // a .bak file there. Placeholder {0} is the database name and {1} the
                            // file stem. WITH FORMAT overwrites the target media rather than
                            // appending to it.
                            DbName = "DECLARE @path NVARCHAR(256) EXEC @path = master.dbo.xp_instance_regread 'HKEY_LOCAL_MACHINE','SOFTWARE\\Microsoft\\MSSQLServer\\MSSQLServer','BackupDirectory' EXEC ('BACKUP DATABASE [' + '{0}' + '] TO DISK = ''' + @path + '\\{1}.bak'' WITH FORMAT')";
                            // The local time string has its colons removed, spaces turned into
                            // underscores and slashes or backslashes into dashes, so the file name
                            // follows the machine's culture date format.
                            BackupName = DateTime.Now.ToString().Replace(":", "").Replace(" ", "_").Replace("\\", "-").Replace("/", "-");
                            BackupName += "-SklepBackup";
                            using (SqlCommand cmd = new SqlCommand(string.Format(DbName, conn.Database, BackupName), conn))
                            {
                                // Zero means no timeout, so a large backup keeps the UI thread
                                // busy until the server finishes.
                                cmd.CommandTimeout = 0;
                                cmd.ExecuteNonQuery();
                                // This is set only after ExecuteNonQuery returns; if the backup
                                // fails, the exception skips the whole import.
                                BackupOk = true;
                            }
                            conn.Close();
                        }
                    }

                    // textBox1 shows the chosen path and is also the path File.ReadAllText reads
                    // below.
                    textBox1.Text = openFileDialog.FileName;
                    if (textBox1.Text != string.Empty & BackupOk == true)
                    {
                        using (ralrotro entity = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                        {
                            List<ZaznaczoneOpcje> items = new List<ZaznaczoneOpcje>();
                            string allJson = File.ReadAllText(textBox1.Text);
                            // The whole file is deserialized once. Each category below filters it
                            // by Sciezka, and only the categories the user confirms are added to
                            // items.
                            List<ZaznaczoneOpcje> allMojList = JsonConvert.DeserializeObject<List<ZaznaczoneOpcje>>(allJson);
                            List<ZaznaczoneOpcje> lista1fs = allMojList.Where(x => x.Sciezka == "bfSettings").ToList();
                            // Entries with path bfSettings are always imported, without a prompt.
                            items.AddRange(lista1fs);

                            if (MessageBox.Show("Aktualizujemy ustawienia dla ogolnych", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista2 = allMojList.Where(x => x.Sciezka == "Ustawienia").ToList();
                                items.AddRange(lista2);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla PrestaShop", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista5 = allMojList.Where(x => x.Sciezka == "Prestashop15Settings").ToList();
                                items.AddRange(lista5);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla Allegro SOAP", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista7 = allMojList.Where(x => x.Sciezka == "allegroSoap").ToList();
                                items.AddRange(lista7);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla Allegro REST", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista6 = allMojList.Where(x => x.Sciezka == "allegroRest").ToList();
                                items.AddRange(lista6);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla Amazonsów", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista12 = allMojList.Where(x => x.Sciezka == "Amazon").ToList();
                                items.AddRange(lista12);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla PlatnoscOstatnieKwoty", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista13 = allMojList.Where(x => x.Sciezka == "PlatnoscOstatnieKwoty").ToList();
                                items.AddRange(lista13);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla Magazynow", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista14 = allMojList.Where(x => x.Sciezka == "Magazyny").ToList();
                                items.AddRange(lista14);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dla Dokumentow", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                List<ZaznaczoneOpcje> lista15 = allMojList.Where(x => x.Sciezka == "Dokumenty").ToList();
                                items.AddRange(lista15);
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dlaPrzewoznikow", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Template entries are keyed per carrier: an Id of 7 gives
                                // PrzewoznicyTemplate07, and an Id of 123 gives
                                // PrzewoznicyTemplate123, because 00 pads to two digits but never
                                // truncates. File entries for carriers missing from Shippings are
                                // ignored.
                                foreach (Shipping item in entity.Shippings.ToList())
                                {
                                    string xSciezka1 = string.Format("PrzewoznicyTemplate{0:00}", item.Id);
                                    List<ZaznaczoneOpcje> lista111 = allMojList.Where(x => x.Sciezka == xSciezka1).ToList();
                                    items.AddRange(lista111);
                                }
                            }

                            if (MessageBox.Show("Aktualizujemy ustawienia dlaMarketPlacesow", "Title", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Only marketplaces whose Settings column equals the selected shop
                                // id are used. Their entries are matched as marketPlaces plus the
                                // padded Id, so an Id of 3 gives marketPlaces03.
                                var listitems = (from c in entity.MarketPlaces where c.Settings == mojShopId select c).ToList();
                                foreach (MarketPlace item in listitems)
                                {
                                    string xSciezka1 = string.Format("marketPlaces{0:00}", item.Id);
                                    List<ZaznaczoneOpcje> lista1 = allMojList.Where(x => x.Sciezka == xSciezka1).ToList();
                                    items.AddRange(lista1);
                                }
                            }

                            // Every collected item produces one row for the selected shop, whether
                            // or not a matching key (path and name) already exists.
                            var innerJoinQuery = from a in items
                                                 join b in (from c in entity.sklepy_ustawienia where c.su_Sklep == mojShopId select c) on new { a.Sciezka, a.Nazwa } equals new { Sciezka = b.su_Path, Nazwa = b.su_Name } into t2
                                                 select new sklepy_ustawienia
                                                 {
                                                     // su_Sklep comes from the selected grid row, not
                                                     // from the file, so entries exported from another
                                                     // shop are written under this shop.
                                                     su_Path = a.Sciezka,
                                                     su_Name = a.Nazwa,
                                                     su_Sklep = mojShopId,
                                                     su_Value = a.Wartosc
                                                 };

                            // BulkMerge updates rows whose shop, path and name already exist and
                            // inserts the rest.
                            entity.BulkMerge(innerJoinQuery, options =>
                            {
                                //Specify properties that are used to match data. By default, the Primary Key(s) are used
                                options.ColumnPrimaryKeyExpression = storename => new { storename.su_Sklep, storename.su_Path, storename.su_Name };
                            });
                        }
                        MessageBox.Show(this, "Ustawienia zostały zaktualizowane", "No problem", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // This runs after the merge has been committed. If this form has no MDI
                        // parent, the resulting exception is shown by the catch even though the
                        // settings are already saved.
                        foreach (Form item in this.MdiParent.MdiChildren)
                        {
                            if (item.Name != "MainForm")
                            {
                                item.Close();
                            }
                        }                        
                        this.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                // The assignment inside the call also puts the error text into the form's title
                // bar.
                MessageBox.Show(this, this.Text = "Szlus : " + ex.Message, "err1000", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Deletes zmiana_produkty rows whose pr_id equals IdUstawienia, passed as a parameter.
        /// Nothing reaches the caller: the inner catch logs delete failures as UsunP, the outer one
        /// logs connection failures as UsunP2, and both stay silent when evLog is null.
        /// </summary>
        private void UsunProduktyZmiana()
        {
            try
            {
                string mojeBazyyy = uProdukty.StanWieleBaz;
                using (SqlConnection conn = new SqlConnection(Form1.GetConnStr("In", 10)))
                {
                    conn.Open();
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        try
                        {
                            using (SqlCommand cmd = new SqlCommand("delete from [zmiana_produkty] where pr_id = @prId", conn))
                            {
                                cmd.Parameters.AddWithValue("@prId", IdUstawienia);
                                cmd.ExecuteNonQuery();
                            }
                        }                                            
                        catch (Exception ex)
                        {
                            if (evLog!=null)
                            {
                                evLog.WriteEntry("UsunP:" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                            }
                            
                        }
                        conn.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("UsunP2:" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                
            }
        }
        /// <summary>
        /// Appends one checkable row per record of MagazynyStanDostepny to lVStanyWieleBaz without
        /// clearing the items already there. Each row has an empty main text, then the warehouse
        /// name and id as subitems.
        /// </summary>
        void ZaladujWieleStanow(int _sklepId)
        {
            try
            {
                string mojeBazyyy = uProdukty.StanWieleBaz;
                using (SqlConnection conn = new SqlConnection(Form1.GetConnStr("listFlagi", 10)))
                {
                    conn.Open();
                    if (conn.State == System.Data.ConnectionState.Open)
                    {                        
                        #region Wstawiam nazwy stanow z opisem do listview
                        try
                        {
                            DataTable dt = new DataTable();
                            // The adapter opens nothing itself here; it reuses the connection
                            // opened above, which stays open for the Fill.
                            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM MagazynyStanDostepny", conn));
                            adapter.Fill(dt);
                            ListViewItem listViewItem;
                            foreach (DataRow row in dt.Rows)
                            {
                                listViewItem = new ListViewItem();
                                listViewItem.SubItems.Add(row["mg_Nazwa"].ToString());
                                listViewItem.SubItems.Add(row["mg_id"].ToString());

                                // The row is ticked only when its id is one of the entries stored
                                // in StanWieleBaz; otherwise it stays unchecked.
                                if (sprWieleBaz(row["mg_Id"].ToString(), mojeBazyyy))
                                {
                                    listViewItem.Checked = true;
                                }

                                lVStanyWieleBaz.Items.Add(listViewItem);
                            }
                            // A new ToolTip is created on each call and attached to the list view.
                            ToolTip aaa = new ToolTip();
                            aaa.SetToolTip(lVStanyWieleBaz, "Wybierz magazyny których stan chcesz używać");

                        }
                        catch (Exception ex)
                        {
                            // Query or data errors are shown and logged under code E206. A failure
                            // to open the connection is thrown before this block and is reported
                            // by the outer catch as WlBz2.
                            System.Windows.Forms.MessageBox.Show(this, "Błąd ustawienia dla wielu baz magazynowych może służyć do łączenia stanów dostępnych z kilku baz danych Symfonii" + Environment.NewLine + Environment.NewLine + "E206 : " + ex.Message, "eE206", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            if (evLog != null)
                            {
                                evLog.WriteEntry("Error magazyny:" + Environment.NewLine + Environment.NewLine + "E206 : "+ ex.Message, System.Diagnostics.EventLogEntryType.Error);
                            }
                            
                        }
                        #endregion
                        conn.Close();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "Połączenie z bazą nieudane", "WlBz", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, "WlBz2", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }            
        }
        /// <summary>
        /// Matches whole entries exactly. For a setting of 1;12;5, the id 12 returns true and 2
        /// returns false. Entries are not trimmed, so " 5" does not match "5". An empty setting
        /// splits into one empty string, so no non-empty id matches. A null setting throws, and
        /// ZaladujWieleStanow reports that through its E206 handler.
        /// </summary>
        bool sprWieleBaz(string _mag, string _BazyUstawienie)
        {
            bool zwrot = false;
            string[] magakzyny = _BazyUstawienie.Split(Convert.ToChar(";")); 
            foreach (string item in magakzyny)
            {
                if (item == _mag)
                {
                    return true;
                }
            }

            return zwrot;
        }        
    }
}
