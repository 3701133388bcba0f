using System;
using System.Net;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.formatki
{
    /// <summary>Ustawienia serwera FTP (zdjęcia, raporty, dokumenty, instalacja webserwisu) z próbą połączenia.</summary>
    public class sklep_ftp : Form
    {
        private readonly FTP uFTP;
        private TextBox txtHost, txtUser, txtPwd, txtPath, txtPathMin, txtPathRap, txtPathSetup;
        private ComboBox cbType;
        private NumericUpDown numPort;
        private CheckBox chkPasive;

        public bool HelpSubiekt { get; set; }

        public sklep_ftp(FTP uFTP)
        {
            this.uFTP = uFTP;
            var uklad = new UkladOkna(this, "Serwer FTP");
            cbType = uklad.Pole("Rodzaj połączenia:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            cbType.Items.AddRange(new object[] { "FTP", "FTPS" });
            cbType.SelectedIndex = string.Equals(uFTP?.Type, "FTPS", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            txtHost = uklad.Tekst("Serwer:", uFTP?.Host);
            numPort = uklad.Liczba("Port:", uFTP != null && uFTP.Port > 0 ? uFTP.Port : 21, 65535);
            txtUser = uklad.Tekst("Użytkownik:", uFTP?.User);
            txtPwd = uklad.Tekst("Hasło:", uFTP?.Pwd, true);
            chkPasive = uklad.Znacznik("Tryb pasywny:", uFTP != null && uFTP.Pasive);
            txtPath = uklad.Tekst("Katalog zdjęć:", uFTP?.Path);
            txtPathMin = uklad.Tekst("Katalog miniatur:", uFTP?.PathMin);
            txtPathRap = uklad.Tekst("Katalog raportów:", uFTP?.PathRap);
            txtPathSetup = uklad.Tekst("Katalog webserwisu:", uFTP?.PathSetup);
            uklad.Przycisk("Zamknij", (s, e) => Close());
            uklad.Przycisk("Zapisz", (s, e) => Zapisz());
            uklad.Przycisk("Sprawdź połączenie", (s, e) => Sprawdz());
        }

        private void Zapisz()
        {
            if (uFTP == null)
                return;
            uFTP.Type = cbType.Text;
            uFTP.Host = txtHost.Text.Trim();
            uFTP.Port = (int)numPort.Value;
            uFTP.User = txtUser.Text.Trim();
            uFTP.Pwd = txtPwd.Text;
            uFTP.Pasive = chkPasive.Checked;
            uFTP.Path = txtPath.Text.Trim();
            uFTP.PathMin = txtPathMin.Text.Trim();
            uFTP.PathRap = txtPathRap.Text.Trim();
            uFTP.PathSetup = txtPathSetup.Text.Trim();
            uFTP.Save();
            MessageBox.Show(this, "Ustawienia FTP zostały zapisane.", "FTP", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Listuje katalog główny serwera podanymi danymi (FTPS: połączenie szyfrowane, jak przy wysyłce dokumentów).</summary>
        private void Sprawdz()
        {
            try
            {
                var request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", txtHost.Text.Trim(), (int)numPort.Value).Uri);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(txtUser.Text.Trim(), txtPwd.Text);
                request.UsePassive = chkPasive.Checked;
                request.EnableSsl = cbType.Text == "FTPS";
                request.Timeout = 30000;
                using (var response = (FtpWebResponse)request.GetResponse())
                    MessageBox.Show(this, "Połączenie działa: " + response.StatusDescription, "FTP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Brak połączenia: " + ex.Message, "FTP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
