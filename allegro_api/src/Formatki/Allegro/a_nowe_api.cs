/*
 * Runs the form that links the program to an Allegro account through the vendor's connect service,
 * and shows whether the stored tokens are still valid. The constructor creates a new connection
 * code, puts it in the link's data and paints the status labels from the tokens already in
 * uAllegro. Clicking the link opens the browser and starts a background worker that polls the
 * connect endpoint. When the worker gets tokens it writes them into uAllegro and saves them. The
 * completion handler then either repaints the status or shows the error that the worker left in
 * errorMsg. The other buttons clear the tokens or refresh them, and each saves uAllegro
 * afterwards.
 */
using valroDex;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ExtensionMethods;
using Telerik.WinControls.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using emoToolKit.objekty.Allegro.JSON;
using System.Net;
using allegro_api.obiekty.Allegro;

namespace allegro_api.Formatki.Allegro
{
    public partial class a_nowe_api : Telerik.WinControls.UI.RadForm
    {
        private readonly String ConnStr;
        private readonly String EmoBaza;
        private readonly String AppName;

        /// <summary>
        /// Set by the worker when polling ends with an error. After showing errorMsg, the
        /// completion handler closes the form if this is set.
        /// </summary>
        private bool isClose = false;

        private HelpProvider helpProvider;

        /// <summary>
        /// Passed both to the AllegroREST constructor and to CheckAutorize when the token is
        /// refreshed.
        /// </summary>
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }

