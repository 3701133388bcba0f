using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Licencja programu (Soft_ID) i - dla modułu BWS - konfiguracja połączenia usługi (tabela BSW_Configs).
    /// Licencja jest sprawdzana w usłudze licencji; bez jej potwierdzenia nic nie zostaje zapisane jako ważne.
    /// </summary>
    public class firma_licencja : Form
    {
        /// <summary>Konfiguracja usługi BWS dla ustawienia (wiersz BSW_Configs).</summary>
        public class BWSConfig
        {
            public string SettingId { get; set; }
            public string API { get; set; }
            public string ApplicationSource { get; set; }
            public string ApplicationPath { get; set; }
            public string Key { get; set; }
            public string TaxID { get; set; }
            public string CmdUser { get; set; }
            public string CmdAppUser { get; set; }
            public string CmdPwd { get; set; }
            public string CmdAppPwd { get; set; }
            public string CmdServer { get; set; }
            public string CmdDatabase { get; set; }
            public bool CmdIsAuth { get; set; }
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
            public bool Debug { get; set; }
            public bool UpdateOrders { get; set; }
            /// <summary>Ustawienie, którego dotyczy wpis w pliku konfiguracji BWS.</summary>
            public BWSUstawienie BWSconfig { get; set; }
        }

        public class BWSUstawienie
        {
            public int Id { get; set; }
        }

        private readonly string ConnStr;
        private TextBox txtUser;
        private TextBox txtPwd;
        private Label lblStan;

        public bool HelpSubiekt { get; set; }
        public int Soft_ID { get; set; }
        public Licencja uLicencja { get; set; }
        public Webserwis uWebserwis { get; set; }
        public int UstawieniaId { get; set; }
        public string ApplicationSource { get; set; }
        public string ApplicationPath { get; set; }
        public string CmdUser { get; set; }
        public string CmdPwd { get; set; }
        public string CmdAppUser { get; set; }
        public string CmdAppPwd { get; set; }
        public string CmdServer { get; set; }
        public string CmdDatabase { get; set; }
        public bool CmdIsAuth { get; set; }
        public bool UpdateOrders { get; set; }
        public bool DebugBSW { get; set; }

        public firma_licencja(string connStr)
        {
            ConnStr = connStr;
            Load += (s, e) => Zbuduj();
        }

        private bool CzyBWS
        {
            get { return !string.IsNullOrEmpty(CmdServer); }
        }

        private void Zbuduj()
        {
            var uklad = new UkladOkna(this, "Licencja");
            txtUser = uklad.Tekst("Użytkownik licencji:", uLicencja?.User);
            txtPwd = uklad.Tekst("Hasło licencji:", uLicencja?.Pwd, true);
            lblStan = uklad.Opis(OpisStanu());
            if (CzyBWS)
                uklad.Opis(string.Format("Usługa BWS: serwer {0}, baza {1}, ustawienie {2}.", CmdServer, CmdDatabase, UstawieniaId));
            uklad.Przycisk("Zamknij", (s, e) => Close());
            uklad.Przycisk("Zapisz i sprawdź", (s, e) => ZapiszISprawdz());
        }

        private string OpisStanu()
        {
            if (uLicencja == null || string.IsNullOrEmpty(uLicencja.User))
                return "Brak licencji.";
            return string.Format("Licencja ważna do: {0}", string.IsNullOrEmpty(uLicencja.Data) ? "-" : uLicencja.Data);
        }

        private void ZapiszISprawdz()
        {
            if (uLicencja == null)
                return;

            uLicencja.User = txtUser.Text.Trim();
            uLicencja.Pwd = txtPwd.Text;
            uLicencja.Save();

            try
            {
                var licencja = new licencje(uLicencja);
                licencja.Pobierz(Soft_ID);
                uLicencja.Data = licencja.Date.ToString("dd-MM-yyyy HH:mm:ss");
                uLicencja.Webserwis = licencja.WebSerwis;
                uLicencja.Save();

                if (CzyBWS)
                    ZapiszBWS();

                MessageBox.Show(this, "Licencja została potwierdzona.", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Licencja nie została potwierdzona. " + ex.Message, "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            lblStan.Text = OpisStanu();
        }

        /// <summary>Zapisuje dane połączenia usługi BWS dla ustawienia; klucze usługi pozostają bez zmian.</summary>
        private void ZapiszBWS()
        {
            const string sql = @"IF EXISTS (SELECT 1 FROM BSW_Configs WHERE SettingId = @id)
    UPDATE BSW_Configs SET ApplicationSource = @src, ApplicationPath = @path, CmdUser = @user, CmdPwd = @pwd, CmdAppUser = @appUser, CmdAppPwd = @appPwd,
        CmdServer = @server, CmdDatabase = @db, CmdIsAuth = @auth, Debug = @debug, UpdateOrders = @update WHERE SettingId = @id
ELSE
    INSERT INTO BSW_Configs (SettingId, ApplicationSource, ApplicationPath, CmdUser, CmdPwd, CmdAppUser, CmdAppPwd, CmdServer, CmdDatabase, CmdIsAuth, Debug, UpdateOrders)
    VALUES (@id, @src, @path, @user, @pwd, @appUser, @appPwd, @server, @db, @auth, @debug, @update)";
            using (var con = new SqlConnection(ConnStr))
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddWithValue("@id", UstawieniaId);
                cmd.Parameters.AddWithValue("@src", (object)ApplicationSource ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@path", (object)ApplicationPath ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@user", (object)CmdUser ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@pwd", (object)CmdPwd ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@appUser", (object)CmdAppUser ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@appPwd", (object)CmdAppPwd ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@server", (object)CmdServer ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@db", (object)CmdDatabase ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@auth", CmdIsAuth);
                cmd.Parameters.AddWithValue("@debug", DebugBSW);
                cmd.Parameters.AddWithValue("@update", UpdateOrders);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Konfiguracja BWS ustawienia idUstawienia; null, gdy użytkownik licencji jest pusty, wiersza nie ma
        /// albo bazy nie da się odczytać.
        /// </summary>
        public static BWSConfig GetConfig(string user, int idUstawienia, string connStr)
        {
            if (string.IsNullOrWhiteSpace(user))
                return null;
            try
            {
                using (var con = new SqlConnection(connStr))
                using (var cmd = new SqlCommand("SELECT SettingId, API, ApplicationSource, ApplicationPath, [Key], TaxID, CmdUser, CmdAppUser, CmdPwd, CmdAppPwd, CmdServer, CmdDatabase, CmdIsAuth, ClientId, ClientSecret, Debug, UpdateOrders FROM BSW_Configs WHERE SettingId = @id", con))
                {
                    cmd.Parameters.AddWithValue("@id", idUstawienia);
                    con.Open();
                    using (var r = cmd.ExecuteReader())
                    {
                        if (!r.Read())
                            return null;
                        Func<string, string> s = n => r[n] == DBNull.Value ? null : Convert.ToString(r[n]);
                        Func<string, bool> b = n => r[n] != DBNull.Value && Convert.ToBoolean(r[n]);
                        return new BWSConfig
                        {
                            SettingId = s("SettingId"),
                            API = s("API"),
                            ApplicationSource = s("ApplicationSource"),
                            ApplicationPath = s("ApplicationPath"),
                            Key = s("Key"),
                            TaxID = s("TaxID"),
                            CmdUser = s("CmdUser"),
                            CmdAppUser = s("CmdAppUser"),
                            CmdPwd = s("CmdPwd"),
                            CmdAppPwd = s("CmdAppPwd"),
                            CmdServer = s("CmdServer"),
                            CmdDatabase = s("CmdDatabase"),
                            CmdIsAuth = b("CmdIsAuth"),
                            ClientId = s("ClientId"),
                            ClientSecret = s("ClientSecret"),
                            Debug = b("Debug"),
                            UpdateOrders = b("UpdateOrders")
                        };
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
