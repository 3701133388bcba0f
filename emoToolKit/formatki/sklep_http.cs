using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Połączenie ze sklepem / platformą: adres usługi sieciowej sklepu, logowanie i próba połączenia.
    /// Zapisuje ustawienia w uWebserwis.
    /// </summary>
    public class sklep_http : Form
    {
        private readonly int SklepId;
        private readonly string ConnStr;
        private readonly bool ErrorLogCmd;
        private TextBox txtSerwis, txtLogin, txtPwd, txtBasicLogin, txtBasicPwd;
        private CheckBox chkBasic, chkSandbox;

        public int IdSoftu { get; set; }
        public string WersjaSoftu { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public Webserwis uWebserwis { get; set; }
        public Licencja uLicencja { get; set; }
        public bool Widok_Zrodla { get; set; }
        public bool HelpSubiekt { get; set; }
        public bool ModRewrite { get; set; }
        public string softName { get; set; }
        public int TimeOut { get; set; }
        public string MarketPlace { get; set; }
        public int MarketPlaceId { get; set; }
        public string MarketPlaceUrl { get; set; }
        public string SandboxUrl { get; set; }

        public sklep_http(int sklepId, string connStr, bool errorLogCmd)
        {
            SklepId = sklepId;
            ConnStr = connStr;
            ErrorLogCmd = errorLogCmd;
            Load += (s, e) => Zbuduj();
        }

        private void Zbuduj()
        {
            var uklad = new UkladOkna(this, string.IsNullOrEmpty(MarketPlace) ? "Połączenie ze sklepem" : "Połączenie: " + MarketPlace);
            string serwis = uWebserwis?.Serwis;
            if (string.IsNullOrEmpty(serwis))
                serwis = uWebserwis != null && uWebserwis.Sandbox && !string.IsNullOrEmpty(SandboxUrl) ? SandboxUrl : MarketPlaceUrl;
            txtSerwis = uklad.Tekst("Adres usługi sklepu:", serwis);
            txtLogin = uklad.Tekst("Login:", uWebserwis?.Login);
            txtPwd = uklad.Tekst("Hasło / klucz:", uWebserwis?.Pwd, true);
            chkBasic = uklad.Znacznik("Autoryzacja Basic:", uWebserwis != null && uWebserwis.BasicAuth);
            txtBasicLogin = uklad.Tekst("Login Basic:", uWebserwis?.BasicLogin);
            txtBasicPwd = uklad.Tekst("Hasło Basic:", uWebserwis?.BasicPwd, true);
            chkSandbox = uklad.Znacznik("Tryb testowy (sandbox):", uWebserwis != null && uWebserwis.Sandbox);
            uklad.Opis(string.Format("Wersja programu: {0}", WersjaSoftu));
            uklad.Przycisk("Zamknij", (s, e) => Close());
            uklad.Przycisk("Zapisz", (s, e) => Zapisz());
            uklad.Przycisk("Sprawdź połączenie", (s, e) => Sprawdz());
        }

        private void Przepisz()
        {
            uWebserwis.Serwis = txtSerwis.Text.Trim();
            uWebserwis.Login = txtLogin.Text.Trim();
            uWebserwis.Pwd = txtPwd.Text;
            uWebserwis.BasicAuth = chkBasic.Checked;
            uWebserwis.BasicLogin = txtBasicLogin.Text.Trim();
            uWebserwis.BasicPwd = txtBasicPwd.Text;
            uWebserwis.Sandbox = chkSandbox.Checked;
        }

        private void Zapisz()
        {
            if (uWebserwis == null)
                return;
            Przepisz();
            uWebserwis.Save();
            MessageBox.Show(this, "Ustawienia połączenia zostały zapisane.", "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Zapytanie GET pod adres usługi; wynik to kod odpowiedzi serwera albo opis błędu.</summary>
        private void Sprawdz()
        {
            string url = txtSerwis.Text.Trim();
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                MessageBox.Show(this, "Podaj pełny adres usługi (http:// lub https://).", "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";
                request.Timeout = (TimeOut > 0 ? TimeOut : 30) * 1000;
                if (chkBasic.Checked)
                    request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(txtBasicLogin.Text + ":" + txtBasicPwd.Text));
                using (var response = (HttpWebResponse)request.GetResponse())
                    MessageBox.Show(this, string.Format("Połączenie działa. Kod odpowiedzi: {0}.", (int)response.StatusCode), "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                MessageBox.Show(this, string.Format("Serwer odpowiedział kodem {0}.", (int)((HttpWebResponse)ex.Response).StatusCode), "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd połączenia ze sklepem: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                MessageBox.Show(this, "Brak połączenia: " + ex.Message, "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
