/*
 * Loads carrier and package data from the ERP and the local database, keeps one allegro_shipping
 * row per Allegro transaction up to date, and lets the user or a background run send the waybill
 * numbers to the Allegro REST API. When the form loads, bwLoad runs zaladuj off the UI thread; for
 * program 1 it calls GetPaczki and then getShips, and for other programs only getShips, then
 * writes new and changed shipping rows and fills the shared shippings list.
 * bwLoad_RunWorkerCompleted binds that list to the grid on the UI thread. Edits in the grid are
 * saved by radGridView1_RowsChanged. Export runs Eksport through bwExport, which reads the same
 * shippings list and marks each accepted row as sent. In background mode (wTle) the form exports
 * on its own after loading and then closes.
 */
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Shops;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping;
using CheckOut = emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.CheckOut;
using TypeREST = emoToolKit.Eksport.SendHelperREST.TypeREST;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace allegro_api.Formatki.Allegro
{
    public partial class a_paczka : RadForm
    {
        /// <summary>
        /// When true, Eksport also writes an Info event for each package it sends; errors and
        /// warnings are logged either way.
        /// </summary>
        public bool ErrorCmdLog { get; set; }

        private readonly string AppName;
        private readonly string EmoBaza;
        private readonly string ErpBaza;
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        /// <summary>
        /// Optional day count that replaces uAllegro.PackingDays in zaladuj, but only when
        /// PackingDays is above zero.
        /// </summary>
        private readonly int? Days;

        /// <summary>
        /// Background mode: once loading finishes, the form starts the export by itself and closes
        /// when there is nothing left to do or when the export completes.
        /// </summary>
        public bool wTle;

        public int IdFirmy { get; set; }
        public int IdProgramu { get; set; }
        public int IdMagazynu { get; set; }
        public int IdUstawienia { get; set; }
        public string WybranaAukcja { get; set; }
        public DateTime DataZakonczenia { get; set; }

        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public Produkty uProdukty { get; set; }
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Grid rows of unsent shipments. zaladuj fills the list on the worker thread, the
        /// completed handler binds it to the grid, and Eksport reads its Eksport flags.
        /// </summary>
        private List<ViewShipping> shippings = new List<ViewShipping>();

        /// <summary>
        /// All deliverer rows from the local database. zaladuj uses them to match carriers and the
        /// grid uses them as the source of the Spedytor combo box.
        /// </summary>
        private List<allegro_deliverer> deliverer = new List<allegro_deliverer>();

        public a_paczka(string connStr, string connStrEmo, string EmoBaza, string ErpBaza, string AppName, int? days=null)
        {
            // The current thread's culture is set to Polish before InitializeComponent, so the
            // controls are built and format values under pl-PL.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl-PL");
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            InitializeComponent();
            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this.EmoBaza = EmoBaza;
            this.ErpBaza = ErpBaza;
            this.AppName = AppName;
            this.Days = days;
        }

        private void a_paczka_Load(object sender, EventArgs e)
        {
            // Linking the waiting bar to the grid places its spinner over the grid while bwLoad
            // runs; it is stopped in bwLoad_RunWorkerCompleted.
            radWaitingBar1.AssociatedControl = this.radGridView1;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();

        }

        /// <summary>
        /// Builds the ERP package query from configured SQL templates that depend on the uProdukty
        /// field settings, runs it, and returns only the packages that have a waybill number.
        /// zaladuj calls it only when IdProgramu is 1.
        /// </summary>
        public List<Paczki> GetPaczki(int lastDays)
        {
            List<Paczki> allPaczki = new List<Paczki>();

            // Always true, so every template below receives 1 in the slot for this flag.
            bool red = true;
            using (AllegroContext context = new AllegroContext(ConnStr))
            {
                // sqlTQuery and sqlFQuery collect the LEFT JOIN clauses for the payment field and
                // the invoice payment field; sqlField and sqlFField hold the column the query
                // should read for each.
                string sqlQuery = string.Empty;
                string sqlFQuery = string.Empty;
                string sqlTQuery = string.Empty;
                string sqlFField = string.Empty;
                string sqlField = string.Empty;

                #region Pola Dodatkowe z sql
                // The payment field is resolved only when the field service is on, remarks mode is
                // off, a payment field is configured ("0" means not set), and the program is not
                // 2.
                if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga && uProdukty.PolePlatnosc != "0" && IdProgramu != 2)
                {
                    // The configured "poleDodatkowe3" template is a format string; filling in the
                    // field name gives a query that returns SQLField rows (field name plus an
                    // optional dictionary select).
                    sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "poleDodatkowe3"), uProdukty.PolePlatnosc);

                    List<SQLField> sqs = context.Database.SqlQuery<SQLField>(sqlQuery).ToList();

                    sqlFQuery = string.Empty;

                    foreach (SQLField sq in sqs)
                    {
                        // Each row overwrites sqlField, so when several rows come back the last
                        // one decides the column used.
                        sqlField = sq.pwp_Pole;
                        if (!string.IsNullOrEmpty(sq.pwp_Select))
                        {
                            // Tokenizes pwp_Select on single spaces. The token after "select"
                            // becomes joinColumn. The token after a comma-bearing token
                            // becomes displayColumn. The token after "from" becomes
                            // joinTable. Every token after "where" is concatenated into joinCondition with
                            // no separators. For example, "Select a.Id, a.Nazwa from T where
                            // a.X=1" gives joinColumn="a.Id,", displayColumn="a.Nazwa", joinTable="T", joinCondition="a.X=1".
                            string[] tokens = sq.pwp_Select.ToString().Split(Convert.ToChar(" "));
                            bool expectDisplayColumn = false;
                            bool expectJoinColumn = false;
                            bool expectTable = false;
                            bool inWhere = false;

                            string displayColumn = string.Empty;
                            string joinColumn = string.Empty;
                            string joinTable = string.Empty;
                            string joinCondition = string.Empty;

                            // Pending expectations are checked before keywords, so the token right
                            // after "select" or "from" is taken as a column or table even when it
                            // contains a keyword. Keyword matching is a case-insensitive substring
                            // test. For "Select a.Id , a.Nazwa from T", the lone "," token
                            // triggers the display-column branch, so a.Nazwa is still found.
                            foreach (string token in tokens)
                            {
                                if (expectDisplayColumn)
                                {
                                    displayColumn = token.Trim();
                                    expectDisplayColumn = false;
                                }
                                else if (expectJoinColumn)
                                {
                                    joinColumn = token.Trim();
                                    expectJoinColumn = false;
                                    // A comma stuck to the join column token, as in "a.Id,", means
                                    // the next token is the display column.
                                    if (token.Trim().Contains(","))
                                    {
                                        expectDisplayColumn = true;
                                        displayColumn = displayColumn.Replace(",", String.Empty);
                                    }
                                }
                                else if (expectTable)
                                {
                                    joinTable = token.Trim();
                                    expectTable = false;
                                }
                                else if (inWhere)
                                {
                                    // Once "where" is seen, every later token belongs to the
                                    // condition, including words such as "and", which get no
                                    // spaces around them.
                                    joinCondition += token.Trim();
                                }
                                else if (token.Contains(","))
                                {
                                    expectDisplayColumn = true;
                                }
                                else if (token.ToLower().Contains("Select".ToLower()))
                                {
                                    expectJoinColumn = true;
                                }
                                else if (token.ToLower().Contains("from"))
                                {
                                    expectTable = true;
                                }
                                else if (token.ToLower().Contains("where"))
                                {
                                    inWhere = true;
                                }
                            }
                            // Each dictionary field appends its own LEFT JOIN. The resulting
                            // clause has the form "LEFT JOIN T on (a.Id=<field> and a.X=1)". From
                            // here on the field is replaced by the joined displayColumn.
                            sqlTQuery += string.Format(" LEFT JOIN {0} on ({1}={2} and {3}) ", joinTable, joinColumn.Replace(",", String.Empty), sqlField, joinCondition);
                            sqlField = displayColumn;
                        }
                    }
                }

                // Applies the same select parsing to the invoice payment field from the
                // "poleDodatkowe3Fakt" template. Unlike the block above, this one has no
                // IdProgramu check.
                if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga && uProdukty.PolePlatnoscFakt != "0")
                {
                    sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "poleDodatkowe3Fakt"), uProdukty.PolePlatnoscFakt);

                    List<SQLField> sqs = context.Database.SqlQuery<SQLField>(sqlQuery).ToList();


                    foreach (SQLField sq in sqs)
                    {
                        sqlFField = sq.pwp_Pole;
                        if (!string.IsNullOrEmpty(sq.pwp_Select))
                        {
                            string[] tokens = sq.pwp_Select.ToString().Split(Convert.ToChar(" "));
                            bool expectDisplayColumn = false;
                            bool expectJoinColumn = false;
                            bool expectTable = false;
                            bool inWhere = false;

                            string displayColumn = string.Empty;
                            string joinColumn = string.Empty;
                            string joinTable = string.Empty;
                            string joinCondition = string.Empty;

                            foreach (string token in tokens)
                            {
                                if (expectDisplayColumn)
                                {
                                    displayColumn = token.Trim();
                                    expectDisplayColumn = false;
                                }
                                else if (expectJoinColumn)
                                {
                                    joinColumn = token.Trim();
                                    expectJoinColumn = false;
                                    if (token.Trim().Contains(","))
                                    {
                                        expectDisplayColumn = true;
                                        displayColumn = displayColumn.Replace(",", String.Empty);
                                    }
                                }
                                else if (expectTable)
                                {
                                    joinTable = token.Trim();
                                    expectTable = false;
                                }
                                else if (inWhere)
                                {
                                    joinCondition += token.Trim();
                                }
                                else if (token.Contains(","))
                                {
                                    expectDisplayColumn = true;
                                }
                                else if (token.ToLower().Contains("Select".ToLower()))
                                {
                                    expectJoinColumn = true;
                                }
                                else if (token.ToLower().Contains("from"))
                                {
                                    expectTable = true;
                                }
                                else if (token.ToLower().Contains("where"))
                                {
                                    inWhere = true;
                                }
                            }
                            sqlFQuery += string.Format(" LEFT JOIN {0} on ({1}={2} and {3}) ", joinTable, joinColumn.Replace(",", String.Empty), sqlFField, joinCondition);
                            sqlFField = displayColumn;
                        }
                    }
                }
                #endregion
                #region Uwagi
                // The package number, package date, and carrier fields must all be configured (not
                // "0") before the waybill query is built; an Error event is logged for each one
                // that is missing.
                if (uProdukty.PoleObsluga && !uProdukty.UwagiObsluga)
                {
                    if(uProdukty.PolePaczki == "0")
                    {
                        evLog.WriteEntry("Pole paczki dla zamówień nie jest ustawione.", EventLogEntryType.Error);
                    }

                    if (uProdukty.PoleData == "0")
                    {
                        evLog.WriteEntry("Pole daty paczki dla zamówień nie jest ustawione.", EventLogEntryType.Error);
                    }

                    if (uProdukty.PoleSpedytor == "0")
                    {
                        evLog.WriteEntry("Pole spedytora paczki dla zamówień nie jest ustawione.", EventLogEntryType.Error);
                    }

                    if (uProdukty.PolePaczki != "0" && uProdukty.PoleData != "0" && uProdukty.PoleSpedytor != "0")
                    {
                        // Empty or "0" field names become the SQL literal '' so that the template
                        // still gets a valid expression.
                        string sqlP = string.IsNullOrEmpty(uProdukty.PoleSpedytor) || uProdukty.PoleSpedytor == "0" ? "''" : uProdukty.PoleSpedytor;
                        // When the carrier field is delivery_ShopCode, a fixed text is selected
                        // instead of the column; Eksport recognises that exact text and replaces
                        // it with the delivery method name from the Allegro order.
                        string sqlSFrom = sqlP == "delivery_ShopCode" ? "'Na podstawie danych z allegro'" : sqlP;

                        // Template arguments in order: package column, date column, carrier
                        // expression, payment-field joins, flag 1, day count, two empty strings,
                        // and the shop settings id.
                        sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "listyPrzewozoweAllegro"), string.IsNullOrEmpty(uProdukty.PolePaczki) || uProdukty.PolePaczki == "0" ? "''" : uProdukty.PolePaczki, string.IsNullOrEmpty(uProdukty.PoleData) || uProdukty.PoleData == "0" ? "''" : uProdukty.PoleData, sqlSFrom, sqlTQuery, red ? 1 : 0, lastDays, string.Empty, string.Empty, IdUstawienia);
                    }
                }
                else if (uProdukty.PoleObsluga && uProdukty.UwagiObsluga)
                {
                    // Remarks mode uses its own template with only the empty string, the flag 1,
                    // and the day count.
                    sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "listyPrzewozoweUwagi"), string.Empty, red ? 1 : 0, lastDays);
                }
                #endregion
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    using (AllegroContext ucontext = new AllegroContext(ConnStr))
                    {
                        // The query runs with 1 as its positional parameter, and its columns map
                        // by name onto Paczki.
                        allPaczki = context.Database.SqlQuery<Paczki>(sqlQuery, 1).ToList();
                        #region ObiektySłownikowe
                        // For program 1, a carrier field whose name contains "pwd_Fk" holds
                        // dictionary keys, so the dictionary's own select is loaded and used to
                        // turn each key into its display name.
                        if (IdProgramu == 1 && uProdukty.PoleSpedytor.Contains("pwd_Fk"))
                        {
                            try
                            {
                                string listAll = context.Database.SqlQuery<string>("Select pwp_Select from pw_Pole Where  pwp_TypObiektu = -8 and pwp_Pole=@p0", uProdukty.PoleSpedytor).FirstOrDefault();

                                if (!string.IsNullOrEmpty(listAll))
                                {
                                    string correctQuery = listAll;

                                    string[] divides = listAll.Split(',');

                                    // Only a select with exactly one comma is rewritten; any other
                                    // shape leaves Spedytor holding the raw keys.
                                    if (divides.Length == 2)
                                    {
                                        // Trace: "Select a.Id, a.Nazwa from T" splits into "Select
                                        // a.Id" and " a.Nazwa from T"; field1 becomes "a.Id" and
                                        // the first word of the second part becomes "a.Nazwa".
                                        // Each is wrapped as Cast( … as nvarchar(255)) with the
                                        // aliases Field and Name, which match the Fields class.
                                        // Replace changes every occurrence of the text in the
                                        // query, not just the first.
                                        string field1 = divides[0].Replace("SELECT ", String.Empty).Replace("Select ", String.Empty);

                                        correctQuery = correctQuery.Replace(field1, string.Format("Cast( {0} as nvarchar(255)) as Field", field1));

                                        string[] fsplit = divides[1].Trim().Split(' ');

                                        if (fsplit.Length > 0)
                                        {
                                            correctQuery = correctQuery.Replace(fsplit[0], string.Format("Cast( {0} as nvarchar(255)) as Name ", fsplit[0]));
                                        }

                                        List<Fields> fields = context.Database.SqlQuery<Fields>(correctQuery).ToList();

                                        if (fields.Count > 0)
                                        {
                                            // Packages whose key has no match in the dictionary
                                            // keep the raw value.
                                            foreach (Paczki paczka in allPaczki.Where(a => !string.IsNullOrEmpty(a.Spedytor)))
                                            {
                                                Fields fe = fields.Where(a => a.Field == paczka.Spedytor).FirstOrDefault();

                                                if (fe != null)
                                                {
                                                    paczka.Spedytor = fe.Name;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception xe)
                            {
                                // A failure during translation is only logged; the packages are
                                // still returned with their untranslated carrier values.
                                if (evLog != null)
                                    evLog.WriteEntry("Błąd podczas tworzenia obiektów słownikowych pola dodatkowego. Opis:" + xe.Message, EventType.Error);

                            }
                        }
                        #endregion
                    }
                }
            }

            // Packages without a waybill number are dropped, because the export has nothing to
            // send for them.
            allPaczki.RemoveAll(a => String.IsNullOrEmpty(a.List));

            return allPaczki;
        }


        /// <summary>
        /// Returns the ERP packages keyed by document id. For program 1 it copies them from
        /// GetPaczki; for other programs it ignores the paczki argument and runs the configured
        /// "Shipping" query for company IdFirmy. On an exception it logs the error and returns the
        /// list built so far.
        /// </summary>
        private List<ExistsShipping> getShips(List<Paczki> paczki, int days)
        {
            List<ExistsShipping> ships = new List<ExistsShipping>();

            try
            {
                using (AllegroContext context = new AllegroContext(ConnStr))
                {
                    string sqlfDocNumber = "pwd_Tekst01";

                    string sqlf = string.Empty;

                    string sqlfDocName = "pwd_Tekst01";

                    object[] param = null;

                    if (1 == IdProgramu)
                    {
                        foreach (Paczki paczka in paczki)
                        {
                            // A package without a document id gets ID 0.
                            ships.Add(new ExistsShipping() { ID = paczka.Dokument.GetValueOrDefault(), Number = paczka.List, Shipper = paczka.Spedytor });
                        }
                    }
                    else
                    {
                        // A day count of 0 becomes 7 here. The same column name is passed for both
                        // the document-number slot and the document-name slot of the template.
                        sqlf = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "Shipping"), days == 0 ? 7 : days, sqlfDocNumber, sqlfDocName);

                        param = new object[] { IdFirmy };


                        ships = context.Database.SqlQuery<ExistsShipping>(sqlf, param).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy ładowanie paczek. Opis:" + ex.Message, EventType.Error);
            }

            return ships;
        }

        /// <summary>
        /// Runs on the worker thread. Eksport changes no controls; the button and waiting bar are
        /// reset in bwExport_RunWorkerCompleted.
        /// </summary>
        private void bwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Eksport(worker);
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            zaladuj(worker);
        }

        /// <summary>
        /// Brings the allegro_shipping rows for this shop's recent transactions in line with the
        /// ERP packages, then fills shippings with the unsent rows to show. Returns the number of
        /// rows loaded, or 0 if an exception is logged.
        /// </summary>
        public int zaladuj(BackgroundWorker worker)
        {
            DateTime checkDate;
            int countPaczki = 0;
            try
            {
                int days = uAllegro.PackingDays;
                // Example: PackingDays 5 and Days 10 give 10; PackingDays 0 and Days 10 give 0,
                // which makes checkDate equal to the current time.
                if (Days.HasValue && days > 0)
                {
                    days = Days.Value;
                }
                obiekty.Allegro.zamowienia allegro = new obiekty.Allegro.zamowienia(this.ConnStrEmo, AppName);
                allegro.uAllegro = uAllegro;
                allegro.evLog = evLog;
                allegro.IdUstawienia = IdUstawienia;
                allegro.IdProgramu = IdProgramu;
                AllegroREST allegroAPI = new AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
                // Carriers reported by the order service. Each id not yet stored is inserted into
                // allegro_deliverers, one row at a time.
                List<Carrier> currers = allegro.GetCurriers();


                List<Paczki> paczki = new List<Paczki>();


                if (1 == IdProgramu)
                {
                    paczki = GetPaczki(days);
                }


                using (AllegroContext viewContext = new AllegroContext(this.ConnStrEmo))
                {
                    #region Definiujemy dostawców

                    foreach (Carrier curr in currers)
                    {
                        if (viewContext.allegro_deliverers.Where(a => a.Name == curr.id).FirstOrDefault() == null)
                        {
                            viewContext.SingleInsert(new allegro_deliverer() { Name = curr.id });
                        }
                    }

                    // The deliverer list is reloaded after the inserts so it includes the new ids;
                    // the carrier matching below and the grid combo both read it.
                    deliverer = viewContext.allegro_deliverers.ToList();
                    #endregion

                    // Has to run after GetPaczki, because for program 1 it is built from those
                    // packages.
                    List<ExistsShipping> ships = getShips(paczki, days);

                    #region TworzymyPaczki
                    DateTime now = DateTime.Now;
                    checkDate = now.AddDays(-1 * days);
                    // Only transactions of this shop (IdUstawienia) dated after checkDate are
                    // processed.
                    var transactions = viewContext.allegro_aukcje_trans.Where(a => a.allegro_aukcje.au_Sklep == IdUstawienia && a.aut_Data > checkDate).ToList();

                    var maps = viewContext.allegro_deliverer_maps.ToList();

                    List<allegro_shipping> nshp = new List<allegro_shipping>();

                    List<allegro_shipping> uship = new List<allegro_shipping>();

                    #region dostawcy
                    List<allegro_deliverer_map> nmaps = new List<allegro_deliverer_map>();

                    foreach (var transaction in transactions)
                    {
                        // Each transaction costs one query for its shipping row.
                        allegro_shipping shipping = viewContext.allegro_shippings.Where(a => a.TransactionId == transaction.aut_Id).FirstOrDefault();

                        string numbershp = string.Empty;
                        string opshp = string.Empty;
                        int? spshp = null;

                        if (ships != null && ships.Count > 0)
                        {
                            // Rows already sent are never changed; ERP data is applied only to
                            // missing or unsent rows.
                            if (shipping == null || !shipping.Send)
                            {
                                // A transaction is linked to an ERP package when its
                                // aut_IdProgramu equals the package's document id.
                                ExistsShipping xPack = ships.Where(a => a.ID == transaction.aut_IdProgramu).FirstOrDefault();

                                if (xPack != null)
                                {
                                    allegro_deliverer_map checkMap = maps.Where(a => a.DeliveryERP == xPack.Shipper).FirstOrDefault();
                                    // Each ERP carrier name without a stored mapping gets one new
                                    // map to OTHER, even if it appears several times in this run.
                                    // The maps are written after the loop, so checkMap stays null
                                    // for that name for the rest of this run.
                                    if(checkMap == null && nmaps.Where(a=>a.DeliveryERP == xPack.Shipper).Count() == 0)
                                    {
                                        nmaps.Add(new allegro_deliverer_map() { DeliveryId ="OTHER", DeliveryERP = xPack.Shipper});
                                    }

                                    numbershp = xPack.Number;
                                    opshp = xPack.Shipper;
                                    // Carrier lookup: a stored map's DeliveryId wins over a direct
                                    // match on the name; both comparisons ignore case. Example:
                                    // ERP "dpd" with no map matches deliverer "DPD"; if nothing
                                    // matches, OTHER is used, and if OTHER does not exist either,
                                    // spshp stays null.
                                    allegro_deliverer defDelivery = deliverer.FirstOrDefault(a => a.Name.ToUpper() == xPack.Shipper?.ToUpper());

                                    if(checkMap != null)
                                    {
                                        defDelivery = deliverer.FirstOrDefault(a => a.Name.ToUpper() == checkMap.DeliveryId.ToUpper());
                                    }

                                    if (defDelivery == null)
                                    {
                                        defDelivery = deliverer.FirstOrDefault(a => a.Name.ToUpper() == "OTHER");
                                        if (defDelivery != null)
                                        {
                                            spshp = defDelivery.Id;
                                        }
                                    }
                                    else
                                    {
                                        spshp = defDelivery.Id;
                                    }
                                }
                            }
                        }

                        // A new row is created for every transaction in the window. Without an ERP
                        // match it has no carrier and an empty number, and the grid hides it
                        // later.
                        if (shipping == null)
                        {
                            nshp.Add(new allegro_shipping()
                            {
                                DelivererId = spshp,
                                OperatorName = opshp,
                                PackageInfo = numbershp,
                                TransactionId = transaction.aut_Id,
                                DateSend = null
                            });
                        }
                        else
                        {
                            // An unsent row is overwritten with the current ERP values. If the ERP
                            // has no package for the transaction, the carrier becomes null and the
                            // name and number become empty, which replaces any values saved from
                            // the grid.
                            if (!shipping.Send)
                            {
                                bool changed = false;

                                if (shipping.DelivererId != spshp)
                                {
                                    shipping.DelivererId = spshp;
                                    changed = true;
                                }

                                if (shipping.OperatorName != opshp)
                                {
                                    shipping.OperatorName = opshp;
                                    changed = true;
                                }


                                if (shipping.PackageInfo != numbershp)
                                {
                                    shipping.PackageInfo = numbershp;
                                    changed = true;
                                }

                                if (changed)
                                {
                                    uship.Add(shipping);
                                }
                            }
                        }
                    }

                    // All writes are done in bulk after the loop. New shipping rows go first, then
                    // updated rows, then the new carrier maps.
                    if (nshp.Count > 0)
                    {
                        viewContext.BulkInsert(nshp);
                    }

                    if (uship.Count > 0)
                    {
                        viewContext.BulkUpdate(uship);
                    }

                    if (nmaps.Count > 0)
                    {
                        viewContext.BulkInsert(nmaps);
                    }

                    #endregion

                    // Fills the grid list with the shop's unsent shipments in the same date
                    // window. Eksport starts as true, so every row is selected for export.
                    shippings = viewContext.allegro_shippings.Where(a => a.Transaction.allegro_aukcje.au_Sklep == IdUstawienia && a.Transaction.aut_Data > checkDate).Select(a => new ViewShipping() { Auction = a.Transaction.aut_Aukcja, Id = a.Id, TransactionId = a.Transaction.aut_Id, CustomName = a.OperatorName, Number = a.PackageInfo, Spedytor = a.DelivererId, Transaction = a.Transaction.aut_TransakcjaGuid, Send = a.Send, DataSend = a.DateSend, ErpId = a.Transaction.aut_IdProgramu, Eksport = true }).Where(a => a.Send == false).ToList();

                    // Rows without a waybill number are taken out of the grid list only; they stay
                    // in the database.
                    List<ViewShipping> nship = shippings.Where(a => string.IsNullOrEmpty(a.Number)).ToList();

                    if (nship.Any())
                    {
                        foreach (ViewShipping viewShipping in nship)
                        {
                            this.shippings.Remove(viewShipping);
                        }
                    }


                    // When several rows share a transaction GUID, the first one is kept and the
                    // rest are removed from the grid list, so the export posts each transaction
                    // only once.
                    List<Guid?> toRemove = shippings.GroupBy(a => a.Transaction).Where(a => a.Count() > 1).Select(a => a.Key).ToList();

                    List<ViewShipping> toR = new List<ViewShipping>();

                    foreach (Guid? group in toRemove)
                    {
                        List<ViewShipping> toRD = shippings.Where(a => a.Transaction == group).Skip(1).ToList();

                        if (toRD.Any())
                        {
                            toR.AddRange(toRD);
                        }

                    }

                    if (toR.Any())
                    {
                        foreach (ViewShipping viewShipping in toR)
                        {
                            this.shippings.Remove(viewShipping);
                        }
                    }

                    if (this.shippings.Count > 0)
                    {
                        // The "GetNumber" template gets the ERP database name and the comma-joined
                        // ERP ids (e.g. "12,15"), and runs with IdUstawienia as its parameter.
                        // Each returned Id fills ErpNumber on the matching row.
                        string querySQLErpNr = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "GetNumber"), this.ErpBaza, string.Join(",", shippings.Select(a => a.ErpId)));

                        List<a_przesylki.ErpNumber> numbers = viewContext.Database.SqlQuery<a_przesylki.ErpNumber>(querySQLErpNr, IdUstawienia).ToList();
                        if (numbers.Any())
                        {
                            foreach (a_przesylki.ErpNumber number in numbers)
                            {
                                ViewShipping viewShipping = shippings.Where(a => a.ErpId == number.Id).FirstOrDefault();
                                if (viewShipping != null)
                                {
                                    viewShipping.ErpNumber = number.Number;
                                }
                            }
                        }
                    }
                    #endregion

                    countPaczki = this.shippings.Count;
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy ładowaniu paczek allegro z ERP. Opis: " + ex.Message, EventType.Error);
            }

            return countPaczki;
        }

        /// <summary>
        /// Runs on the UI thread after zaladuj. The Spedytor combo shows deliverer names and stores
        /// their Id, which matches ViewShipping.Spedytor.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            GridViewComboBoxColumn cn = radGridView1.Columns["Spedytor"] as GridViewComboBoxColumn;

            cn.DataSource = deliverer;
            cn.DisplayMember = "Name";
            cn.ValueMember = "Id";
            radGridView1.DataSource = shippings;
            radWaitingBar1.StopWaiting();

            // In background mode the export starts only when rows are loaded; otherwise the form
            // closes right away.
            if (wTle)
            {
                if (shippings.Count > 0)
                {
                    radWaitingBar1.StartWaiting();
                    radWaitingBar1.Text = "Proszę czekać trwa listów przewozowych.";
                    this.butExport.Enabled = false;
                    bwExport.RunWorkerAsync();
                }
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Saves a grid edit to the database. Only the first changed row is handled, and only while
        /// its shipment is still unsent. Number and CustomName are read-only columns, so in
        /// practice the edit is a new Spedytor value; the other two cells are written back as they
        /// are shown.
        /// </summary>
        private void radGridView1_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    using (AllegroContext context = new AllegroContext(this.ConnStrEmo))
                    {
                        GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;

                        if (row != null)
                        {
                            // The conversions assume the Id cell is a non-null number and the
                            // Spedytor cell a non-null int. An exception here is logged and the
                            // edit is not saved.
                            int id = Convert.ToInt32(row.Cells["Id"].Value);
                            int spedytor = (int)row.Cells["Spedytor"].Value;

                            allegro_shipping ship = context.allegro_shippings.Where(a => a.Id == id && a.Send == false).FirstOrDefault();

                            if (ship != null)
                            {
                                ship.DelivererId = spedytor;
                                ship.OperatorName = row.Cells["CustomName"].Value?.ToString();
                                ship.PackageInfo = row.Cells["Number"].Value?.ToString();
                                context.SingleUpdate(ship);
                            }
                        }


                    }

                }
                catch (Exception ex)
                {
                    if (evLog != null)
                        evLog.WriteEntry("Błąd przy zapisie paczek. Opis: " + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// For every grid row with Eksport checked, posts the waybill to the Allegro order's
        /// shipments endpoint. On success it marks the row as sent and stores a waybill record and,
        /// when possible, an ERP log entry. A failure on one row is logged and the loop moves on to
        /// the next.
        /// </summary>
        public void Eksport(BackgroundWorker worker)
        {
            try
            {
                using (AllegroContext context = new AllegroContext(this.ConnStrEmo))
                {
                    List<ViewShipping> shippingToSend = shippings.Where(a => a.Eksport).ToList();

                    // Sandbox is turned off before the client is created, so requests go to the
                    // production API.
                    RESTApi.Sandbox = false;
                    AllegroREST allegroAPI = new AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
                    allegroAPI.DoListRequest<Deliverymethods, Deliverymethod>(IdUstawienia, "sale/delivery-methods", "deliveryMethods", TypeREST.GET, null, true, 50);

                    foreach (ViewShipping packShip in shippingToSend)
                    {
                        // The row is read again from the database, so values saved from the grid
                        // since loading are used, and the Deliverer and Transaction navigations
                        // are available. A missing row or a null deliverer throws inside the inner
                        // try and is logged as an error.
                        allegro_shipping ship = context.allegro_shippings.Where(a => a.Id == packShip.Id).FirstOrDefault();

                        try
                        {
                            // The carrier id is the deliverer name; the carrier name starts as the
                            // operator name only for OTHER.
                            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.ParcelTrackingNumber number = new ParcelTrackingNumber()
                            {
                                carrierId = ship.Deliverer.Name,
                                carrierName = ship.Deliverer.Name == "OTHER" ? ship.OperatorName : string.Empty,
                                waybill = ship.PackageInfo
                            };

                            CheckOut.Order order = allegroAPI.DoRequest<CheckOut.Order>(IdUstawienia, $"order/checkout-forms/{ship.Transaction.aut_TransakcjaGuid}", TypeREST.GET);


                            // Carrier name order: the placeholder text from GetPaczki is replaced
                            // by the order's delivery method name; if the name is still empty, the
                            // grid's CustomName is used. Example: DPD with CustomName "DPD Polska"
                            // is sent with the name "DPD Polska".
                            if (!string.IsNullOrEmpty(number.carrierName) && number.carrierName == "Na podstawie danych z allegro")
                            {
                                number.carrierName = order.delivery.method.name;
                            }

                            if (string.IsNullOrEmpty(number.carrierName))
                            {
                                number.carrierName = packShip.CustomName;
                            }

                            // Every line item of the order is listed, so the shipment covers the
                            // whole order.
                            number.lineItems = new Lineitem[order.lineItems.Count()];
                            int i = 0;

                            foreach (CheckOut.Lineitem item in order.lineItems)
                            {
                                number.lineItems[i] = new Lineitem() { id= item.id };
                                i++;
                            }

                            ParcelTrackingNumberResponse resp = allegroAPI.DoRequest<ParcelTrackingNumberResponse>(IdUstawienia, $"order/checkout-forms/{ship.Transaction.aut_TransakcjaGuid}/shipments", TypeREST.POST, number);
                            // A non-empty CreatedAt counts as success. If it cannot be parsed,
                            // DateSend is DateTime.MinValue.
                            if (!string.IsNullOrEmpty(resp.CreatedAt))
                            {
                                DateTime resDay;
                                DateTime.TryParse(resp.CreatedAt, out resDay);

                                ship.Send = true;
                                ship.DateSend = resDay;
                                context.SingleUpdate(ship);
                                allegro_waybill waybill = new allegro_waybill()
                                {
                                    abill_CurrierId = number.carrierId,
                                    abill_Data = DateTime.Now,
                                    abill_LastDesc = "OK",
                                    abill_LastState = "Wysłano",
                                    abill_Number = ship.PackageInfo,
                                    abill_Transaction = packShip.TransactionId,
                                    abill_Updated = DateTime.Now
                                };

                                context.SingleInsert(waybill);

                                // The ERP log entry needs the ERP document id, so rows without one
                                // skip it.
                                if (packShip.ErpId != null)
                                {
                                    wyslane log = new wyslane()
                                    {
                                        log_Data = DateTime.Now,
                                        log_Dokument = packShip.ErpId.Value,
                                        log_Sklep = IdUstawienia,
                                        log_Typ = 15,
                                        log_ShopStatus = 0,
                                        log_Status = String.Empty,
                                        log_Msg = $"Numer: {ship.PackageInfo}. Spedytor: {number.carrierId}. Nazwa: {number.carrierName}"
                                    };

                                    context.SingleInsert(log);
                                }

                                if (ErrorCmdLog && evLog != null)
                                {
                                    evLog.WriteEntry($"Wysłano informację o paczce do allegro. Transakcja: {packShip.Transaction}, Zamówienia: {packShip.ErpNumber} Paczka: {packShip.Number}", EventType.Info);
                                }
                            }
                            else
                            {
                                // The row stays unsent, so the next load shows it again for
                                // another try.
                                if (evLog != null)
                                    evLog.WriteEntry($"Błąd przy eksporcie paczek. Transakcja: {packShip.Transaction} Zamówienie: {packShip.ErpNumber}. List: {packShip.Number} Kod: {allegroAPI.LastStatusCode}. Opis: {allegroAPI.LastResponseBody}", EventType.Warning);
                            }

                        }
                        catch (Exception ex)
                        {
                            if (evLog != null)
                                evLog.WriteEntry($"Błąd przy eksporcie paczek. Transakcja: {packShip.Transaction} Zamówienie: {packShip.ErpNumber}. Kod: {ex.Message}. List: {packShip.Number} Opis: {ex.Message}", EventType.Error);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy eksporcie paczek. Opis:" + ex.Message, EventType.Error);
            }
        }

        /// <summary>
        /// In manual mode it shows the message and reloads the grid through bwLoad, so rows that
        /// were sent disappear; in background mode it closes the form.
        /// </summary>
        private void bwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.butExport.Enabled = true;
            if (!wTle)
            {
                MessageBox.Show("Eksport zakończył się powodzeniem. Rezultat widoczny w zakładce Listy przewozowe", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                bwLoad.RunWorkerAsync();
                radWaitingBar1.StartWaiting();
            }
            else
            {
                this.Close();
            }
        }

        private void bwExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            using (AllegroContext viewContext = new AllegroContext(this.ConnStrEmo))
            {
                viewContext.allegro_shippings.Where(a => a.Transaction.allegro_aukcje.au_Sklep == IdUstawienia).Select(a => new ViewShipping() { Auction = a.Transaction.aut_Aukcja, Id = a.Id, CustomName = a.OperatorName, Number = a.PackageInfo, Spedytor = a.DelivererId, Transaction = a.Transaction.aut_TransakcjaGuid }).ToList();
            }
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // Only one export may run at a time; clicks during an export show a wait message.
            if (!bwExport.IsBusy)
            {
                butExport.Enabled = false;
                radWaitingBar1.StartWaiting();
                bwExport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Proszę czekać trwa eksport paczek..");
            }
        }

        /// <summary>
        /// ERP package for one document; ID is compared with a transaction's aut_IdProgramu.
        /// </summary>
        public class ExistsShipping
        {
            public int ID { get; set; }
            public string Shipper { get; set; }
            public string Number { get; set; }
        }

        public class Field
        {
            public string pwp_Pole
            {
                get; set;
            }
        }

        /// <summary>
        /// One grid row. Property names match the grid column FieldNames, so binding fills the
        /// columns by name.
        /// </summary>
        public class ViewShipping
        {
            public long Id
            {
                get; set;
            }

            public long Auction
            {
                get; set;
            }

            public Guid? Transaction
            {
                get; set;
            }

            public long? TransactionId
            {
                get; set;
            }

            public int? Spedytor
            {
                get; set;
            }

            public string Number
            {
                get; set;
            }

            public string CustomName
            {
                get; set;
            }

            public bool Send
            {
                get; set;
            }

            public DateTime? DataSend
            {
                get; set;
            }

            public int? ErpId
            {
                get; set;
            }

            public string ErpNumber
            {
                get; set;
            } = string.Empty;

            public bool Eksport
            {
                get; set;
            } = true;
        }

        /// <summary>
        /// Row shape returned by the poleDodatkowe3 templates; pwp_Select holds the dictionary
        /// select that GetPaczki parses.
        /// </summary>
        public class SQLField
        {
            public string pwp_Pole
            {
                get; set;
            }

            public string pwp_Select
            {
                get; set;
            }
        }

        /// <summary>
        /// Row shape of the rewritten dictionary query; Field is the key and Name the display
        /// value, both cast to nvarchar(255).
        /// </summary>
        public class Fields
        {
            public string Name
            {
                get; set;
            }

            public string Field
            {
                get; set;
            }
        }

        /// <summary>
        /// Row shape of the ERP waybill query. Columns are mapped by name, so the templates have to
        /// return these names.
        /// </summary>
        public class Paczki
        {
            public int? DoDokumentu
            {
                get; set;
            }

            public bool Eksport
            {
                get; set;
            }

            public int? Dokument
            {
                get; set;
            }

            public string DokOryginal
            {
                get; set;
            }

            public string DokNumer
            {
                get; set;
            }

            public string List
            {
                get; set;
            }

            public DateTime? Data
            {
                get; set;
            }

            public string Spedytor
            {
                get; set;
            }

            public string TypDokumentu
            {
                get; set;
            }

            public int? Kontrahent
            {
                get; set;
            }

            public int? Adres
            {
                get; set;
            }
        }
    }
}
