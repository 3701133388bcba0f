/*
 * Opens the Allegro auction window from the main form in one of several modes and holds related
 * helpers. Each menu handler passes its own mode number to AllegroAukcje, which checks the
 * inventory setting, the license flag and the Allegro connection, then builds and configures the
 * child form before showing it. The background worker runs cleanup steps in a fixed order. Report
 * mailing, a license-to-webservice match and enum-name lookup sit alongside.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using allegro_api;
using bralaVik.Rejestry;
using Telerik.WinControls;
using subiekt2sklep.Formatki;
using System.Net.Http;
using subiekt2sklep.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        private void AllegroAukcje(int Tryb)
        {

            // Read before any check so an empty inventory setting can be reported by its own
            // message.
            string Stan = uProdukty.Stan;
            bool IsConnection = checkAllegroConnection();
            // All three flags must hold. If only the license flag is false, none of the first two
            // messages match and the user sees the generic error below.
            if (IsLicense & IsConnection & !string.IsNullOrWhiteSpace(Stan))
            {
                int IdProgram = GetProgram();
                string PodWersja = string.Empty;
                // Only program id 7 gets a prepared sub-version string. For any other id, GetURL
                // receives an empty string.
                if (IdProgram == 7)
                {
                    PodWersja = PrzygotujProgramPodWersjeNexo(evLog());
                }
                allegro_api.Formatki.a_aukcje_nowe f = new allegro_api.Formatki.a_aukcje_nowe(new DbConfigParameters(),
                                                                GetConnStr(0),
                                                                GetConnStr(ralrotroBD, 0),
                                                                ralrotroBD,
                                                                GetERPDatabase(),
                                                                appBD)
                {
                    IdProgramu = GetProgram(),
                    UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, PodWersja)
                };
                // Product settings are saved before the same uProdukty object is handed to the
                // child form.
                uProdukty.Save();
                f.IdUstawienia = SklepId;
                f.SKUs = Form1.parametryLiniiPolecen.SKUs;
                f.OnlyDifference = Form1.parametryLiniiPolecen.OnlyDifference;
                f.uAllegro = uAllegro;
                f.uFtp = uFTP;
                f.TrybPracy = Tryb;
                f.uProdukty = uProdukty;
                f.evLog = evLog();
                f.FirmaId = string.Empty;
                f.MagazynId = string.Empty;
                // Makes the window an MDI child of this form. Show is non-modal, so this method
                // returns while the window stays open.
                f.MdiParent = (Form1)this;
                f.ApplicationStartupPath = Application.StartupPath;
                f.WybranaAukcja = 0;
                f.Show();
            }
            else
            {
                // The checks run in this order, so a missing inventory setting is reported even
                // when the connection is also down.
                if (string.IsNullOrWhiteSpace(Stan))
                {
                    MessageBox.Show("Nie wskazano stanu magazynowego.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!IsConnection)
                {
                    MessageBox.Show("Brak połączenia z serwerem Allegro...", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else
                {
                    MessageBox.Show("Wystąpił nieznany błąd.", "No to mamy problem...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void TSMIAukcjeDokladna_Click(object sender, EventArgs e)
        {
            this.AllegroAukcje(3);
        }

        private void TSMIAukcjePrzyrostowa_Click(object sender, EventArgs e)
        {
            AllegroAukcje(5);
        }

        private void TSMIAukcjeCeny_Click(object sender, EventArgs e)
        {
            AllegroAukcje(1);
        }

        private void TSMIAukcjeStan_Click(object sender, EventArgs e)
        {
            AllegroAukcje(2);
        }

        private void TSMIAukcjePorownaj_Click(object sender, EventArgs e)
        {
            AllegroAukcje(8);
        }

        private void TSMIAukcjeProduktyzacja_Click(object sender, EventArgs e)
        {
            AllegroAukcje(9);
        }

        private void TSMIAukcjeSprawdz_Click(object sender, EventArgs e)
        {
            AllegroAukcje(6);
        }

        private void TSMIAukcjeWznow_Click(object sender, EventArgs e)
        {
            AllegroAukcje(7);
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Trigery, DeleteRequest, the optional report removal
        /// and DeleteEventLogs run one after another, and each step is logged only when ErrorLogCmd
        /// is set.
        /// </summary>
        private void bWliniaPolecen_DoWork(object sender, DoWorkEventArgs e)
        {
            if (uProdukty.ErrorLogCmd)
            {
                evLog().WriteEntry("Trigery", bralaVik.Helpers.New.EventType.Information);
            }
            Trigery();
            if (uProdukty.ErrorLogCmd)
            {
                evLog().WriteEntry("Usuwanie z kolejki jeżeli tak ustawiono", bralaVik.Helpers.New.EventType.Information);
            }
            DeleteRequest();
            // Report removal is the only step that can be skipped; the other three always run.
            if (uProdukty.RaportUsunPo3Dni)
            {
                if (uProdukty.ErrorLogCmd)
                {
                    evLog().WriteEntry("Usuwanie raportów", bralaVik.Helpers.New.EventType.Information);
                }
                UsunLogi();
            }
            if (uProdukty.ErrorLogCmd)
            {
                evLog().WriteEntry("DeleteEventLogs", bralaVik.Helpers.New.EventType.Information);
            }
            DeleteEventLogs();
        }

        /// <summary>
        /// errMsg is placed as-is inside a table element, so it must already be HTML rows. A failed
        /// send is written to the event log rather than thrown.
        /// </summary>
        private void SendRaport(string title, string errMsg, bralaVik.Rejestry.Helpers.SMTP uSMTP)
        {
            emoToolKit.ERP.email mailMess = new emoToolKit.ERP.email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
            // For example, a title of "3" gives a subject ending in "o indeksie 3".
            mailMess.Subject = string.Format(@"Wynik eksportu/aktualizacji aukcji ze sklepu o indeksie {0}", title);
            mailMess.isHTML = true;
            string html = @"<html><head>";
            html += string.Format("<body><table>{0}</table></body></html>", errMsg);
            mailMess.HTML = html;
            if (!mailMess.Send(uSMTP.To, null))
            {
                evLog().WriteEntry("Wiadomość nie została wysłana. Szczegóły: " + mailMess.ErrMsg, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// A license that is valid but registered to another webservice gives false. Example:
        /// licensed with Webserwis "A" and the argument "B" returns false, while the argument "A"
        /// returns true. Without a license, the result is false whatever the argument.
        /// </summary>
        public static bool Is2sklep(string webserwis)
        {
            Form1.ResultLicense result = SprawdzLicencjeModule(ModuleModel.Licencja, 7);
            if (result.IsLicense && uLicencjaModule(ModuleModel.Licencja2sklep).Webserwis != webserwis)
            {
                return false;
            }

            return result.IsLicense;
        }
        /// <summary>
        /// Scans all enum values and returns the name of the matching member. A value not defined
        /// in the enum leaves the empty string, where Enum.GetName alone would return null.
        /// </summary>
        public static string GetAction(parametryLiniiPolecen.Polecenia polecenie)
        {
            string ret = string.Empty;
            foreach (parametryLiniiPolecen.Polecenia p in Enum.GetValues(typeof(parametryLiniiPolecen.Polecenia)))
            {
                if (p == polecenie)
                {
                    ret = Enum.GetName(typeof(parametryLiniiPolecen.Polecenia), p);
                    break;
                }
            }
            return ret;
        }
    }
}
