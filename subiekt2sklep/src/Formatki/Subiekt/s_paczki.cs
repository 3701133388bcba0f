/*
 * Loads parcel numbers for one shop setting from the ERP database and sends the ticked ones to the
 * online store. On form load, bWLoad fills DS on a worker thread. It uses a stored procedure when
 * Webserwis is "VIN"; otherwise it formats SQL templates, read per program id, with the configured
 * field names. bWLoad_RunWorkerCompleted then binds DS to the grid. Export, run by bWexport,
 * groups ticked rows by marketplace, sends them in batches, notifies buyers when a parcel status
 * is configured, and records results in raport and the wyslane table. errMsg carries failures from
 * the workers to their completion handlers; when wTle is set, export starts right after loading
 * and the form closes afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Data.Entity;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP.raporty.status;
using emoToolKit.ERP;
using subiekt2sklep.Formatki.Sklep;
using lormeVan.Get.Query;
using bralaVik.Helpers;
using lormeVan.Set.Connection;
using lormeVan.Set.Kontrahent;
using bralaVik.Helpers.New;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_paczki : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Passed to the ERP connection and to the client lookup in Export.
        /// </summary>
        string urlAPI = string.Empty;
        public string UrlAPI
        {
            get
            {
                return urlAPI;
            }
            set
            {
                urlAPI = value;
            }
        }
        /// <summary>
        /// Chooses between marketplace mode and shop mode in Zaladuj. Marketplace mode keeps only
        /// rows with MarketPlaceId above 0 and TypDokumentu "50"; shop mode keeps only rows with
        /// MarketPlaceId 0.
        /// </summary>
        private bool marketPlace = default(bool);
        public bool MarketPlace
        {
            get
            {
                return marketPlace;
            }
            set
            {
                marketPlace = value;
            }
        }
        /// <summary>
        /// When above 0, overrides the look-back window in days that both loaders pass to their
        /// queries.
        /// </summary>
        private int days = default(int);
        public int Days
        {
            get
            {
                return days;
            }
            set
            {
                days = value;
            }
        }
        /// <summary>
        /// Program id. It picks the SQL templates from ConfigurationManager and the connection and
        /// client factories. Ids 2 and 7 change the payment-field block and the lance condition,
        /// and id 1 enables the carrier code mapping.
        /// </summary>
        public int IdProgramu = default(int);
        /// <summary>
        /// Shop settings id. It filters every table read here (statusy, handlowcy, Deliveries,
        /// DeliveryMaps, MarketPlaces) and is written into the templates and the wyslane rows.
        /// </summary>
        public int IdUstawienia = default(int);
        /// <summary>
        /// Background mode. When true, Export starts straight after loading, errors go to the event
        /// log instead of message boxes, and the form closes when the export ends.
        /// </summary>
        public bool wTle = default(bool);
        public int MetodaAktualizacji = 1;
        public DataSet DSP = new DataSet();
        /// <summary>
        /// Shared parcel list. It is written by the loaders on the bWLoad worker thread, bound to
        /// the grid afterwards, ticked through dgListy_RowsChanged and read by Export and the
        /// progress handler. Loading replaces it with a new list rather than clearing it.
        /// </summary>
        public List<Paczki> DS = new List<Paczki>() ;
        /// <summary>
        /// Empty means success. The workers set it on failure, and the completion handlers read it
        /// to decide between continuing and reporting; bWexport_RunWorkerCompleted resets it.
        /// </summary>
        string errMsg = string.Empty;
        string spedytor = "Paczka w drodze";
        string raportPath = string.Empty;
        /// <summary>
        /// Set by the abort button and cleared before each export starts. The export loop itself
        /// stops through bWexport.CancellationPending.
        /// </summary>
        bool przerwij = false;
        /// <summary>
        /// One Status per parcel the store answered for in the last Export; shown by sklep_raport
        /// when chkRaport is ticked.
        /// </summary>
        List<Status> raport = new List<Status>();
        /// <summary>
        /// Data source of the "MarketPlace" combo column. Zaladuj adds an Id 0 entry in both modes
        /// so that shop rows (MarketPlaceId 0) show a name.
        /// </summary>
        private List<subiekt2sklep.model.MarketPlace> MarketPlaces = new List<subiekt2sklep.model.MarketPlace>(); 
        /// <summary>
        /// Shop settings for field names and switches. Zaladuj may set PoleObslugaFakt to false on
        /// this shared object, which also changes the checks in bWLoad_RunWorkerCompleted and
        /// butExport_Click.
        /// </summary>
        private Produkty produkty;
        public Produkty uProdukty
        {
            get
            {
                return produkty;
            }
            set
            {
                produkty = value;
            }
        }
        private Webserwis webserwis;
        public Webserwis uWebserwis
        {
            get
            {
                return webserwis;
            }
            set
            {
                webserwis = value;
            }
        }
        /// <summary>
        /// SMTP account used for buyer e-mails in Export.
        /// </summary>
        private SMTP smtp;
        public SMTP uSMTP
        {
            get
            {
                return smtp;
            }
            set
            {
                smtp = value;
            }
        }
        /// <summary>
        /// SMS gateway settings; SMS is sent only when its On flag is set.
        /// </summary>
        private bralaVik.Rejestry.Helpers.SMS sms;
        public bralaVik.Rejestry.Helpers.SMS uSMS
        {
            get
            {
                return sms;
            }
            set
            {
                sms = value;
            }
        }
        /// <summary>
        /// The value "VIN" routes loading to ZaladujVIN and lets loading and export go ahead even
        /// when no field handling is enabled.
        /// </summary>
        private string webserwisName;
        public string Webserwis
        {
            get
            {
                return webserwisName;
            }
            set
            {
                webserwisName = value;
            }
        }
        private EventLogHelper eventLog;
        public EventLogHelper evLog
        {
            get
            {
                return eventLog;
            }
            set
            {
                eventLog = value;
            }
        }

        public s_paczki()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up context help, covers panelMain with the spinner and starts the background load.
        /// The spinner is stopped in bWLoad_RunWorkerCompleted.
        /// </summary>
        private void s_paczki_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
            hp.HelpNamespace =  "Atlantis.chm";
            hp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            hp.SetHelpKeyword(this, "sklep_paczki.htm");
            // The waiting bar is placed over panelMain while loading; butExport_Click moves it
            // over the grid for the export.
            this.radWaitingBar1.AssociatedControl = this.panelMain;
            this.radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so the loaders touch no controls and only fill DS and errMsg.
        /// </summary>
        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Webserwis == "VIN")
            {
                ZaladujVIN();
            }
            else 
            {
                Zaladuj();
            }
        }

        /// <summary>
        /// Fills DS from the GetPackages stored procedure and keeps the first row for each pair of
        /// parcel number and document. Any error is only stored in errMsg, so the completion
        /// handler shows it or closes the form.
        /// </summary>
        public void ZaladujVIN()
        {
            try
            {
                // Look-back window: Days when positive, otherwise PackageLastDays, with 8 when
                // that is below 1. For example, Days 0 and PackageLastDays 0 give 8,
                // PackageLastDays 14 gives 14, and Days 3 gives 3.
                int days = Days > 0 ? Days : uProdukty.PackageLastDays < 1 ? 8 : uProdukty.PackageLastDays;
                using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(Form1.GetConnStr(10)))
                {
                    // The settings id and window are formatted straight into the EXEC text as
                    // integers.
                    string cmd = string.Format("exec [esklep].GetPackages {0},{1}", IdUstawienia, days);
                    List<s_paczki.Paczki> r = db.Database.SqlQuery<s_paczki.Paczki>(cmd, 1).ToList();
                    DS = new List<s_paczki.Paczki>();
                    // Removes repeats of the same List and Dokument pair. For example, rows (A1,
                    // 5), (A1, 5) and (A1, 6) leave (A1, 5) and (A1, 6).
                    foreach (var paczka in r)
                    {
                        if (DS.Where(a => a.List == paczka.List && a.Dokument == paczka.Dokument).Count() == 0)
                        {
                            DS.Add(paczka);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Builds the parcel query from templates and the shop's field settings, runs it, maps
        /// carrier names to shop codes and external ids, filters rows for shop or marketplace mode,
        /// and trims repeated documents. On any exception, errMsg is set and the message is logged,
        /// and DS keeps whatever was assigned before the failure.
        /// </summary>
        public void Zaladuj()
        {
            try
            {
                string sql = string.Empty;
                DS = new List<s_paczki.Paczki>();
                using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(Form1.GetConnStr(10)))
                {
                    // A timeout of 0 makes the command wait without limit, because the templates
                    // can scan large sales tables.
                    db.Database.CommandTimeout = 0;
                    string fieldOBS = string.Empty;
                    string fieldOBSfakt = string.Empty;
                    string x = string.Empty;
                    string fielOBSfakt = string.Empty;
                    // The payment-field lookup runs only when field handling is on, remarks
                    // handling is off, a payment field is named, and the program id is neither 2
                    // nor 7. It builds x, the "when @typ=2" branches later passed to the main
                    // template as {3}.
                    if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga && uProdukty.PolePlatnosc != string.Empty && (IdProgramu != 2 && IdProgramu != 7))
                    {
                        // The poleDodatkowe3 template takes the payment field name and returns
                        // pwp_Pole and pwp_Select rows.
                        string obslugaSQL = ConfigurationManager.GetWartosc(IdProgramu, "poleDodatkowe3");
                        sql = string.Format(obslugaSQL, uProdukty.PolePlatnosc);
                        List<SQLField> fieldOBSR = db.Database.SqlQuery<SQLField>(sql).ToList();
                        x = string.Empty;
                        foreach (var f in fieldOBSR)
                        {
                            fieldOBS = f.pwp_Pole;
                            if (!string.IsNullOrEmpty(f.pwp_Select))
                            {
                                // Tokens come from splitting on single spaces, so tabs or double
                                // spaces yield empty or merged tokens that the state machine
                                // treats like any other word.
                                string[] items = f.pwp_Select.ToString().Split(Convert.ToChar(@" "));
                                bool isField = false;
                                bool isFrom = false;
                                bool isSelect = false;
                                bool isWhere = false;
                                string pole = string.Empty;
                                string tabela = string.Empty;
                                string where = string.Empty;
                                string where2 = string.Empty;
                                // Small state machine over the tokens. A pending flag set by the
                                // previous keyword is handled before keyword tests. For "SELECT
                                // nazwa FROM tab WHERE id = 5", this gives pole "nazwa", tabela
                                // "tab", where "id" and where2 "=5". The SELECT test is
                                // case-sensitive, while FROM and WHERE match in any case and also
                                // inside longer words.
                                foreach (string value in items)
                                {
                                    if (isField)
                                    {
                                        pole = value.Trim();
                                        isField = false;
                                    }
                                    else if (isFrom)
                                    {
                                        tabela = value.Trim();
                                        isFrom = false;
                                        // A table token with "(" starts a subquery, so the next
                                        // token is taken as the field name.
                                        if (value.Trim().Contains("("))
                                        {
                                            isField = true;
                                            pole = pole.Replace("(", string.Empty);
                                        }
                                    }
                                    else if (isSelect)
                                    {
                                        where = value.Trim();
                                        isSelect = false;
                                    }
                                    else if (isWhere)
                                    {
                                        where2 = where2 + value.Trim();
                                    }
                                    else if (value.Contains("SELECT"))
                                    {
                                        isField = true;
                                    }
                                    else if (value.ToLower().Contains("FROM".ToLower()))
                                    {
                                        isFrom = true;
                                    }
                                    else if (value.ToLower().Contains("WHERE".ToLower()))
                                    {
                                        // After WHERE, the first token becomes where (the compared
                                        // column), and every later token is concatenated without
                                        // spaces into where2.
                                        isSelect = true;
                                        isWhere = true;
                                    }
                                    else if (value.ToLower().Contains("WHERE".ToLower()))
                                    {
                                        isWhere = true;
                                    }
                                }
                                // Appends one CASE branch per row with a select text. Slot {1}
                                // gets the FROM token with ")" removed, slot {2} gets this row's
                                // pwp_Pole, and slot {3} gets where2. For the example above, with
                                // pwp_Pole P, this is "case when tk_Field='id' then 'select tab
                                // from P where =5'".
                                x = x + string.Format("when @typ=2 then (case when tk_Field='{0}' then 'select {1} from {2} where {3}' else tk_Zamiana end)", where, tabela.Replace(")", string.Empty), fieldOBS, where2);
                                // fieldOBS is switched to the parsed field name only after it has
                                // been used in the fragment.
                                fieldOBS = pole;
                            }
                        }
                    }
                    // Same parsing for the invoice payment field. It collects fielOBSfakt for the
                    // invoice template and, unlike the block above, does not exclude program ids 2
                    // and 7.
                    if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga && uProdukty.PolePlatnoscFakt != string.Empty)
                    {
                        string obslugaSQL = ConfigurationManager.GetWartosc(IdProgramu, "poleDodatkowe3Fakt");
                        sql = string.Format(obslugaSQL, uProdukty.PolePlatnoscFakt);
                        List<SQLField> fieldOBSR = db.Database.SqlQuery<SQLField>(sql).ToList();
                        foreach (var f in fieldOBSR)
                        {
                            fieldOBSfakt = f.pwp_Pole;
                            if (!string.IsNullOrEmpty(f.pwp_Select))
                            {
                                string[] items = f.pwp_Select.ToString().Split(Convert.ToChar(@" "));
                                bool isField = false;
                                bool isFrom = false;
                                bool isSelect = false;
                                bool isWhere = false;
                                string pole = string.Empty;
                                string tabela = string.Empty;
                                string where = string.Empty;
                                string where2 = string.Empty;
                                foreach (string value in items)
                                {
                                    if (isField)
                                    {
                                        pole = value.Trim();
                                        isField = false;
                                    }
                                    else if (isFrom)
                                    {
                                        tabela = value.Trim();
                                        isFrom = false;
                                        if (value.Trim().Contains("("))
                                        {
                                            isField = true;
                                            pole = pole.Replace("(", string.Empty);
                                        }
                                    }
                                    else if (isSelect)
                                    {
                                        where = value.Trim();
                                        isSelect = false;
                                    }
                                    else if (isWhere)
                                    {
                                        where2 = where2 + value.Trim();
                                    }
                                    else if (value.Contains("SELECT"))
                                    {
                                        isField = true;
                                    }
                                    else if (value.ToLower().Contains("FROM".ToLower()))
                                    {
                                        isFrom = true;
                                    }
                                    else if (value.ToLower().Contains("WHERE".ToLower()))
                                    {
                                        isSelect = true;
                                        isWhere = true;
                                    }
                                    else if (value.ToLower().Contains("WHERE".ToLower()))
                                    {
                                        isWhere = true;
                                    }
                                }
                                fielOBSfakt = fielOBSfakt + string.Format("when @typ=2 then (case when tk_Field='{0}' then 'select {1} from {2} where {3}' else tk_Zamiana end)", where, tabela.Replace(")", string.Empty), fieldOBSfakt, where2);
                                fieldOBSfakt = pole;
                            }
                        }
                    }
                    // Same window rule as ZaladujVIN: Days, else PackageLastDays, else 8.
                    int daysPaczka = Days > 0 ? Days : uProdukty.PackageLastDays < 1 ? 8 : uProdukty.PackageLastDays;
                    // Field mode: each missing field name is logged, and the main template is
                    // formatted only when the parcel, date and carrier fields are all named. If
                    // any is missing, sql stays as set before (empty unless a payment query ran).
                    if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga)
                    {
                        if (uProdukty.PolePaczki == "")
                        {
                            evLog.WriteEntry("Brak pólz numerami paczek", EventLogEntryType.Error);
                        }
                        if (uProdukty.PoleData == "")
                        {
                            evLog.WriteEntry("Brak pola z datami wysyłki", EventLogEntryType.Error);
                        }
                        if (uProdukty.PoleSpedytor == "")
                        {
                            evLog.WriteEntry("Brak pola spedytora", EventLogEntryType.Error);
                        }
                        if (uProdukty.PolePaczki != "" && uProdukty.PoleData != "" && uProdukty.PoleSpedytor != "")
                        {
                            // Condition a shop row must meet in the Sklepy subqueries; programs 2
                            // and 7 use the plcInfaktuSP column instead of lance.
                            string lance = IdProgramu != 2 && IdProgramu != 7 ? "lance>0" : "plcInfaktuSP>0";
                            // Branch subquery for the shop. Its @oddzial text is left for the
                            // template to resolve and is used only when the carrier field is
                            // [adr_Poczta].
                            string source = string.Format("(select top 1 @oddzial  FROM [sp].dbo.Sklepy where sp.[dbo].[sklepy].sk_Id = {0} and {1})", IdUstawienia, lance);
                            string poleOddzial = string.Empty;
                            // The branch is read from sk_oddzial unless the carrier comes from
                            // [wzm_Oddzial] and PackageOnlySettings is off. In that case
                            // poleOddzial stays empty, leaving the branch to the template.
                            if (uProdukty.PackageOnlySettings || uProdukty.PoleSpedytor != "[wzm_Oddzial]")
                            {
                                poleOddzial = string.Format("(select top 1 sk_oddzial FROM [sp].dbo.Sklepy where sp.dbo.sklepy.sk_Id = {0} and {1})", IdUstawienia, lance);
                            }
                            string fieldElem = "[IPK2.PozNrWKarcie]";
                            string LanceSql = ConfigurationManager.GetWartosc(IdProgramu, "listyPrzewozowe");
                            // Template slots: {0} to {2} are the parcel, date and carrier field
                            // names, {3} the payment CASE branches, {4} the fixed 1, {5} the
                            // window, {6} the branch subquery, {7} the position field (only for
                            // [adr_Poczta]) and {8} the settings id.
                            sql = string.Format(LanceSql,
                                                string.IsNullOrEmpty(uProdukty.PolePaczki) || uProdukty.PolePaczki == "[wzm_SposobDostawy]" ? "[wzm_SposobDostawy]" : uProdukty.PolePaczki, //nazwa pola z paczkami
                                                string.IsNullOrEmpty(uProdukty.PoleData) || uProdukty.PoleData == "[wzm_SposobDostawa]" ? "[wzm_SposobDostawa]" : uProdukty.PoleData, //nazwa pola z data wysylki
                                                string.IsNullOrEmpty(uProdukty.PoleSpedytor) || uProdukty.PoleSpedytor == "[adr_Poczta]" ? "[adr_Poczta]" : uProdukty.PoleSpedytor, //nazwa pola ze spedytorem
                                                x,  //obsluga zamnienników
                                                1,  //obsługa wg pól w zewnętrzenj tabeli
                                                daysPaczka,
                                                uProdukty.PoleSpedytor == "[adr_Poczta]" ? source : poleOddzial,
                                                uProdukty.PoleSpedytor == "[adr_Poczta]" ? fieldElem : string.Empty,
                                                IdUstawienia);
                        }
                    }
                    else if (uProdukty.PoleObsluga && uProdukty.UwagiObsluga)
                    {
                        // Remarks mode reads parcel and carrier from a remarks text, so its
                        // template gets no field names: an empty {0}, 1 and the window.
                        sql = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "listyPrzewozoweUwagi"), string.Empty, 1, daysPaczka);
                    }
                    // The invoice query is added only outside remarks mode. If both field modes
                    // are on but an invoice field name is missing, invoice handling is switched
                    // off on uProdukty rather than appending a partial query.
                    if (!uProdukty.UwagiObsluga)
                    {
                        if (uProdukty.PoleObsluga && uProdukty.PoleObslugaFakt)
                        {
                            if (uProdukty.PolePaczkiFakt != "" && uProdukty.PoleDataFakt != "" && uProdukty.PoleSpedytorFakt != "")
                            {
                                // UNION ALL requires the invoice template to return the same
                                // columns, in the same order, as the main one.
                                sql = sql + " union all ";
                            }
                            else
                            {
                                uProdukty.PoleObslugaFakt = false;
                            }
                        }
                        // When only invoice handling is on, sql was empty and becomes the invoice
                        // query alone, with no UNION.
                        if (uProdukty.PoleObslugaFakt)
                        {
                            sql = sql + string.Format(ConfigurationManager.GetWartosc(IdProgramu, "listyPrzewozoweFakt"),
                                        uProdukty.PolePaczkiFakt,
                                        uProdukty.PoleDataFakt,
                                        uProdukty.PoleSpedytorFakt,
                                        fielOBSfakt,
                                        1, daysPaczka);
                        }
                    }
                    // With no template applied, the query is skipped and DS stays the empty list
                    // created above.
                    if (!string.IsNullOrEmpty(sql))
                    {
                        using (subiekt2sklep.model.ralrotro dm = new subiekt2sklep.model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                        {
                            dm.Database.CommandTimeout = 0;
                            // Rows are mapped to Paczki by column name, so the template's column
                            // aliases must match the property names.
                            DS = db.Database.SqlQuery<s_paczki.Paczki>(sql, 1).ToList();
                            //get codes of spedytors
                            if (IdProgramu == 1 && uProdukty.PoleSpedytor.Contains("CHAR"))
                            {
                                try
                                {
                                    // The lookup is keyed by the carrier field text itself, passed
                                    // as parameter @p0.
                                    string kodTransportu = db.Database.SqlQuery<string>("select sp_KodTransportu from menu_sp.dbo.sposobydostawy where sp_Nazwa=@p0", uProdukty.PoleSpedytor).FirstOrDefault();
                                    if (!string.IsNullOrEmpty(kodTransportu))
                                    {
                                        string voidCopy = kodTransportu;
                                        string[] varParts = kodTransportu.Split(',');
                                        // The expression is rewritten only when it has exactly two
                                        // comma-separated parts. The first part is made to read
                                        // [WYSYLKA.wzm_SposobDostawy] through SUBSTRING, and the
                                        // first word of the second part gets the same column
                                        // prefixed.
                                        if (varParts.Length == 2)
                                        {
                                            string varSimpl = varParts[0].Replace("case when SUBSTRING(wzm_SposobDostawa,", string.Empty).Replace("WYDRUK", string.Empty);
                                            voidCopy = voidCopy.Replace(varSimpl, string.Format("SUBSTRING([WYSYLKA.wzm_SposobDostawy],{0}", varSimpl));
                                            string[] v2 = varParts[1].Trim().Split(' ');
                                            if (v2.Length > 0)
                                            {
                                                voidCopy = voidCopy.Replace(v2[0], string.Format("[WYSYLKA.wzm_SposobDostawy]{0}", v2[0]));
                                            }
                                            // Running the rewritten expression yields Field and
                                            // Name pairs. Each parcel whose Spedytor equals a
                                            // Field then gets that Name, and other parcels keep
                                            // their value.
                                            List<Fields> cfg = db.Database.SqlQuery<Fields>(voidCopy).ToList();
                                            if (cfg.Count > 0)
                                            {
                                                foreach (var item in DS.Where(a => !string.IsNullOrEmpty(a.Spedytor)))
                                                {
                                                    var cfgItem = cfg.Where(a => a.Field == item.Spedytor).FirstOrDefault();
                                                    if (cfgItem != null)
                                                    {
                                                        item.Spedytor = cfgItem.Name;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A mapping failure is only logged, and loading goes on with
                                    // the unmapped carrier values.
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Concat("GetCodeSpedytor:", ex.Message), EventType.Error);
                                    }
                                }
                            }
                            // In remarks mode, List and Spedytor hold "label: value" text.
                            // GetContent extracts the values after "Paczka" and "Dostawa", and the
                            // carrier is then replaced by its shop code.
                            if (uProdukty.UwagiObsluga)
                            {
                                foreach (var item in DS)
                                {
                                    item.List = GetContent(':', item.List, "Paczka");
                                    Spedytor sp = GetCodeSpedytor(GetContent(':', item.Spedytor, "Dostawa"), item.MarketPlaceId, dm);
                                    item.Spedytor = sp.ShopCode;
                                }
                            }
                            else
                            {
                                List<Paczki> newPaczki = new List<Paczki>();
                                foreach (var item in DS)
                                {
                                    // Trimmed because the later RemoveAll drops only rows whose
                                    // List is null or empty.
                                    item.List = item.List.Trim();
                                    if (item.Spedytor != null)
                                    {
                                        Spedytor sp = GetCodeSpedytor(item.Spedytor, item.MarketPlaceId, dm);
                                        // Shop rows take the shop code and fill OuterID only when
                                        // the query left it empty. Marketplace rows keep their
                                        // carrier name but always take sp.OuterId, which is empty
                                        // when no delivery map exists; the marketplace block below
                                        // fills such rows again.
                                        if (item.MarketPlaceId == 0)
                                        {
                                            item.Spedytor = sp.ShopCode;
                                            if (string.IsNullOrEmpty(item.OuterID) && !string.IsNullOrEmpty(sp.OuterId))
                                            {
                                                item.OuterID = sp.OuterId;
                                            }
                                        }
                                        else if (item.MarketPlaceId > 0)
                                        {
                                            item.OuterID = sp.OuterId;
                                        }
                                    }
                                }
                                if (newPaczki.Count > 0)
                                {
                                    DS.AddRange(newPaczki);
                                }
                            }
                            // Rows without a parcel number are dropped in every mode, including
                            // rows emptied by GetContent finding no "Paczka" label.
                            DS.RemoveAll(a => string.IsNullOrEmpty(a.List));
                            if (MarketPlace)
                            {
                                // Marketplace mode keeps only rows from a marketplace with
                                // document type "50".
                                DS.RemoveAll(a => a.MarketPlaceId == 0);
                                DS.RemoveAll(a => a.TypDokumentu != "50");
                                // The marketplaces of this shop feed the grid combo, plus an Id 0
                                // entry for the shop itself.
                                MarketPlaces = dm.MarketPlaces.Where(a => a.Settings == this.IdUstawienia).ToList();
                                MarketPlaces.Add(new subiekt2sklep.model.MarketPlace() { Id = 0, Name = "Sklep"});
                                #region marketplace
                                var mm = DS.Where(a => a.Spedytor != null && a.Spedytor != "");
                                var spedytors = mm.GroupBy(a => a.Spedytor).Select(a => a.Key).ToList();
                                if (spedytors.Count > 0)
                                {
                                    foreach (string spedytor in spedytors)
                                    {
                                        // A carrier already counts as known when its stored name
                                        // matches case-insensitively, either directly or with a
                                        // leading apostrophe. Unknown carriers are inserted into
                                        // Deliveries with an empty SKU, so they can be mapped
                                        // later.
                                        var dLv = dm.Deliveries.Where(a => a.delivery_Setting == this.IdUstawienia && (a.delivery_Name.ToLower() == spedytor.Trim().ToLower() || string.Concat("'", a.delivery_Name).ToLower() == spedytor.Trim().ToLower()))
                                            .FirstOrDefault();
                                        if (dLv == null)
                                        {
                                            subiekt2sklep.model.Delivery d = new subiekt2sklep.model.Delivery()
                                            {
                                                delivery_Name = spedytor.Trim(),
                                                delivery_Setting = this.IdUstawienia,
                                                delivery_SKU = string.Empty
                                            };
                                            dm.SingleInsert(d);
                                        }
                                    }
                                }
                                // For marketplace rows still without OuterID, the shop SKU is
                                // taken from the first delivery map of this shop and marketplace
                                // whose lower-cased delivery name equals the row's Spedytor.
                                if (DS.Where(a => a.MarketPlaceId > 0 && (string.IsNullOrEmpty(a.OuterID) || a.OuterID == "")).Count() > 0)
                                {
                                    foreach (var item in DS.Where(a => a.MarketPlaceId > 0 && (string.IsNullOrEmpty(a.OuterID) || a.OuterID == "")))
                                    {
                                        var link = dm.DeliveryMaps.Where(a => a.Delivery.delivery_Setting == this.IdUstawienia
                                                                            && a.dm_MarketPlaceId == item.MarketPlaceId
                                                                            && (a.Delivery.delivery_Name.ToLower() == item.Spedytor))
                                                                         .FirstOrDefault();
                                        if (link != null)
                                        {
                                            item.OuterID = link.dm_ShopSKU;
                                        }
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                MarketPlaces.Add(new subiekt2sklep.model.MarketPlace() { Id = 0, Name = "sklep.example" });
                                // Shop mode drops marketplace rows and fills missing external ids
                                // from the delivery maps, loaded once, comparing names in lower
                                // case.
                                DS.RemoveAll(a => a.MarketPlaceId > 0);
                                var link = dm.DeliveryMaps.Where(a => a.Delivery.delivery_Setting == this.IdUstawienia).ToList();
                                if (link.Count > 0)
                                {
                                    foreach (var l in DS.Where(a => a.MarketPlaceId == 0 && (string.IsNullOrEmpty(a.OuterID) || a.OuterID == "")))
                                    {
                                        var item = link.FirstOrDefault(a => a.Delivery.delivery_Setting == this.IdUstawienia
                                                                            && a.dm_MarketPlaceId == l.MarketPlaceId
                                                                            && a.Delivery.delivery_Name.ToLower() == l.Spedytor.ToLower());
                                        if (item != null)
                                        {
                                            l.OuterID = item.dm_ShopSKU;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                    // Handles documents that appear in more than one row. For each such document,
                    // only its first row is removed. For example, three rows for document 12 leave
                    // two, and two rows leave one.
                    foreach (var item in DS.GroupBy(a => a.Dokument).Where(a => a.Count() > 1).Select(a => a.Key).ToList())
                    {
                        List<Paczki> p = DS.Where(a => a.Dokument == item).ToList();
                        bool pierwszyUsuniety = false;
                        foreach (Paczki paczka in p)
                        {
                            if (!pierwszyUsuniety)
                            {
                                DS.Remove(paczka);
                            }
                            pierwszyUsuniety = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A load error is logged and kept in errMsg, so the form reports it.
                errMsg = ex.Message;
                // The completion handler reads errMsg and either shows it or closes the form.
                evLog.WriteEntry("s_paczki.Load;x:" + ex.Message, EventType.Error);
                return;
            }
        }

        /// <summary>
        /// Maps a carrier name to its shop code and external id. The result starts as the name
        /// itself with an empty OuterId. A Deliveries row of this shop whose trimmed name matches
        /// in any case replaces ShopCode when its own code is set, and the first delivery map of
        /// that row supplies OuterId.
        /// </summary>
        Spedytor GetCodeSpedytor(string spedytor, int marketplace, subiekt2sklep.model.ralrotro db)
        {
            Spedytor sped = new Spedytor() { Name = spedytor, ShopCode = spedytor, OuterId = string.Empty };
            var dostawa = db.Deliveries.Where(a => a.delivery_Name.Trim().ToLower() == spedytor.Trim().ToLower() && a.delivery_Setting == this.IdUstawienia).FirstOrDefault();
            if (dostawa != null)
            {
                if (!string.IsNullOrEmpty(dostawa.delivery_ShopCode))
                {
                    sped.ShopCode = dostawa.delivery_ShopCode;
                }
                var link = db.DeliveryMaps.Where(a => a.dm_Delivery == dostawa.delivery_Id).FirstOrDefault();
                if (link != null)
                {
                    sped.OuterId = link.dm_ShopSKU;
                }
            }
            return sped;
        }

        /// <summary>
        /// Returns the item that follows the one equal to field in content split by the separator.
        /// Brackets and spaces are trimmed, and case is ignored when comparing. For example,
        /// "Paczka: AB1 : Dostawa: [X]" gives "AB1" for "Paczka" and "X" for "Dostawa". The result
        /// is empty when the label is missing or is the last item.
        /// </summary>
        string GetContent(char split, string content, string field)
        {
            string ret = string.Empty;
            // Line breaks are removed first, so labels split across lines still sit next to their
            // values.
            string[] items = content.Replace(Environment.NewLine, string.Empty).Split(split);
            bool isField = false;
            foreach (var item in items)
            {
                if (isField)
                {
                    ret = item.Trim().Trim('[').Trim(']');
                    break;
                }
                if ((item.ToLower().Trim().Trim('[').Trim(']')) == field.ToLower())
                {
                    isField = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs on the UI thread after loading. Without field handling (and outside VIN), it
        /// reports and closes. On an error, it shows errMsg unless in background mode and closes.
        /// Otherwise it binds the combo column and grid to the loaded lists and, in background
        /// mode, starts the export at once.
        /// </summary>
        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (uProdukty.PoleObsluga || uProdukty.PoleObslugaFakt || Webserwis == "VIN")
            {
                if (errMsg == string.Empty)
                {
                    try
                    {
                        this.butExport.Enabled = true;
                        GridViewComboBoxColumn cbo = this.dgListy.Columns["MarketPlace"] as GridViewComboBoxColumn;
                        // The combo data source is set before the grid is bound, so MarketPlaceId
                        // values show as names.
                        cbo.DataSource = this.MarketPlaces;
                        cbo.DisplayMember = "Name";
                        cbo.ValueMember = "Id";
                        this.dgListy.DataSource = this.DS;
                        // Background mode locks the form and starts the export without waiting for
                        // the user. The export handler closes the form afterwards.
                        if (wTle)
                        {
                            this.przerwij = false;
                            this.Enabled = false;
                            this.bWexport.ReportProgress(1, "Eksport w toku...");
                            this.bWexport.RunWorkerAsync();
                        }
                        else
                        {
                            this.Text = string.Format("Przesyłki do wyeksportowania [{0}]", this.DS.Count);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry("s_paczki.Load 2:" + ex.Message, EventType.Error);
                        }
                    }
                }
                else
                {
                    if (!wTle)
                    {
                        MessageBox.Show(this, errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    this.Close();
                }
            }
            else
            {
                if (wTle)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Brak obsługi dodwapisywania numerów paczek oraz dat wysyłek do encji sprzedaży.", EventLogEntryType.Error);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Brak obsługi dodwapisywania numerów paczek oraz dat wysyłek do encji sprzedaży.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                this.Close();
            }
            // Reached on every path, so the spinner started in s_paczki_Load or by the reload
            // after export always stops.
            this.radWaitingBar1.StopWaiting();
        }

        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker is passed in so Export can poll its CancellationPending between parcels.
            Export((BackgroundWorker)sender);
        }

        /// <summary>
        /// Sends the ticked parcels to the store and, when a packing status is configured, notifies
        /// buyers. Every result goes into raport and, for accepted parcels, into wyslane. Any
        /// exception ends the export, is logged and is kept in errMsg, so the UI reports the
        /// error.
        /// </summary>
        public void Export(BackgroundWorker bw)
        {
            errMsg = string.Empty;
            this.raport = new List<Status>();
            try
            {
                string dodatki = Form1.GetConnStr(Form1.ralrotroBD, 10);
                using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(dodatki))
                {
                    List<subiekt2sklep.model.statusy> statusList = db.statusy.Where(a => a.st_Sklep == this.IdUstawienia).ToList();
                    List<subiekt2sklep.model.handlowcy> handlowiecList = db.handlowcy.Where(a => a.han_Sklep == this.IdUstawienia).ToList();
                    int i = 1;
                    // cnt counts ticked rows; it is used only in the progress text.
                    int cnt = DS.Where(a => a.Eksport).Count();
                    // The store status code sent with every parcel, from the shop settings.
                    int status = this.uProdukty.PackStatus;
                    // One pass per distinct MarketPlaceId among the ticked rows.
                    foreach (var m in this.DS.Where(a => a.Eksport).GroupBy(a=>a.MarketPlaceId).Select(a=>a.Key).ToList())
                    {
                        Produkty hprod = this.uProdukty;
                        Webserwis uwww = this.uWebserwis;
                        // The shop uses the form's settings, while each marketplace loads its own
                        // Produkty and Webserwis for that marketplace id.
                        if (m > 0) 
                        {
                            hprod = new Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), "Produkty", this.IdUstawienia, m);
                            uwww = new Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), "Webserwisy", this.IdUstawienia, m);
                        }
                        // e is the exporter; e.listy collects the batch it sends. l holds the same
                        // parcels and receives the store's answers through Export(ref l).
                        emoToolKit.Eksport.listPrzewozowy e = new emoToolKit.Eksport.listPrzewozowy("ListPrzewozowy", 
                                            this.IdUstawienia, 
                                            uwww,
                                            hprod,
                                            Form1.GetConnStr(Form1.ralrotroBD, 10),
                                            null);
                        emoToolKit.ERP.wyslij.listy.listy l = new emoToolKit.ERP.wyslij.listy.listy();
                        e.listy = new emoToolKit.ERP.wyslij.listy.listy();
                        foreach (var paczka in this.DS.Where(a => a.MarketPlaceId == m && a.Eksport))
                        {
                            // Cancellation is checked only between parcels. It ends this group's
                            // loop, but the parcels already collected are still sent below, and
                            // later groups stop at their first parcel.
                            if (bw.CancellationPending)
                                break;
                            // The first status flagged st_Paczki decides whether buyers are
                            // notified. When none is flagged, nextstat stays 0 and no SMS or
                            // e-mail is sent.
                            var statusPaczki = statusList.Where(a => a.st_Paczki.GetValueOrDefault()).FirstOrDefault();
                            int nextstat = 0;
                            if (statusPaczki != null)
                            {
                                nextstat = statusPaczki.st_Id;
                            }
                            // Invoices and receipts (FS, RK) are exported under the linked order
                            // in DoDokumentu. For example, FS 40 with DoDokumentu 17 uses 17, and
                            // with DoDokumentu null or 0 it uses 0.
                            int dok = (int)paczka.Dokument;
                            if (paczka.TypDokumentu == "FS" || paczka.TypDokumentu == "RK")
                            {
                                if (paczka.DoDokumentu != null && paczka.DoDokumentu > 0)
                                {
                                    dok = (int)paczka.DoDokumentu;
                                }
                                else
                                {
                                    dok = 0;
                                }
                            }
                            // Store order number and id for the document, looked up in the add-on
                            // database for this shop.
                            string Numer = emoToolKit.ERP.baza.zamowienia.GetNumerSklepu(dok, this.IdUstawienia, dodatki);
                            long id = emoToolKit.ERP.baza.zamowienia.GetIdSklepu(dok, this.IdUstawienia, dodatki);
                            emoToolKit.ERP.wyslij.listy.list pz = new emoToolKit.ERP.wyslij.listy.list()
                            {
                                Dok_Id = id.ToString(),
                                OrderId = id,
                                Separator = uProdukty.PoleSeparator
                            };
                            pz.Dokument = paczka.Dokument.ToString();
                            pz.ERPNumber = paczka.DokNumer;
                            // A parcel without a shipping date is sent with today's date.
                            pz.Data = paczka.Data == null ? DateTime.Now.ToShortDateString() : paczka.Data.Value.ToShortDateString();
                            pz.Numer = paczka.List;
                            pz.Spedytor = paczka.Spedytor == null ? string.Empty : paczka.Spedytor.ToString();
                            // An empty external carrier id is replaced by a fixed default before
                            // sending.
                            pz.OuterID = string.IsNullOrEmpty(paczka.OuterID) ? "www.norbetor.pl" : paczka.OuterID;
                            pz.GUID = paczka.GUID;
                            pz.Status = status;
                            pz.OrderShopNumber = Numer;
                            // The same object goes into both lists, so answers written into l also
                            // describe the parcels in e.listy.
                            e.listy.Listy_przewozowe.Add(pz);
                            l.Listy_przewozowe.Add(pz);
                            pz = null;
                            if (nextstat > 0)
                            {
                                //wysyłka maila i sms
                                string body = string.Empty;
                                string bodyFaktura = string.Empty;
                                string tel = string.Empty;
                                string mail = string.Empty;
                                using (iConnection dbCon = lormeVan.Set.Fabryka.GetConn(this.IdProgramu))
                                {
                                    // With OnlyOneConnection, each connection gets a fresh GUID;
                                    // otherwise the GUID is empty.
                                    dbCon.Dane = new Wejcie() { AppConfig = new DbConfigParameters(), DefaultConfig = new DbConfigParametersDefault(), IdUstawienia = IdUstawienia, UrlAPI = this.UrlAPI, GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty };
                                    if (dbCon.Open())
                                    {
                                        // Kontrahent and Adres must be present here, because
                                        // .Value on null throws, and the outer catch then ends the
                                        // whole export.
                                        int kontrahentId = paczka.Kontrahent.Value;
                                        int adresId = paczka.Adres.Value;
                                        lormeVan.Set.Zamowienia.Numery numery = lormeVan.Set.Zamowienia.ImportDokumentu.GetNumery(this.IdProgramu, dok, dbCon);
                                        lormeVan.Set.Kontrahent.iKontrahent kon = lormeVan.Set.Fabryka.GetKlient(this.IdProgramu);
                                        kon.Conn = dbCon.GetSQLConn();
                                        kon.Trans = null;
                                        kon.UrlAPI = UrlAPI;
                                        MailTelefon mt = kon.GetMailTelefon(kontrahentId, adresId);
                                        tel = mt.Telefon;
                                        mail = mt.Mail;
                                        // Orders (ZK) report their full number and invoice number;
                                        // other documents report the order number and use their
                                        // own full number as the invoice number.
                                        if (paczka.TypDokumentu == "ZK")
                                        {
                                            body = numery.NrPelny;
                                            bodyFaktura = numery.NrPelnyFa;
                                        }
                                        else
                                        {
                                            body = numery.NrZamowienia;
                                            bodyFaktura = numery.NrPelny;
                                        }
                                        numery = null;
                                    }
                                }
                                // When the ERP client has no phone number, it is read through
                                // emoToolKit.ERP.SMS.GetSubiektMail for the document.
                                if (string.IsNullOrEmpty(tel))
                                {
                                    //Połączenie z subiektem i odczytanie nr tel z nabywcy
                                    tel = emoToolKit.ERP.SMS.GetSubiektMail(dok, dodatki);
                                }
                                string text = string.Empty;
                                string textHtml = string.Empty;
                                string textSms = string.Empty;
                                bool mm = false;
                                emoToolKit.ERP.baza.Message mess = null;
                                // The message is built only when the status has an HTML template.
                                // mm is set only inside this block, so mess is never null when the
                                // e-mail branch below reads mess.Subject.
                                if (statusPaczki.st_HTML != null)
                                {
                                    mess = new emoToolKit.ERP.baza.Message();
                                    mess.HTML = statusPaczki.st_HTML;
                                    mess.Komunikat = statusPaczki.st_Komunikat;
                                    mess.msgSMS = statusPaczki.st_msgSMS;
                                    mess.Subject = statusPaczki.st_Subject;
                                    mess.zmNrSklep = Numer;
                                    mess.zmNrSubiekt = body;
                                    mess.zmNrFaktura = bodyFaktura;
                                    mess.zmNrPaczki = paczka.List;
                                    mess.zmSpedytor = paczka.Spedytor == null ? string.Empty : paczka.Spedytor.ToString();
                                    mess.zmDataPaczki = paczka.Data == null ? string.Empty : paczka.Data.Value.ToShortDateString();
                                    mess.Make();
                                    bool sms = statusPaczki.st_SMS.GetValueOrDefault();
                                    emoToolKit.ERP.baza.statusy.GetMail(dok, this.IdUstawienia, dodatki);
                                    mm = this.uProdukty.SendMail;
                                    text = mess.Komunikat;
                                    textHtml = mess.HTML;
                                    textSms = mess.msgSMS;
                                    // SMS needs the status SMS flag, an active gateway and a phone
                                    // number. A failed send is only logged.
                                    if (sms && uSMS.On && tel != string.Empty)
                                    {
                                        emoToolKit.ERP.SMS sms2 = new emoToolKit.ERP.SMS(this.uSMS, this.IdUstawienia);
                                        if (!sms2.Send(tel, textSms, false))
                                        {
                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry("Przesyłki:[SMS]" + sms2.ErrMsg, EventLogEntryType.Error);
                                            }
                                        }
                                    }
                                }
                                // E-mail needs SendMail on, a non-empty plain text and an address.
                                // The subject falls back to a fixed text, and HTML is attached
                                // when the template produced any.
                                if ((mm) && text != string.Empty && mail != string.Empty)
                                {
                                    emoToolKit.ERP.email ml = new emoToolKit.ERP.email(this.uSMTP.Pwd,
                                                                                             this.uSMTP.User,
                                                                                             this.uSMTP.Mail,
                                                                                             this.uSMTP.Host,
                                                                                             mail, this.uSMTP.SMTPSSL, this.uSMTP.SMTPTLS, this.uSMTP.Port);
                                    if (mess.Subject != string.Empty)
                                    {
                                        ml.Subject = mess.Subject;
                                    }
                                    else
                                    {
                                        ml.Subject = "Informacja o wysyłce";
                                    }
                                    ml.Body = text;
                                    if (textHtml != string.Empty)
                                    {
                                        ml.HTML = textHtml;
                                        ml.isHTML = true;
                                    }
                                    if (!ml.Send(mail, null))
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(string.Format("Paczki:[Email]{0}", ml.ErrMsg), EventLogEntryType.Error);
                                        }
                                    }
                                }
                            }
                            // When i is a multiple of 200, the collected parcels are sent early
                            // and e.listy is cleared, so they are not sent again at the end of the
                            // group.
                            if (i % 200 == 0)
                            {
                                e.Export(ref l);
                                e.listy.Listy_przewozowe.Clear();
                                foreach (emoToolKit.ERP.wyslij.listy.list przesylka in l.Listy_przewozowe)
                                {
                                    Status item = new Status()
                                    {
                                        Czas = DateTime.Now,
                                        Identyfikator = (int)przesylka.OrderId,
                                        Komunikat = przesylka.Msg,
                                        Numer = przesylka.Numer,
                                        Odebrano = przesylka.Odebrano,
                                        Wyslano = true,
                                        Status_zam = przesylka.Status
                                    };
                                    raport.Add(item);
                                    // Only parcels the store accepted get a wyslane row (log_Typ
                                    // 5). Dokument is parsed back to int, so it must hold the
                                    // numeric id set above.
                                    if (przesylka.Odebrano)
                                    {
                                        db.SingleInsert(new subiekt2sklep.model.wyslane()
                                        {
                                            log_Data = DateTime.Now,
                                            log_Dokument = int.Parse(przesylka.Dokument),
                                            log_Sklep = this.IdUstawienia,
                                            log_Typ = 5,
                                            log_Msg = "OK. Nr listu " + przesylka.Numer
                                        });
                                    }
                                    else
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(string.Format("Paczka numer {0} nie dodana. Szczegóły: {1}", przesylka.ERPNumber, przesylka.Msg), EventType.Warning);
                                        }
                                    }
                                }    
                            }
                        }
                        // Reports i with the text "LP i Z cnt"; bWexport_ProgressChanged turns i
                        // into a percentage of the ticked rows.
                        bWexport.ReportProgress(i, string.Format("LP {0} Z {1}", i, cnt));
                        i++;
                        // Sends what remains of the group and records each answer as in the
                        // early-send branch.
                        if (e.listy.Listy_przewozowe.Count > 0)
                        {
                            e.Export(ref l);
                            foreach (emoToolKit.ERP.wyslij.listy.list przesylka in l.Listy_przewozowe)
                            {
                                Status item = new Status()
                                {
                                    Czas = DateTime.Now,
                                    Identyfikator = (int)przesylka.OrderId,
                                    Komunikat = przesylka.Msg,
                                    Numer = przesylka.Numer,
                                    Odebrano = przesylka.Odebrano,
                                    Wyslano = true,
                                    Status_zam = przesylka.Status
                                };
                                raport.Add(item);
                                if (przesylka.Odebrano)
                                {
                                    db.SingleInsert(new subiekt2sklep.model.wyslane()
                                    {
                                        log_Data = DateTime.Now,
                                        log_Dokument = int.Parse(przesylka.Dokument),
                                        log_Sklep = this.IdUstawienia,
                                        log_Typ = 5,
                                        log_Msg = "OK. Nr listu " + przesylka.Numer
                                    });
                                }
                                else
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Paczka numer {0} nie dodana. Szczegóły: {1}", przesylka.ERPNumber, przesylka.Msg), EventType.Warning);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // bWexport_RunWorkerCompleted shows or logs this message, depending on wTle.
                errMsg = ex.Message;
                evLog.WriteEntry("Paczki.Export: " + ex.Message, EventType.Error);
            }
        }

        /// <summary>
        /// After the export, it shows the report dialog on success when chkRaport is ticked, and
        /// shows or logs the error otherwise. It then resets the buttons and spinner. Background
        /// mode closes the form; interactive mode reloads the list through bWLoad.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.errMsg == string.Empty)
            {
                if (!wTle)
                {
                    if (chkRaport.Checked)
                    {
                        sklep_raport sklep_raport = new subiekt2sklep.Formatki.Sklep.sklep_raport();
                        sklep_raport.Flagi = this.raport;
                        sklep_raport.ShowDialog();
                    }
                }
            }
            else if (!wTle)
            {
                MessageBox.Show(this, this.errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("bWexport_RunWorkerCompleted ERROR:" + Environment.NewLine + this.errMsg, EventLogEntryType.Error);
                }
                this.Close();
            }
            // Cleared so the reload that follows starts with no stale error.
            this.errMsg = string.Empty;
            this.przerwij = false;
            this.butExport.Enabled = true;
            this.butPrzerwij.Enabled = false;
            this.radWaitingBar1.StopWaiting();
            if (wTle)
            {
                this.Close();
                return;
            }
            else 
            {
                // Reloading runs the same path as form load, and bWLoad_RunWorkerCompleted stops
                // the spinner started here.
                this.bWLoad.RunWorkerAsync();
                this.radWaitingBar1.StartWaiting();
            }
        }

        /// <summary>
        /// Shows ProgressPercentage as a share of the ticked rows. For example, 5 of 20 gives
        /// 25.00%. With no ticked rows, the text is left unchanged.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
            Decimal postep = 0;
            int cnt = this.DS.Where(a => a.Eksport).Count();
            if (cnt > 0)
            {
                postep = Math.Round((Decimal)e.ProgressPercentage / (Decimal)cnt * new Decimal(100), 2);
                this.radWaitingBar1.Text = string.Format("{0}%", postep);
            }
        }

        /// <summary>
        /// Starts the export only when parcel handling is configured (or for VIN), using the same
        /// check as after loading. Otherwise it reports and closes the form.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            if (this.uProdukty.PoleObslugaFakt || this.uProdukty.PoleObsluga || Webserwis == "VIN")
            {
                this.przerwij = false;
                this.butPrzerwij.Enabled = true;
                // The spinner moves over the grid, and export is disabled until
                // bWexport_RunWorkerCompleted enables it again.
                this.radWaitingBar1.AssociatedControl = this.dgListy;
                this.radWaitingBar1.StartWaiting();
                this.butExport.Enabled = false;
                this.bWexport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Brak obsługi dodwapisywania numerów paczek oraz dat wysyłek do encji sprzedaży.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }

        /// <summary>
        /// Asks the worker to stop. The running parcel and the already collected batch still
        /// finish, as described in Export.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            this.przerwij = true;
            this.bWexport.CancelAsync();
            this.butPrzerwij.Enabled = false;
        }

        private void s_paczki_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Copies a row's Eksport tick to every parcel of the same document, so all its parcels are
        /// exported together. For example, ticking one of two rows for document 12 ticks both in
        /// DS. Only the first changed row is read, and errors from null cell values are ignored.
        /// </summary>
        private void dgListy_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo gridViewDataRowInfo = e.NewItems[0] as GridViewDataRowInfo;
                    if (gridViewDataRowInfo != null)
                    {
                        int id = (int)gridViewDataRowInfo.Cells["Dokument"].Value;
                        bool chk = (bool)gridViewDataRowInfo.Cells["Eksport"].Value;
                        foreach (Paczki paczka in this.DS.Where(a=>a.Dokument == id))
                        {
                            paczka.Eksport = chk;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Pairs returned by the rewritten carrier code expression: Field is the code found in
        /// Spedytor, and Name is its replacement.
        /// </summary>
        public class Fields
        {
            public string Name { get; set; }
            public string Field { get; set; }
        }

        /// <summary>
        /// One parcel row. Properties are filled by SqlQuery through matching column names and
        /// bound to the grid through the columns' FieldName.
        /// </summary>
        public class Paczki
        {
            /// <summary>
            /// Linked order id used in place of Dokument for FS and RK documents.
            /// </summary>
            public int? DoDokumentu { get; set; }
            /// <summary>
            /// Ticked in the grid; only rows with true are exported.
            /// </summary>
            public bool Eksport { get; set; }
            public int? Dokument { get; set; }
            public string DokOryginal { get; set; }
            public string DokNumer { get; set; }
            public string List { get; set; }
            public DateTime? Data { get; set; }
            public string Spedytor { get; set; }
            public string TypDokumentu { get; set; }
            public int? Kontrahent { get; set; }
            public int? Adres { get; set; }
            public string OuterID { get; set; }
            public string GUID { get; set; }
            /// <summary>
            /// 0 for the shop, above 0 for a marketplace; decides filtering, grouping and which
            /// settings Export uses.
            /// </summary>
            public int MarketPlaceId { get; set; }
            public DateTime? SendDate { get; set; }
        }

        /// <summary>
        /// Row from the payment-field templates: the field name and an optional SELECT text parsed
        /// into CASE branches.
        /// </summary>
        public class SQLField
        {
            public string pwp_Pole { get; set; }
            public string pwp_Select { get; set; }
        }

        /// <summary>
        /// Result of GetCodeSpedytor. The constructor sets ShopCode and OuterId to empty strings,
        /// so callers can test them with string.IsNullOrEmpty without null checks.
        /// </summary>
        public class Spedytor
        {
            public string Name { get; set; }
            public string ShopCode { get; set; }
            public string OuterId { get; set; }

            public Spedytor()
            {
                ShopCode = string.Empty;
                OuterId = string.Empty;
            }
        }
    }
}
