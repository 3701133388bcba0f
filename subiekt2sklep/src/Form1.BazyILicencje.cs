using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bralaVik.Helpers.New;
using valroDex.Connection.Helpers;

namespace subiekt2sklep
{
    /// <summary>
    /// Elementy okna głównego, do których odwołują się pozostałe części Form1: nazwy baz danych według roli,
    /// połączenia nazywane przez różne wersje kodu, procedury obsługi zdarzeń podpięte w Designerze.
    /// </summary>
    public partial class Form1 : Form
    {
        #region Bazy danych

        /// <summary>Własna baza programu (ustawienia sklepy_ustawienia, model ralrotro).</summary>
        internal static string ralrotroBD => bralaVik.Programy.bazy.ralrotro;

        /// <summary>Baza ERP, z którą program jest połączony.</summary>
        internal static string emosklepBD => GetERPDatabase();

        /// <summary>Nazwa programu, pod którą zapisuje ustawienia i wpisy dziennika.</summary>
        internal const string appBD = "LMMQMHKUHVSVONZZ";

        /// <summary>Rejestr licencji modułów (BSW, dokumenty sprzedaży, B2B, 2sklep); zapisuje go okno licencji modułu (firma_licencja).</summary>
        internal const string LicencjaModule = "subiekt2sklep";

        /// <summary>Połączenie nazwane nazwą programu: jego własna baza.</summary>
        internal enum DbType
        {
            calmeRel
        }

        /// <summary>Połączenia według roli: baza sklepu (ERP) i baza wspólna (własna baza programu).</summary>
        internal static class emeKonfiguracja
        {
            internal enum Connection
            {
                BazaSklepu = 0,
                BazaWspolna = 1
            }
        }

        /// <summary>Połączenie z bazą programu: nazwa bazy i nazwa programu.</summary>
        internal static class App
        {
            internal static class ConnectionEmo
            {
                internal static string Baza => ralrotroBD;
                internal static string User => appBD;
            }
        }

        internal static string GetConnStr(DbType polaczenie, int TimeOut = 10)
        {
            return GetConnStr(ralrotroBD, TimeOut);
        }

        internal static string GetConnStr(emeKonfiguracja.Connection baza, int TimeOut = 10)
        {
            return baza == emeKonfiguracja.Connection.BazaWspolna ? GetConnStr(ralrotroBD, TimeOut) : GetConnStr(TimeOut);
        }

        public static string GetConnStr(iTypSql database, int TimeOut = 10)
        {
            return database == iTypSql.Emo ? GetConnStr(ralrotroBD, TimeOut) : GetConnStr(TimeOut);
        }

        #endregion

        #region Licencje modułów

        internal static bralaVik.Rejestry.Helpers.Licencja uLicencjaModule()
        {
            return uLicencjaModule(LicencjaModule);
        }

        internal static T uLicencjaModule<T>() where T : bralaVik.Rejestry.Helpers.Licencja
        {
            return (T)uLicencjaModule(LicencjaModule);
        }

        /// <summary>
        /// Licencja modułu soft z rejestru licencji modułów. Rejestr leży w bazie programu, niezależnie od bazy,
        /// którą wskazuje wywołujący.
        /// </summary>
        public static Form1.ResultLicense SprawdzLicencjeModule(int baza, int soft)
        {
            return SprawdzLicencjeModule(LicencjaModule, soft);
        }

        #endregion

        /// <summary>
        /// Wersja nexo, pod którą program pracuje (ustawienie WersjaNexo bieżącego sklepu). Brak ustawienia
        /// zapisuje w dzienniku.
        /// </summary>
        internal static string PrzygotujProgramPodWersjeNexo(bralaVik.Helpers.EventLogHelper evLog)
        {
            string wersja = string.Empty;
            try
            {
                wersja = new bralaVik.Rejestry.Helpers.Produkty(GetConnStr(ralrotroBD, 10), appBD, SklepId).WersjaNexo ?? string.Empty;
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd odczytu wersji nexo: " + ex.Message, EventType.Error);
            }
            if (string.IsNullOrEmpty(wersja))
            {
                evLog?.WriteEntry("Nie ustawiono wersji nexo.", EventType.Warning);
            }
            return wersja;
        }

