/*
 * Menu handlers that open the Allegro child windows (pairing, category mapping, documents, orders,
 * settings, products in categories, virtual items, paired offers, downloaded orders) inside this
 * MDI form. Most handlers run checkAllegroConnection first and continue only when IsLicense is
 * also true; otherwise they show one warning, and the connection warning takes precedence over the
 * licence warning. Each window is given connection strings, SklepId, GetProgram() and the shared
 * uAllegro/uProdukty settings objects through properties before Show. The orders handler first
 * copies the enabled Allegro statuses into the statusy table so the orders window can find them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using emoToolKit.ExtensionMethods;

namespace subiekt2sklep
{
    public partial class Form1
    {
        /// <summary>
        /// Opens the pairing window. When SKUs were passed on the command line, both questions are
        /// skipped: auto stays false and uAllegro.DownloadEnded keeps its stored value.
        /// </summary>
        private void parowanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The connection check runs before the licence test, so it happens even when there is
            // no licence; the else branch uses its result to pick which warning to show.
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                bool auto = false;
                if (parametryLiniiPolecen.SKUs.Count == 0)
                {
                    // A Yes answer becomes the window's NotExists flag.
                    if (System.Windows.Forms.MessageBox.Show(this, "Chcesz włączyć automatyczne parowanie pojawiających się na koncie okazji ? " + Environment.NewLine + "JeŻeli tak to wybierz TAK, jeżeli nie to wybierz NIE.", "Parowanie Produktów", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        auto = true;
                    }
                    // The answer is stored in uAllegro.DownloadEnded and saved before the window
                    // opens, so it persists beyond this session.
                    if (System.Windows.Forms.MessageBox.Show(this, "Czy w parowaniu chcesz korzystać z ilości dostępnych na Allegro? " + Environment.NewLine + "JeŻeli NIE to wybierz NIE, jeżeli TAK to wybierz TAK.", "Parowanie Produktów", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        uAllegro.DownloadEnded = true;
                    }
                    else
                    {
                        uAllegro.DownloadEnded = false;
                    }
                    uAllegro.Save();
                }
                // SKUs from the command line are handed over as they are, including an empty list;
                // firm and warehouse ids are fixed at 0.
                allegro_api.Formatki.Allegro.a_parowanie a = new allegro_api.Formatki.Allegro.a_parowanie(GetConnStr(10), GetConnStr(ralrotroBD, 10), ralrotroBD, GetERPDatabase(), appBD)
                {
                    IdUstawienia = SklepId
                    ,
                    SKUs = parametryLiniiPolecen.SKUs
                    ,
                    NotExists = auto
                    ,
                    IdProgramu = GetProgram()
                    ,
                    uAllegro = uAllegro
                    ,
                    evLog = evLog()
                    ,
                    FirmaId = 0
                    ,
                    MagazynId = 0
                };
                // Making it an MDI child keeps it inside this form; Show returns immediately, so
                // the handler does not wait for the window to close.
                a.MdiParent = this;
                a.Show();
            }
            else
            {
                // A failed connection is reported even if the licence is also missing, so only one
                // message appears.
                if(isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else { 
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the category-mapping window under the same licence and connection gate, passing
        /// the ralrotroBD connection through ConnStrEmo rather than the constructor.
        /// </summary>
        private void TSMIAllegroMapowanie_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                allegro_api.Formatki.a_kategorie a = new allegro_api.Formatki.a_kategorie(GetConnStr(10), appBD, ralrotroBD, GetERPDatabase()) { uAllegro = uAllegro, evLog = evLog(), IdProgramu = GetProgram(), IdUstawienia = SklepId, MagazynId = 0, FirmaId = 0, MdiParent = this, ConnStrEmo = GetConnStr(ralrotroBD, 10) };
                a.Show();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the documents window; its API URL is built by GetURL with the same arguments the
        /// orders and paired-offers handlers use.
        /// </summary>
        private void dokumentyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                int prog_id = GetProgram();
                string x = string.Empty;
                // Only when GetProgram returns 7 is PrzygotujProgramPodWersjeNexo called; its
                // result x goes to GetURL, otherwise GetURL gets an empty string.
                if (prog_id == 7)
                {
                    x = PrzygotujProgramPodWersjeNexo(evLog());
                }
                allegro_api.Formatki.Allegro.a_document a = new allegro_api.Formatki.Allegro.a_document(new DbConfigParameters(), GetConnStr(), GetConnStr(ralrotroBD, 0), appBD, 5);
                a.IdProgramu = GetProgram();
                a.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, x);
                // uProdukty is saved right after being passed to GetURL and before the window
                // receives it.
                uProdukty.Save();
                a.IdUstawienia = SklepId;
                a.IdFirmy = 0;
                a.MdiParent = this;
                a.evLog = evLog();
                a.uAllegro = uAllegro;
                a.uProdukty = uProdukty;
                a.Show();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Syncs enabled Allegro statuses into statusy for this shop, then opens the orders window
        /// with VAT mappings and any auction numbers from the command line.
        /// </summary>
        private void TSMIAllegroZamowienia_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                // The ralrotro context lives only for the status sync and is disposed before the
                // orders window is built.
                using (model.ralrotro xModel = new model.ralrotro(GetConnStr(ralrotroBD, 0)))
                {
                    // Only statuses with enabled set are synced; disabled ones are left untouched
                    // in the table.
                    foreach (allegro_api.obiekty.Statusy.status xStatus in (from c in allegro_api.obiekty.Statusy.AllegroStatus() where c.enabled select c).ToList())
                    {
                        // A row is matched first by shop and SKU, then by shop and Allegro status
                        // id, so a row found by id gets its SKU overwritten below and is matched
                        // by SKU next time.
                        model.statusy xUpdate = xModel.statusy.Where(w => w.st_Sklep == SklepId & w.st_SKU == xStatus.SKU).FirstOrDefault();
                        if (xUpdate == null)
                        {
                            xUpdate = xModel.statusy.Where(w => w.st_Sklep == SklepId & w.st_SklepId == xStatus.id).FirstOrDefault();
                        }
                        if (xUpdate == null)
                        {
                            // New rows start with empty message texts, SMS and parcel flags off,
                            // no output status and zero term days; only name, SKU, shop and status
                            // id come from Allegro.
                            xUpdate = new model.statusy
                            {
                                st_Email = string.Empty
                                ,
                                st_HTML = string.Empty
                                ,
                                st_Komunikat = string.Empty
                                ,
                                st_msgSMS = string.Empty
                                ,
                                st_Nazwa = xStatus.name
                                ,
                                st_SKU = xStatus.SKU
                                ,
                                st_Paczki = false
                                ,
                                st_Sklep = SklepId
                                ,
                                st_SklepId = xStatus.id
                                ,
                                st_SMS = false
                                ,
                                st_StatusOut = null
                                ,
                                st_Subject = string.Empty
                                ,
                                st_Termin = null
                                ,
                                st_TerminDni = 0
                            };


                            // Each status is written with its own insert or update call.
                            xModel.SingleInsert(xUpdate);
                        }
                        else
                        {
                            // Only name and SKU are refreshed, so user-edited fields such as
                            // e-mail or SMS texts survive repeated syncs.
                            xUpdate.st_Nazwa = xStatus.name;
                            xUpdate.st_SKU = xStatus.SKU;
                            xModel.SingleUpdate(xUpdate);
                        }
                    }
                }
                // xLoad supplies the VAT map below and is disposed only after that call.
                Formatki.sklep_zam.LoadConfiguration xLoad = new Formatki.sklep_zam.LoadConfiguration(SklepId, GetConnStr(), GetConnStr(ralrotroBD, 0));
                xLoad.evLog = evLog();
                DbConfigParameters prms = new DbConfigParameters();
                int prog_id = GetProgram();
                string x = string.Empty;
                if (prog_id == 7)
                {
                    x = PrzygotujProgramPodWersjeNexo(evLog());
                }
                allegro_api.Formatki.a_zamowienia a = new allegro_api.Formatki.a_zamowienia(prms, GetConnStr(), GetConnStr(ralrotroBD, 0), ralrotroBD, GetERPDatabase(), appBD);
                a.IdProgramu = GetProgram();
                a.EmoAppVersion = GetAppVersion();
                a.HostName = HostName();
                a.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, x);
                uProdukty.Save();
                a.IdUstawienia = SklepId;
                a.IdFirmy = 0;
                a.MdiParent = this;
                a.evLog = evLog();
                a.uAllegro = uAllegro;
                a.uProdukty = uProdukty;

                // Auction numbers from the command line preselect orders; without them the window
                // gets an empty list rather than null.
                if (parametryLiniiPolecen.Numbers.Count > 0)
                {
                    a.WybraneAukcje = parametryLiniiPolecen.Numbers;
                }
                else
                {
                    a.WybraneAukcje = new List<string>();
                }
                // The VAT map is read for the same program id given to the window, before xLoad is
                // disposed.
                a.VatMaps = xLoad.GetVatMap(a.IdProgramu);
                a.Show();
                xLoad.Dispose();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the Allegro settings window. Only the licence is checked, so settings can be
        /// reached without a working Allegro connection, for example to fix the token.
        /// </summary>
        private void TSMIAllegroUstawienia_Click(object sender, EventArgs e)
        {
            if (IsLicense)
            {
                string hLicencji = string.Empty;
                // HashLicencji stays empty when the licence password is null or whitespace;
                // otherwise it is the SHA1 of the password via the emoToolKit extension.
                if (!string.IsNullOrWhiteSpace(uLicencja.Pwd))
                {
                    hLicencji = uLicencja.Pwd.SHA1();
                }
                // Firm and warehouse ids are passed as empty strings here, whereas several other
                // windows get 0 for the firm id.
                allegro_api.Formatki.a_konfiguracja a = new allegro_api.Formatki.a_konfiguracja(GetConnStr(10), GetConnStr(ralrotroBD, 10), ralrotroBD, appBD)
                    { uAllegro = uAllegro
                    , IdProgramu = GetProgram()
                    , IdUstawienia = SklepId
                    , evLog = evLog()
                    , FirmaId = string.Empty
                    , MagId = string.Empty
                    , MdiParent = this
                    , HashLicencji = hLicencji };
                a.Show();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            
        }

        /// <summary>
        /// Opens the products-in-categories window under the licence and connection gate, with firm
        /// and warehouse ids 0.
        /// </summary>
        private void produktyWKategoriachToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                allegro_api.Formatki.Allegro.a_kategorie_produkty a = new allegro_api.Formatki.Allegro.a_kategorie_produkty(GetConnStr(10), GetConnStr(ralrotroBD, 10), ralrotroBD, appBD) { uAllegro = uAllegro, evLog = evLog(), FirmaId = 0, MagazynId = 0, IdProgramu = GetProgram(), IdUstawienia = SklepId, MdiParent = this};
                a.Show();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the virtual-items window after checking only the licence, so no Allegro connection
        /// is needed.
        /// </summary>
        private void wirtualneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsLicense)
            {
                // Unlike the other windows, this constructor takes the ralrotroBD connection first
                // and the default connection second; the name and symbol columns come from
                // uProdukty.
                allegro_api.Formatki.Allegro.a_wirtualne a = new allegro_api.Formatki.Allegro.a_wirtualne(GetConnStr(ralrotroBD, 10), GetConnStr(10), appBD)
                {
                    IdProgramu = GetProgram(),
                     IdUstawienia = SklepId,
                     eventLog = evLog(),
                     FirmaId =0,
                     MagazynId = string.Empty,
                     MdiParent = this, 
                     KolumnaNazwa = uProdukty.SklepNazwaProduktu,
                      KolumnaSymbol = uProdukty.SklepSymbolProduktu
                };
                a.Show();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            
        }

        /// <summary>
        /// Opens the paired-offers window; it is created before the URL is built and gets its
        /// properties afterwards, all before Show.
        /// </summary>
        private void aukcjeSparowaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                allegro_api.Formatki.Allegro.a_zmapowane a = new allegro_api.Formatki.Allegro.a_zmapowane(GetConnStr(ralrotroBD, 10)) { SklepId = SklepId, MagazynId = string.Empty, MdiParent = this, KolumnaNazwa = uProdukty.SklepNazwaProduktu };
                int prog_id = GetProgram();
                string x = string.Empty;
                // As in the documents handler, x is filled only for program id 7 and otherwise
                // stays empty.
                if (prog_id == 7)
                {
                    x = PrzygotujProgramPodWersjeNexo(evLog());
                }
                // The already computed prog_id is reused here instead of calling GetProgram again.
                a.IdProgramu = prog_id;
                a.IdUstawienia = SklepId;
                a.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, x);
                a.uProdukty = uProdukty;
                // A fresh DbConfigParameters is assigned; the window gets uProdukty but, unlike
                // the orders window, uProdukty is not saved here.
                a.AppConfig = new DbConfigParameters();
                a.evLog = evLog();
                a.Show();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the list of orders already downloaded into the ERP, with an empty warehouse id,
        /// under the same licence and connection gate.
        /// </summary>
        private void aukcjePobraneDoSubiektaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isAllegro = checkAllegroConnection();
            if (IsLicense & (isAllegro))
            {
                allegro_api.Formatki.Allegro.a_zamowienia_pobrane a = new allegro_api.Formatki.Allegro.a_zamowienia_pobrane(GetConnStr(10), GetConnStr(ralrotroBD, 10), ralrotroBD) { IdUstawienia = SklepId, IdProgramu = GetProgram(), MagazynId = string.Empty, evLog = evLog(), MdiParent = this };
                a.Show();
            }
            else
            {
                if (isAllegro == false)
                {
                    System.Windows.Forms.MessageBox.Show("Nie nawiązano połączenia z Allegro. Odśwież token autoryzacyjny z poziomu sklepu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Brak licencji do korzystania z programu !", "Allegro API", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }
    }
}
