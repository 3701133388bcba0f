/*
 * Lists the SQL Server databases that fit the application named by the caller and lets the user
 * pick one. CheckDB separately tests whether a given name appears in that same list. The
 * constructor only stores the connection string and application name. On Load the form picks a
 * query by application name, fills the grid and binds it, and a click on a data row stores the
 * chosen name in dbName and closes the form. CheckDB repeats the same query choice on its own
 * connection, so both rely on the result column being named 'Baza danych'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace valroDex.Formatka
{
    public partial class baza_lista : Form
    {

        /// <summary>
        /// Holds the name picked in the grid; it stays null if the form closes before any data row
        /// is clicked, so callers reading it afterwards must allow for null.
        /// </summary>
        public string dbName { get; set; }

        private readonly string ConnStr;

        private readonly string Aplikacja;

        /// <summary>
        /// Filled in Load and shown through its DefaultView.
        /// </summary>
        private DataTable dt = new DataTable();

        /// <summary>
        /// Returns true only when dbName exactly equals (ordinal, case-sensitive) a 'Baza danych'
        /// value from the query chosen for Aplikacja. Any exception, from opening the connection to
        /// running the query, yields false instead of propagating. Example: Aplikacja "s2s" with
        /// results "Firma" and "Test" gives true for "Firma" and false for "firma".
        /// </summary>
        public static bool CheckDB(string ConnStr, string Aplikacja, string dbName)
        {

            bool result = false;

            string Zapytanie = string.Empty;

            try
            {
                using (SqlConnection conn = new SqlConnection(ConnStr))
                {
                    conn.Open();
                    if (conn.State == ConnectionState.Open)
                    {
                        // The same application-to-query mapping appears in baza_lista_Load; both
                        // must change together or the checked list and the shown list will differ.
                        if (Aplikacja == "s2s" || Aplikacja == "Excel2sGT")
                        {
                            Zapytanie = Queries.Subiekt;
                        }
                        else if (Aplikacja == "Action2sGT")
                        {
                            Zapytanie = Queries.A2S;
                        }
                        else if (Aplikacja == "Wapro2sklep")
                        {
                            Zapytanie = Queries.Wapro;
                        }
                        else if (Aplikacja == "Action2osCommerce")
                        {
                            // Returns only master and emoa2c, and only while they are online.
                            Zapytanie = "Select name as 'Baza danych' from sys.databases Where state_desc='ONLINE' AND name in ('master', 'emoa2c')";
                        }
                        else
                        {
                            // Any other application name lands here, with no state filter, so
                            // offline databases are listed too.
                            Zapytanie = "Select name as 'Baza danych' from sys.databases";
                        }


                        // A local table; the static method cannot use the form's dt field.
                        DataTable dt = new DataTable();
                        using (SqlCommand cmd = new SqlCommand(Zapytanie, conn))
                        {
                            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd))
                            {
                                sqlDataAdapter.Fill(dt);
                            }
                        }

                        List<DBName> cList = new List<DBName>();

                        foreach (DataRow row in dt.Rows)
                        {
                            cList.Add(new DBName
                            {
                                Nazwa = row["Baza danych"].ToString(),
                            });
                        }

                        // Any matching row counts, duplicates make no difference, and an empty
                        // result gives false.
                        result = cList.Where(a => a.Nazwa == dbName).Count() > 0;


                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }


            return result;
        }


        /// <summary>
        /// No database work happens until Load.
        /// </summary>
        public baza_lista(string ConnStr, string Aplikacja)
        {
            InitializeComponent();
            this.ConnStr = ConnStr;
            this.Aplikacja = Aplikacja;
        }

        /// <summary>
        /// The connection is opened outside the try block, so only query and binding errors reach
        /// the message box below; errors from Open leave this handler.
        /// </summary>
        private void baza_lista_Load(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(this.ConnStr))
            {
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {

                    try
                    {
                        string Zapytanie = string.Empty;

                        if (Aplikacja == "s2s" || Aplikacja == "Excel2sGT")
                        {
                            Zapytanie = Queries.Subiekt;
                        }
                        else if (Aplikacja == "Action2sGT")
                        {
                            Zapytanie = Queries.A2S;
                        }
                        else if (Aplikacja == "Wapro2sklep")
                        {
                            Zapytanie = Queries.Wapro;
                        }
                        else if (Aplikacja == "Action2osCommerce")
                        {
                            Zapytanie = "Select name as 'Baza danych' from sys.databases Where state_desc='ONLINE' AND name in ('master', 'emoa2c')";
                        }
                        else
                        {
                            Zapytanie = "Select name as 'Baza danych' from sys.databases";
                        }

                        using (SqlCommand cmd = new SqlCommand(Zapytanie, conn))
                        {
                            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd))
                            {
                                sqlDataAdapter.Fill(dt);
                            }
                        }

                        this.dgvBaza.DataSource = dt.DefaultView;
                        // Index 0 is the single 'Baza danych' column that every query returns;
                        // Fill makes it take the grid's full width.
                        this.dgvBaza.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }

                    catch (Exception ex)
                    {
                        // After a failure the form stays open with whatever rows dt already held.
                        MessageBox.Show(this, "Opis:" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    conn.Close();
                }
                else
                {
                    MessageBox.Show(this, "Brak połączenie z serwer SQL.", "SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgvBaza_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // MultiSelect is off and selection is by full row, so this loop sees at most one row.
            // The cell is looked up by its 'Baza danych' column name.
            foreach (DataGridViewRow row in this.dgvBaza.SelectedRows)
            {
                this.dbName = row.Cells["Baza danych"].Value.ToString();
                this.Close();
            }
        }

        public class DBName
        {
            public string Nazwa { get; set; }
        }


    }
}
