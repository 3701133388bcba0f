using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Pełna treść komunikatu błędu (z dziennika błędów i raportu wysyłki) w oknie tylko do odczytu.
    /// </summary>
    public partial class s_errorOpis : RadForm
    {
        /// <summary>Treść pokazywanego komunikatu.</summary>
        public string ErrMsg
        {
            get { return txtOpis.Text; }
            set { txtOpis.Text = value ?? string.Empty; }
        }

        /// <summary>tytul: podpis okna.</summary>
        public s_errorOpis(string tytul)
        {
            InitializeComponent();
            Text = tytul;
        }

        private void s_errorOpis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
