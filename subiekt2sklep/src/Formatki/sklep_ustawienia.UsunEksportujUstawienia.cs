/*
 * Handles two menu actions on the shop-settings grid: deleting the selected shop together with its
 * status flags, and exporting that shop's option rows to a JSON file. Both refuse the action when
 * a logged-in user exists and is not an admin, then read the shop id from the selected grid row.
 * Deletion removes both record sets inside one transaction scope, points the parent window title
 * at the first remaining shop and reloads the grid. Export numbers the options from 1, serializes
 * them with Json.NET and writes them to the path chosen in the save dialog.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Deletes the single selected shop after a Yes/No confirmation. OperacjaOk becomes true
        /// only when the database step finishes without an exception, and the title update depends
        /// on that flag.
        /// </summary>
        private void usunUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool OperacjaOk = false;

            // When no user is logged in (EmoUser is null), the check passes and deletion is
            // allowed.
            if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
            {
                MessageBox.Show(this, "Nie posiadasz uprawnien do usuniec danych", "Uzytkownik", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Exactly one row must be selected, so the loop below runs at most once.
            if (dGVustawienia.SelectedRows.Count == 1)
            {
                try
                {
                    foreach (GridViewRowInfo row in dGVustawienia.SelectedRows)
                    {
                        if (MessageBox.Show(this, string.Format("Czy napewno usunac ustawienia dla sklepu: {0}", row.Cells["Nazwa"].Value.ToString()), "Usun Ustawienia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            int id = 0;
                            // If the Id cell does not parse, id stays 0 and the queries below look
                            // for records with id 0.
                            int.TryParse(row.Cells["Id"].Value.ToString(), out id);

                            try
                            {
                                using (var db = new ralrotro(ConnStrEmo))
                                {
                                    var opts = new System.Transactions.TransactionOptions();
                                    // ReadUncommitted lets these reads see rows that other
                                    // transactions have not yet committed.
                                    opts.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;

                                    // Both deletes share one ambient scope, so they take effect
                                    // together only if Complete is reached. An exception before
                                    // that leaves neither delete applied.
                                    using (var transactionScope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, opts))
                                    {
                                        //statusy nadane z subiekta
                                        var tStatusy = db.Statusy_Flagas.Where(t => t.sf_UstawieniaId == id).ToList();
                                        // The status flags tied to this settings id are removed
                                        // before the shop row, so none of them stay behind for a
                                        // shop that no longer exists.
                                        if (tStatusy.Count > 0)
                                        {
                                            db.BulkDelete(tStatusy);
                                        }

                                        //sklep
                                        var tSklep = db.sklepy.Where(t => t.s_Id == id).FirstOrDefault();
                                        // A missing shop row is skipped, not treated as an error,
                                        // so the scope still completes after deleting only the
                                        // flags.
                                        if (tSklep != null)
                                        {
                                            db.SingleDelete(tSklep);
                                        }

                                        //koniec transakcji
                                        transactionScope.Complete();
                                    }
                                }
                                // Reached only after the using blocks dispose without throwing,
                                // which is the point where the transaction has been committed.
                                OperacjaOk = true;
                                MessageBox.Show(this, "Usunieto z bazy danych.", "Sklep", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (Exception ee)
                            {
                                // The error is logged only when an event log is set up. The user
                                // sees the message either way, and OperacjaOk stays false.
                                if(evLog != null)
                                {
                                    evLog.WriteEntry("Usuwanie Ustawienia: " + ee.Message, EventType.Error);
                                }
                                MessageBox.Show(this, "Blad usuwania z bazy (czy sklep nie jest podlaczony) ???.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }

                    // After a successful delete the title switches to the first row still in the
                    // grid, and the break stops the loop after that one row. The grid has not been
                    // refreshed yet at this point.
                    if (OperacjaOk && dGVustawienia.Rows.Count > 0)
                    {
                        foreach (GridViewRowInfo row in dGVustawienia.Rows)
                        {
                            int idSklepu = 0;
                            int.TryParse(row.Cells["Id"].Value.ToString(), out idSklepu);

                            // Only the text before the first '-' is kept. For example, "Program -
                            // Sklep-3" splits into "Program ", " Sklep" and "3", so with the next
                            // row's Id 5 the title becomes "Program - Sklep-5".
                            String[] spearator = this.MdiParent.Text.Split(Convert.ToChar("-"));
                            string symbol = String.Format("{0}-{1}", "Sklep", row.Cells["Id"].Value.ToString());
                            this.MdiParent.Text = string.Format("{0} - {1}", spearator[0].ToString().Trim(), symbol);
                            break;
                        }
                    }
                    else if (OperacjaOk)
                    {
                        // With no rows left, the same prefix is kept and the suffix reads
                        // "Sklepy-nie wybrano".
                        String[] spearator = this.MdiParent.Text.Split(Convert.ToChar("-"));
                        string symbol = string.Format("{0}-{1}", "Sklepy", "nie wybrano");
                        this.MdiParent.Text = string.Format("{0} - {1}", spearator[0].ToString().Trim(), symbol);
                    }

                    //odswierzenie
                    using (var db = new ralrotro(ConnStrEmo))
                    {
                        // The grid is reloaded whenever a row was selected, whether or not the
                        // delete succeeded or was confirmed.
                        dGVustawienia.DataSource = db.sklepy.ToList();
                    }

                }
                catch(Exception Eee)
                {
                    MessageBox.Show(this, Eee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono pozycji do usuniecia.", "Sklep", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Exports the options of the selected shop as a JSON array of ZaznaczoneOpcje objects. Any
        /// exception, including having no selected row, only sets errMsg and shows no dialog.
        /// </summary>
        private void wygenerujZaznaczoneUstawieniaDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
            {
                MessageBox.Show(this, "Nie posiadasz uprawnien do wykonania operacji", "Uzytkownik", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The shop id is taken from the first cell of the first selected row. int.Parse
                // throws if that cell is not numeric, and control jumps to the catch.
                int ustawienieId = int.Parse(dGVustawienia.SelectedRows[0].Cells.FirstOrDefault().Value.ToString());

                string nazwaSklepu = string.Empty;
                using (var db = new ralrotro(Form1.GetConnStr()))
                {
                    var sklep = db.sklepy.Where(s => s.s_Id == ustawienieId).FirstOrDefault();
                    if (sklep != null)
                    {
                        nazwaSklepu = sklep.s_Nazwa;
                    }

                    // The ID values are sequential positions in the file, not database keys. Three
                    // options get IDs 1, 2 and 3.
                    int Idu = Convert.ToInt32(1); // poczatek na 1

                    //pobranie opcji
                    var ustawienia = db.sklepy_ustawienia.Where(s => s.su_Sklep == ustawienieId).ToList();

                    List<ZaznaczoneOpcje> opcjeSelect = new List<ZaznaczoneOpcje>();
                    foreach (var opcje in ustawienia)
                    {
                        opcjeSelect.Add(new ZaznaczoneOpcje()
                        {
                            ID = Idu,
                            Sciezka = opcje.su_Path,
                            Nazwa = opcje.su_Name,
                            Wartosc = opcje.su_Value
                        });
                        Idu++;
                    }

                    // When the shop has no option rows, no dialog opens and nothing is written.
                    if (opcjeSelect != null && opcjeSelect.Count > 0)
                    {
                        saveFileDialog.Filter = "json files (*.json)|*.json";
                        // If no shop row matched the id, nazwaSklepu stays empty and the suggested
                        // file name is ".json".
                        saveFileDialog.FileName = string.Format("{0}.json", nazwaSklepu);

                        saveFileDialog.FilterIndex = 1;
                        saveFileDialog.RestoreDirectory = true;

                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            textBox1.Text = saveFileDialog.FileName;
                            if (textBox1.Text != string.Empty)
                            {
                                // textBox1 holds the chosen path until writing finishes and is
                                // cleared on every branch after writing.
                                var opcje = JsonConvert.SerializeObject(opcjeSelect);
                                if (opcje != null)
                                {
                                    System.IO.File.WriteAllText(textBox1.Text, opcje);

                                    // The existence check after WriteAllText decides whether the
                                    // success or the error message is shown.
                                    if (System.IO.File.Exists(textBox1.Text))
                                    {
                                        MessageBox.Show(this, "Plik wygenerowany, mozesz go przegladac...", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        textBox1.Text = string.Empty;
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, "Blad zapisu Pliku w tym miejscu edycja ?.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        textBox1.Text = string.Empty;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, "Blad nie wygenerowano opcji, prosze sprawdzic.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    textBox1.Text = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // The error is only stored in errMsg and is not shown to the user here.
                errMsg = "Wyst¹pi³ b³¹d: " + ee.Message;
            }
        }

    }
}
