/*
 * Shows a product description in an HTML editor and writes it back through the lormeVan Set layer.
 * The caller sets the public properties and the opis field before the form loads. Load puts opis
 * into the editor and hooks the editor's save button. On save, the editor HTML is copied into
 * opis, and OpisSave sends the product id and that description through a connection built for
 * IdProgramu. On close, a difference between opis and the editor is offered for saving.
 */
using System;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_opis : Form
    {
        private string _UrlAPI;
        public string UrlAPI { get => _UrlAPI; set => _UrlAPI = value; }

        private int _IdUstawienia;
        public int IdUstawienia { get => _IdUstawienia; set => _IdUstawienia = value; }

        private int _IdProgramu;
        public int IdProgramu { get => _IdProgramu; set => _IdProgramu = value; }

        private int _Produkt;
        public int Produkt { get => _Produkt; set => _Produkt = value; }

        private int _Dystrybutor;
        public int Dystrybutor { get => _Dystrybutor; set => _Dystrybutor = value; }

        private string _KodDostawcy;
        public string KodDostawcy { get => _KodDostawcy; set => _KodDostawcy = value; }

        public string opis;
        /// <summary>
        /// When true, each save sends a new GUID in the connection input; otherwise the GUID is an
        /// empty string.
        /// </summary>
        private bool OnlyOneConnection;

        public s_opis(bool onlyOneConnection)
        {
            InitializeComponent();
            this.UrlAPI = string.Empty;
            this.opis = string.Empty;
            // Resolved once here; both the connection and the products object in OpisSave are
            // created from this id.
            IdProgramu = lormeVan.Get.Fabryka.GetProgram(Form1.GetConnStr(10));
            OnlyOneConnection = onlyOneConnection;
        }

        private void s_opis_Load(object sender, EventArgs e)
        {
            // The constructor clears opis, so the editor opens empty unless the caller assigns
            // opis before showing the form.
            this.wFHEditor.BodyHtml = this.opis;
            this.wFHEditor.ToolbarItemOverrider.SaveButtonClicked += _factoryBtnSave_Click;
        }

        /// <summary>
        /// Returns true only when Open succeeds and Dodaj accepts the product. A failed Open gives
        /// false with no message, and any exception is shown in a box and also gives false.
        /// </summary>
        private bool OpisSave()
        {
            bool result = false;
            try
            {
                using (lormeVan.Set.Connection.iConnection Conn = lormeVan.Set.Fabryka.GetConn(this.IdProgramu))
                {
                    Conn.Dane = new lormeVan.Set.Connection.Wejcie
                    {
                        AppConfig = new DbConfigParameters(),
                        DefaultConfig = new DbConfigParametersDefault(),
                        IdUstawienia = this.IdUstawienia,
                        UrlAPI = this.UrlAPI,
                        GUID = (OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty)
                    };
                    if (Conn.Open())
                    {
                        lormeVan.Set.Produkty.iProdukty Produkty = lormeVan.Set.Fabryka.GetProdukt(this.IdProgramu);
                        // The products object works inside the connection's own connection and
                        // transaction, read from Conn.Dane after Open.
                        Produkty.Conn = Conn.Dane.Conn;
                        Produkty.Trans = Conn.Dane.Trans;
                        Produkty.UrlAPI = Conn.Dane.UrlAPI;
                        Produkty.Konfiguracja = new lormeVan.Set.Produkty.Ustawienia
                        {
                            IdProgramu = this.IdProgramu,
                            Typ = lormeVan.Set.Produkty.TypAktualizacji.OpisProduktu
                        };
                        if (!Produkty.Dodaj(new lormeVan.Set.Produkty.Produkt
                        {
                            ProgramId = Produkt,
                            Opis = opis
                        }))
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, $"Błąd: {exc.Message}", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        private void _factoryBtnSave_Click(object sender, EventArgs e)
        {
            // opis must be updated first, because OpisSave sends the field, not the editor. The
            // close question appears only after a successful save.
            opis = this.wFHEditor.BodyHtml;
            if(OpisSave())
                if (MessageBox.Show("Czy chcesz zamknąć okno?", "Powiadomienie", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    this.Close();
        }

        private void s_opis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a successful save opis equals the editor body, so no prompt appears. opis is
            // overwritten even when the user answers No, and the save result is ignored.
            if (opis != this.wFHEditor.BodyHtml)
            {
                opis = this.wFHEditor.BodyHtml;
                if (MessageBox.Show("Wykryto zmiany w opisie.\r\nCzy chcesz zapisać wprowadzone zmiany?", "Powiadomienie", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    OpisSave();
                }
            }
        }
    }
}
