/*
 * Edits one automatic rule in a dialog: its name, group, active flag, order, chosen event and
 * action, and the parameter values of that event and action. On load, bwLoad reads flag rows from
 * the ConnStr database, and the stored rule and its values from the ConnStrEmo database, into
 * fields. The completion handler then binds the event and action combos, and their change handlers
 * build the parameter panels with MakeFields and DDLSelected. Saving validates the inputs, copies
 * them into the same fields and runs bwSave. bwSave inserts or updates the rule, upserts each
 * generated control's value stamped with one SK, and then deletes the rule's values that carry any
 * other SK. The two workers report only through the Record fields, lFlags, lActionsValue and
 * errMsg.
 */
using lormeVan.Get.Ustawienia;
using emoToolKit;
using emoToolKit.AutomaticAction;
using static emoToolKit.AutomaticAction.Automat;
using emoToolKit.models.Akcesoria;
using emoToolKit.objekty;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using RodzajKontrolki = emoToolKit.formatki.DaneDystrybutorow.RodzajKontrolki;

namespace subiekt2sklep.Formatki.Automat
{
    using Automat = emoToolKit.AutomaticAction.Automat;

    /// <summary>
    /// The Record fields carry the rule between the UI thread and the workers, so bwLoad sets them
    /// before its completion handler runs, and butSave_Click sets them before bwSave starts.
    /// </summary>
    public class f_add_action : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// These header copies flow two ways. bwLoad fills them from the stored rule and the load
        /// completion pushes them into the controls. butSave_Click reads them back from the
        /// controls for bwSave.
        /// </summary>
        string RecordName, RecordGroup;
        bool RecordEnable;
        /// <summary>
        /// RecordEvent and RecordAction hold ids from Automat.Events and Automat.Actions, and 0
        /// stands for nothing chosen. RecordOrder is the rule's order number.
        /// </summary>
        int RecordOrder, RecordEvent, RecordAction;
        List<AutomaticAction> lActions;
        /// <summary>
        /// Stored parameter rows of the rule, keyed by PropType (1 event, 2 action) and Name, the
        /// generated control's name. The list stays empty for a new rule. It is read again each
        /// time a panel is rebuilt, and saving does not refresh it.
        /// </summary>
        List<AutomaticActionsValue> lActionsValue;
        /// <summary>
        /// Rows from the configured flag query. They are only read by the GetFlags case of
        /// GetSources.
        /// </summary>
        List<Record> lFlags;

        /// <summary>
        /// IdProgramu is read inside bwLoad, so it must be set before the form loads. It picks both
        /// the flag table and the configuration entry.
        /// </summary>
        int idProgramu;

        public int IdProgramu
        {
            get { return idProgramu; }
            set { idProgramu = value; }
        }
        /// <summary>
        /// IdUstawienia is written as Setting only when a rule is inserted. It also filters every
        /// database list in GetSources.
        /// </summary>
        int idUstawienia;

        public int IdUstawienia
        {
            get { return idUstawienia; }
            set { idUstawienia = value; }
        }
        /// <summary>
        /// Optional logger. Every use goes through ?., so leaving it null turns logging off.
        /// </summary>
        bralaVik.Helpers.EventLogHelper eventLog;

        public bralaVik.Helpers.EventLogHelper evLog
        {
            get { return eventLog; }
            set { eventLog = value; }
        }

        /// <summary>
        /// ConnStrEmo holds the rules, their values and the combo sources. ConnStr is used only for
        /// the flag query.
        /// </summary>
        readonly string ConnStrEmo;
        readonly string ConnStr;

        /// <summary>
        /// This stays 0 until bwSave inserts a new rule, and then holds the new Id, so a caller can
        /// read it after the dialog closes.
        /// </summary>
        public int RecordID;

        /// <summary>
        /// message from background task
        /// </summary>
        string errMsg;

        #region Designer

        /// <summary>
        /// A record of 0 opens the dialog for a new rule. The order starts at 1.
        /// </summary>
        public f_add_action(string connStrEmo, string connStr, int record = 0)
        {
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
            RecordID = record;
            // Name and group start as empty strings, not null, so a new rule shows blank boxes.
            RecordName = string.Empty;
            RecordGroup = string.Empty;
            RecordOrder = 1;
            lActions = new List<AutomaticAction>();
            lActionsValue = new List<AutomaticActionsValue>();
            lFlags = new List<Record>();
            // An empty errMsg is the signal, for both workers, that the last run succeeded.
            errMsg = string.Empty;
        }

        /// <summary>
        /// The waiting bar covers panelMain while bwLoad runs. The combos stay unbound until
        /// bwLoad_RunWorkerCompleted.
        /// </summary>
        private void f_add_action_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// The checks run in order: group, name, action, event. The first one that fails shows its
        /// message and returns, so bwSave never starts with missing input.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            // The inputs are copied to fields before validation. bwSave works from these copies
            // for the rule itself.
            RecordEvent = (int)(ddlEvent.SelectedValue ?? 0);
            // The cast expects the bound value to be an int id. The ?? 0 turns a missing selection
            // into 0, which the check below rejects.
            RecordAction = (int)(ddlAction.SelectedValue ?? 0);
            RecordEnable = chkEnable.Checked;
            RecordName = txtName.Text;
            RecordGroup = txtGroup.Text;
            // spinOrder.Value is a decimal, so the int cast drops any fraction; for example, 2.7
            // becomes 2.
            RecordOrder = (int)spinOrder.Value;