        /// <summary>
        /// Holds the REST token fields. Its Save method persists them, and this form calls it after
        /// every change it makes.
        /// </summary>
        protected bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }

        /// <summary>
        /// A new value is made for each form instance, so each opened form starts its own connect
        /// session. The same value is later stored as RESTCode.
        /// </summary>
        private Guid ConnectionCode { get; set; }
        private string ConnectionHash { get; set; }

        /// <summary>
        /// Joined with the connection code and passed through the SHA1 extension to build the
        /// authorization_code parameter of the polling request.
        /// </summary>
        private string AuthorizationCode = "<AUTHORIZATION_CODE>";

        /// <summary>
        /// Written on the worker thread and read in the completion handler. Empty there means
        /// success or cancellation, and anything else is shown as an error.
        /// </summary>
        private string errorMsg = String.Empty;

        private string BaseUrl = "https://www.vendor-portal.example/allegro/";

        private string BaseUrlSandbox = "https://www.vendor-portal.example/allegro/sandbox/";

        private string ConnStrEmo = String.Empty;

        /// <summary>
        /// The constructor picks the link base from uAllegro.RESTSandbox as it stands at
        /// construction. The polling request in DoWork always uses BaseUrl.
        /// </summary>
        public a_nowe_api(String connStr, String connStrEmo, String emoBaza, String appName, string licenseHash, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            InitializeComponent();

            this.uAllegro = uAllegro;
            this.ConnStrEmo = connStrEmo;

            ConnectionCode = Guid.NewGuid();
            ConnectionHash = licenseHash;

            linkLabel_Integruj.Links.Add(new LinkLabel.Link() { LinkData = String.Format("{0}connect/begin?connection_key={1}&connection_hash={2}", uAllegro.RESTSandbox ? BaseUrlSandbox : BaseUrl, ConnectionCode.ToString(), ConnectionHash) });


            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_cong_logowanie.htm");

            ConnStr = connStr;
            EmoBaza = emoBaza;
            AppName = appName;

            // Paints the labels from the tokens already stored, so a form opened on an existing
            // integration shows its state straight away.
            IntegratonStatus();

        }

        private void linkLabel_Integruj_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The browser opens on every click, before the busy check. A second click during
            // polling reopens the page and then asks whether to stop.
            System.Diagnostics.Process.Start(e.Link.LinkData as string);

            if (CheckStatusOfOperation.IsBusy)
            {
                if (MessageBox.Show(this, "Proces został już uruchomiony, w celu kontynuacji przejdź do przeglądarki internetowej. Czy chcesz zakończyć proces integracji ?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    CheckStatusOfOperation.CancelAsync();
                }
            }
            else
            {
                progressBar_Integracja.Style = ProgressBarStyle.Marquee;
                label_ProgressBar.Text = "Proces integracji uruchomiony... prosimy o postępowanie zgodnie z instrukcją";
                CheckStatusOfOperation.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Sends one request to the ReConnect endpoint with the given code and hash and returns the
        /// deserialized Authorization. It touches no form state.
        /// </summary>
        public static emoToolKit.objekty.Allegro.JSON.Authorization RefreshToken(String BaseUrl, String Code, String Hash)
        {
            return emoToolKit.Eksport.SendHelper.DoRequest<emoToolKit.objekty.Allegro.JSON.Authorization>(String.Format("{0}/ReConnect/?code={1}&hash={2}", BaseUrl, Code, Hash), false, true);
        }

        /// <summary>
        /// Polls the connect endpoint until it gets an answer. The first request goes out only
        /// after a 1.5-second sleep. The loop stops on 200 with data (tokens saved), on any other
        /// outcome except 200 with null Data, or on cancellation. Because e.Cancel is never set,
        /// cancellation reaches the completion handler looking like success.
        /// </summary>
        private void CheckStatusOfOperation_DoWork(object sender, DoWorkEventArgs e)
        {
            errorMsg = string.Empty;
            BackgroundWorker worker = sender as BackgroundWorker;

            bool isDone = false;


            string url = string.Format("{0}api/connect/{1}?authorization_code={2}&connecion_hash={3}", BaseUrl, ConnectionCode, (AuthorizationCode + ConnectionCode.ToString()).SHA1(), ConnectionHash);

            do
            {
                System.Threading.Thread.Sleep(1500);

                emoToolKit.objekty.Allegro.JSON.Authorization result = emoToolKit.Eksport.SendHelper.DoRequest<emoToolKit.objekty.Allegro.JSON.Authorization>(url, false, true);

                // A 200 response that deserializes to null falls to the else branch. There it
                // matches neither 403 nor 401 and is reported as an unexpected error.
                if (emoToolKit.Eksport.SendHelper.LastStatusCode == 200 && result != null)
                {
                    isDone = true;
                    if (result.Data != null)
                    {
                        uAllegro.RESTCode = ConnectionCode.ToString();
                        uAllegro.RESTHash = ConnectionHash;
                        uAllegro.RESTAccessToken = result.Data.AccessToken;
                        int expiresIn = 0;

                        // ExpiresIn is parsed from a string as seconds, and one hour is taken off
                        // as a margin. For example, "43200" gives now plus 12 h minus 1 h, which
                        // is 11 hours ahead. A value that does not parse gives now plus one day.
                        if (int.TryParse(result.Data.ExpiresIn, out expiresIn))
                            uAllegro.RESTAccessTokenExpires = DateTime.Now.AddSeconds(expiresIn).AddHours(-1);
                        else
                            uAllegro.RESTAccessTokenExpires = DateTime.Now.AddDays(1);

                        uAllegro.RESTRefreshToken = result.Data.RefreshToken;

                        // The refresh expiry does not come from the response. It is always set to
                        // one year minus two days from now.
                        uAllegro.RESTRefreshTokenExpires = DateTime.Now.AddYears(1).AddDays(-2);

                        uAllegro.RESTSandbox = result.Data.Sandbox;

                        uAllegro.Save();
                    }
                    else
                    {
                        // A 200 response without Data keeps the loop going, so polling goes on
                        // until the browser step finishes or the user cancels.
                        isDone = false;
                    }
                }
                else
                {
                    if (emoToolKit.Eksport.SendHelper.LastStatusCode == 403)
                    {
                        errorMsg = "Wykryto nieobsługiwaną wersję oprogramowania! Prosimy o jego zaktualizowanie.";
                        isClose = true;
                        isDone = true;
                    }
                    else if (emoToolKit.Eksport.SendHelper.LastStatusCode == 401)
                    {
                        errorMsg = "Prosimy spróbować ponownie. Przekazane dane się nie zgadzają i nie można kontynuowć procesu.";
                        isClose = true;
                        isDone = true;
                    }
                    else
                    {
                        isDone = true;

                        errorMsg = "Wystąpił nieoczekiwany błąd. Prosimy spróbować ponownie.";
                        isClose = true;
                    }
                }

            } while (!isDone && !worker.CancellationPending);
        }

        private void CheckStatusOfOperation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns. With no error, the marquee is stopped
            // and the labels are repainted from whatever uAllegro now holds.
            if (String.IsNullOrEmpty(errorMsg))
            { 
                progressBar_Integracja.Style = ProgressBarStyle.Blocks;
                label_ProgressBar.Text = String.Empty;

                IntegratonStatus();
            }
            else
            {
                MessageBox.Show(errorMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (isClose)
                    Close();
            }
        }

        private void a_nowe_api_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the worker runs, the close is always refused, whatever the user answers.
            // Choosing Yes only asks the worker to stop, so the user must close the form again
            // afterwards.
            if (CheckStatusOfOperation.IsBusy)
            {
                if (MessageBox.Show(this, "Proces został już uruchomiony, w celu kontynuacji przejdź do przeglądarki internetowej. Czy chcesz zakończyć proces integracji ?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                    CheckStatusOfOperation.CancelAsync();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Picks one of three states. A valid state needs both tokens set and the refresh expiry
        /// still ahead. An expired state has both tokens with the expiry passed. Everything else
        /// counts as no authorization. A null expiry makes both lifted comparisons false, so it
        /// falls to the last branch.
        /// </summary>
        private void IntegratonStatus()
        {
            if (!string.IsNullOrWhiteSpace(uAllegro.RESTAccessToken) && !string.IsNullOrWhiteSpace(uAllegro.RESTRefreshToken) && DateTime.Now < uAllegro.RESTRefreshTokenExpires)
            {
                label_StatusIntegracji.ForeColor = Color.Green;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Green;
                label_WaznoscTokenu.ForeColor = Color.Green;                

                label_StatusIntegracji.Text = string.Format("Status integracji: Zakończona powodzeniem [{0}]", uAllegro.RESTSandbox ? "Tryb piaskownicy (Sandbox)" : "Tryb produkcyjny");
                label_WaznoscTokenu.Text = string.Format("Ważność tokenu: {0}", uAllegro.RESTAccessTokenExpires.ToString());
                label_WaznoscOdnawialnegoTokenu.Text = string.Format("Ważność tokenu do odnawiania autoryzacji: {0}", uAllegro.RESTRefreshTokenExpires.ToString());
            }
            else if (!string.IsNullOrWhiteSpace(uAllegro.RESTAccessToken) && !string.IsNullOrWhiteSpace(uAllegro.RESTRefreshToken) && DateTime.Now > uAllegro.RESTRefreshTokenExpires)
            {
                label_StatusIntegracji.ForeColor = Color.Yellow;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Red;
                label_WaznoscTokenu.ForeColor = Color.Red;

                label_StatusIntegracji.Text = string.Format("Status integracji: Odnów autoryzację");
                label_WaznoscTokenu.Text = string.Format("Ważność tokenu: {0}", uAllegro.RESTAccessTokenExpires.ToString());
                label_WaznoscOdnawialnegoTokenu.Text = string.Format("Ważność tokenu do odnawiania autoryzacji: {0}", uAllegro.RESTRefreshTokenExpires.ToString());
            }
            else
            {
                label_StatusIntegracji.ForeColor = Color.Red;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Red;
                label_WaznoscTokenu.ForeColor = Color.Red;

                label_StatusIntegracji.Text = "Status integracji: Brak autoryzacji!";
                label_WaznoscTokenu.Text = "Ważność tokenu: Brak danych";
                label_WaznoscOdnawialnegoTokenu.Text = "Ważność tokenu do odnawiania autoryzacji: Brak danych";
            }
        }

        /// <summary>
        /// Blanks the tokens and nulls both expiries, then sets the labels directly to the
        /// no-authorization state instead of calling IntegratonStatus. RESTCode, RESTHash and
        /// RESTSandbox are left as they are.
        /// </summary>
        private void UsunDaneAutoryzacyjneButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Po wykonaniu tej czynności zostaną usunięte wszystkie dane autoryzacyjne do REST API i do ponownego połączenia będzie wymagane ponowne przeprowadzanie integracji.", "Czy jesteś tego pewny", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                uAllegro.RESTAccessToken = string.Empty;
                uAllegro.RESTAccessTokenExpires = null;

                uAllegro.RESTRefreshToken = string.Empty;
                uAllegro.RESTRefreshTokenExpires = null;

                label_StatusIntegracji.ForeColor = Color.Red;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Red;
                label_WaznoscTokenu.ForeColor = Color.Red;

                label_StatusIntegracji.Text = "Status integracji: Brak autoryzacji!";
                label_WaznoscTokenu.Text = "Ważność tokenu: Brak danych";
                label_WaznoscOdnawialnegoTokenu.Text = "Ważność tokenu do odnawiania autoryzacji: Brak danych";

                uAllegro.Save();
            }
        }

        private void a_nowe_api_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves the access-token expiry to yesterday before calling CheckAutorize, also with
        /// yesterday's date.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            uAllegro.RESTAccessTokenExpires = DateTime.Now.AddDays(-1);
            
            // Przekazanie sandboxa
            RESTApi.Sandbox = uAllegro.RESTSandbox;

            if (new emoToolKit.Eksport.Shops.AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri).CheckAutorize(IdUstawienia, DateTime.Now.AddDays(-1)))
            {
                label_StatusIntegracji.ForeColor = Color.Green;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Green;
                label_WaznoscTokenu.ForeColor = Color.Green;

                label_StatusIntegracji.Text = string.Format("Status integracji: Zakończona powodzeniem [{0}]", uAllegro.RESTSandbox ? "Tryb piaskownicy (Sandbox)" : "Tryb produkcyjny");
                label_WaznoscTokenu.Text = string.Format("Ważność tokenu: {0}", uAllegro.RESTAccessTokenExpires.ToString());
                label_WaznoscOdnawialnegoTokenu.Text = string.Format("Ważność tokenu do odnawiania autoryzacji: {0}", uAllegro.RESTRefreshTokenExpires.ToString());
                MessageBox.Show(this, "Dane zostały odświeżone.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                label_StatusIntegracji.ForeColor = Color.Red;
                label_WaznoscOdnawialnegoTokenu.ForeColor = Color.Red;
                label_WaznoscTokenu.ForeColor = Color.Red;

                MessageBox.Show(this, "Wystąpił błąd. Proszę usunać dane autoryzacyjne i powtórzyć procedure łączenia konta allegro z aplikacją.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Runs whatever the outcome, so it persists the state uAllegro holds after the check.
            // That includes the backdated expiry if the check did not replace it.
            uAllegro.Save();           
        }
    }
}
