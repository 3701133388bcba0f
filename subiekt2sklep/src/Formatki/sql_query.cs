/*
 * Runs SQL typed by the user against a chosen database on a BackgroundWorker, either to show the
 * result rows in a grid or just to execute them. The button click copies the text box, check box,
 * radio button and drop-down values into fields, disables the button and starts the worker. DoWork
 * then either fills a new DataTable or runs a non-query, and records any exception message in
 * errMsg instead of throwing. RunWorkerCompleted reads those same fields on the UI thread to bind
 * the grid or show a message, updates the status strip and re-enables the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace subiekt2sklep.Formatki
{
    public class sql_query : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Set from chkShow on each click. True sends DoWork to Pokaz, which returns rows, and
        /// false sends it to Wykonaj, which returns none.
        /// </summary>
        private bool sql_show;
        /// <summary>
        /// Starts with the same value that is passed to GetConnStr and is replaced only when the
        /// drop-down has text. If the drop-down is emptied after a run, the database chosen last is
        /// still used.
        /// </summary>
        private string sql_db;
        private string SQL_query;
        /// <summary>
        /// 1 runs the text as SQL and 2 runs it as a stored procedure name. The click handler sets
        /// it to 2 only when rBproc is checked.
        /// </summary>
        private int sql_typ;
        /// <summary>
        /// Written by the worker and read by the completion handler. The grid shows it only after a
        /// successful show run.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// An empty string is the only success signal that DoWork passes to RunWorkerCompleted.
        /// </summary>
        private string errMsg;
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadDropDownList cbBaza;
        private System.Windows.Forms.DataGridView dgvQuery;
        private System.Windows.Forms.ToolStripProgressBar tSPBar;
        private System.Windows.Forms.ToolStripStatusLabel tSSLabel;
        private Telerik.WinControls.UI.RadButton butWykonaj;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private Telerik.WinControls.UI.RadTextBox txtQuery;
        private Telerik.WinControls.UI.RadPanel panel1;
        private Telerik.WinControls.UI.RadRadioButton rBproc;
        private Telerik.WinControls.UI.RadRadioButton rBtext;
        private Telerik.WinControls.UI.RadCheckBox chkShow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;

        /// <summary>
        /// The defaults give a plain text query against the default database until the first click
        /// replaces them.
        /// </summary>
        public sql_query()
        {
            sql_db = StringTable.Get(6550);
            SQL_query = string.Empty;
            sql_typ = 1;
            dt = new DataTable();
            errMsg = string.Empty;
            InitializeComponent();
        }

        private void sql_query_Load(object sender, EventArgs e)
        {
        }

        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared before every run because the completion handler treats an empty errMsg as
            // success. A failure from an earlier run must not carry over.
            errMsg = string.Empty;
            if (sql_show)
            {
                Pokaz();
            }
            else
            {
                Wykonaj();
            }
        }

        private void Pokaz()
        {
            try
            {
                // A new table on each run stops Fill from merging rows from an earlier query.
                dt = new DataTable();
                // The connection opens on the default database and then switches to sql_db, so the
                // target database can differ from the one in the connection string.
                using (SqlConnection sqlConnection = new SqlConnection(Form1.GetConnStr(StringTable.Get(6550), 10)))
                {
                    sqlConnection.Open();
                    // Open throws on failure, so a failed connection goes to the catch and this
                    // check does not fire.
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        sqlConnection.ChangeDatabase(sql_db);
                        using (SqlCommand sqlCommand = new SqlCommand(SQL_query, sqlConnection))
                        {
                            // A sql_typ of 2 means the text is a procedure name. Any other value
                            // runs it as plain SQL.
                            if (sql_typ == 2)
                            {
                                sqlCommand.CommandType = CommandType.StoredProcedure;
                            }
                            else
                            {
                                sqlCommand.CommandType = CommandType.Text;
                            }
                            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
                            {
                                sqlDataAdapter.Fill(dt);
                            }
                        }
                        sqlConnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are caught here instead of reaching the BackgroundWorker, so e.Error
                // stays null. The message reaches the UI thread only through errMsg.
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Follows the same connection, database switch and command type steps as Pokaz, but calls
        /// ExecuteNonQuery. dt is still replaced, so a later show run never sees stale rows.
        /// </summary>
        private void Wykonaj()
        {
            try
            {
                dt = new DataTable();
                using (SqlConnection sqlConnection = new SqlConnection(Form1.GetConnStr(StringTable.Get(6550), 10)))
                {
                    sqlConnection.Open();
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        sqlConnection.ChangeDatabase(sql_db);
                        using (SqlCommand sqlCommand = new SqlCommand(SQL_query, sqlConnection))
                        {
                            if (sql_typ == 2)
                            {
                                sqlCommand.CommandType = CommandType.StoredProcedure;
                            }
                            else
                            {
                                sqlCommand.CommandType = CommandType.Text;
                            }
                            // The affected row count that is returned is discarded. Any rows a
                            // SELECT would produce are dropped, so chkShow must be checked to see
                            // them.
                            sqlCommand.ExecuteNonQuery();
                        }
                        sqlConnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // As in Pokaz, this message is the only way a failure reaches the completion
                // handler.
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Three outcomes are possible. A successful show run binds the grid, a successful
        /// non-query run shows a confirmation box, and any failure shows an error box with errMsg
        /// appended.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The grid is rebound only on a successful show run. After an error or a non-query run
            // it keeps the previous result.
            if (sql_show && errMsg == string.Empty)
            {
                // Binding to the new table's DefaultView replaces the grid's previous columns and
                // rows with those of this result.
                dgvQuery.DataSource = dt.DefaultView;
            }
            else if (!sql_show && errMsg == string.Empty)
            {
                MessageBox.Show(this, StringTable.Get(16836), StringTable.Get(137948), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, StringTable.Get(137962) + errMsg, StringTable.Get(137948), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The status label depends only on errMsg, whatever the mode.
            if (errMsg == string.Empty)
            {
                tSSLabel.Text = StringTable.Get(16836);
            }
            else
            {
                tSSLabel.Text = StringTable.Get(5634);
            }
            // Restores the bar that was set to marquee when the run started.
            tSPBar.Style = ProgressBarStyle.Continuous;
            butWykonaj.Enabled = true;
        }

        private void butWykonaj_Click(object sender, EventArgs e)
        {
            // All inputs are copied into fields on the UI thread before the worker starts, so
            // DoWork never reads controls from the background thread.
            SQL_query = txtQuery.Text;
            if (chkShow.Checked)
            {
                sql_show = true;
            }
            else
            {
                sql_show = false;
            }
            // rBtext starts checked in the designer, so a query runs as text until the user picks
            // rBproc.
            if (rBproc.CheckState == CheckState.Checked)
            {
                sql_typ = 2;
            }
            else
            {
                sql_typ = 1;
            }
            // Clicks are ignored while a run is in progress or the text is empty. The button stays
            // disabled until RunWorkerCompleted enables it again.
            if (!bwQuery.IsBusy && SQL_query != string.Empty)
            {
                // An empty drop-down leaves sql_db as it was, which at first is the constructor
                // default.
                if (cbBaza.Text != string.Empty)
                {
                    sql_db = cbBaza.Text;
                }
                tSSLabel.Text = StringTable.Get(137976);
                tSPBar.Style = ProgressBarStyle.Marquee;
                butWykonaj.Enabled = false;
                bwQuery.RunWorkerAsync();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-row table: a 100-pixel top row holds the input panel, and the grid fills
        /// the rest. The worker's DoWork and RunWorkerCompleted handlers are attached here, so a
        /// run only starts through RunWorkerAsync in the click handler. The drop-down comes with
        /// two preset database names.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(subiekt2sklep.Formatki.sql_query));
            this.cbBaza = new Telerik.WinControls.UI.RadDropDownList();
            this.dgvQuery = new System.Windows.Forms.DataGridView();
            this.tSPBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tSSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.butWykonaj = new Telerik.WinControls.UI.RadButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtQuery = new Telerik.WinControls.UI.RadTextBox();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.rBproc = new Telerik.WinControls.UI.RadRadioButton();
            this.rBtext = new Telerik.WinControls.UI.RadRadioButton();
            this.chkShow = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cbBaza
            // 
            this.cbBaza.FormattingEnabled = true;
            this.cbBaza.Items.Add(new Telerik.WinControls.UI.RadListDataItem("LibraDB"));
            this.cbBaza.Items.Add(new Telerik.WinControls.UI.RadListDataItem("HDN"));
            this.cbBaza.Location = new System.Drawing.Point(555, 10);
            this.cbBaza.Name = "cbBaza";
            this.cbBaza.Size = new System.Drawing.Size(134, 21);
            this.cbBaza.TabIndex = 5;
            // 
            // dgvQuery
            // 
            this.dgvQuery.AllowUserToAddRows = false;
            this.dgvQuery.AllowUserToDeleteRows = false;
            this.dgvQuery.AllowUserToOrderColumns = true;
            this.dgvQuery.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvQuery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuery.Location = new System.Drawing.Point(3, 103);
            this.dgvQuery.Name = "dgvQuery";
            this.dgvQuery.ReadOnly = true;
            this.dgvQuery.RowTemplate.Height = 24;
            this.dgvQuery.Size = new System.Drawing.Size(1137, 376);
            this.dgvQuery.TabIndex = 0;
            // 
            // tSPBar
            // 
            this.tSPBar.Name = "tSPBar";
            this.tSPBar.Size = new System.Drawing.Size(100, 19);
            // 
            // tSSLabel
            // 
            this.tSSLabel.Name = "tSSLabel";
            this.tSSLabel.Size = new System.Drawing.Size(23, 20);
            this.tSSLabel.Text = "[X]";
            // 
            // butWykonaj
            // 
            this.butWykonaj.Location = new System.Drawing.Point(555, 52);
            this.butWykonaj.Name = "butWykonaj";
            this.butWykonaj.Size = new System.Drawing.Size(114, 26);
            this.butWykonaj.TabIndex = 4;
            this.butWykonaj.Text = "Wykonaj";
            this.butWykonaj.Click += new System.EventHandler(this.butWykonaj_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSPBar,
            this.tSSLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 457);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1143, 25);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(9, 9);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(530, 80);
            this.txtQuery.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbBaza);
            this.panel1.Controls.Add(this.butWykonaj);
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.rBproc);
            this.panel1.Controls.Add(this.rBtext);
            this.panel1.Controls.Add(this.chkShow);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1137, 94);
            this.panel1.TabIndex = 0;
            // 
            // rBproc
            // 
            this.rBproc.AutoSize = true;
            this.rBproc.Location = new System.Drawing.Point(820, 9);
            this.rBproc.Name = "rBproc";
            this.rBproc.Size = new System.Drawing.Size(78, 17);
            this.rBproc.TabIndex = 2;
            this.rBproc.Text = "Procedura";
            // 
            // rBtext
            // 
            this.rBtext.AutoSize = true;
            this.rBtext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rBtext.Location = new System.Drawing.Point(732, 10);
            this.rBtext.Name = "rBtext";
            this.rBtext.Size = new System.Drawing.Size(44, 17);
            this.rBtext.TabIndex = 1;
            this.rBtext.TabStop = true;
            this.rBtext.Text = "Tekst";
            // 
            // chkShow
            // 
            this.chkShow.AutoSize = true;
            this.chkShow.Location = new System.Drawing.Point(934, 10);
            this.chkShow.Name = "chkShow";
            this.chkShow.Size = new System.Drawing.Size(57, 17);
            this.chkShow.TabIndex = 0;
            this.chkShow.Text = "Show?";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvQuery, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1143, 482);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwQuery_RunWorkerCompleted);
            // 
            // sql_query
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1143, 482);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "sql_query";
            this.Text = "SQL Query";
            this.Load += new System.EventHandler(this.sql_query_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuery)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
