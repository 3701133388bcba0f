using System;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport;
using emoToolKit.objekty;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Połączenie ze sklepem / platformą: rodzaj i adres usługi sieciowej sklepu, logowanie, klucze aplikacji
    /// i próba połączenia. Zapisuje ustawienia w uWebserwis.
    /// </summary>
    public class sklep_http : Form
    {
        private readonly int SklepId;
        private readonly string ConnStr;
        private readonly bool ErrorLogCmd;
        private TextBox txtSerwis, txtLogin, txtPwd, txtBasicLogin, txtBasicPwd, txtSource, txtClientID, txtSecret, txtCodeAuth;
        private CheckBox chkBasic, chkSandbox;
        private ComboBox cbTyp;
        private NumericUpDown numStoreId;

        /// <summary>Rodzaje webserwisu (typWebserwisu), z którymi porównuje go kod programu; można wpisać też inny.</summary>
        private static readonly string[] Rodzaje =
        {
            Webserwis.PrestaWS, "WebserwisNexo", "WebserwisNexoLocal", "WebserwisAllegro", "webserwisemo", "wszService_1_8_9", "allegro", "allegroSandbox",
            "allegroWS", "shoper", "demoShoper", "prestaShop", "demoPrestaShop", "prestashop", "prestashop_1_4", "prestashop_1_5", "prestashop_1_6",
            "prestashop_1_7", "prestashopws", "presta", "PrestaShop 1.5+", "PrestaShop 1.5+ API", "prendus2s", "ioBiznes", "demoIoBiznes", "ProSklep",
            "cCommerce", "Web2Api", "GM_Zamowienia", "google", "googleshopping", "1", "3", "8", "AleoApi", "AmazonMWS", "BSSeller", "BaseLinker",
            "CDiscount", "CustomerWebApi", "DrukomatPLApi", "EveoApi", "FNAC", "GIEDAHURT", "GIEDAHURTDETAL", "HewlettPackardRetailerApi", "KaupApi",
            "LinkItApi", "MartimexApi", "MultiSell", "NokautApi", "OneBox", "PiixelExportApi", "RedcartApi", "SiemensApi", "SmartyApi", "iZiTommaApi"
        };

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
            // Controls are built on Load, not in the constructor, because the caller sets
            // uWebserwis, MarketPlace, Widok_Zrodla and the URLs only after constructing the form.
            Load += (s, e) => Zbuduj();
        }

        private void Zbuduj()
        {
            var uklad = new UkladOkna(this, string.IsNullOrEmpty(MarketPlace) ? "Połączenie ze sklepem" : "Połączenie: " + MarketPlace);
            string serwis = uWebserwis?.Serwis;
            // An empty stored address falls back to SandboxUrl when sandbox mode is stored and
            // SandboxUrl is set, otherwise to MarketPlaceUrl.
            if (string.IsNullOrEmpty(serwis))
                serwis = uWebserwis != null && uWebserwis.Sandbox && !string.IsNullOrEmpty(SandboxUrl) ? SandboxUrl : MarketPlaceUrl;
            // The type field exists only in the source view; otherwise cbTyp stays null and
            // Przepisz leaves typWebserwisu as it was.
            if (Widok_Zrodla)
            {
                // DropDown rather than DropDownList, so a type not listed in Rodzaje can be typed
                // in.
                cbTyp = uklad.Pole("Rodzaj webserwisu:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
                cbTyp.Items.AddRange(Rodzaje);
                cbTyp.Text = uWebserwis?.typWebserwisu ?? string.Empty;
            }
            txtSerwis = uklad.Tekst("Adres usługi sklepu:", serwis);
            txtSource = uklad.Tekst("Źródło (Source):", uWebserwis?.Source);
            txtLogin = uklad.Tekst("Login:", uWebserwis?.Login);
            txtPwd = uklad.Tekst("Hasło / klucz:", uWebserwis?.Pwd, true);
            chkBasic = uklad.Znacznik("Autoryzacja Basic:", uWebserwis != null && uWebserwis.BasicAuth);
            txtBasicLogin = uklad.Tekst("Login Basic:", uWebserwis?.BasicLogin);
            txtBasicPwd = uklad.Tekst("Hasło Basic:", uWebserwis?.BasicPwd, true);
            txtClientID = uklad.Tekst("Klucz aplikacji (ClientID):", uWebserwis?.ClientID);
            txtSecret = uklad.Tekst("Sekret aplikacji (Secret):", uWebserwis?.ClientSecret, true);
            txtCodeAuth = uklad.Tekst("Kod autoryzacji:", uWebserwis?.CodeAuth);
            // The upper bound int.MaxValue keeps the later (int) cast of Value in range.
            numStoreId = uklad.Liczba("Id sklepu (StoreId):", uWebserwis?.StoreId ?? 0, int.MaxValue);
            chkSandbox = uklad.Znacznik("Tryb testowy (sandbox):", uWebserwis != null && uWebserwis.Sandbox);
            uklad.Opis(string.Format("Wersja programu: {0}", WersjaSoftu));
            uklad.Przycisk("Zamknij", (s, e) => Close());
            uklad.Przycisk("Zapisz", (s, e) => Zapisz());
            uklad.Przycisk("Sprawdź połączenie", (s, e) => Sprawdz());
        }

        /// <summary>
        /// Copies the window into uWebserwis, which callers must check for null first. Passwords
        /// and secrets are not trimmed, so surrounding spaces stay part of the value.
        /// </summary>
        private void Przepisz()
        {
            if (cbTyp != null)
                uWebserwis.typWebserwisu = cbTyp.Text.Trim();
            uWebserwis.Serwis = txtSerwis.Text.Trim();
            uWebserwis.Source = txtSource.Text.Trim();
            uWebserwis.Login = txtLogin.Text.Trim();
            uWebserwis.Pwd = txtPwd.Text;
            uWebserwis.BasicAuth = chkBasic.Checked;
            uWebserwis.BasicLogin = txtBasicLogin.Text.Trim();
            uWebserwis.BasicPwd = txtBasicPwd.Text;
            uWebserwis.ClientID = txtClientID.Text.Trim();
            uWebserwis.ClientSecret = txtSecret.Text;
            uWebserwis.CodeAuth = txtCodeAuth.Text.Trim();
            uWebserwis.StoreId = (int)numStoreId.Value;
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

        /// <summary>
        /// Pyta webserwis (metoda "ping") adresem i kluczami z okna, tak jak silnik eksportu (checkPol2Web):
        /// złe klucze kończą się odmową usługi.
        /// </summary>
        private void Sprawdz()
        {
            Uri uri;
            // The check runs only for an absolute URI; an empty or relative address stops here
            // without touching uWebserwis.
            if (uWebserwis == null || !Uri.TryCreate(txtSerwis.Text.Trim(), UriKind.Absolute, out uri))
            {
                MessageBox.Show(this, "Podaj pełny adres usługi (http:// lub https://).", "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Copied first so the check uses what is in the window. uWebserwis is changed in
            // memory even though nothing is saved.
            Przepisz();
            if (checkPol2Web.Sprawdz(uWebserwis, uLicencja, SklepId, IdSoftu, true, softName, TimeOut, evLog, ConnStr, ErrorLogCmd))
                MessageBox.Show(this, "Połączenie działa.", "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "Brak połączenia: " + SendHelperREST.ErrMsg, "Połączenie", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