        /// <summary>Po pokazaniu okna, w tle (Form1_Shown): oczekujące instalacje dodatkowych instancji B2B.</summary>
        private void InicjalizacjaMetod()
        {
            letsGo();
        }

        /// <summary>Tytuł okna: nazwa ustawienia i wersja programu.</summary>
        private void SetText()
        {
            Text = string.Format("{0} - {1}", SklepKonfiguracja, GetAppVersion());
        }

        #region Zdarzenia

        /// <summary>Sprawdza, czy jest nowsza wersja programu, i pobiera jej instalator (NowaWersja).</summary>
        private void bWersja_DoWork(object sender, DoWorkEventArgs e)
        {
            NowaWersja(true);
            if (czyNowa)
            {
                bWersja.ReportProgress(100, wersja);
            }
        }

        /// <summary>Gdy instalator nowej wersji jest pobrany, pyta o jego uruchomienie po zamknięciu programu.</summary>
        private void bWersja_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                evLog().WriteEntry("Sprawdzanie wersji: " + e.Error.Message, EventType.Error);
                return;
            }
            if (czyNowa && uInstall != null && !string.IsNullOrEmpty(uInstall.Sciezka))
            {
                if (MessageBox.Show(this, string.Format("Pobrano nową wersję programu {0}. Zainstalować ją po zamknięciu programu?", wersja),
                    "Nowa wersja", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    nowaInstalacja = true;
                    zgodaNaInstalacje = true;
                }
            }
        }

        /// <summary>Porządki w tle: stare zapytania, raporty i wpisy dziennika.</summary>
        private void bWtemp_DoWork(object sender, DoWorkEventArgs e)
        {
            DeleteRequest();
            if (uProdukty.RaportUsunPo3Dni)
            {
                UsunLogi();
            }
            DeleteEventLogs();
        }

        private void bWtemp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                evLog().WriteEntry("Porządki w tle: " + e.Error.Message, EventType.Error);
            }
        }

        /// <summary>Worker trybu wsadowego tylko przekazuje postęp (Bw_ProgressChanged); sam nic nie wykonuje.</summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void produktyDoKategoriiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                var forms = new subiekt2sklep.Formatki.s_p2k(GetConnStr(10), GetConnStr(ralrotroBD, 10)) { IdUstawienia = SklepId, IdProgramu = GetProgram(), evLog = evLog(), uProdukty = uProdukty, uWebserwis = uWebserwis };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void zamówieniaDlaDostawcówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.IsLicense)
            {
                var forms = new subiekt2sklep.Formatki.Subiekt.s_zamowienia_dostawcow(GetConnStr(10), GetConnStr(ralrotroBD, 10), GetProgram()) { IdUstawienia = SklepId, uProdukty = uProdukty };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion
    }

    internal static class TypWebserwisuExtensions
    {
        /// <summary>
        /// Czy ustawienie korzysta z webserwisu, który program instaluje na serwerze sklepu (okno ins_webserwis):
        /// typ jest ustawiony i nie jest kanałem API (Formatki.TypeWebService) ani Allegro.
        /// </summary>
        internal static bool CzyInstlacjaWebserwisu(this string typWebserwisu)
        {
            if (string.IsNullOrWhiteSpace(typWebserwisu))
                return false;
            if (typWebserwisu.IndexOf("allegro", StringComparison.OrdinalIgnoreCase) >= 0)
                return false;
            return !typeof(Formatki.TypeWebService).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Any(f => (string)f.GetValue(null) == typWebserwisu);
        }
    }
}
