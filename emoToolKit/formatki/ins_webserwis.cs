using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Instalacja usługi sieciowej (webserwisu) na serwerze sklepu: pakiet instalacyjny wskazuje usługa
    /// licencji (dla ważnej licencji), pliki trafiają na serwer przez FTP z ustawień.
    /// </summary>
    public class ins_webserwis : Form
    {
        private Label lblStan;

        public bool HelpSubiekt { get; set; }
        public FTP uFTP { get; set; }
        public Licencja uLicencja { get; set; }
        public Webserwis uWebserwis { get; set; }
        public MySQL uMySQL { get; set; }
        public int Id_softu { get; set; }
        public string HelpWIkomunikat { get; set; }
        public string HelpWIwebError { get; set; }
        public string HelpWIwebError2 { get; set; }
        public string Wersja_softu { get; set; }
        public bool Sote { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public string NazwaUstawienia { get; set; }

        public ins_webserwis()
        {
            Load += (s, e) =>
            {
                var uklad = new UkladOkna(this, "Instalacja webserwisu");
                uklad.Opis(string.Format("Ustawienie: {0}. Wersja programu: {1}.", NazwaUstawienia, Wersja_softu));
                uklad.Opis(string.Format("Serwer FTP: {0}, katalog: {1}", uFTP?.Host, uFTP?.PathSetup));
                if (!string.IsNullOrEmpty(HelpWIkomunikat))
                    uklad.Opis(HelpWIkomunikat);
                lblStan = uklad.Opis(string.IsNullOrEmpty(uWebserwis?.dataInstalacjiWebserwisu) ? "Webserwis nie był instalowany." : "Data instalacji: " + uWebserwis.dataInstalacjiWebserwisu);
                uklad.Przycisk("Zamknij", (o, a) => Close());
                uklad.Przycisk("Instaluj", (o, a) => Instaluj());
            };
        }

        private void Instaluj()
        {
            string temp = Path.Combine(Path.GetTempPath(), "webserwis_" + Guid.NewGuid().ToString("N"));
            try
            {
                Cursor = Cursors.WaitCursor;
                var licencja = new licencje(uLicencja) { Wersja = Wersja_softu ?? string.Empty };
                string url = licencja.GetInstall(Id_softu);

                Directory.CreateDirectory(temp);
                string zip = Path.Combine(temp, "webserwis.zip");
                using (var client = new WebClient())
                    client.DownloadFile(url, zip);
                string files = Path.Combine(temp, "pliki");
                ZipFile.ExtractToDirectory(zip, files);

                int count = WyslijKatalog(files, uFTP.PathSetup ?? string.Empty);

                uWebserwis.dataInstalacjiWebserwisu = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                uWebserwis.Save();
                lblStan.Text = "Data instalacji: " + uWebserwis.dataInstalacjiWebserwisu;
                MessageBox.Show(this, string.Format("Webserwis został zainstalowany ({0} plików).", count), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Instalacja webserwisu: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                string pomoc = string.IsNullOrEmpty(HelpWIwebError) ? string.Empty : Environment.NewLine + HelpWIwebError;
                MessageBox.Show(this, "Webserwis nie został zainstalowany: " + ex.Message + pomoc, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                try { if (Directory.Exists(temp)) Directory.Delete(temp, true); } catch { }
            }
        }

        private int WyslijKatalog(string local, string remote)
        {
            int count = 0;
            UtworzKatalog(remote);
            foreach (var file in Directory.GetFiles(local))
            {
                var request = Zadanie(remote.TrimEnd('/') + "/" + Path.GetFileName(file), WebRequestMethods.Ftp.UploadFile);
                byte[] data = File.ReadAllBytes(file);
                request.ContentLength = data.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                using (request.GetResponse()) { }
                count++;
            }
            foreach (var dir in Directory.GetDirectories(local))
                count += WyslijKatalog(dir, remote.TrimEnd('/') + "/" + Path.GetFileName(dir));
            return count;
        }

        private void UtworzKatalog(string remote)
        {
            if (string.IsNullOrEmpty(remote.Trim('/')))
                return;
            try
            {
                using (Zadanie(remote, WebRequestMethods.Ftp.MakeDirectory).GetResponse()) { }
            }
            catch (WebException)
            {
                // katalog już istnieje
            }
        }

        private FtpWebRequest Zadanie(string path, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", uFTP.Host, uFTP.Port > 0 ? uFTP.Port : 21, path).Uri);
            request.Method = method;
            request.Credentials = new NetworkCredential(uFTP.User, uFTP.Pwd);
            request.UsePassive = uFTP.Pasive;
            return request;
        }
    }
}
