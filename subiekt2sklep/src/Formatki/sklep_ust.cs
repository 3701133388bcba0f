/*
 * A small modal dialog that asks for a name and inserts one new row in sklepy with s_Default
 * false. It refuses an empty name or a name already in the table. Its controls are built in code;
 * Enter saves and Escape closes with Cancel. On success it fills both public properties and closes
 * with OK, so callers should read them only after an OK result.
 */
using subiekt2sklep.model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Okno nowego zestawu ustawień (sklepu), otwierane z menu listy ustawień: zapisuje nowy wiersz sklepy o podanej
    /// nazwie. Po zapisie Nazwa i ChangeSklepId opisują nowy zestaw; po anulowaniu Nazwa zostaje pusta.
    /// </summary>
    public class sklep_ust : Form
    {
        private readonly string ConnStrEmo;
        private TextBox txtNazwa;
        private Button butZapisz;
        private Button butAnuluj;

        /// <summary>Nazwa nowego zestawu; pusta, gdy nic nie zapisano.</summary>
        public string Nazwa { get; private set; } = string.Empty;

        /// <summary>Id nowego zestawu (s_Id).</summary>
        public int ChangeSklepId { get; private set; }

        /// <param name="connStrEmo">Połączenie z bazą programu.</param>
        /// <param name="idUstawienia">Zestaw, z którego okno otwarto (ChangeSklepId do czasu zapisu).</param>
        public sklep_ust(string connStrEmo, int idUstawienia)
        {
            ConnStrEmo = connStrEmo;
            // Until a save succeeds, ChangeSklepId keeps the id passed in, so a cancelled dialog
            // returns the caller's own setting.
            ChangeSklepId = idUstawienia;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var lbNazwa = new Label { Text = "Nazwa ustawień:", Left = 12, Top = 15, Width = 110 };
            txtNazwa = new TextBox { Left = 125, Top = 12, Width = 245 };
            butZapisz = new Button { Text = "Zapisz", Left = 214, Top = 48, Width = 75 };
            butAnuluj = new Button { Text = "Anuluj", Left = 295, Top = 48, Width = 75, DialogResult = DialogResult.Cancel };
            butZapisz.Click += butZapisz_Click;
            Controls.AddRange(new Control[] { lbNazwa, txtNazwa, butZapisz, butAnuluj });
            Text = "Nowe ustawienia";
            ClientSize = new System.Drawing.Size(384, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = butZapisz;
            CancelButton = butAnuluj;
        }

        private void butZapisz_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed, so "  X " and "X" count as the same name.
            string nazwa = txtNazwa.Text.Trim();
            if (nazwa.Length == 0)
            {
                MessageBox.Show(this, "Podaj nazwę ustawień.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (var db = new ralrotro(ConnStrEmo))
                {
                    // On an exact-name match nothing is written and the dialog stays open for
                    // another name.
                    if (db.sklepy.Any(s => s.s_Nazwa == nazwa))
                    {
                        MessageBox.Show(this, "Ustawienia o tej nazwie już są.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    var sklep = new sklepy { s_Nazwa = nazwa, s_Default = false };
                    db.sklepy.Add(sklep);
                    db.SaveChanges();
                    // Read after SaveChanges, so it holds the key of the row just stored.
                    ChangeSklepId = sklep.s_Id;
                    Nazwa = nazwa;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On any error the dialog stays open with Nazwa still empty, so the user can retry
                // or cancel.
                MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
