/*
 * Downloads customers from the shop web service on one background worker and shows them in a grid
 * where rows are ticked for export. A second worker then adds or updates each ticked customer in
 * the database reached through lormeVan.Set.Fabryka. The load worker fills the shared Klienci list
 * and ErrMsg. Its completion handler either closes the form on error or binds the grid, and in
 * unattended mode (wTle) it starts the export itself. Ticks reach Klienci through RowsChanged and
 * the mass-tick menu, and EksportKlientow reads their Eksport flags. The caller must set UrlAPI,
 * IdProgramu, IdUstawienia, uProdukty and uWebserwis before the form loads, because Download and
 * the export read them without checks.
 */
using subiekt2sklep.model;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Linq;
using bralaVik.Helpers;
using emoToolKit.Eksport;
using lormeVan.Set;
using bralaVik.Rejestry.Helpers;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_klient : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Starts empty and the constructor clears it again, so only a value set through UrlAPI
        /// after construction reaches the connection input and the customer writer.
        /// </summary>
        string uri_API = string.Empty;
        bool przerwij = false;
        /// <summary>
        /// Unattended mode. When true, every downloaded customer is ticked, the export starts right
        /// after loading and the form closes when the export ends. It must be set before Load,
        /// because Download reads it on the worker thread.
        /// </summary>
        public bool wTle = false;
        public string UrlAPI { get => uri_API; set => uri_API = value; }
        /// <summary>
        /// Passed to lormeVan.Set.Fabryka to pick the connection and customer-writer
        /// implementations. It also decides whether the extra contact, address and phone calls run
        /// after a customer is added.
        /// </summary>
        int idProgramu = 0;
        public int IdProgramu { get => idProgramu; set => idProgramu = value; }
        /// <summary>
        /// Shared by the load worker, the export worker and the UI thread. After loading, a
        /// non-empty value closes the form. During the export it holds the error of the customer
        /// currently being processed or of the failed connection.
        /// </summary>
        string errMsg = string.Empty;
        public string ErrMsg { get => errMsg; set => errMsg = value; }
        /// <summary>
        /// The list bound to the grid and read by the export. Download replaces it as a whole, and
        /// it becomes null after a failed download.
        /// </summary>
        List<emoToolKit.Eksport.Interface.Klient.Klient> Klienci = new List<emoToolKit.Eksport.Interface.Klient.Klient>();
        /// <summary>
        /// Stays -1 until the caller sets it; the value is passed to both the downloader and the
        /// connection input.
        /// </summary>
        int idUst = -1;
        public int IdUstawienia { get => idUst; set => idUst = value; }
        /// <summary>
        /// Settings read throughout: the download range, the matching options, the price level,
        /// group, payment form and employee, and the flags that decide how existing customers are
        /// edited.
        /// </summary>
        Produkty produkty;
        public Produkty uProdukty { get => produkty; set => produkty = value; }
        Webserwis uwebserwis;
        public Webserwis uWebserwis { get => uwebserwis; set => uwebserwis = value; }
        /// <summary>
        /// Optional. Every log write checks it for null, so without it errors are kept only in
        /// ErrMsg.
        /// </summary>
        EventLogHelper ev = null;
        public EventLogHelper evLog { get => ev; set => ev = value; }
        private readonly string ConnStrEmo;
        /// <summary>
        /// Read only by the grid's RowsChanged handler.
        /// </summary>
        readonly string ConnStr;
        /// <summary>
        /// The two connection strings are stored read-only; every other setting arrives through
        /// properties after construction.
        /// </summary>
        public sklep_klient(string connStr , string connStrEmo)
        {
            uri_API = string.Empty;
            InitializeComponent();
            ConnStrEmo = connStrEmo; 
            ConnStr = connStr; 
        }
        /// <summary>
        /// Starts the download as soon as the form loads, so every setting read by Download must
        /// already be set at this point.
        /// </summary>
        private void sklep_klient_Load(object sender, EventArgs e)
        {
            // The spinner covers the whole panel during loading, and only the grid during export.
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
            
        }
      
        private void odznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MasowoZaznacz(false);
        }
        /// <summary>
        /// Sets Eksport on every customer to the given value. Both context-menu items use it.
        /// </summary>
        void MasowoZaznacz(bool zaznacz)
        {
            // Klienci is null when the download failed.
            if (Klienci != null)
            {
                foreach (emoToolKit.Eksport.Interface.Klient.Klient kat in Klienci)
                {
                    kat.Eksport = zaznacz;
                }
                // A new BindingSource is bound so the grid shows the changed ticks; editing the
                // list items alone does not refresh the view.
                System.Windows.Forms.BindingSource bin = new System.Windows.Forms.BindingSource();
                bin.DataSource = Klienci;
                dgKontrahent.DataSource = bin;
            }
        }

        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MasowoZaznacz(true);
        }

        /// <summary>
        /// The button is disabled before RunWorkerAsync, so the worker cannot be started again
        /// while it is busy; BackgroundWorker throws in that case.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            // Resets state from any earlier cancelled run before starting a new one.
            przerwij = false;
            butExport.Enabled = false;
            butPrzerwa.Enabled = true;
            // The spinner moves onto the grid and shows the percentage text that
            // bwEksport_ProgressChanged keeps updating.
            radWaitingBar1.AssociatedControl = dgKontrahent;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = @"0.00%";
            bwEksport.RunWorkerAsync();
        }

        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            // przerwij is set but the export loop only watches CancellationPending; the current
            // customer is still finished before the loop stops.
            przerwij = true;
            butPrzerwa.Enabled = false;
            // Both buttons stay disabled until bwEksport_RunWorkerCompleted enables Export again.
            butExport.Enabled = false;
            // CancelAsync only sets CancellationPending, which EksportKlientow checks once at the
            // start of each customer.
            bwEksport.CancelAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so Download touches no controls; it only fills Klienci and
        /// ErrMsg.
        /// </summary>
        private void bWload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Download();
        }
        /// <summary>
        /// Returns nothing. Its result is left in Klienci, and in ErrMsg when the download fails.
        /// </summary>
        public void Download()
        {
            ErrMsg = string.Empty;

            // ZamowieniaZPrzed is a number of days back; with 7 the download starts at now minus 7
            // days.
            int dVsub = -1 * uProdukty.ZamowieniaZPrzed;
            DateTime d = DateTime.Now.AddDays(dVsub);
            // The downloader is built from the settings id, the web service, the settings and the
            // start date computed above; Pobierz performs the fetch.
            emoToolKit.Eksport.Kontrahent GK = new emoToolKit.Eksport.Kontrahent("x", IdUstawienia, uWebserwis,uProdukty, d);

            // A null result marks a failed download; an empty list is not an error and simply
            // shows an empty grid. Unattended, nobody ticks rows: every customer is exported.
            Klienci = GK.Pobierz();
            if (Klienci == null)
            {
                ErrMsg = GK.ErrMsg;
            }
            else if (wTle)
            {
                Klienci.ForEach(k => k.Eksport = true);
            }
            GK = null;
        }

        /// <summary>
        /// Runs on the UI thread after Download, which is why the grid binding and the button
        /// switching happen here rather than in the worker.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On a download error the window closes at once, even in unattended mode, so no export
            // runs.
            if (ErrMsg != string.Empty)
            {
                MessageBox.Show(this, ("Errors: " + ErrMsg), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
            else
            {
                butExport.Enabled = true;
                // Bound straight to the list; MasowoZaznacz later rebinds the same list through a
                // BindingSource.
                dgKontrahent.DataSource = Klienci;
                // Enabled is set back to true only on success; on error the form is closed anyway.
                this.Enabled = true;
                // In unattended mode the export starts straight after loading, with every
                // customer ticked by Download.
                if (wTle)
                {
                    przerwij = false;
                    butExport.Enabled = false;
                    butPrzerwa.Enabled = true;
                    bwEksport.RunWorkerAsync();
                }
            }
            
            // Runs after both branches. In unattended mode this stops the spinner right after the
            // export was started, so that export runs without the waiting indicator.
            radWaitingBar1.StopWaiting();
        }
        /// <summary>
        /// Looks up each ticked customer in the target database by the chosen search type.
        /// Customers that are not found are added and found ones are updated, with one transaction
        /// committed or rolled back per customer. Progress goes to bw as the count of processed
        /// customers. Errors go to ErrMsg and the event log instead of being thrown.
        /// </summary>
        public void EksportKlientow(System.ComponentModel.BackgroundWorker bw)
        {

            // The query is lazy: it is re-evaluated by Count() and again by the foreach, so ticks
            // changed in the grid while the export runs can change which customers are processed.
            var ktr = Klienci.Where(a => a.Eksport == true);
            int max = ktr.Count();
            // ktr is never null here; when nothing is ticked, max is 0 and nothing is written.
            if (ktr != null && max > 0)
            {
                try
                {
                    // These settings are copied into locals once, before the loop. SearchPhone,
                    // WithOutPhone and SearchAll are still read from uProdukty for every customer.
                    bool aktualizuj = uProdukty.AktualizujTelefon;
                    bool eKontr = uProdukty.EdycjaKontr;
                    bool pDetal = uProdukty.PustyNipDetal;
                    bool nDetal = uProdukty.NowyDetal;
                    bool mail = uProdukty.KontrahentNIPmail;

                    int fPl = 0;
                    int gr = 0;
                    int pl = 0;
                    int iPc = 0;
                    // The price level arrives as text such as "Cena 2"; dropping the prefix leaves
                    // the number. If parsing fails iPc stays 0.
                    int.TryParse(uProdukty.PoziomCenowy.Replace("Cena ", string.Empty), out iPc);
                    // Payment form, group and employee come straight from the settings, so every
                    // exported customer gets the same values.
                    fPl = uProdukty.SubPlatnosc;
                    gr = uProdukty.GrupaKontrahenta;
                    pl = uProdukty.Pracownik;
                    string pn = uProdukty.PracownikName;

                    // The connection is disposed when the using block ends, including when an
                    // exception leaves it and is caught below.
                    using (var ermpConn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                    {
                        // With OnlyOneConnection set, a fresh GUID goes into the connection input;
                        // otherwise an empty string does.
                        ermpConn.Dane = new lormeVan.Set.Connection.Wejcie
                        {
                            AppConfig = new DbConfigParameters(),
                            DefaultConfig = new DbConfigParametersDefault(),
                            IdUstawienia = IdUstawienia,
                            UrlAPI = uri_API,
                            GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                        };
                        // If Open fails, nothing is written and the error goes only to ErrMsg and
                        // the log; the worker still completes normally.
                        if (ermpConn.Open())
                        {
                            // Counts processed customers and is the value reported as
                            // ProgressPercentage.
                            int i = 0;
                            foreach (var Klient in ktr)
                            {
                                // Once set, every later step for this customer is skipped and the
                                // customer's transaction is rolled back at the end of the loop
                                // body.
                                bool BlokadaPetli = false;
                                // ErrMsg is cleared per customer so the event log entry on
                                // rollback carries only this customer's error.
                                ErrMsg = string.Empty;
                                // A transaction is opened per customer so that a failure rolls
                                // back only that customer's changes; the ones committed before it
                                // stay.
                                ermpConn.BeginTransaction();
                                // The cancellation check comes after BeginTransaction, so a
                                // cancelled run leaves the loop with one transaction begun and
                                // neither committed nor rolled back.
                                if (bw.CancellationPending)
                                {
                                    break;
                                }
                                // A new writer is created for each customer and given the
                                // connection and the transaction begun above, so its writes belong
                                // to that customer's transaction.
                                lormeVan.Set.Kontrahent.iKontrahent ERMPKlient = lormeVan.Set.Fabryka.GetKlient(idProgramu);
                                ERMPKlient.Conn = ermpConn.Dane.Conn;
                                ERMPKlient.Trans = ermpConn.Dane.Trans;
                                ERMPKlient.UrlAPI = UrlAPI;

                                // Mail matching takes priority over phone matching; with neither
                                // option set, customers are matched by symbol.
                                lormeVan.Set.Kontrahent.SearchType szukaj = lormeVan.Set.Kontrahent.SearchType.Symbol;
                                if (mail)
                                {
                                    szukaj = lormeVan.Set.Kontrahent.SearchType.NIPchkMail;
                                }
                                else
                                {
                                    if (uProdukty.SearchPhone)
                                    {
                                        szukaj = lormeVan.Set.Kontrahent.SearchType.TelefonWsubiekt;
                                    }
                                }

                                // Only the Id of the search result is used. A value of 0 or less
                                // means the customer was not found and leads to the add branch
                                // below.
                                int iKont = ERMPKlient.GetKontrahent(new lormeVan.Set.Kontrahent.CustomerInput
                                {
                                    Nip = Klient.NIP,
                                    Mail = Klient.Mail,
                                    Szukaj = szukaj,
                                    WithOutPhone = uProdukty.WithOutPhone,
                                    SearchAll = uProdukty.SearchAll
                                }
                                ).Id;
                                // Every customer gets the same group taken from the settings.
                                int gK = gr;

                                

                                // Firma is filled only for companies; for private customers it is
                                // empty even if the shop sent a company name.
                                lormeVan.Set.Kontrahent.Dane k = new lormeVan.Set.Kontrahent.Dane
                                {
                                    NIP = Klient.NIP,
                                    Mail = Klient.Mail,
                                    PESEL = Klient.PESEL,
                                    REGON = Klient.REGON,
                                    Imie = Klient.Imie,
                                    Telefon = Klient.Telefon,
                                    Nazwisko = Klient.Nazwisko,
                                    CzyAdresDostawy = Klient.CzyAdresDostawy,
                                    Ustawienia = new lormeVan.Set.Kontrahent.Opcja
                                    {
                                        Pracownik = pl,
                                        nowyDetal = nDetal,
                                        PracownikName = pn,
                                        pustyNipDetal = pDetal,
                                        czyNIPEU = false,
                                        Grupa = gK,
                                        FormaPlatnosci = fPl,
                                        PoziomCeny = iPc
                                    },
                                    CzyFirma = Klient.CzyFirma,
                                    Symbol = Klient.Symbol,
                                    Firma = Klient.CzyFirma ? Klient.Firma : string.Empty
                                };

                                // The contact person comes from the shop's Pracownik data. Its
                                // Kontrahent stays 0 until a new customer's id is known, and it is
                                // written only in the add branch for programs 2 and 7.
                                lormeVan.Set.Kontrahent.Pracownik pr = new lormeVan.Set.Kontrahent.Pracownik
                                {
                                    Imie = Klient.Pracownik.Imie,
                                    Kontrahent = 0,
                                    Mail = Klient.Pracownik.Mail,
                                    TelefonKomorkowy = Klient.Pracownik.Telefon,
                                    Nazwisko = Klient.Pracownik.Nazwisko
                                };

                                // Reused as scratch for both the general and the delivery address.
                                emoToolKit.Eksport.Interface.Klient.Adres adr = null;

                                lormeVan.Set.Kontrahent.Adres adres = null;
                                lormeVan.Set.Kontrahent.Adres adresDostawy = null;


                                // Only the first general address is mapped. Its Symbol is always
                                // the customer's symbol, not a value taken from the address.
                                if (Klient.Adresy.Where(a => a.Typ == emoToolKit.Eksport.Interface.Klient.TypAdresu.General).Count() > 0)
                                {

                                    adr = Klient.Adresy.Where(a => a.Typ == emoToolKit.Eksport.Interface.Klient.TypAdresu.General).FirstOrDefault();

                                    adres = new lormeVan.Set.Kontrahent.Adres
                                    {
                                        KodPocztowy = adr.KodPocztowy,
                                        Kraj = adr.Kraj,
                                        Miasto = adr.Miasto,
                                        Nazwa = adr.Nazwa,
                                        NIP = adr.NIP,
                                        NrDomu = adr.NrDomu,
                                        NrLokalu = adr.NrLokalu,
                                        Symbol = Klient.Symbol,
                                        Telefon = adr.Telefon,
                                        Ulica = adr.Ulica
                                    };

                                }

                                if (Klient.CzyAdresDostawy && Klient.Adresy.Where(a => a.Typ == emoToolKit.Eksport.Interface.Klient.TypAdresu.Delivery).Count() > 0)
                                {
                                    // The first delivery address is taken; without one, no
                                    // delivery address is written.
                                    adr = Klient.Adresy.Where(a => a.Typ == emoToolKit.Eksport.Interface.Klient.TypAdresu.Delivery).FirstOrDefault();
                                    adresDostawy = new lormeVan.Set.Kontrahent.Adres
                                    {
                                        KodPocztowy = adr.KodPocztowy,
                                        Kraj = adr.Kraj,
                                        Miasto = adr.Miasto,
                                        Nazwa = adr.Nazwa,
                                        NIP = adr.NIP,
                                        NrDomu = adr.NrDomu,
                                        NrLokalu = adr.NrLokalu,
                                        Symbol = Klient.Symbol,
                                        Telefon = adr.Telefon,
                                        Ulica = adr.Ulica
                                    };

                                }

                                if (iKont <= 0)
                                {

                                    // BlokadaPetli is still false here, so Dodaj always runs. If
                                    // it fails, every follow-up call for this customer is skipped.
                                    if (!BlokadaPetli && !ERMPKlient.Dodaj(k, adres, adresDostawy))
                                    {
                                        BlokadaPetli = true;
                                        ErrMsg = ERMPKlient.ErrMsg;
                                    }
                                    else
                                    {
                                        // Only programs 2 and 7 add the contact person, general
                                        // address and phone in separate calls after Dodaj; for
                                        // other programs Dodaj alone has to carry the data.
                                        if (idProgramu == 2 || idProgramu == 7)
                                        {
                                            // k.Id is read after Dodaj, so Dodaj is expected to
                                            // fill the new customer's id into k.
                                            iKont = k.Id;
                                            pr.Kontrahent = k.Id;

                                            if (!BlokadaPetli && !ERMPKlient.DodajPracownika(pr))
                                            {
                                                BlokadaPetli = true;
                                                ErrMsg = ERMPKlient.ErrMsg;
                                            }

                                            // A new customer without a general address is rolled
                                            // back here, because the phone is attached to the
                                            // general address's id.
                                            if (adres == null)
                                            {
                                                BlokadaPetli = true;
                                                ErrMsg = string.Format("ID {0} - symbol {1} Nie można aktualizować kontrahenta bez ADRESU", Klient.Id, Klient.Symbol);
                                            }

                                            // When adres is null, BlokadaPetli is already true, so
                                            // DodajAdres is skipped and the else branch runs.
                                            // Every call inside that branch checks BlokadaPetli
                                            // again, so nothing more is written.
                                            if (!BlokadaPetli && !ERMPKlient.DodajAdres(k.Id, adres, lormeVan.Set.Kontrahent.TypAdresu.General))
                                            {
                                                ErrMsg = ERMPKlient.ErrMsg;
                                                BlokadaPetli = true;
                                            }
                                            else
                                            {
                                                if (!BlokadaPetli)
                                                {
                                                    // adres.Id is used after DodajAdres, so DodajAdres
                                                    // is expected to fill the new address id into adres.
                                                    if (!ERMPKlient.DodajTelefon(new lormeVan.Set.Kontrahent.Telefon
                                                    {
                                                        IdAdresu = adres.Id,
                                                        Numer = Klient.Telefon,
                                                        RodzajTelefonu = 2
                                                    }))
                                                    {
                                                        ErrMsg = ERMPKlient.ErrMsg;
                                                        BlokadaPetli = true;
                                                    }
                                                }

                                                // The delivery address goes through ZmienAdres even
                                                // for a new customer.
                                                if (adresDostawy != null && !BlokadaPetli && !ERMPKlient.ZmienAdres(k.Id, adresDostawy, lormeVan.Set.Kontrahent.TypAdresu.Delivery))
                                                {
                                                    ErrMsg = ERMPKlient.ErrMsg;
                                                    BlokadaPetli = true;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // When eKontr is true, customers that already exist are left
                                    // untouched, though their iteration still commits an empty
                                    // transaction.
                                    if (iKont > 0 && !eKontr)
                                    {
                                        // BlokadaPetli is always false at this point, so
                                        // ZmienKontrahenta always runs for an existing customer
                                        // unless eKontr is set.
                                        if (!BlokadaPetli && !ERMPKlient.ZmienKontrahenta(iKont, k))
                                        {
                                            BlokadaPetli = true;
                                            ErrMsg = ERMPKlient.ErrMsg;
                                        }
                                        else
                                        {
                                            // adres may be null here when the shop sent no general
                                            // address; what ZmienAdres does with null is decided
                                            // inside it.
                                            if (!BlokadaPetli && !ERMPKlient.ZmienAdres(iKont,adres,lormeVan.Set.Kontrahent.TypAdresu.General))
                                            {
                                                BlokadaPetli = true;
                                                ErrMsg = ERMPKlient.ErrMsg;
                                            }
                                            else
                                            {
                                                // The phone is updated only when AktualizujTelefon
                                                // is set; a failed address change above skips it.
                                                if (aktualizuj)
                                                {
                                                    // This call does not check BlokadaPetli, but it is
                                                    // only reached after ZmienKontrahenta and ZmienAdres
                                                    // have both succeeded, so the flag is false here.
                                                    if (!ERMPKlient.ZmienTelefon(new lormeVan.Set.Kontrahent.Telefon
                                                    {
                                                        IdAdresu = adres.Id,
                                                        Numer = Klient.Telefon,
                                                        RodzajTelefonu = 2
                                                    }))
                                                    {
                                                        BlokadaPetli = true;
                                                        ErrMsg = ERMPKlient.ErrMsg;

                                                    }

                                                }

                                                if (adresDostawy != null && !BlokadaPetli && !ERMPKlient.ZmienAdres(iKont, adresDostawy, lormeVan.Set.Kontrahent.TypAdresu.Delivery))
                                                {
                                                    BlokadaPetli = true;
                                                    ErrMsg = ERMPKlient.ErrMsg;
                                                }
                                            }

                                            
                                        }
                                    }
                                }
                                // Progress is reported after every processed customer, including
                                // failed ones, so the counter reaches max even when some were
                                // rolled back.
                                i++;
                                // The text "3/8." is sent as user state, but
                                // bwEksport_ProgressChanged uses only the number.
                                bw.ReportProgress(i, string.Format("{0}/{1}.", i, max));

                                // The commit happens after the progress report, so the shown count
                                // already includes the customer being committed or rolled back.
                                if (!BlokadaPetli)
                                {
                                    ermpConn.Commit();
                                }
                                else
                                {
                                    ermpConn.Rollback();
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                                    }
                                }

                            }
                        }
                        else
                        {
                            // ErrMsg stays set, but the export's completion handler does not read
                            // it, so no message is shown to the user.
                            ErrMsg = (ermpConn.ErrMsg);
                            if (evLog != null)
                            {
                                evLog.WriteEntry("Open(): " + ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                            }
                        }
                    }




                }
                catch (Exception ex)
                {
                    // Any exception ends the whole export; customers already committed stay
                    // written.
                    ErrMsg = (ex.Message);
                    if (evLog != null)
                    {
                        evLog.WriteEntry("EksportKategorie(): " + ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }

        }
        /// <summary>
        /// Runs EksportKlientow on the worker thread. That method catches its own exceptions, so
        /// e.Error in the completion handler stays null for them.
        /// </summary>
        private void bwEksport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker bw = (System.ComponentModel.BackgroundWorker)sender;
            EksportKlientow(bw);
        }

        /// <summary>
        /// Runs on the UI thread, so the waiting bar's text can be set here directly.
        /// </summary>
        private void bwEksport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            decimal pr = 0;
            // max is recounted from the current ticks, so unticking rows during the export can
            // push the shown value past 100%.
            int max = Klienci.Where(a => a.Eksport == true).Count();
            if (max > 0)
            {
                // ProgressPercentage carries the count of processed customers, not a percentage;
                // it is scaled here, e.g. 3 of 8 gives 37.5%.
                pr = Math.Round(((decimal)e.ProgressPercentage / max) * 100, 2);
                radWaitingBar1.Text = String.Format("{0}%", pr);
            }
        }

        /// <summary>
        /// Enables Export again in every case, whether the run finished or was cancelled; errors
        /// from individual customers are not shown here.
        /// </summary>
        private void bwEksport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            // In unattended mode the window closes itself once the export ends, whether it
            // finished, was cancelled or failed.
            if (wTle)
            {
                this.Close();

            }
        }

        /// <summary>
        /// Forces a garbage collection as the form closes; nothing else is released in this
        /// handler.
        /// </summary>
        private void sklep_klient_FormClosing(object sender, FormClosingEventArgs e)
        {
            GC.Collect();
        }

        /// <summary>
        /// Keeps Klienci in step with the grid: the changed row's Id finds the customer and the
        /// ColEksport value becomes its Eksport flag. If two customers shared an Id, only the first
        /// match would be updated.
        /// </summary>
        private void dgKontrahent_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    // Only the first changed row is read; the tick from the grid is copied into
                    // the matching customer so the export sees it.
                    var row = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (new ralrotro(ConnStr))
                        {
                            // These casts assume the Id and ColEksport cells are filled; an
                            // exception is only logged.
                            int Id = (int)row.Cells["Id"].Value;
                            bool Check = (bool)row.Cells["ColEksport"].Value;
                            var klient = Klienci.Where(a => a.Id == Id).FirstOrDefault();
                            if (klient != null)
                            {
                                klient.Eksport = Check;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("RowsChanged(): " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        private void dgKontrahent_Copying(object sender, Telerik.WinControls.UI.GridViewClipboardEventArgs e)
        {
            // The default copy is cancelled so only the current cell's text goes to the clipboard
            // instead of the whole row.
            e.Cancel = true;
            // CurrentCell may be null when no cell is selected, which would throw here.
            if (this.dgKontrahent.CurrentCell.Value != null)
            {
                // With autoConvert set to false, only the plain text format is stored in the data
                // object.
                e.DataObject.SetData(DataFormats.Text, false, this.dgKontrahent.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }
        /// <summary>
        /// Disposes components, the container the context menu was created in; base.Dispose
        /// disposes the controls in the form's control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a panel holding the waiting bar and a table whose first row is the grid, spanning
        /// both columns, and whose second row holds the two buttons. The Id and ColEksport column
        /// names must stay as they are, because RowsChanged reads cells by those names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_klient));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.tLPkategoria = new System.Windows.Forms.TableLayoutPanel();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.butPrzerwa = new Telerik.WinControls.UI.RadButton();
            this.dgKontrahent = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.odznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bwEksport = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.tLPkategoria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKontrahent.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tLPkategoria
            // 
            this.tLPkategoria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tLPkategoria.ColumnCount = 2;
            this.tLPkategoria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategoria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategoria.Controls.Add(this.butExport, 0, 1);
            this.tLPkategoria.Controls.Add(this.butPrzerwa, 1, 1);
            this.tLPkategoria.Controls.Add(this.dgKontrahent, 0, 0);
            this.tLPkategoria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPkategoria.Location = new System.Drawing.Point(0, 0);
            this.tLPkategoria.Margin = new System.Windows.Forms.Padding(4);
            this.tLPkategoria.Name = "tLPkategoria";
            this.tLPkategoria.RowCount = 3;
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tLPkategoria.Size = new System.Drawing.Size(1220, 544);
            this.tLPkategoria.TabIndex = 1;
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 472);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "&Eksport klientów";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butPrzerwa
            // 
            this.butPrzerwa.Enabled = false;
            this.butPrzerwa.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwa.Image")));
            this.butPrzerwa.Location = new System.Drawing.Point(614, 472);
            this.butPrzerwa.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwa.Name = "butPrzerwa";
            this.butPrzerwa.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwa.TabIndex = 0;
            this.butPrzerwa.Text = "P&rzerwij";
            this.butPrzerwa.Click += new System.EventHandler(this.butPrzerwa_Click);
            // 
            // dgKontrahent
            // 
            this.tLPkategoria.SetColumnSpan(this.dgKontrahent, 2);
            this.dgKontrahent.ContextMenuStrip = this.contextMenuStrip1;
            this.dgKontrahent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKontrahent.Location = new System.Drawing.Point(4, 4);
            this.dgKontrahent.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgKontrahent.MasterTemplate.AllowAddNewRow = false;
            this.dgKontrahent.MasterTemplate.AllowCellContextMenu = false;
            this.dgKontrahent.MasterTemplate.AllowColumnChooser = false;
            this.dgKontrahent.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgKontrahent.MasterTemplate.AllowDeleteRow = false;
            this.dgKontrahent.MasterTemplate.AllowDragToGroup = false;
            this.dgKontrahent.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgKontrahent.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 70;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 70;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.FieldName = "ColEksport";
            gridViewCheckBoxColumn1.HeaderText = "Eksport";
            gridViewCheckBoxColumn1.MaxWidth = 70;
            gridViewCheckBoxColumn1.Name = "ColEksport";
            gridViewCheckBoxColumn1.Width = 70;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.FieldName = "Symbol";
            gridViewTextBoxColumn2.HeaderText = "Symbol";
            gridViewTextBoxColumn2.MaxWidth = 125;
            gridViewTextBoxColumn2.Name = "Symbol";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 125;
            gridViewTextBoxColumn3.AllowResize = false;
            gridViewTextBoxColumn3.FieldName = "NIP";
            gridViewTextBoxColumn3.HeaderText = "NIP";
            gridViewTextBoxColumn3.MaxWidth = 120;
            gridViewTextBoxColumn3.Name = "NIP";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 120;
            gridViewTextBoxColumn4.AllowResize = false;
            gridViewTextBoxColumn4.FieldName = "Mail";
            gridViewTextBoxColumn4.HeaderText = "Mail";
            gridViewTextBoxColumn4.MaxWidth = 125;
            gridViewTextBoxColumn4.Name = "Mail";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 125;
            gridViewTextBoxColumn5.FieldName = "Firma";
            gridViewTextBoxColumn5.HeaderText = "Firma";
            gridViewTextBoxColumn5.Name = "Firma";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 185;
            gridViewTextBoxColumn6.FieldName = "Imie";
            gridViewTextBoxColumn6.HeaderText = "Imie";
            gridViewTextBoxColumn6.Name = "Imie";
            gridViewTextBoxColumn6.Width = 90;
            gridViewTextBoxColumn7.FieldName = "Nazwisko";
            gridViewTextBoxColumn7.HeaderText = "Nazwisko";
            gridViewTextBoxColumn7.Name = "Nazwisko";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 90;
            gridViewTextBoxColumn8.AllowResize = false;
            gridViewTextBoxColumn8.FieldName = "Telefon";
            gridViewTextBoxColumn8.HeaderText = "Telefon";
            gridViewTextBoxColumn8.MaxWidth = 175;
            gridViewTextBoxColumn8.Name = "Telefon";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 175;
            gridViewTextBoxColumn9.AllowResize = false;
            gridViewTextBoxColumn9.FieldName = "Adres";
            gridViewTextBoxColumn9.HeaderText = "Adres Rejestracji";
            gridViewTextBoxColumn9.MaxWidth = 150;
            gridViewTextBoxColumn9.Name = "Adres";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 150;
            this.dgKontrahent.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9});
            this.dgKontrahent.MasterTemplate.EnableFiltering = true;
            this.dgKontrahent.MasterTemplate.EnableGrouping = false;
            this.dgKontrahent.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgKontrahent.Name = "dgKontrahent";
            this.dgKontrahent.Size = new System.Drawing.Size(1212, 460);
            this.dgKontrahent.TabIndex = 5;
            this.dgKontrahent.ThemeName = "Windows11";
            this.dgKontrahent.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgKontrahent_RowsChanged);
            this.dgKontrahent.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dgKontrahent_Copying);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odznaczWszystkoToolStripMenuItem,
            this.zaznaczWszystkoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(170, 48);
            // 
            // odznaczWszystkoToolStripMenuItem
            // 
            this.odznaczWszystkoToolStripMenuItem.Name = "odznaczWszystkoToolStripMenuItem";
            this.odznaczWszystkoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.odznaczWszystkoToolStripMenuItem.Text = "Odznacz wszystko";
            this.odznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.odznaczWszystkoToolStripMenuItem_Click);
            // 
            // zaznaczWszystkoToolStripMenuItem
            // 
            this.zaznaczWszystkoToolStripMenuItem.Name = "zaznaczWszystkoToolStripMenuItem";
            this.zaznaczWszystkoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.zaznaczWszystkoToolStripMenuItem.Text = "Zaznacz wszystko";
            this.zaznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWszystkoToolStripMenuItem_Click);
            // 
            // bWload
            // 
            this.bWload.WorkerReportsProgress = true;
            this.bWload.WorkerSupportsCancellation = true;
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // bwEksport
            // 
            this.bwEksport.WorkerReportsProgress = true;
            this.bwEksport.WorkerSupportsCancellation = true;
            this.bwEksport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwEksport_DoWork);
            this.bwEksport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwEksport_ProgressChanged);
            this.bwEksport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwEksport_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(0, 0);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(200, 200);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radWaitingBar1);
            this.panel1.Controls.Add(this.tLPkategoria);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1220, 544);
            this.panel1.TabIndex = 7;
            // 
            // sklep_klient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1220, 544);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "sklep_klient";
            this.Text = "sklep_Opcje";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sklep_klient_FormClosing);
            this.Load += new System.EventHandler(this.sklep_klient_Load);
            this.tLPkategoria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgKontrahent.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKontrahent)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadGridView dgKontrahent;
        private System.Windows.Forms.TableLayoutPanel tLPkategoria;
        private Telerik.WinControls.UI.RadButton butExport;
        private Telerik.WinControls.UI.RadButton butPrzerwa;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem odznaczWszystkoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWszystkoToolStripMenuItem;
        /// <summary>
        /// The two workers are public fields, unlike the other controls, so code outside the form
        /// can reach them and subscribe to their events.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bWload;
        public System.ComponentModel.BackgroundWorker bwEksport;

        /// <summary>
        /// The theme objects are created here but never read in this form; the grid and the form
        /// select their theme by the name "Windows11".
        /// </summary>
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        /// <summary>
        /// Sits in panel1 next to the table. Before each wait it is pointed at panel1 or at the
        /// grid, which decides which area the spinner covers.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadPanel panel1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    }
}