            // Only null or empty text is rejected, so a group made of spaces passes.
            if (string.IsNullOrEmpty(txtGroup.Text))
            {
                MessageBox.Show(this, "Uzupełnij grupę reguły automatycznej", "Błąd walidacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MessageBox.Show(this, "Uzupełnij nazwę reguły automatycznej", "Błąd walidacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A combo with nothing chosen reads as 0, so values below 1 mean no selection.
            if (RecordAction < 1)
            {
                MessageBox.Show(this, "Wybierz akcję operacji automatycznej", "Błąd walidacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (RecordEvent < 1)
            {
                MessageBox.Show(this, "Wybierz zdarzenie operacji automatycznej", "Błąd walidacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The waiting bar stays on until bwSave_RunWorkerCompleted stops it.
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwSave.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread and does not touch controls. Results go into fields, and an error
        /// goes into errMsg.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // The reset keeps a message from an earlier run from showing again.
            errMsg = string.Empty;

            // Both databases are read inside one try. If the flag query fails, the rule is not
            // read at all, and lFlags keeps the empty list from the constructor.
            try
            {
                using (ralrotro dc = new ralrotro(ConnStr))
                {
                    // The flag query is a format string from configuration. Its {0} is filled with
                    // a table name chosen by IdProgramu: 1 and 3 have their own tables, and any
                    // other value uses the tw_ table.
                    string tTable = "tw_IloscSkladow";
                    if (IdProgramu == 1)
                        tTable = "uty_IloscSkladow";
                    else if (IdProgramu == 3)
                        tTable = "forte_IloscSkladow";

                    // If the configured format has no {0}, the table name is simply not used. A
                    // null format makes string.Format throw, and the message lands in errMsg.
                    string sql = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "FlagaAll"), tTable);
                    // SqlQuery maps result columns onto Record properties by name. GetSources
                    // later reads Id and Name from them.
                    lFlags = dc.Database.SqlQuery<Record>(sql).ToList<Record>();
                }
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    // RecordID 0 means a new rule, so nothing is read and the defaults from the
                    // constructor stay.
                    if (RecordID > 0)
                    {
                        // Nullable columns fall back to 0 or false as they are copied into the
                        // fields.
                        var rule = dc.AutomaticActions.Where(a => a.Id == RecordID).FirstOrDefault();
                        RecordAction = rule.AutoAction ?? 0;
                        RecordEnable = rule.Enable ?? false;
                        RecordEvent = rule.AutoEvent ?? 0;
                        RecordGroup = rule.Group;
                        RecordName = rule.Name;
                        RecordOrder = rule.AutoOrder ?? 0;

                        // Both PropTypes are read here in one query. MakeFields and DDLSelected
                        // later filter them by type and name.
                        lActionsValue = dc.AutomaticActionsValues.Where(a => a.AutomaticAction == RecordID).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. The completion handler shows it on the UI thread.
                errMsg = $"Wystapił problem podczas pobierania danych z bazy danych.\r\nProblem: {ex.Message}";
            }
        }

        /// <summary>
        /// Setting SelectedValue on ddlEvent and ddlAction fires their change handlers, which build
        /// the parameter panels. This needs lActionsValue already loaded, which is why it happens
        /// here after bwLoad.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The spinner stops before any message box appears, so it does not run behind the box.
            radWaitingBar1.StopWaiting();
            // A failed load shows its error; for a stored rule it also closes the dialog, so the
            // defaults are not saved over the rule.
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(this, errMsg, "Wystąpił problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed load of a new rule does not close the dialog. The binding below runs
                // with the defaults, and any GetFlags combo is left with an empty list.
                if (RecordID > 0)
                {
                    Close();
                    return;
                }
            }
            // The event combo is bound and selected before the action combo, so panelEvent is
            // built before panelAction.
            ddlEvent.DataSource = Automat.Events;
            ddlEvent.DisplayMember = "Name";
            ddlEvent.ValueMember = "Id";
            ddlEvent.SelectedValue = RecordEvent;

            ddlAction.DataSource = Automat.Actions;
            ddlAction.DisplayMember = "Name";
            ddlAction.ValueMember = "Id";
            ddlAction.SelectedValue = RecordAction;

            // The text, check box and order controls are filled last, from the same fields.
            txtGroup.Text = RecordGroup;
            txtName.Text = RecordName;

            chkEnable.Checked = RecordEnable;
            spinOrder.Value = RecordOrder;
        }

        /// <summary>
        /// Inserts or updates one parameter value. The key is the rule id, the PropType (1 event, 2
        /// action) and the control name. The value is stored as text, and null becomes an empty
        /// string. ReplaceProp is copied from the Automat.Childrens entry whose ControlName equals
        /// the name.
        /// </summary>
        private void UpdateField(ralrotro dc, int type, int recordID, string name, object value, DateTime upd, string SK)
        {
            // The row is found by rule id, type and control name. If several rows match, only the
            // first is updated.
            var existing = dc.AutomaticActionsValues.Where(a => a.AutomaticAction == recordID && a.PropType == type && a.Name == name).FirstOrDefault();
            // The definition is found by ControlName alone, across both event and action
            // definitions, and the first match supplies ReplaceProp.
            var ctrl = Automat.Childrens.Where(a => a.ControlName == name).FirstOrDefault();
            if (existing == null)
            {
                // Example: UpdateField(dc, 2, 15, "cbX", 3m, now, SK) with no stored row inserts
                // PropType 2, Name "cbX", PropValue "3". A decimal of 2.50 would be stored as its
                // culture-formatted text, which decimal.TryParse in MakeFields reads back under
                // the same culture.
                dc.SingleInsert(new AutomaticActionsValue()
                {
                    SK = SK,
                    Modification = upd,
                    PropType = type,
                    Name = name,
                    PropValue = value != null ? value.ToString() : string.Empty,
                    AutomaticAction = RecordID,
                    ReplaceProp = ctrl.ReplaceProp ?? string.Empty
                });
            }
            else
            {
                // SK and Modification are refreshed so the cleanup at the end of bwSave keeps this
                // row.
                existing.SK = SK;
                existing.Modification = upd;
                existing.PropValue = value != null ? value.ToString() : string.Empty;
                existing.ReplaceProp = ctrl.ReplaceProp ?? string.Empty;
                dc.SingleUpdate(existing);
            }
        }

        /// <summary>
        /// Hands one control's reading from GetControl to the save loops: its Name, the raw value,
        /// and IsUpdate, which says whether the value should be written at all.
        /// </summary>
        public class DataToDB
        {
            string name;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            object propValue;

            public object PropValue
            {
                get { return propValue; }
                set { propValue = value; }
            }
            bool isUpdate;

            public bool IsUpdate
            {
                get { return isUpdate; }
                set { isUpdate = value; }
            }
        }

        /// <summary>
        /// Reads the name and value of one generated parameter control. IsUpdate stays false for
        /// controls it does not handle, such as the labels, so the save loops skip them.
        /// </summary>
        public DataToDB GetControl(object ctrl)
        {
            // These defaults mean "skip this control". The save loops write only when IsUpdate is
            // true and PropValue is not null.
            DataToDB r = new DataToDB() { IsUpdate = false, Name = string.Empty, PropValue = null };
            // RadDropDownListEmo derives from RadDropDownList, so every generated combo is handled
            // in this branch.
            if (ctrl is Telerik.WinControls.UI.RadDropDownList)
            {
                var x = (Telerik.WinControls.UI.RadDropDownList)ctrl;
                r.IsUpdate = true;
                r.Name = x.Name;
                // MakeFields binds generated combos with ValueMember "SKU", so a selected item
                // usually yields its SKU string; for example, an item with SKU "12" is returned as
                // "12".
                if (x.SelectedValue is string)
                {
                    // The item shown as "Brak" counts as no choice. The value is returned as null, so
                    // the field is not saved and its old row is removed by the SK cleanup.
                    r.PropValue = x.Text == "Brak" ? null : x.SelectedValue;
                }
                else
                {
                    // For bound State items the SKU is preferred. Id is used only when SKU is
                    // empty.
                    if ((x.SelectedItem?.DataBoundItem ?? x.SelectedItem) is State v)
                    {
                        if (!string.IsNullOrEmpty(v.SKU))
                        {
                            r.PropValue = v.SKU;
                        }
                        else
                        {
                            r.PropValue = v.Id;
                        }
                    }
                    else
                    {
                        // Any other value passes through unchanged. A null from an empty selection
                        // is then skipped by the save loops.
                        r.PropValue = x.SelectedValue;
                    }
                }
            }
            else if (ctrl is Telerik.WinControls.UI.RadTextBox)
            {
                // Radio fields are also RadTextBox controls and are read here. An empty text is
                // not null, so a cleared box is saved as an empty value rather than removed.
                var x = (Telerik.WinControls.UI.RadTextBox)ctrl;
                r.IsUpdate = true;
                r.Name = x.Name;
                r.PropValue = x.Text;
            }
            else if (ctrl is NumericUpDown)
            {
                // A NumericUpDown always holds a value, so numeric fields are written on every
                // save.
                var x = (NumericUpDown)ctrl;
                r.IsUpdate = true;
                r.Name = x.Name;
                // A NumericUpDown gives a decimal. UpdateField stores it with ToString, and
                // MakeFields reads it back with decimal.TryParse.
                r.PropValue = x.Value;
            }
            return r;
        }

        /// <summary>
        /// Runs on the worker thread with one context. The steps go in this order: write the rule
        /// header, upsert the event values with PropType 1, upsert the action values with PropType
        /// 2, then delete the rows whose SK differs.
        /// </summary>
        private void bwSave_DoWork(object sender, DoWorkEventArgs e)
        {
            errMsg = string.Empty;

            try
            {
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    AutomaticAction action;
                    // RecordID 0 means insert. The new Id is read back from the entity after
                    // SingleInsert, and from then on the rule is treated as existing, including on
                    // a second save from the same dialog.
                    if (RecordID == 0)
                    {
                        // Setting is written only here, from IdUstawienia. An update keeps the
                        // rule's existing Setting.
                        action = new AutomaticAction()
                        {
                            Enable = RecordEnable,
                            Group = RecordGroup,
                            AutoAction = RecordAction,
                            AutoEvent = RecordEvent,
                            AutoOrder = RecordOrder,
                            Name = RecordName,
                            Setting = IdUstawienia
                        };
                        dc.SingleInsert(action);
                        RecordID = action.Id;
                    }
                    else
                    {
                        action = dc.AutomaticActions.Where(a => a.Id == RecordID).FirstOrDefault();
                        // A rule deleted meanwhile is not recreated. Its values are still
                        // processed under the old id.
                        if (action != null)
                        {
                            action.AutoOrder = RecordOrder;
                            action.AutoEvent = RecordEvent;
                            action.AutoAction = RecordAction;
                            action.Name = RecordName;
                            action.Group = RecordGroup;
                            action.Enable = RecordEnable;
                            dc.SingleUpdate(action);
                        }
                    }

                    // One timestamp serves as Modification for every value row and as the input
                    // for the SK of this save.
                    var now = DateTime.Now;
                    // Every value written in this save is stamped with this SK. The delete further
                    // down removes all values of the rule that carry a different SK, so a field
                    // not written this time (null value, "Brak", or a field of an event or action
                    // no longer chosen) is dropped.
                    string SK = emoToolKit.objekty.AB.plik.HashString(now.ToString(@"yyyyMMddhhmmss"));
                    // The value loops run only when the rule has an id, because the values are
                    // keyed by it.
                    if (RecordID > 0)
                    {
                        // panelEvent has no children until an event is chosen. After MakeFields,
                        // its Controls[0] is the generated table.
                        if (panelEvent.Controls.Count > 0)
                        {
                            var tbl = panelEvent.Controls[0] as TableLayoutPanel;
                            if (tbl != null)
                            {
                                // Labels also pass through GetControl, and their IsUpdate stays
                                // false.
                                foreach (var o in tbl.Controls)
                                {
                                    var ctrl = GetControl(o);
                                    // Event fields are stored with PropType 1, which is the same
                                    // number MakeFields matches as (int)TypeConn.Event when it
                                    // reads them back.
                                    if (ctrl.IsUpdate && ctrl.PropValue != null)
                                        UpdateField(dc, 1, RecordID, ctrl.Name, ctrl.PropValue, now, SK);
                                }
                            }
                        }
                    }
                    // The same loop runs for the action panel with PropType 2.
                    if (RecordID > 0)
                    {
                        if (panelAction.Controls.Count > 0)
                        {
                            var tbl = panelAction.Controls[0] as TableLayoutPanel;
                            if (tbl != null)
                            {
                                foreach (var o in tbl.Controls)
                                {
                                    var ctrl = GetControl(o);
                                    if (ctrl.IsUpdate && ctrl.PropValue != null)
                                        UpdateField(dc, 2, RecordID, ctrl.Name, ctrl.PropValue, now, SK);
                                }
                            }
                        }
                    }
                    // This has to run after both upsert loops. Run earlier, it would delete the
                    // rows that are about to be updated, and the upserts would insert them again.
                    if (RecordID != 0)
                    {
                        // Example: rule 15 has rows "cbOld" and "txtNote" under an old SK. This
                        // save wrote only "txtNote", so that row now has the new SK, and only the
                        // "cbOld" row is selected here and deleted.
                        var oldRecords = dc.AutomaticActionsValues.Where(a => a.AutomaticAction == RecordID && a.SK != SK).ToList();
                        dc.BulkDelete(oldRecords);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message goes to errMsg for the completion dialog and is also written to the
                // event log.
                errMsg = "Wystapił problem podczas zapisywania danych do bazy danych.\r\nProblem: " + ex.Message;
                evLog?.WriteEntry($"Wystapił problem podczas zapisywania danych do bazy danych.\r\nProblem: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// Both success and failure ask whether to close. Answering No keeps the dialog open, so
        /// the user can save again.
        /// </summary>
        private void bwSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The success text, caption and question icon are the defaults. An error replaces only
            // the text and caption.
            string msg = "Dane zapisane prawidłowo. Czy zamknąć okno ?";
            string cap = "Potwierdź zamknięcie";
            MessageBoxIcon ico = MessageBoxIcon.Question;
            if (!string.IsNullOrEmpty(errMsg))
            {
                msg = $"Zapis nie powiódł się.\r\nMożna spróbować jeszcze raz.\r\nCzy chcesz zamknąć okno ?\r\nProblem: {errMsg}";
                cap = "Wystąpił problem";
            }
            // The spinner is stopped before the Yes/No box so it does not keep running behind it.
            radWaitingBar1.StopWaiting();
            var rs = MessageBox.Show(this, msg, cap, MessageBoxButtons.YesNo, ico);
            if (rs == DialogResult.Yes)
            {
                // Closing after a save leaves RecordID set, so the caller can read the rule's id.
                Close();
            }
        }

        /// <summary>
        /// Builds the item list for a generated combo. The method name comes from the field
        /// definition. Most cases append to a first item "Brak" with SKU "0", but the cases that
        /// assign r replace the list, and then that item is absent. On an error the call is logged
        /// and the list built so far is returned.
        /// </summary>
        private List<State> GetSources(string method)
        {
            // The first item has SKU "0" and text "Brak". GetControl recognises it by its text and
            // turns it into null.
            List<State> r = new List<State>() { new State() { SKU = "0", Name = "Brak" } };
            try
            {
                // A new context is opened for each call, and MakeFields calls this once for each
                // combo field.
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    // A method name with no case returns only the "Brak" item.
                    switch (method)
                    {
                        case "GetSources":
                            // SKU equals the displayed name here, so the saved value is the source
                            // name itself.
                            r.AddRange(dc.sources.Where(a => a.source_Sklep == IdUstawienia).Select(a => new State() { SKU = a.source_Name, Name = a.source_Name }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetReasonChange":
                            // Only statuses with st_SklepId above 0 are listed, and the SKU is
                            // that id as text; for example, st_SklepId 7 is stored as "7".
                            r.AddRange(dc.statusy.Where(a => a.st_Sklep == IdUstawienia && a.st_SklepId > 0).Select(a => new State() { SKU = (a.st_SklepId ?? 0).ToString(), Name = a.st_Nazwa }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetPayments":
                            r.AddRange(dc.Payments.Where(a => a.payment_Setting == IdUstawienia).Select(a => new State() { SKU = a.payment_Name, Name = a.payment_Name }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetDelivery":
                            r.AddRange(dc.Deliveries.Where(a => a.delivery_Setting == IdUstawienia).Select(a => new State() { SKU = a.delivery_Name, Name = a.delivery_Name }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetReplaceProducts":
                            // Here the stored SKU is addf_ShopId, while the list shows addf_Name,
                            // so the saved value differs from the visible text.
                            r.AddRange(dc.additional_fields.Where(a => a.addf_Sklep == IdUstawienia).Select(a => new State() { SKU = a.addf_ShopId, Name = a.addf_Name }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetRecognizeProducts":
                            r = Automat.GetRecognizeProducts;
                            break;

                        case "GetProcessAs":
                            // The GetProcessAs items are appended after "Brak", unlike the cases
                            // that assign r.
                            r.AddRange(Automat.GetProcessAs);
                            break;

                        case "GetCOD":
                            r = Automat.GetCOD;
                            break;

                        case "GetMarketPlaces":
                            // The stored value is the marketplace Id as text.
                            r.AddRange(dc.MarketPlaces.Where(a => a.Settings == IdUstawienia).Select(a => new State() { SKU = a.Id.ToString(), Name = a.Name }).OrderBy(a => a.Name).ToList());
                            break;

                        case "GetWhatFields":
                            r = Automat.GetWhatFields;
                            break;

                        case "GetWarehouses":
                            r = Automat.GetWhatFields;
                            break;

                        case "GetFlags":
                            // Flags come from lFlags, which bwLoad read from the ConnStr database,
                            // not from ConnStrEmo.
                            r = lFlags.Select(a => new State() { SKU = a.Id.ToString(), Name = a.Name }).ToList().OrderBy(a => a.Name).ToList();
                            break;

                        case "GetMarketPlaces1":
                            // Two fixed choices, SKU and EAN, are followed by the marketplaces of
                            // this setting. The marketplace SKU is its Id as text.
                            r.Add(new State() { SKU = nameof(RecognizeType.BY_SKU), Name = "SKU (Symbol magazynowy)" });
                            // nameof gives the enum member names, so the stored values are the
                            // text "BY_SKU" and "BY_EAN".
                            r.Add(new State() { SKU = nameof(RecognizeType.BY_EAN), Name = "EAN" });
                            r.AddRange(dc.MarketPlaces.Where(a => a.Settings == IdUstawienia).Select(a => new State() { SKU = a.Id.ToString(), Name = a.Name }).OrderBy(a => a.Name).ToList());
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the list built so far is returned. A failed query
                // therefore usually leaves only the "Brak" item.
                evLog?.WriteEntry($"Wywołanie funkcji {method}, jako zdarzenie.\r\nProblem: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
            }
            return r;
        }

        /// <summary>
        /// Rebuilds the parameter panel for one event or action. The fields come from
        /// Automat.Connections joined with Automat.Childrens, filtered by connection type and
        /// parent id. The panel holds one TableLayoutPanel with a label column and an editor
        /// column. The save code reads only Controls[0] of the panel, so that table must stay its
        /// first child.
        /// </summary>
        private void MakeFields(int eventId, TypeConn typeConn, Telerik.WinControls.UI.RadPanel panel)
        {
            // The LINQ join keeps the order of Automat.Connections, which sets the row order.
            // ChildrenControls comes from the connection rather than from the child, so one field
            // can carry different show/hide rules under different parents.
            var records = (from c in Automat.Connections.Where(a => a.TypeConnection == typeConn && a.Parent == eventId)
                           join s in Automat.Childrens on c.Children equals s.Id
                           select new { fields = s, conn = c }).ToList().Select(a => new emoToolKit.AutomaticAction.Control()
                           {
                               Field = a.fields.Field,
                               Controls = a.fields.Controls,
                               Method = a.fields.Method,
                               Name = a.fields.Name,
                               ControlName = a.fields.ControlName,
                               Id = a.fields.Id,
                               PropValue = a.fields.PropValue,
                               From = a.fields.From,
                               To = a.fields.To,
                               DecimalPlaces = a.fields.DecimalPlaces,
                               Increment = a.fields.Increment,
                               ReplaceProp = a.fields.ReplaceProp,
                               Related = a.fields.Related,
                               ToolTip = a.fields.ToolTip,
                               Type = a.fields.Type,
                               ChildrenControls = a.conn.ChildrenControls
                           }).ToList();


            // The old table is cleared even when no definitions match, so choosing an event or
            // action without fields leaves an empty table.
            panel.Controls.Clear();
            var tl = new TableLayoutPanel();
            tl.Dock = DockStyle.Fill;
            tl.ColumnCount = 2;
            // One row and one row style are added for each definition. Each label sits in column 0
            // and its editor in column 1.
            tl.RowCount = records.Count;
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // r is the row index and is advanced once per definition.
            int r = 0;
            foreach (var dr in records)
            {
                // The saved value is matched by PropType and control name. Loaded values come from
                // lActionsValue, which bwLoad fills before the combos are bound.
                var v = lActionsValue.Where(a => a.PropType == (int)typeConn && a.Name == dr.ControlName).FirstOrDefault();
                // Radio fields are shown as a multiline text box 50 high. All other rows are 25
                // high.
                if (dr.Controls == RodzajKontrolki.Radio)
                    tl.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
                else
                    tl.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
                var lb = new Telerik.WinControls.UI.RadLabel();
                // The "lb" prefix is what Cb_SelectedValueChanged strips off to pair a label with
                // its field.
                lb.Name = $"lb{dr.ControlName}";
                lb.Text = dr.Name;
                lb.ThemeName = panel.ThemeName;
                lb.Dock = DockStyle.Right;
                // Each row adds its label before its editor, and the save loops and the visibility
                // handler see the controls in that order.
                tl.Controls.Add(lb, 0, r);

                if (dr.Controls == RodzajKontrolki.ListaRozwijana)
                {
                    var cb = new RadDropDownListEmo();
                    cb.ThemeName = panel.ThemeName;
                    cb.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
                    cb.Name = dr.ControlName;
                    cb.ReadOnly = false;

                    // The handler is attached before the data source and value are set. Setting
                    // them can therefore already fire it while the combo has no parent yet.
                    cb.SelectedValueChanged += Cb_SelectedValueChanged;
                    cb.EmoChildren = dr.ChildrenControls ?? new List<ReadonlyControl>();
                    
                    // The field definition's Method chooses the case in GetSources.
                    var source = GetSources(dr.Method.ToString());
                    cb.DataSource = source;
                    // With ValueMember "SKU", a stored value is matched against the items' SKU
                    // strings.
                    cb.ValueMember = "SKU";
                    cb.DisplayMember = "Name";
                    if (v != null)
                        cb.SelectedValue = v.PropValue;
                    cb.Dock = DockStyle.Fill;
                    tl.Controls.Add(cb, 1, r);
                }
                else if (dr.Controls == RodzajKontrolki.Tekst)
                {
                    var tb = new Telerik.WinControls.UI.RadTextBox();
                    tb.ThemeName = panel.ThemeName;
                    tb.Name = dr.ControlName;
                    tb.Dock = DockStyle.Fill;
                    if (v != null)
                        tb.Text = v.PropValue;
                    tl.Controls.Add(tb, 1, r);
                }
                else if (dr.Controls == RodzajKontrolki.Liczba)
                {
                    var tb = new NumericUpDown();
                    tb.Name = dr.ControlName;
                    tb.Dock = DockStyle.Fill;
                    // Increment and DecimalPlaces come straight from the definition. For example,
                    // DecimalPlaces 2 with Increment 0.01 allows values such as 1.25.
                    tb.Increment = dr.Increment;
                    tb.DecimalPlaces = dr.DecimalPlaces;
                    // Without From or To in the definition, the range is 0 to 100. A saved value
                    // that does not parse is shown as 0.
                    tb.Maximum = dr.To ?? 100;
                    tb.Minimum = dr.From ?? 0;
                    if (v != null)
                    {
                        if (decimal.TryParse(v.PropValue, out decimal res))
                        {
                            tb.Value = res;
                        }
                        else
                        {
                            tb.Value = 0;
                        }
                    }
                    tl.Controls.Add(tb, 1, r);
                }
                else if (dr.Controls == RodzajKontrolki.Radio)
                {
                    var tb = new Telerik.WinControls.UI.RadTextBox();
                    tb.ThemeName = panel.ThemeName;
                    tb.Multiline = true;
                    tb.Height = 50;
                    tb.Name = dr.ControlName;
                    tb.Dock = DockStyle.Fill;
                    if (v != null)
                        tb.Text = v.PropValue;
                    tl.Controls.Add(tb, 1, r);
                }
                // r moves to the next row once the editor for this field has been added.
                r++;
            }
            // The table is added as the panel's only child, which makes it Controls[0] for bwSave
            // and DDLSelected.
            panel.Controls.Add(tl);
        }

        /// <summary>
        /// Shows or hides sibling fields from the EmoChildren rule whose ControlValue equals the
        /// selected value. A label belongs to its field by the name "lb" + ControlName, so "lb" is
        /// stripped from the label name before the lookup.
        /// </summary>
        private void Cb_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                var cb = sender as RadDropDownListEmo;
                if (cb != null)
                {
                    // A null selection changes nothing, and the fields keep their current
                    // visibility.
                    if (cb.SelectedValue != null)
                    {
                        var p = cb.SelectedValue.ToString();
                        // The selected value's text is compared with each rule's ControlValue, and
                        // the first match wins; for example, "Brak" gives "0" and so picks the
                        // rule whose ControlValue is "0". With no match, visibility is left as it
                        // is.
                        var _c = cb.EmoChildren.Where(a => a.ControlValue == p).FirstOrDefault();
                        if (_c != null)
                        {
                            // The parent is the generated table, so the loop sees every label and
                            // editor, the combo itself included.
                            var cont = cb.Parent.Controls;
                            foreach (System.Windows.Forms.Control ctrl in cont)
                            {
                                string _name = ctrl.Name;
                                if (ctrl is Telerik.WinControls.UI.RadLabel)
                                    _name = _name.Replace("lb", string.Empty);
                                var c = _c.Childrens.Where(a => a.ChildrenName == _name).FirstOrDefault();
                                if (c != null)
                                {
                                    // Each editor type is also checked against the exact
                                    // ChildrenName, and continue skips the remaining type checks
                                    // once one has matched.
                                    var _textBox = ctrl as Telerik.WinControls.UI.RadTextBox;
                                    if (_textBox != null && ctrl.Name == c.ChildrenName)
                                    {
                                        _textBox.Visible = c.Visible;
                                        continue;
                                    }
                                    var _numeric = ctrl as NumericUpDown;
                                    if (_numeric != null && ctrl.Name == c.ChildrenName)
                                    {
                                        _numeric.Visible = c.Visible;
                                        continue;
                                    }
                                    var _dropDown = ctrl as RadDropDownListEmo;
                                    if (_dropDown != null && ctrl.Name == c.ChildrenName)
                                    {
                                        _dropDown.Visible = c.Visible;
                                        continue;
                                    }
                                    var _label = ctrl as Telerik.WinControls.UI.RadLabel;
                                    // A label matches only by its full "lb" name. When the rule
                                    // has a Title, it also replaces the label text.
                                    if (_label != null && ctrl.Name == $"lb{c.ChildrenName}")
                                    {
                                        // A Title set by one rule stays on the label when a later
                                        // rule has no Title, because the text is never reset.
                                        _label.Visible = c.Visible;
                                        if (!string.IsNullOrEmpty(c.Title))
                                        {
                                            _label.Text = c.Title;
                                        }
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a bad rule never interrupts the choice in the combo.
                evLog?.WriteEntry("Wystąpił błąd podczas wybierania wartości w elemencie UI o nazwie: " + ((Telerik.WinControls.UI.RadDropDownList)sender).Name + ".\r\nProblem: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// Puts the loaded values into every drop-down again once the table is complete, so the
        /// assignments can reach Cb_SelectedValueChanged with the siblings present. It reads
        /// Controls[0], so MakeFields must have run on the panel first.
        /// </summary>
        private void DDLSelected(int eventId, TypeConn typeConn, Telerik.WinControls.UI.RadPanel panel)
        {
            var tbl = panel.Controls[0] as TableLayoutPanel;
            if (tbl != null)
            {
                foreach(var c in tbl.Controls)
                {
                    if (c is Telerik.WinControls.UI.RadDropDownList)
                    {
                        var cb = (Telerik.WinControls.UI.RadDropDownList)c;
                        // Values are matched by PropType and combo name, and they come from the
                        // rows loaded at start. Rebuilding a panel therefore shows the loaded
                        // values, not edits made since then.
                        var v = lActionsValue.Where(a => a.PropType == (int)typeConn && a.Name == cb.Name).FirstOrDefault();
                        if (v != null)
                            cb.SelectedValue = v.PropValue;
                    }
                }
            }
        }

        /// <summary>
        /// SelectedValue can be a plain int or a State, depending on the binding. Id 0 or any other
        /// type builds nothing, and the panel keeps its previous fields.
        /// </summary>
        private void ddlEvent_SelectedValueChanged(object sender, EventArgs e)
        {
            // ddlEvent is bound to Automat.Events with ValueMember "Id" by the load completion
            // handler.
            var v = (Telerik.WinControls.UI.RadDropDownList)sender;
            int eventId = 0;
            if (v.SelectedValue is int)
            {
                eventId = (int)v.SelectedValue;
            }
            else if (v.SelectedValue is State)
            {
                eventId = ((State)v.SelectedValue).Id;
            }

            // Every change rebuilds the panel. Unsaved edits in it are lost and replaced by the
            // values loaded at start.
            if (eventId > 0)
            {
                MakeFields(eventId, TypeConn.Event, panelEvent);
                // The saved values are applied again after the whole table is built. In MakeFields
                // each combo gets its value before its siblings are in the table, so
                // Cb_SelectedValueChanged cannot yet show or hide them. Here every control has a
                // parent and siblings.
                DDLSelected(eventId, TypeConn.Event, panelEvent);
            }
        }

        /// <summary>
        /// Follows the same path as the event handler, but uses TypeConn.Action, panelAction and
        /// PropType 2.
        /// </summary>
        private void ddlAction_SelectedValueChanged(object sender, EventArgs e)
        {
            var v = (Telerik.WinControls.UI.RadDropDownList)sender;
            int actionId = 0;
            if (v.SelectedValue is int)
            {
                actionId = (int)v.SelectedValue;
            }
            else if (v.SelectedValue is State)
            {
                actionId = ((State)v.SelectedValue).Id;
            }
            if (actionId > 0)
            {
                MakeFields(actionId, TypeConn.Action, panelAction);
                DDLSelected(actionId, TypeConn.Action, panelAction);
            }
        }

        /// <summary>
        /// A drop-down that carries the show/hide rules for its sibling fields. The list is never
        /// null after construction, and MakeFields replaces a null from the definition with an
        /// empty list.
        /// </summary>
        public class RadDropDownListEmo : Telerik.WinControls.UI.RadDropDownList
        {
            /// <summary>
            /// Each ReadonlyControl pairs a ControlValue with the sibling fields to show or hide
            /// and an optional label Title.
            /// </summary>
            List<ReadonlyControl> emoChildren;

            [Category("Emo Properties"),
             Description("Custom collection of children.")]
            public List<ReadonlyControl> EmoChildren
            {
                get { return emoChildren; }
                set { emoChildren = value; }
            }

            /// <summary>
            /// The constructor sets an empty list, so Cb_SelectedValueChanged can query EmoChildren
            /// without a null check.
            /// </summary>
            public RadDropDownListEmo() { emoChildren = new List<ReadonlyControl>(); }
        }

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadPanel panelMain;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadLabel lbEvent;
        private Telerik.WinControls.UI.RadLabel lbAction;
        private Telerik.WinControls.UI.RadDropDownList ddlEvent;
        private Telerik.WinControls.UI.RadDropDownList ddlAction;
        private Telerik.WinControls.UI.RadLabel lbName;
        private Telerik.WinControls.UI.RadTextBox txtName;
        private Telerik.WinControls.UI.RadLabel lbGroup;
        private Telerik.WinControls.UI.RadTextBox txtGroup;
        private Telerik.WinControls.UI.RadCheckBox chkEnable;
        private Telerik.WinControls.UI.RadSpinEditor spinOrder;
        private Telerik.WinControls.UI.RadButton butSave;
        private Telerik.WinControls.UI.RadLabel lbOrder;
        /// <summary>
        /// The waiting bar is added to the form beside panelMain rather than inside it. Load and
        /// save point it at panelMain through AssociatedControl.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        /// <summary>
        /// Both workers get their DoWork and RunWorkerCompleted handlers in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.ComponentModel.BackgroundWorker bwSave;
        private Telerik.WinControls.UI.RadPanel panelEvent;
        private Telerik.WinControls.UI.RadPanel panelAction;

        /// <summary>
        /// components is disposed only when it is not null, and then the base form disposes its own
        /// controls.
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
        /// Builds the fixed layout: tlpMain has eight rows, holding name, group, the active flag,
        /// order, the event and action labels, the two combos, the two parameter panels and the
        /// save button. Six 25-pixel rows and one 35-pixel row take 185 of the 587 pixels, so the
        /// percent row holding panelEvent and panelAction gets the remaining 402. The handlers for
        /// Load, the save click, both combo changes and both workers are wired here too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f_add_action));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.panelMain = new Telerik.WinControls.UI.RadPanel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbName = new Telerik.WinControls.UI.RadLabel();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.lbGroup = new Telerik.WinControls.UI.RadLabel();
            this.txtGroup = new Telerik.WinControls.UI.RadTextBox();
            this.chkEnable = new Telerik.WinControls.UI.RadCheckBox();
            this.ddlEvent = new Telerik.WinControls.UI.RadDropDownList();
            this.lbEvent = new Telerik.WinControls.UI.RadLabel();
            this.ddlAction = new Telerik.WinControls.UI.RadDropDownList();
            this.lbAction = new Telerik.WinControls.UI.RadLabel();
            this.spinOrder = new Telerik.WinControls.UI.RadSpinEditor();
            this.butSave = new Telerik.WinControls.UI.RadButton();
            this.lbOrder = new Telerik.WinControls.UI.RadLabel();
            this.panelEvent = new Telerik.WinControls.UI.RadPanel();
            this.panelAction = new Telerik.WinControls.UI.RadPanel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bwSave = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tlpMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(924, 587);
            this.panelMain.TabIndex = 0;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.lbName, 0, 0);
            this.tlpMain.Controls.Add(this.txtName, 1, 0);
            this.tlpMain.Controls.Add(this.lbGroup, 0, 1);
            this.tlpMain.Controls.Add(this.txtGroup, 1, 1);
            this.tlpMain.Controls.Add(this.chkEnable, 1, 2);
            this.tlpMain.Controls.Add(this.ddlEvent, 0, 5);
            this.tlpMain.Controls.Add(this.lbEvent, 0, 4);
            this.tlpMain.Controls.Add(this.ddlAction, 1, 5);
            this.tlpMain.Controls.Add(this.lbAction, 1, 4);
            this.tlpMain.Controls.Add(this.spinOrder, 1, 3);
            this.tlpMain.Controls.Add(this.butSave, 1, 7);
            this.tlpMain.Controls.Add(this.lbOrder, 0, 3);
            this.tlpMain.Controls.Add(this.panelEvent, 0, 6);
            this.tlpMain.Controls.Add(this.panelAction, 1, 6);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 8;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpMain.Size = new System.Drawing.Size(924, 587);
            this.tlpMain.TabIndex = 0;
            // 
            // lbName
            // 
            this.lbName.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbName.Location = new System.Drawing.Point(420, 3);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(39, 19);
            this.lbName.TabIndex = 4;
            this.lbName.Text = "Nazwa";
            this.lbName.ThemeName = "Windows11";
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Location = new System.Drawing.Point(465, 3);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(456, 19);
            this.txtName.TabIndex = 1;
            this.txtName.ThemeName = "Windows11";
            // 
            // lbGroup
            // 
            this.lbGroup.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbGroup.Location = new System.Drawing.Point(422, 28);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new System.Drawing.Size(37, 19);
            this.lbGroup.TabIndex = 6;
            this.lbGroup.Text = "Grupa";
            this.lbGroup.ThemeName = "Windows11";
            // 
            // txtGroup
            // 
            this.txtGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup.Location = new System.Drawing.Point(465, 28);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(456, 19);
            this.txtGroup.TabIndex = 2;
            this.txtGroup.ThemeName = "Windows11";
            // 
            // chkEnable
            // 
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnable.Location = new System.Drawing.Point(465, 53);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(456, 19);
            this.chkEnable.TabIndex = 3;
            this.chkEnable.Text = "Aktywna";
            this.chkEnable.ThemeName = "Windows11";
            // 
            // ddlEvent
            // 
            this.ddlEvent.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ddlEvent.Location = new System.Drawing.Point(3, 128);
            this.ddlEvent.Name = "ddlEvent";
            this.ddlEvent.Size = new System.Drawing.Size(456, 19);
            this.ddlEvent.TabIndex = 6;
            this.ddlEvent.Text = "ddlEvent";
            this.ddlEvent.ThemeName = "Windows11";
            this.ddlEvent.SelectedValueChanged += new System.EventHandler(this.ddlEvent_SelectedValueChanged);
            // 
            // lbEvent
            // 
            this.lbEvent.Location = new System.Drawing.Point(3, 103);
            this.lbEvent.Name = "lbEvent";
            this.lbEvent.Size = new System.Drawing.Size(55, 18);
            this.lbEvent.TabIndex = 0;
            this.lbEvent.Text = "Zdarzenie";
            this.lbEvent.ThemeName = "Windows11";
            // 
            // ddlAction
            // 
            this.ddlAction.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlAction.AutoScroll = true;
            this.ddlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ddlAction.Location = new System.Drawing.Point(465, 128);
            this.ddlAction.Name = "ddlAction";
            this.ddlAction.Size = new System.Drawing.Size(456, 19);
            this.ddlAction.TabIndex = 7;
            this.ddlAction.Text = "ddlAction";
            this.ddlAction.ThemeName = "Windows11";
            this.ddlAction.SelectedValueChanged += new System.EventHandler(this.ddlAction_SelectedValueChanged);
            // 
            // lbAction
            // 
            this.lbAction.Location = new System.Drawing.Point(465, 103);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(47, 18);
            this.lbAction.TabIndex = 1;
            this.lbAction.Text = "Akcja";
            this.lbAction.ThemeName = "Windows11";
            // 
            // spinOrder
            // 
            this.spinOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinOrder.Location = new System.Drawing.Point(465, 78);
            this.spinOrder.Name = "spinOrder";
            this.spinOrder.Size = new System.Drawing.Size(456, 19);
            this.spinOrder.TabIndex = 5;
            this.spinOrder.ThemeName = "Windows11";
            // 
            // butSave
            // 
            this.butSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butSave.Location = new System.Drawing.Point(465, 555);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(456, 29);
            this.butSave.TabIndex = 8;
            this.butSave.Text = "Zapisz";
            this.butSave.ThemeName = "Windows11";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // lbOrder
            // 
            this.lbOrder.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbOrder.Location = new System.Drawing.Point(405, 78);
            this.lbOrder.Name = "lbOrder";
            this.lbOrder.Size = new System.Drawing.Size(54, 19);
            this.lbOrder.TabIndex = 9;
            this.lbOrder.Text = "Kolejność";
            // 
            // panelEvent
            // 
            this.panelEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEvent.Location = new System.Drawing.Point(3, 153);
            this.panelEvent.Name = "panelEvent";
            this.panelEvent.Size = new System.Drawing.Size(456, 396);
            this.panelEvent.TabIndex = 10;
            // 
            // panelAction
            // 
            this.panelAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAction.Location = new System.Drawing.Point(465, 153);
            this.panelAction.Name = "panelAction";
            this.panelAction.Size = new System.Drawing.Size(456, 396);
            this.panelAction.TabIndex = 11;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(418, 249);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 100;
            ((Telerik.WinControls.UI.WaitingBarContentElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0))).WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwSave
            // 
            this.bwSave.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSave_DoWork);
            this.bwSave.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSave_RunWorkerCompleted);
            // 
            // f_add_action
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 587);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "f_add_action";
            this.Text = "Reguła automatyczna";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.f_add_action_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion                
    }
}
