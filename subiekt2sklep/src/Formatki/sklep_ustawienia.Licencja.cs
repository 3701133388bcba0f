namespace subiekt2sklep.Formatki
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using emoToolKit.objekty;

    public partial class sklep_ustawienia
    {
        /// <summary>
        /// Licencja okna dla instalatora usług API (LicencjaHelpers): nazwa typu licencji, program, na który ją
        /// wystawiono (numer w usłudze licencji), i wersja tego programu według usługi licencji (pusta bez odpowiedzi).
        /// </summary>
        private string LicTypeName => uLicencja?.TypSklepu ?? string.Empty;
        private int LicType => (int)tLicencje.Web;
        private string LicValue => licencje.GetVersion(LicType, uLicencja);

        /// <summary>
        /// Koniec akcji usługi API (bwAPI_DoWork): odświeża listę usług i pokazuje wynik z serviceCheck.
        /// </summary>
        private void bwAPI_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rWBMain.StopWaiting();
            rWBMain.Text = string.Empty;
            if (lAPIs != null)
            {
                rGVWebAPI.DataSource = new BindingSource(lAPIs, null);
                RefreshServiceStatusCache();
            }
            if (serviceCheck.IsError)
                MessageBox.Show((serviceCheck.ErrMsg + " " + serviceCheck.Msg).Trim(), "Usługa API", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(serviceCheck.Msg, "Usługa API", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
