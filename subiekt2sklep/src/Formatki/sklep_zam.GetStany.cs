/*
 * Reads product stock quantities from several warehouse databases and drives a form's order
 * export. GetStany first resolves the warehouse ids for each database, then runs one SQL query per
 * database and collects the rows. The load worker's completion handler fills the order grid and,
 * in background mode, starts the export worker. The export worker's DoWork runs the export once,
 * or once per place, and stores errMsg, showReport and przerwij on the form. SprawdzRezerwacje and
 * RemoveProcessing are standalone static helpers for reservation stock and stale processing
 * markers.
 */
namespace subiekt2sklep.Formatki
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Transactions;
    using System.Windows.Forms;
    using bralaVik.Helpers.New;
    using bralaVik.Rejestry.Helpers;
    using bralaVik.web;
    using lormeVan.Magazyny;
    using subiekt2sklep.model;
    using Telerik.WinControls.UI;

    public partial class sklep_zam : RadForm
    {
        #region KOD

        #region GetStany

        public static List<s_produkty.StanyN> GetStany(InputManyWarehouses input)
        {
            var znacznikTyp = lormeVan.Get.Fabryka.GetProdukt(input.IdProgramu).getZnacznik(input.WyborZnacznika);
            var lstan = new List<s_produkty.StanyN>();

            // The confirmed ids are computed once from the distinct database names and reused for
            // every database's warehouse lookup below.
            var potwierdzone = s_produkty.ConfirmedIds(input.IdProgramu, input.ConnStr, input.wieleBaz.Distinct().ToList());
            var warehouseRepository = new WarehouseRepository(Form1.GetConnStr(Form1.ralrotroBD, 10));
            // Total number of warehouses configured for these settings with IdCatalog of zero or
            // more; it is passed to the guard together with the resolved count.
            var wszystkieMagazyny = warehouseRepository.Read(input.IdUstawienia).Where(m => m.IdCatalog >= 0).Count();
            // The case-insensitive keys make "A" and "a" the same database, so the lookup below
            // runs only once for them.
            var magazynyBaz = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
            int iloscMagazynow = 0;
            // Example: wieleBaz ["A", "a", "B"] runs two lookups, and iloscMagazynow becomes the
            // sum of the id counts for A and B.
            foreach (var baza in input.wieleBaz)
            {
                if (!magazynyBaz.ContainsKey(baza))
                {
                    var idMagazynowBazy = warehouseRepository.ExportIdsForCatalog(input.IdUstawienia, baza, potwierdzone, input.masterDB, WarehouseOrderingFlag.None);
                    magazynyBaz[baza] = idMagazynowBazy;
                    iloscMagazynow += idMagazynowBazy.Count;
                }
            }
            // Takes the number of warehouse ids resolved across all databases and the configured
            // total; it runs before any stock query.
            s_produkty.GuardAnyWarehouseResolved(input.IdUstawienia, iloscMagazynow, wszystkieMagazyny, input.evLog);

            // This loop walks the distinct names of wieleBaz, compared case-insensitively, so a
            // repeated name is queried only once.
            foreach (var baza in input.wieleBaz.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                // Each database is wrapped separately, so a failure in one is logged and the loop
                // moves on to the next.
                try
                {
                    using (var db = new ralrotro(input.ConnStr))
                    {
                        // ReadUncommitted lets these reads proceed without waiting on locks held
                        // by other transactions, at the price of possibly seeing uncommitted data.
                        using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                        {
                            db.Database.CommandTimeout = 0; // nieskończoność
                            // The fallback ensures idMagazynow is always a list before it is
                            // joined.
                            if (!magazynyBaz.TryGetValue(baza, out List<int> idMagazynow))
                            {
                                idMagazynow = new List<int>();
                            }
                            // Example: ids [3, 7] become "3,7", which fills the IN ({0}) list of
                            // the join on mag.
                            var _str = String.Join(",", idMagazynow);

                            string _where = String.Empty;

                            // With SKUs present, the filter also accepts the other codes. The
                            // fragment starts with " Or" because it is appended inside the
                            // parentheses right after the first sur_SourceCode condition.
                            if (input.SKUs.Count > 0)
                            {
                                // For programs 2 and 7 only the part of sur_SourceCode before '['
                                // is compared. Example: 'ABC[1]' has '[' at position 4, and
                                // SUBSTRING(code, 0, 4) yields 'ABC'.
                                if (input.IdProgramu == 2 || input.IdProgramu == 7)
                                {
                                    _where = String.Format(" Or (Substring(dlp.sur_SourceCode,0,CHARINDEX('[',dlp.sur_SourceCode))='{0}' Or " +
                                                            "Substring(dlp.sur_SourceCode,0,CHARINDEX('[',dlp.sur_SourceCode)) In ({1}))",
                                               EscapeSqlLiteral(input.aktSymbolProduktu),
                                               string.Join(",", input.SKUs.Select(s => $"'{EscapeSqlLiteral(s)}'")));
                                }
                                else
                                {
                                    // The other programs compare the whole sur_SourceCode against
                                    // the symbol and the SKU list.
                                    _where = String.Format(" Or (dlp.sur_SourceCode='{0}' Or dlp.sur_SourceCode In ({1}))",
                                            EscapeSqlLiteral(input.aktSymbolProduktu),
                                            string.Join(",", input.SKUs.Select(s => $"'{EscapeSqlLiteral(s)}'")));
                                }
                            }

                            // When the database has no warehouse ids, no query runs, but the scope
                            // below is still completed.
                            if (!string.IsNullOrEmpty(_str) && _str.Length > 0)
                            {
                                // A failing query is logged with its stack trace here, so the
                                // outer catch and the rest of the loop are not reached through it.
                                try
                                {
                                    string query = string.Empty;
                                    // Programs 1 and 6 use the base query alone, without the
                                    // optional extra row.
                                    if (input.IdProgramu == 1 || input.IdProgramu == 6)
                                    {
                                        query = string.Format(@"Select Sum(dlp.sur_SourceCode) As Ilosc
                                                    from jot jot
                                                    Left Join mag mag on mag.mag_Id In ({0})
                                                    Left Join wapro_{2}.dbo.XL_DlProd dlp ON dlp.sur_ProdId = jot.jot_TowId And
                                                  ((Upper(mag.mag_Symbol) = Upper(dlp.sur_WhSymbol)) Or(mag.mag_Id = dlp.sur_WhSymbol))
                                                    Where (dlp.sur_SourceCode = '{1}'{3})",
                                            _str,
                                            EscapeSqlLiteral(input.aktSymbolProduktu),
                                            baza,
                                            _where);
                                    }
                                    else
                                    {
                                        var dodatkowySelectStan = String.Empty;
                                        // A non-empty EmoStan other than "Stan" adds a second
                                        // result row via Union All, with EmoStan placed as the
                                        // selected expression.
                                        if (!string.IsNullOrEmpty(input.EmoStan) && input.EmoStan != "Stan")
                                        {
                                            dodatkowySelectStan = String.Format(
                                                " Union All Select {0} As Ilosc from Towary tow Where tow.Id = [ID_PROD] And [JAKIE_MAGAZYNY] <= 1",
                                                input.EmoStan);
                                        }

                                        query = String.Format(@"Select Sum(dlp.sur_SourceCode) As Ilosc
                                                         from jot jot
                                                         Left Join mag mag on mag.mag_Id In ({0})
                                                         Left Join wapro_{2}.dbo.XL_DlProd dlp ON dlp.sur_ProdId = jot.jot_TowId And
                                                          ((Upper(mag.mag_Symbol) = Upper(dlp.sur_WhSymbol)) Or(mag.mag_Id = dlp.sur_WhSymbol))
                                                         Where (dlp.sur_SourceCode = '{1}'{4}){3}",
                                            _str,
                                            EscapeSqlLiteral(input.aktSymbolProduktu),
                                            baza,
                                            dodatkowySelectStan,
                                            _where);
                                    }

                                    // Rows from every database are appended in loop order, so the
                                    // list can hold several rows per call.
                                    var result = db.Database.SqlQuery<s_produkty.StanyN>(query, 1).ToList();
                                    lstan.AddRange(result);
                                }
                                catch (Exception ex)
                                {
                                    input.evLog?.WriteEntry(string.Format("{0} {1}{2}{3}", baza, ex.Message, Environment.NewLine, ex.StackTrace), System.Diagnostics.EventLogEntryType.Error);
                                }
                            }
                            // Completing before disposal commits the ambient transaction; a scope
                            // that is not completed is rolled back when disposed.
                            transactionScope.Complete();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Żeby nie przerywało logiki dalej
                    input.evLog?.WriteEntry($"{baza} {ex.Message}", System.Diagnostics.EventLogEntryType.Error);
                }
            }

            // The list is empty when no database produced rows.
            return lstan;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its '...' literal; for example O'Neil
        /// becomes O''Neil. A null value stays null, and String.Format renders it as an empty
        /// string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }
        #endregion

        #region BW_EXPORT

        #region bWLoadEventHandler
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)// Event Load do BackgroundeWorker
        {
            // The form may already be closing when the worker finishes; touching its controls then
            // would fail.
            if (IsDisposed || Disposing)
            {
                return;
            }

            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;

            // The grid is set up only when uProdukty has a nonzero StatusPrzyjecia or BezStatusu
            // is set; otherwise the else branch calls BrakStatusu and closes.
            if (uProdukty.StatusPrzyjecia != 0 || uProdukty.BezStatusu)
            {
                if (errMsg == string.Empty)
                {
                    try
                    {
                        //Ustaw o Allegro jeżeli jednak wykryto jakieś zamówienie
                        if (showOrder.Where(Y => Y.OrderNoAllegro != null).Count() > 0)
                        { dGVzam.Columns["allegroNr"].IsVisible = true; }
                        else
                        { dGVzam.Columns["allegroNr"].IsVisible = false; }

                        // With no places, the place column is hidden. Otherwise it becomes a combo
                        // box bound to MyPlaces that shows Name and stores Id.
                        if (MyPlaces.Count == 0)
                        {
                            dGVzam.Columns["myPlaces"].IsVisible = false;
                        }
                        else
                        {
                            GridViewComboBoxColumn column1 = dGVzam.Columns["myPlaces"] as GridViewComboBoxColumn;
                            column1.DataSource = MyPlaces;
                            column1.DisplayMember = "Name";
                            column1.ValueMember = "Id";
                        }

                        // The flag column is bound to lERPFlags the same way, showing Name and
                        // storing Id.
                        GridViewComboBoxColumn colFlag = dGVzam.Columns["ColFlag"] as GridViewComboBoxColumn;
                        colFlag.DataSource = lERPFlags;
                        colFlag.DisplayMember = "Name";
                        colFlag.ValueMember = "Id";

                        dGVzam.DataSource = showOrder;

                        panel.Visible = true;

                        int licznik = 0;
                        // Example: 50 orders processed and 20 shown leaves 30. If more are shown
                        // than processed, the negative result is clamped to 0.
                        licznik = IloscPrzetwarzanychZamowien - showOrder.Count;
                        if (licznik < 0)
                        {
                            licznik = 0;
                        }

                        // The title label depends on the place count: one place shows its name,
                        // several show "WSZYSTKIE", and none show "BRAK PRZYJĘĆ".
                        string placeName = string.Empty;
                        if (MyPlaces.Count() == 1)
                        {
                            placeName = $"ALL: {MyPlaces.LastOrDefault().Name}";
                        }
                        else if (MyPlaces.Count() > 1)
                        {
                            placeName = "WSZYSTKIE";
                        }
                        else if (MyPlaces.Count() == 0)
                        {
                            placeName = "BRAK PRZYJĘĆ";
                        }

                        Text = $"Pobrane do przetworzenia: {showOrder.Count} | Pozostało do przetworzenia: { licznik } | Magazyny pobierania: { placeName} ";

                        // In background mode the form is disabled and the export worker starts at
                        // once. Interactive mode only applies the grid's delayed auto-filter.
                        if (wTle)
                        {
                            butPrzerwa.Enabled = true;
                            butExport.Enabled = false;
                            bWexport.ReportProgress(1, "R");
                            Enabled = false;
                            bWexport.RunWorkerAsync();
                        }
                        else
                        {
                            s_produkty.TimeAutoFilterDelay(dGVzam, 1000);
                        }

                    }
                    catch (Exception)
                    {
                        panel.Visible = true;
                        butExport.Enabled = false;
                        Close();
                    }
                }
                else
                {
                    // Interactive mode shows the error in a message box; background mode writes it
                    // to the event log instead. The form closes in both cases.
                    if (!wTle)
                    {
                        MessageBox.Show(this, "Wystąpił błąd:" + Environment.NewLine + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        butExport.Enabled = false;
                        Close();
                    }
                    else
                    {
                        evLog?.WriteEntry("Wystąpił błąd:" + Environment.NewLine + errMsg, System.Diagnostics.EventLogEntryType.Error);
                        Close();
                    }
                    return;
                }
            }
            else
            {
                panel.Visible = true;
                butExport.Enabled = false;
                BrakStatusu();
                Close();
            }
        }
        #endregion

        #region bwExportDoWork
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // ZamUpdate comes from the form itself in background mode and from uProdukty
            // otherwise.
            bool zamUpdate = false;

            if (wTle)
            {
                zamUpdate = ZamUpdate;
            }
            else
            {
                zamUpdate = uProdukty.ZamUpdate;
            }

            // With no places, a single export covers all of lOrders, and its results replace the
            // form's errMsg, showReport and przerwij.
            if (MyPlaces.Count == 0)
            {
                var exp = export(
                new ExportInput
                {
                    ErpDB = Form1.GetERPDatabase(),
                    IsCheckFileBWS = IsCheckFileBWS,
                    EnableModule2sklep = EnableModule2sklep,
                    UnlockBSW = UnlockBSW,
                    UpdateOrderOnlyFlag = UpdateOrderOnlyFlag,
                    UpdateOrderOnlyPayment = UpdateOrderOnlyPayment,
                    UpdateOrderOnlyPackage = UpdateOrderOnlyPackage,
                    UpdateOrderShopStatus = UpdateOrderShopStatus,
                    ZamUpdate = zamUpdate,
                    worker = (System.ComponentModel.BackgroundWorker)sender,
                    evLog = evLog,
                    lOrders = lOrders,
                    License_User = License_User,
                    License_Pwd = License_Pwd,
                    IdUstawienia = IdUstawienia,
                    IdProgramu = IdProgramu,
                    checkFlag = checkFlag,
                    ConnStrEmo = ConnStrEmo,
                    EnableB2B = EnableB2B,
                    lPrzydzial = lPrzydzial,
                    OneOrder = OneOrder,
                    OneOrderID = OneOrderID,
                    showOrder = showOrder,
                    uAllegro = uAllegro,
                    uProdukty = uProdukty,
                    uWebserwis = uWebserwis,
                    uSMTP = uSMTP,
                    uSMS = uSMS,
                    ZamUpdateData = ZamUpdateData,
                    TimeStart = dtStart,
                    ConnStr = ConnStr,
                    WersjaNexo = WersjaNexo

                });
                errMsg = exp.errMsg;
                showReport = exp.showReport;
                przerwij = exp.przerwij;
            }
            else
            {

                //Petla dla przydziału zamówień do poszczególnych miejsc
                errMsg = string.Empty;
                showReport = new List<ReportViewModel>();
                przerwij = false;
                // Each place exports only the orders whose MarketPlace equals its Id, with
                // Produkty and Webserwis settings built for that place. Example: places 1 and 2
                // each get their own orders.
                foreach (var it in MyPlaces)
                {
                    var exp = export(
                    new ExportInput
                    {
                        ErpDB = Form1.GetERPDatabase(),
                        IsCheckFileBWS = IsCheckFileBWS,
                        EnableModule2sklep = EnableModule2sklep,
                        UnlockBSW = UnlockBSW,
                        UpdateOrderOnlyFlag = UpdateOrderOnlyFlag,
                        UpdateOrderOnlyPayment = UpdateOrderOnlyPayment,
                        UpdateOrderOnlyPackage = UpdateOrderOnlyPackage,
                        UpdateOrderShopStatus = UpdateOrderShopStatus,
                        ZamUpdate = zamUpdate,
                        worker = (System.ComponentModel.BackgroundWorker)sender,
                        evLog = evLog,
                        lOrders = lOrders.Where(k => k.MarketPlace == it.Id).ToList(),
                        License_User = License_User,
                        License_Pwd = License_Pwd,
                        IdUstawienia = IdUstawienia,
                        IdProgramu = IdProgramu,
                        checkFlag = checkFlag,
                        ConnStrEmo = ConnStrEmo,
                        EnableB2B = EnableB2B,
                        lPrzydzial = lPrzydzial,
                        OneOrder = OneOrder,
                        OneOrderID = OneOrderID,
                        showOrder = showOrder,
                        uAllegro = uAllegro,
                        uProdukty = new Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), "Produkty", IdUstawienia, it.Id),
                        uWebserwis = new Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), "Webserwis", IdUstawienia, it.Id),
                        uSMTP = uSMTP,
                        uSMS = uSMS,
                        ZamUpdateData = ZamUpdateData,
                        TimeStart = dtStart,
                        ConnStr = ConnStr,
                        WersjaNexo = WersjaNexo
                    });
                    // Reports from all places are accumulated, while each place's error text is
                    // appended directly to errMsg.
                    showReport.AddRange(exp.showReport);

                    //Nakładanie błedów
                    if (!string.IsNullOrEmpty(exp.errMsg))
                    {
                        errMsg += exp.errMsg;
                        evLog?.WriteEntry($"Eksport 2 sklep {it.Name} {exp.errMsg}", EventType.Error);
                    }

                    // A requested interruption stops the loop, so later places are not exported.
                    if (exp.przerwij)
                    {
                        przerwij = true;
                        break;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Splits on commas and compares each part exactly, with no trimming. Example: "1,2" with
        /// "2" is true, but "1, 2" with "2" is false because the part is " 2".
        /// </summary>
        private bool CheckMagazyn(string _jakieMag, string _magazyn)
        {
            var _tab = _jakieMag.Split(',');
            var znaleziony = false;
            foreach (var _m in _tab)
            {
                if (_m == _magazyn)
                {
                    znaleziony = true;
                    break;
                }
            }
            return znaleziony;
        }

        /// <summary>
        /// Reads reservation rows of type 776 whose sop_Aktywny bit 4 is clear and whose top-level
        /// lines total more than zero. For each row it sums the stock values returned by
        /// sklep_Spr_Stan_Produktu and raises stock by the shortfall. The ExecuteNonQuery call
        /// requires conn to be open already. Errors are logged, and the method returns true in
        /// every case.
        /// </summary>
        public static bool SprawdzRezerwacje(int magazyn, SqlConnection conn, bralaVik.Helpers.EventLogHelper evLog)
        {
            try
            {
                using (var db = new ralrotro(conn.ConnectionString))
                {
                    // The {0} parameter is the magazyn argument, so every row's st_MagId is that
                    // warehouse.
                    var rezerwacja = @"
                                  Select DISTINCT(sor_ProdId) As st_TowId, sor_Ilosc As st_StanRez, mag_Id As st_MagId, tow_kod As st_SYM
                                   From SO_Pozycja 
                                   Inner Join SO_HdNaglowek On sor_SoNagId = sop_ID 
                                   Inner Join Towary On sor_ProdId = tow_Id 
                                   Left Join mag ON mag.mag_Id={0} 
                                   Where sop_Typ = 776 and (sop_Aktywny & 4) = 0 
                                   And tow_id <> 0
                                   And (Select sum(sor_Ilosc) From SO_Pozycja Where sor_SoNagId = sop_ID and sor_SoPozId Is Null) > 0";
                    var tr = db.Database.SqlQuery<TowRezerwacja>(rezerwacja, magazyn).ToList();
                    foreach (var t in tr)
                    {
                        var cmd = new SqlCommand("sklep_Spr_Stan_Produktu", conn)
                        {
                            CommandType = CommandType.StoredProcedure
                        };
                        cmd.Parameters.Add("tow_id", System.Data.SqlDbType.Int).Value = t.st_TowId;
                        cmd.Parameters.Add("mag_id", System.Data.SqlDbType.Int).Value = t.st_MagId;
                        var tab = new System.Data.DataTable();
                        var dataAdapter = new SqlDataAdapter(cmd);
                        dataAdapter.Fill(tab);
                        decimal stan = 0;
                        foreach (System.Data.DataRow row in tab.Rows)
                        {
                            // A value that fails to parse adds 0 to the sum.
                            decimal.TryParse(row["wartosc"].ToString(), out decimal result);
                            stan += result;
                        }
                        // Example: 10 reserved against 6 in stock passes 4 to
                        // sklep_Wpr_Stan_Magazynowy. Stock equal to or above the reservation
                        // changes nothing.
                        if (t.st_StanRez > stan)
                        {
                            var ileDodacMag = t.st_StanRez - stan;

                            var cmd2 = new SqlCommand(@"sklep_Wpr_Stan_Magazynowy", conn)
                            {
                                CommandType = CommandType.StoredProcedure
                            };
                            cmd2.Parameters.Add("mag_Id", System.Data.SqlDbType.Int).Value = t.st_MagId;
                            cmd2.Parameters.Add("tow_Id", System.Data.SqlDbType.Int).Value = t.st_TowId;
                            cmd2.Parameters.Add("sms_ZmianaStanuTeoretyczny", System.Data.SqlDbType.Money).Value = ileDodacMag;

                            cmd2.ExecuteNonQuery();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Deletes order-processing markers for this shop that are at least 30 minutes old by local
        /// time. Example: at 12:00, markers dated 11:30 or earlier are removed. Any exception is
        /// ignored.
        /// </summary>
        public static void RemoveProcessing(int IdUstawienia, string ConnStrEmo)
        {
            DateTime dateRemove = DateTime.Now.AddMinutes(-30);
            try
            {
                using (var db = new ralrotro(ConnStrEmo))
                {
                    var lDoc_Proc = db.Documents_Processing.Where(p => p.proc_TypeId == (int)ProcessingType.Document_Order && p.proc_SklepId == IdUstawienia && p.proc_Date <= dateRemove).ToList();
                    // The bulk delete runs only when there is something to remove.
                    if (lDoc_Proc.Count > 0)
                    {
                        db.BulkDelete(lDoc_Proc);
                    }

                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
