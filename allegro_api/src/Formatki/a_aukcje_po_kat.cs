/*
 * Shows one category's products from Auctions in a grid with a column per active additional field,
 * and stores the field values in allegro_produkty_pola_wartosci. bWload runs Zaladuj, which loads
 * field definitions and stored values through GetPolaDodatkowe and fills each row's FID properties
 * by reflection; its completion handler adds the columns and binds the rows. A cell edit saves one
 * value, or through bWUpdate copies it to every visible row. The context menu starts
 * bwProduktyzacja, which fetches parameters per product and then reloads through bWload. dataView
 * and updAll are set on the UI thread before a worker starts, and the worker reads them.
 */
using allegro_api.Models;
using lormeVan.Get.Produkty;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using allegro_api.Formatki.Allegro;
using System.Diagnostics;
using emoToolKit.objekty.Allegro;
using Telerik.WinControls.UI;
using allegro_api.obiekty.Allegro;
using allegro_api.obiekty.Interfejs;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using System.Globalization;
using Telerik.WinControls.Data;
using Z.EntityFramework.Extensions;
using emoToolKit.objekty;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_po_kat : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Set to true by bwProduktyzacja_DoWork when at least one product got a new category; the
        /// completion handler reads it, resets it and shows one message for the whole run.
        /// </summary>
        bool ReplaceCategory;
        /// <summary>
        /// Snapshot of the grid's filtered view, taken on the UI thread just before bWUpdate or
        /// bwProduktyzacja starts. When it is null the workers go over the whole of lAuctions;
        /// otherwise they touch only the rows that passed the filter.
        /// bwProduktyzacja_ProgressChanged also takes its row count from it.
        /// </summary>
        GridDataView dataView;
        /// <summary>
        /// Carries the details of one cell edit from dGProdukty_RowsChanged to the bWUpdate worker
        /// through the updAll field. UpdatAllRecord reads value, fid and checkFID from it.
        /// </summary>
        public class UpdateAll
        {
            public string value { get; set; } = string.Empty;
            /// <summary>
            /// The additional field whose FIDOrder matched the edited column; its FIDOrder names
            /// the row property to set and its Nazwa becomes apw_Pole.
            /// </summary>
            public AdditionalColumn checkFID { get; set; }
            public string fid { get; set; } = string.Empty;

            public int allegroDB { get; set; }
            public int subiekt { get; set; }
            public int wirtualny { get; set; }
        }
        /// <summary>
        /// Replaced with a new instance for each bulk edit before bWUpdate starts, so the worker
        /// sees the values of the edit that started it.
        /// </summary>
        UpdateAll updAll = new UpdateAll();
        /// <summary>
        /// True when the "all fields" menu item started bwProduktyzacja: each product's stored
        /// values are deleted and every field is refilled. False fills only fields whose cell is
        /// empty.
        /// </summary>
        private bool updateAllFields = false;
        public EventLogHelper evLog;
        /// <summary>
        /// Rows bound to dGProdukty, rebuilt by Zaladuj on every load from Auctions filtered to
        /// KategoriaDoZaczytania.
        /// </summary>
        List<AuctionViewModel> lAuctions = new List<AuctionViewModel>();
        /// <summary>
        /// Active fields of the category in the order they came back, numbered through FIDOrder as
        /// "FID1", "FID2" and so on; that name is both the grid column name and the
        /// AuctionViewModel property that holds the value.
        /// </summary>
        List<AdditionalColumn> lAdditionalColumns = new List<AdditionalColumn>();
        /// <summary>
        /// Allowed choices of this shop's active fields that belong to the category: display name
        /// (pdw_Nazwa), stored code (pdw_ParamValues), owning field name (pdw_Pole) and field id
        /// (pwd_PoleId).
        /// </summary>
        List<allegro_pola_dodatkowe_wartosci_ViewModel> lPolaWartosci = new List<allegro_pola_dodatkowe_wartosci_ViewModel>();
        /// <summary>
        /// Stored field values projected with the owning product's ap_Subiekt and ap_Wirtualny, so
        /// the value helpers can look them up by ERP product id.
        /// </summary>
        List<allegro_produkty_pola_wartosci_ViewModel> lProduktyWartosci = new List<allegro_produkty_pola_wartosci_ViewModel>();
        /// <summary>
        /// The entities that lProduktyWartosci is projected from; Zaladuj edits matching ones in
        /// place for the EAN fallback and passes them to BulkUpdate.
        /// </summary>
        List<allegro_produkty_pola_wartosci> lOrginalProduktyWartosci = new List<allegro_produkty_pola_wartosci>();
        /// <summary>
        /// Whole allegro_categories table, used to build the category path string shown for each
        /// row.
        /// </summary>
        List<allegro_category> xKategorie = new List<allegro_category>();

        /// <summary>
        /// Products handed in by the caller, possibly of several categories; only those whose
        /// Kategoria equals KategoriaDoZaczytania reach the grid.
        /// </summary>
        public List<AllegroViewModel> Auctions { get; set; } = new List<AllegroViewModel>();

        long numerDoSprawdzenia;
        bool checkWszystkieAukcje;
        bool zaznaczProdukty;
        /// <summary>
        /// ConnStrEmo opens every AllegroContext and PolaDodatkowe here; ConnStr is passed only to
        /// szablon.GetParameters; AppName goes to the category factory, szablon and the
        /// field-settings dialog.
        /// </summary>
        private readonly string ConnStr, ConnStrEmo, EmoBaza, ErpBaza, AppName;

        string plikRaportow = string.Empty;

        /// <summary>
        /// The Polish culture is set on the creating thread before the controls are built, so
        /// percentages formatted on the UI thread use a decimal comma.
        /// </summary>
        public a_aukcje_po_kat(string connStr, string connStrEmo, string EmoBaza, string ErpBaza, string AppName, List<AllegroViewModel> auctions)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl-PL");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            WybranaAukcja = 0;
            InitializeComponent();

            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this.EmoBaza = EmoBaza;
            this.ErpBaza = ErpBaza;
            this.AppName = AppName;

            // A null or empty list keeps the default empty list, so the LINQ queries over Auctions
            // never meet null.
            if (auctions != null && auctions.Count > 0)
            {
                Auctions = auctions;
            }

            // Lets multi-choice combo fields be edited with a checked drop-down list; see
            // dGProdukty_EditorRequired.
            dGProdukty.EditorRequired += new Telerik.WinControls.UI.EditorRequiredEventHandler(dGProdukty_EditorRequired);
        }
        public int IdProgramu { get; set; }
        public lormeVan.Get.Produkty.Properties Wlasciwosci { get; set; }
        public bool Filtered { get; set; }
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Settings object read for Program, User, DefaultStan, OnConnecting, the permission and
        /// download flags; it has to be assigned before the form loads, because GetPolaDodatkowe
        /// and both workers dereference it.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }

        public long WybranaAukcja { get; set; }
        public string ApplicationStartupPath { get; set; }
        public string FirmaId { get; set; }
        public string MagazynId { get; set; }
        public bool CzyKatAsortymentowa { get; set; }
        /// <summary>
        /// Category id to show; it has to be set before the form loads, otherwise an error box
        /// appears and nothing is loaded.
        /// </summary>
        public string KategoriaDoZaczytania { get; set; }

        /// <summary>
        /// Also called from the F5 handler to reload. The waiting bar covers the whole panel while
        /// bWload runs Zaladuj.
        /// </summary>
        private void a_produkty_Load(object sender, EventArgs e)
        {
            if (KategoriaDoZaczytania != null)
            {
                this.Text = "Pola dodatkowe - z kategorii - " + KategoriaDoZaczytania.ToString();
                radWaitingBar1.Text = "Proszę czekać ...";
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Nie wybrano kategorii", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Closing is refused while the load or catalogue worker runs, because their completion
        /// handlers still use this form's controls.
        /// </summary>
        private void a_aukcje_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked only for bWload and bwProduktyzacja; a running bWUpdate does not
            // stop the form from closing.
            if (bWload != null)
            {
                if (bWload.IsBusy || bwProduktyzacja.IsBusy)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Runs after a cell value changes; e.PropertyName is the field name of the edited column.
        /// Only FID columns, matched through FIDOrder, are written; the fixed columns are
        /// read-only. The value goes either to one product directly or, when the checkbox is
        /// ticked, to every visible row through bWUpdate.
        /// </summary>
        private void dGProdukty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var sectionRow = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (sectionRow != null)
                    {
                        var pola = new emoToolKit.objekty.Allegro.PolaDodatkowe(ConnStrEmo);
                        int id;
                        int subiekt;
                        int wirtualny;

                        // An emptied cell is stored as an empty string rather than null.
                        string value = sectionRow.Cells[e.PropertyName].Value == null ? string.Empty : sectionRow.Cells[e.PropertyName].Value.ToString();
                        // TryParse leaves 0 when parsing fails, but a null cell value throws on
                        // ToString and ends in the catch block below. Produkt holds ap_Subiekt, Id
                        // holds ap_Id.
                        int.TryParse(sectionRow.Cells["Produkt"].Value.ToString(), out subiekt);
                        int.TryParse(sectionRow.Cells["Id"].Value.ToString(), out id);
                        int.TryParse(sectionRow.Cells["Wirtualne"].Value.ToString(), out wirtualny);

                        // Edits in the fixed columns give null here, so nothing is saved for them.
                        var checkFID = lAdditionalColumns.Where(a => a.FIDOrder == e.PropertyName).FirstOrDefault();
                        if (checkFID != null)
                        {
                            string fid = checkFID.FID;
                            // The bulk path is taken only when no earlier bulk update is still
                            // running; while bWUpdate is busy, an edit falls through to the
                            // single-record save even with the box ticked.
                            if (chkAktualizujKolumne.Checked && !bWUpdate.IsBusy)
                            {
                                // With a filter active, the current view is captured so the worker
                                // changes only the rows the user can see; without one the worker
                                // goes over all of lAuctions.
                                if (dGProdukty.FilterDescriptors.Count > 0)
                                {
                                    dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
                                }
                                else
                                {
                                    dataView = null;
                                }
                                updAll = new UpdateAll()
                                {
                                    allegroDB = id,
                                    subiekt = subiekt,
                                    value = value,
                                    fid = fid,
                                    checkFID = checkFID,
                                    wirtualny = wirtualny
                                };
                                // The waiting bar covers only the grid here, while the load and
                                // catalogue workers cover the whole panel.
                                radWaitingBar1.AssociatedControl = dGProdukty;
                                radWaitingBar1.StartWaiting();
                                bWUpdate.RunWorkerAsync();
                            }
                            else
                            {
                                // Looks up the non-virtual shop product with the row's ERP id, so
                                // an edit made on a virtual row is written to its base product.
                                // Example: a row with Produkt 42 updates the value of the product
                                // with ap_Subiekt 42 and ap_Wirtualny 0. An existing value is
                                // matched by product, field name and FID and updated; otherwise a
                                // new one is inserted.
                                using (AllegroContext context = new AllegroContext(ConnStrEmo))
                                {
                                    var produkt = context.allegro_produkty.Where(a => (a.ap_Subiekt == subiekt) && (a.ap_Sklep == IdUstawienia) && (a.ap_Wirtualny == 0)).FirstOrDefault();
                                    if (produkt != null)
                                    {
                                        var pPW = context.allegro_produkty_pola_wartosci.Where(a => a.apw_Produkt == produkt.ap_Id && a.apw_Pole == checkFID.Nazwa && a.apw_Fid == fid).FirstOrDefault();
                                        if (pPW != null)
                                        {
                                            pPW.apw_Wartosc = value;
                                            context.SingleUpdate(pPW);
                                        }
                                        else
                                        {
                                            context.SingleInsert(new allegro_produkty_pola_wartosci() { apw_Fid = fid, apw_Wartosc = value, apw_Pole = checkFID.Nazwa, apw_Produkt = produkt.ap_Id });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception bl)
                {
                    // Failures are only logged; the grid keeps showing the new value even if it
                    // was not saved.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy zmianie mapowania dokumentów. Opis: " + bl.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the bWUpdate thread. Sets the edited value on the matching property of each row
        /// object, so the grid shows it after the completion handler refreshes, and builds one
        /// value record per product id. BulkMerge keyed on product, FID and field name then updates
        /// existing records and inserts missing ones in one call. Unlike the single save,
        /// apw_Produkt here is the row's own Id.
        /// </summary>
        private void UpdatAllRecord(UpdateAll upd, BackgroundWorker bw)
        {
            using (AllegroContext context = new AllegroContext(ConnStrEmo))
            {
                try
                {
                    List<allegro_produkty_pola_wartosci> newUpdatePPW = new List<allegro_produkty_pola_wartosci>();
                    int progres = 1;
                    var elements = lAuctions;

                    if (dataView != null)
                    {
                        // The captured view holds grid rows; their bound objects are the
                        // AuctionViewModel instances that make up lAuctions.
                        elements = dataView.Cast<GridViewRowInfo>().Select(a => a.DataBoundItem as AuctionViewModel).ToList();
                    }
                    foreach (AuctionViewModel drg in elements)
                    {
                        // The property is found by the column's FIDOrder name on every pass; when
                        // no property has that name only the database record is written.
                        var pi = drg.GetType().GetProperties().Where(a => a.Name == upd.checkFID.FIDOrder).FirstOrDefault();
                        if (pi != null)
                        {
                            pi.SetValue(drg, upd.value);
                        }
                        // Rows sharing an Id produce only one record, because the merge key could
                        // not take the same product twice.
                        if (newUpdatePPW.Where(a => a.apw_Produkt == drg.Id && a.apw_Fid == upd.fid && a.apw_Pole == upd.checkFID.Nazwa).Count() == 0)
                        {
                            newUpdatePPW.Add(new allegro_produkty_pola_wartosci() { apw_Fid = upd.fid, apw_Wartosc = upd.value, apw_Pole = upd.checkFID.Nazwa, apw_Produkt = drg.Id });
                        }

                        // Reports the count of processed rows, not a percentage;
                        // bWUpdate_ProgressChanged converts it.
                        bw.ReportProgress(progres);
                        progres++;
                    }
                    if (newUpdatePPW.Count > 0)
                    {
                        // The composite key replaces the table's own key for matching, so the
                        // existing record of a product, FID and field name is updated instead of
                        // duplicated.
                        context.BulkMerge(newUpdatePPW, (o) =>
                        {
                            o.ColumnPrimaryKeyExpression = indeks => new { indeks.apw_Produkt, indeks.apw_Fid, indeks.apw_Pole };
                        });
                    }
                }
                catch (Exception bl)
                {
                    // An error is logged; row objects already changed in memory keep the new value
                    // even though the merge was not written.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy zmianie wszystkich rekordów. Opis: " + bl.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        enum typPola
        {
            TextBox,
            Combo,
            CheckBox
        }

        /// <summary>
        /// Value of a field filled from ERP data (producer or part number). For a combo the ERP
        /// text is matched case-insensitively against the choice names of the same FID, e.g. ERP
        /// "ACME" matches choice "Acme" and returns its pdw_ParamValues; with no match it returns
        /// "0" and queues nothing. A differing stored value is queued for update, a missing one for
        /// insert; the queues are held by pole and written when Zaladuj calls Commit.
        /// </summary>
        private string GetWartoscERPPolaProduktow(string _pole, int _subiekt, string fid, string ERPWartosc, PolaDodatkowe pole, bool comboBox, int _produkt)
        {
            string ret = string.Empty;
            if (comboBox)//jeżeli comboBox
            {
                //poszukaj wartości combo po dopasowaniu wartości ze sklepu do wartości z pól dodatkowych
                ret = "0";
                var valuecombo = lPolaWartosci.Where(a => a.pd_Allegro == fid && a.pdw_Nazwa != null && ERPWartosc != null && a.pdw_Nazwa.ToLower() == ERPWartosc.ToLower()).FirstOrDefault();
                if (valuecombo != null)
                {
                    ret = valuecombo.pdw_ParamValues; //ustaw wartość na combo pola
                    //poszukaj istniejącego wpisu dla tego pola
                    var checkPPW = lProduktyWartosci.Where(a => a.ap_Subiekt == _subiekt && a.ap_Wirtualny == 0 && a.apw_Pole == _pole).FirstOrDefault();
                    if (checkPPW != null) //jak znalezione wartości inne od pustych to je podmień
                    {
                        // An equal stored value is left alone, so an unchanged field adds nothing
                        // to the update queue.
                        if (checkPPW.apw_Wartosc != ret)
                        {
                            pole.AddToUpdate(new emoToolKit.DataNew.allegro_produkty_pola_wartosci()
                            {
                                apw_Fid = fid,
                                apw_Id = checkPPW.apw_Id,
                                apw_Pole = _pole,
                                apw_Wartosc = ret,
                                apw_Produkt = _produkt
                            });
                        }
                    }
                    else // jak nie ma rekordu bazowego to go dodaj do tabeli
                    {
                        pole.AddToInsert(new emoToolKit.DataNew.allegro_produkty_pola_wartosci()
                        {
                            apw_Fid = fid,
                            apw_Pole = _pole,
                            apw_Wartosc = ret,
                            apw_Produkt = _produkt
                        });
                    }
                }
                return ret;
            }
            else //jeżeli textbox
            {
                // For a text field the stored value wins over the ERP one; the ERP value is shown
                // and queued for insert only when nothing is stored yet.
                var checkPPW = lProduktyWartosci.Where(a => a.ap_Subiekt == _subiekt && a.ap_Wirtualny == 0 && a.apw_Pole == _pole && a.apw_Fid == fid).FirstOrDefault();
                if (checkPPW != null)
                {
                    ret = checkPPW.apw_Wartosc; //nie zwracaj ERP, zwróc to co jest w bazie danych
                }
                else //jak nie istnieje taka wartość to zapisz do pól dodatkowych
                {
                    ret = ERPWartosc;
                    pole.AddToInsert(new emoToolKit.DataNew.allegro_produkty_pola_wartosci()
                    {
                        apw_Fid = fid,
                        apw_Pole = _pole,
                        apw_Wartosc = ret,
                        apw_Produkt = _produkt,
                    });
                }
                return ret;
            }
        }

        /// <summary>
        /// Value of a field not filled from ERP data: the stored value of the non-virtual product
        /// with this ERP id, else "0" for a combo or empty for text. A missing value is queued for
        /// insert with that default, but only when _produkt is positive. For the field "Stan" as a
        /// combo, the default becomes the code of the choice named uAllegro.DefaultStan when such a
        /// choice exists.
        /// </summary>
        private string GetWartoscPolaProduktow(string _pole, int _subiekt, string fid, PolaDodatkowe pole, bool comboBox, int _produkt)
        {
            string ret = comboBox ? "0" : string.Empty;
            var checkPPW = lProduktyWartosci.Where(a => a.ap_Subiekt == _subiekt && a.ap_Wirtualny == 0 && a.apw_Pole == _pole && a.apw_Fid == fid).FirstOrDefault();
            if (checkPPW != null)
            {
                ret = checkPPW.apw_Wartosc; //nie zwracaj ERP, zwróc to co jest w bazie danych
            }
            else if (_produkt > 0) //jak nie istnieje taka wartość to zapisz do pól dodatkowych
            {
                // ret is "0" here only for a combo, so a text field named "Stan" keeps an empty
                // default.
                if (_pole == "Stan" && ret == "0")
                {
                    string defaultStan = uAllegro.DefaultStan;
                    var valuecombo = lPolaWartosci.Where(a => a.pdw_Pole == "Stan" && a.pdw_Nazwa == defaultStan).FirstOrDefault();
                    if (valuecombo != null)
                    {
                        ret = valuecombo.pdw_ParamValues; //ustaw wartość na combo pola
                    }
                }

                pole.AddToInsert(new emoToolKit.DataNew.allegro_produkty_pola_wartosci()
                {
                    apw_Fid = fid,
                    apw_Pole = _pole,
                    apw_Wartosc = ret, //nie zwracaj ERP
                    apw_Produkt = _produkt,
                });
            }
            return ret;
        }

        /// <summary>
        /// Replaces the default editor only in columns of multi-choice combo fields, with a checked
        /// drop-down list of that field's choices matched by field id. Because the editor's Value
        /// is its Text, the cell receives the display names of the checked items rather than their
        /// codes.
        /// </summary>
        private void dGProdukty_EditorRequired(object sender, Telerik.WinControls.UI.EditorRequiredEventArgs e)
        {
            foreach (var dr in lAdditionalColumns.Where(a => (a.Combo == true) && (a.MultiChoice == true)).ToList())
            {
                if (dGProdukty.CurrentColumn.Name == dr.FIDOrder)
                {
                    GridViewCheckedDropDownListEditor combo = new GridViewCheckedDropDownListEditor();
                    var values = lPolaWartosci.Where(a => a.pwd_PoleId == dr.Id).ToList();
                    combo.DataSource = values;
                    combo.DropDownWidth = 250;
                    combo.DisplayMember = "pdw_Nazwa";
                    combo.ValueMember = "pdw_ParamValues";
                    e.Editor = combo;
                }
            }
        }

        /// <summary>
        /// Adds one column per additional field unless a column with its FIDOrder name already
        /// exists, so reloading with F5 keeps existing columns. Multi-choice fields get a text
        /// column (edited through the checked editor), single-choice combos a combo column that
        /// maps stored codes to names, and other fields a text column. A column already named "pd_"
        /// plus the FID with spaces turned into underscores also stops the field from being added.
        /// </summary>
        private void MakePolaDodatkowe()
        {
            if (lAdditionalColumns.Count > 0)
            {
                foreach (var dr in lAdditionalColumns)
                {
                    if (dGProdukty.Columns.Where(a => a.Name == dr.FIDOrder).Count() == 0)
                    {
                        if (dr.Combo == true && !dGProdukty.Columns.Contains(string.Format("pd_{0}", dr.FID.Replace(" ", "_"))))
                        {
                            if (dr.MultiChoice)
                            {
                                GridViewTextBoxColumn column = new GridViewTextBoxColumn();
                                column.Width = 150;
                                column.Name = dr.FIDOrder;
                                column.HeaderText = dr.Nazwa;
                                column.FieldName = dr.FIDOrder;
                                dGProdukty.Columns.Add(column);
                            }
                            else
                            {
                                GridViewComboBoxColumn cb = new GridViewComboBoxColumn();
                                cb.Width = 150;
                                cb.Name = dr.FIDOrder;
                                cb.FieldName = dr.FIDOrder;
                                cb.HeaderText = dr.Nazwa;
                                // Choices are matched by field name, because pdw_Pole in the view
                                // model holds the field's name.
                                var values = lPolaWartosci.Where(a => a.pdw_Pole == dr.Nazwa).ToList();
                                cb.DataSource = values;
                                cb.ValueMember = "pdw_ParamValues";
                                cb.DisplayMember = "pdw_Nazwa";
                                dGProdukty.Columns.Add(cb);
                            }

                        }
                        else
                        {
                            if (!dGProdukty.Columns.Contains(string.Format("pd_{0}", dr.FID.Replace(" ", "_"))))
                            {
                                GridViewTextBoxColumn column = new GridViewTextBoxColumn();
                                column.Width = 150;
                                column.Name = dr.FIDOrder;
                                column.HeaderText = dr.Nazwa;
                                column.FieldName = dr.FIDOrder;
                                dGProdukty.Columns.Add(column);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether a field's value comes from ERP data: a field flagged Producer takes the
        /// producer, otherwise one flagged PN takes the part number. When several fields share the
        /// FID, the last one checked decides. On an error the result stays non-ERP with an empty
        /// value.
        /// </summary>
        private CheckERPFID GetERPValue(string fid, string pn, string producer)
        {
            CheckERPFID result = new CheckERPFID()
            {
                IsERPField = false,
                Value = string.Empty
            };
            try
            {
                if (lAdditionalColumns.Count > 0)
                {
                    foreach (var column in lAdditionalColumns.Where(a => a.FID == fid))
                    {
                        if (column.Producer)
                        {
                            result.IsERPField = true;
                            result.Value = producer;
                        }
                        else if (column.PN)
                        {
                            result.IsERPField = true;
                            result.Value = pn;
                        }
                    }
                }
            }
            catch (Exception boa)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("GetERPValue. Opis: " + boa.Message, EventLogEntryType.Error);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads, in order: the category's field definitions through the factory chosen by
        /// uAllegro.Program, then the choices, the stored values and the category table. Active
        /// fields are numbered in the order returned; e.g. three active fields become FID1, FID2
        /// and FID3. A field of type 3 is treated as a combo and a null multipleChoices as false.
        /// Errors are logged and whatever was loaded up to that point stays.
        /// </summary>
        private void GetPolaDodatkowe()
        {
            try
            {
                lAdditionalColumns = new List<AdditionalColumn>();

                using (AllegroContext context = new AllegroContext(ConnStrEmo))
                {
                    IAukcjeKategorie _aukcje = Fabryka.WybierzKategorie(uAllegro.Program);
                    _aukcje.AppName = AppName;
                    _aukcje.Login = uAllegro.User;
                    _aukcje.IdUstawienia = IdUstawienia;
                    _aukcje.ConnStrEmo = ConnStrEmo;
                    _aukcje.uAllegro = uAllegro;
                    var poleDodatkowe = _aukcje.PobierzPolaKat(new List<string>() { KategoriaDoZaczytania }, null);
                    int i = 1;

                    foreach (var p in poleDodatkowe.Where(a => a.Aktywne == true))
                    {
                        lAdditionalColumns.Add(new AdditionalColumn()
                        {
                            Id = p.Id,
                            Nazwa = p.Nazwa,
                            Combo = (p.Type == 3),
                            MultiChoice = p.multipleChoices ?? false,
                            FID = p.Allegro,
                            PN = p.PN,
                            Producer = p.Producer,
                            FIDOrder = string.Format("FID{0}", i)
                        });
                        i++;
                    }

                    // Choices of this shop's active fields, joined in memory with the category's
                    // fields by field id, so only choices of fields shown here remain.
                    var tempPolaWartosci = context.allegro_pola_dodatkowe_wartosci.Where(a => a.allegro_pola_dodatkowe.pd_Sklep == IdUstawienia && a.allegro_pola_dodatkowe.pd_Aktywne == true);
                    lPolaWartosci = poleDodatkowe.Join(tempPolaWartosci,
                                                 s => s.Id,
                                                 t => t.pdw_Pole,
                                                 (s, t) => new
                                                 {
                                                     s,
                                                     t

                                                 })
                                                 .Select(a => new allegro_pola_dodatkowe_wartosci_ViewModel()
                                                 {
                                                     pdw_Id = a.t.pdw_Id,
                                                     pdw_Nazwa = a.t.pdw_Nazwa,
                                                     pdw_ParamValues = a.t.pdw_ParamValues,
                                                     pdw_Pole = a.t.allegro_pola_dodatkowe.pd_Nazwa,
                                                     pwd_PoleId = a.t.allegro_pola_dodatkowe.pd_Id,
                                                     pd_Allegro = a.t.allegro_pola_dodatkowe.pd_Allegro,
                                                 }).ToList();
                    // This shop's stored values, narrowed in memory to products present in
                    // Auctions by joining ap_Id with apw_Produkt.
                    lOrginalProduktyWartosci = Auctions
                            .Join(context.allegro_produkty_pola_wartosci.Where(a => a.allegro_produkty.ap_Sklep == IdUstawienia),
                                s => s.ap_Id,
                                t => t.apw_Produkt,
                                (s, t) => new
                                {
                                    s,
                                    t
                                })
                            .Select(a => a.t).ToList();
                    // Adds the owning product's ERP id and virtual flag to each value, which the
                    // value helpers filter on.
                    lProduktyWartosci = lOrginalProduktyWartosci.Select(a => new allegro_produkty_pola_wartosci_ViewModel()
                    {
                        apw_Fid = a.apw_Fid,
                        apw_Id = a.apw_Id,
                        apw_Pole = a.apw_Pole,
                        apw_Produkt = a.apw_Produkt,
                        apw_Wartosc = a.apw_Wartosc,
                        ap_Subiekt = a.allegro_produkty.ap_Subiekt,
                        ap_Wirtualny = a.allegro_produkty.ap_Wirtualny,
                    }).ToList();
                    xKategorie = context.allegro_categories.ToList();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu pol dodatkowych. Opis: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
        /// <summary>
        /// Runs on the bWload thread; the grid is bound only in the completion handler.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            Zaladuj();
        }
        /// <summary>
        /// Builds the rows: for each product it sets the category path, fills every FID property
        /// with a stored, ERP or default value, and collects missing values. EAN fallback records
        /// are bulk-written here, duplicate rows are removed, and the values queued in pola are
        /// committed last. Errors are logged and the rows built so far stay in lAuctions.
        /// </summary>
        public void Zaladuj()
        {
            try
            {
                GetPolaDodatkowe();

                string blad = string.Empty;
                var pola = new emoToolKit.objekty.Allegro.PolaDodatkowe(ConnStrEmo);
                using (AllegroContext a_Context = new AllegroContext(ConnStrEmo))
                {
                    // Only products of the requested category become rows; the view model keeps
                    // ap_Id as Id and ap_Subiekt as Produkt.
                    lAuctions = Auctions.Where(a => a.Kategoria == KategoriaDoZaczytania)
                                        .Select(a =>
                                        new AuctionViewModel()
                                        {
                                            Aukcja = a.au_Aukcja,
                                            EAN = a.EAN,
                                            Id = a.ap_Id,
                                            JM = a.JM,
                                            Kategoria = a.Kategoria,
                                            KategoriaAllegroSciezka = a.KategoriaAllegroSciezka,
                                            Nazwa = a.Nazwa,
                                            PartNo = a.PartNo,
                                            Produkt = a.ap_Subiekt,
                                            Producent = a.Producent,
                                            Symbol = a.Symbol,
                                            Wirtualne = a.ap_Wirtualny,
                                        }).ToList();

                    var removeElements = new List<AuctionViewModel>();

                    var PPWToInsert = new List<allegro_produkty_pola_wartosci>();
                    var PPWToUpdate = new List<allegro_produkty_pola_wartosci>();

                    foreach (AuctionViewModel auction in lAuctions)
                    {
                        var path = string.Empty;
                        path = a_aukcje_nowe.GetCategoryPath(auction.Kategoria, xKategorie);
                        auction.KategoriaAllegroSciezka = path;
                        // Rows with the same Id and virtual flag are duplicates; the later ones
                        // are collected and removed after the loop, since lAuctions cannot change
                        // while it is being enumerated.
                        List<AuctionViewModel> getwirt = lAuctions.Where(a => a.Id == auction.Id && a.Wirtualne == auction.Wirtualne).ToList();
                        if (getwirt.Count > 1)
                        {
                            removeElements.AddRange(getwirt.Skip(1));
                        }
                        // Properties whose names contain "FID" are paired with fields by FIDOrder;
                        // properties beyond the number of active fields find no field and stay
                        // unset.
                        foreach (var dc in auction.GetType().GetProperties().Where(a => a.Name.Contains("FID")).ToList())
                        {
                            var pole = lAdditionalColumns.Where(a => a.FIDOrder == dc.Name).FirstOrDefault();
                            if (pole != null)
                            {
                                var check = GetERPValue(pole.FID, auction.PartNo, auction.Producent);
                                string value = pole.Combo ? "0" : string.Empty;
                                if (check.IsERPField)
                                {
                                    value = GetWartoscERPPolaProduktow(pole.Nazwa, auction.Produkt, pole.FID, check.Value, pola, pole.Combo, auction.Id);
                                }
                                else
                                {
                                    value = GetWartoscPolaProduktow(pole.Nazwa, auction.Produkt, pole.FID, pola, pole.Combo, auction.Id);
                                }

                                // A field whose name contains "EAN" and has no value takes the
                                // product's EAN, both in the grid and in the database, through the
                                // bulk lists below rather than through pola.
                                if (string.IsNullOrEmpty(value) && pole.Nazwa.Contains("EAN") && !string.IsNullOrEmpty(auction.EAN) && auction.EAN != value)
                                {
                                    dc.SetValue(auction, auction.EAN);
                                    var checkPPW = lOrginalProduktyWartosci.Where(a => a.apw_Produkt == auction.Id && a.apw_Pole == pole.Nazwa && a.apw_Fid == pole.FID).FirstOrDefault();
                                    if (checkPPW != null)
                                    {
                                        checkPPW.apw_Wartosc = auction.EAN;
                                        PPWToUpdate.Add(checkPPW);
                                    }
                                    else
                                    {
                                        PPWToInsert.Add(new allegro_produkty_pola_wartosci() { apw_Fid = pole.FID, apw_Wartosc = auction.EAN, apw_Pole = pole.Nazwa, apw_Produkt = auction.Id });
                                    }
                                }
                                else if (check.IsERPField && pole.Nazwa.Contains("Kod producenta") && !string.IsNullOrEmpty(auction.PartNo))
                                {
                                    dc.SetValue(auction, auction.PartNo);
                                }
                                else
                                {
                                    dc.SetValue(auction, value);
                                }
                            }
                        }
                    }
                    // The EAN records are written before the queued values in pola are committed.
                    if (PPWToInsert.Count > 0)
                    {
                        a_Context.BulkInsert(PPWToInsert);
                    }
                    if (PPWToUpdate.Count > 0)
                    {
                        a_Context.BulkUpdate(PPWToUpdate);
                    }

                    if (removeElements.Count > 0)
                    {
                        foreach (var elem in removeElements)
                        {
                            lAuctions.Remove(elem);
                        }
                    }
                }

                blad = string.Empty;
                // Commit writes what the two value helpers queued; on failure the error text comes
                // back through blad and is only logged, while the rows are still shown.
                if (!pola.Commit(ref blad))
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy polach dodatkowych. Opis : " + blad, EventLogEntryType.Error);
                    }
                }

                // Rows whose Kategoria differs from the requested category are dropped before
                // binding.
                List<AuctionViewModel> removeAuctins = new List<AuctionViewModel>();
                foreach (var auction in lAuctions)
                {
                    if (auction.Kategoria != KategoriaDoZaczytania)
                    {
                        removeAuctins.Add(auction);
                    }
                }

                if (removeAuctins.Count > 0)
                {
                    foreach (var auction in removeAuctins)
                    {
                        lAuctions.Remove(auction);
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu widoku Wystaw Aukcje. Opis: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once Zaladuj has finished, so the lists it filled are read only
        /// after the worker is done. Columns are added before binding so the FID properties land in
        /// their columns. Example title with 12 rows of category 257931: "Pola dodatkowe z
        /// kategorii [ID:257931] - Ilość produktów: 12".
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MakePolaDodatkowe();
            dGProdukty.DataSource = lAuctions;
            dGProdukty.BestFitColumns(BestFitColumnMode.AllCells);
            this.Text = string.Format("Pola dodatkowe z kategorii [ID:{1}] - Ilość produktów: {0}", lAuctions.Count, KategoriaDoZaczytania);
            if (Filtered)
                this.Text += " - Widok ograniczony filtrem z okna aukcji";
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// F5 reloads only while no load is running; starting bWload again while busy would throw.
        /// </summary>
        private void a_aukcje_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
                a_produkty_Load(this, e);
        }

        private void bWUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            var w = sender as BackgroundWorker;
            // The worker reads updAll, which the edit handler set before starting it.
            UpdatAllRecord(updAll, w);
        }

        /// <summary>
        /// Turns the processed-row count into a percentage of lAuctions, also when only a filtered
        /// view is updated. Example: the 3rd of 8 rows gives 3 / 8 * 100 = 37.50, shown as "37,50%"
        /// under the Polish culture.
        /// </summary>
        private void bWUpdate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal value = 0;
            int count = lAuctions.Count();
            if (count > 0)
            {
                value = Math.Round((decimal)e.ProgressPercentage / (decimal)count * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", value);
            }
        }

        /// <summary>
        /// The worker set values directly on the bound row objects; refreshing redraws the grid
        /// with them.
        /// </summary>
        private void bWUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            dGProdukty.MasterTemplate.Refresh();
            dGProdukty.Refresh();
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Replaces the grid's own copy with the text of the current cell only; a null cell leaves
        /// the clipboard unchanged.
        /// </summary>
        private void dGProdukty_Copying(object sender, GridViewClipboardEventArgs e)
        {
            e.Cancel = true;
            if (dGProdukty.CurrentCell.Value != null)
            {
                Clipboard.SetData(DataFormats.Text, dGProdukty.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// Clicking a Kategoria cell opens the field-settings dialog for this category modally.
        /// Afterwards all FID columns are removed and the data reloaded, so a changed field list
        /// produces fresh columns. If a load is still running, RunWorkerAsync throws and the error
        /// is logged.
        /// </summary>
        private void dGProdukty_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                try
                {
                    if (e.Column.Name == "Kategoria")
                    {
                        a_polaDodatkowe2 apd = new a_polaDodatkowe2(IdUstawienia, this.ConnStrEmo, AppName);
                        apd.uAllegro = uAllegro;
                        apd.Kategoria = KategoriaDoZaczytania;
                        apd.ShowDialog();

                        var cols = dGProdukty.Columns.Where(a => a.Name.Contains("FID")).ToList();
                        if (cols != null)
                        {
                            foreach (var col in cols)
                            {
                                dGProdukty.Columns.Remove(col);
                            }
                        }

                        radWaitingBar1.AssociatedControl = panel;
                        radWaitingBar1.StartWaiting();
                        bWload.RunWorkerAsync();

                    }
                }
                catch (Exception bl)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd ładowaniu pól dodatkowych. Opis: " + bl.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Editor that exposes its text as its value: reading gives the checked items' text, and
        /// writing a value sets the text, with null becoming empty.
        /// </summary>
        public class GridViewCheckedDropDownListEditor : RadCheckedDropDownListElement
        {
            public override object Value
            {
                get
                {
                    return Text;
                }
                set
                {
                    Text = value == null ? string.Empty : value.ToString();
                }
            }
        }
        /// <summary>
        /// Result of GetERPValue: IsERPField says whether the field is filled from ERP data, Value
        /// holds that data.
        /// </summary>
        public class CheckERPFID
        {
            public string Value { get; set; }
            public bool IsERPField { get; set; }
        }
        /// <summary>
        /// Id is the field's database id, used to find its choices. Nazwa is stored as apw_Pole,
        /// FID as apw_Fid and is compared with parameter ids. FIDOrder names both the grid column
        /// and the row property.
        /// </summary>
        public class AdditionalColumn
        {
            public int Id { get; set; }
            public string Nazwa { get; set; }
            public bool Combo { get; set; }
            public string FID { get; set; }
            public bool PN { get; set; }
            public bool Producer { get; set; }
            public string FIDOrder { get; set; }
            public bool MultiChoice { get; set; }
        }
        /// <summary>
        /// For each row, of the filtered view or all of lAuctions, a szablon fetches the product's
        /// parameters. Depending on uAllegro flags it stores the description and new images,
        /// applies a category change, then fills field values from the parameters. Deletes run at
        /// once, while inserts, updates and the value merge are collected and written after the
        /// loop. Progress is reported per row.
        /// </summary>
        private void bwProduktyzacja_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared at the start, so the message after the run covers only this run.
            ReplaceCategory = false;
            var w = sender as BackgroundWorker;
            try
            {
                var updatePWWList = new List<allegro_produkty_pola_wartosci>();
                var updatePUList = new List<allegro_produkty>();
                var createImages = new List<allegro_zdjecia>();
                using (AllegroContext context = new AllegroContext(ConnStrEmo))
                {
                    var element = lAuctions;
                    if (dataView != null)
                    {
                        element = dataView.Cast<GridViewRowInfo>().Select(a => a.DataBoundItem as AuctionViewModel).ToList();
                    }

                    // Read once and copied into each szablon.
                    bool OnConnecting = uAllegro.OnConnecting;
                    int i = 1;

                    foreach (AuctionViewModel auction in element)
                    {
                        // A new szablon per product, since it carries that product's inputs and
                        // its outputs (Opis, ReplaceCategory, NowaKategoria, ErrMsg).
                        var szablon = new szablon(ConnStrEmo);
                        szablon.OnConnecting = OnConnecting;
                        szablon.PartNo = auction.PartNo;
                        szablon.ProgramId = IdProgramu;
                        szablon.Produkt = auction.Produkt;
                        szablon.App = AppName;
                        szablon.Nazwa = auction.Nazwa;
                        szablon.Symbol = auction.Symbol;
                        szablon.Kategoria = auction.Kategoria;
                        szablon.PermissionForCategory = uAllegro.PermissionForCategory;
                        szablon.PermissionForMPNSearch = uAllegro.PermissionForMPNSearch;
                        // The EAN is passed only when ean.IsValidEan accepts it; otherwise
                        // szablon.EAN stays unset.
                        if (ean.IsValidEan(auction.EAN))
                        {
                            szablon.EAN = auction.EAN;
                        }

                        // When no parameters come back, the product is only logged with
                        // szablon.ErrMsg and nothing is written for it.
                        var product = szablon.GetParameters(IdUstawienia, uAllegro, ConnStrEmo, ConnStr);
                        if (product != null)
                        {
                            if (uAllegro.DownloadDescription)
                            {
                                if (!string.IsNullOrEmpty(szablon.Opis))
                                {
                                    // The fetched description goes to ap_NowyOpisAllegro of this
                                    // shop's product; the entity is saved with the batched product
                                    // updates.
                                    var allegroID = context.allegro_produkty.Where(a => a.ap_Id == auction.Id && a.ap_Sklep == IdUstawienia).FirstOrDefault();
                                    if (allegroID != null)
                                    {
                                        allegroID.ap_NowyOpisAllegro = szablon.Opis;
                                        updatePUList.Add(allegroID);
                                    }
                                }
                            }

                            if (uAllegro.DownloadImages)
                            {
                                if (product.images != null && product.images.Length > 0)
                                {
                                    // sortOrder starts at 1 and grows by the number of images
                                    // already stored for the product on each pass, plus one after
                                    // it; e.g. with 2 stored images the first new image gets order
                                    // 3. Images added in this run are not yet saved, so they do
                                    // not count. Byte arithmetic wraps past 255.
                                    byte sortOrder = 1;
                                    foreach (var image in product.images)
                                    {
                                        var checkImage = context.allegro_zdjecias.Where(a => a.Produkt == auction.Id && a.Hyperlink == image.url).FirstOrDefault();
                                        byte howimages = (byte)context.allegro_zdjecias.Where(a => a.Produkt == auction.Id).Count();
                                        sortOrder += howimages;
                                        // An image whose URL is already stored for the product is
                                        // skipped; new ones are active and expire ten years from
                                        // now.
                                        if (checkImage == null)
                                        {
                                            createImages.Add(new allegro_zdjecia()
                                            {
                                                Aktywny = true,
                                                Hash = "allegro.pl",
                                                Hyperlink = image.url,
                                                Produkt = auction.Id,
                                                Kolejnosc = sortOrder,
                                                Wygasa = DateTime.Now.AddYears(10),
                                            });
                                        }
                                        sortOrder++;
                                    }
                                }
                            }

                            // The new category has to exist in the local category table. The
                            // product's ap_Category and the row's Kategoria are changed, and all
                            // its stored field values are deleted at once, since they belong to
                            // the old category's fields.
                            if (szablon.ReplaceCategory)
                            {
                                if (!ReplaceCategory)
                                {
                                    ReplaceCategory = true;
                                }
                                // The lookup also runs for an empty NowaKategoria; the check below
                                // then takes the logging branch.
                                var newCategory = context.allegro_categories.Where(a => a.Id == szablon.NowaKategoria).FirstOrDefault();
                                if (!string.IsNullOrEmpty(szablon.NowaKategoria) && newCategory != null)
                                {
                                    var cat = context.allegro_produkty.Where(a => a.ap_Id == auction.Id && a.ap_Sklep == IdUstawienia).FirstOrDefault();
                                    if (cat != null)
                                    {
                                        cat.ap_Category = newCategory.Id;
                                        updatePUList.Add(cat);
                                    }
                                    else if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Nie znaleziono produktu o Id: {0} w bazie programu.", auction.Id), EventType.Information);
                                    }
                                    auction.Kategoria = newCategory.Id;
                                    var getPWW = context.allegro_produkty_pola_wartosci.Where(a => a.apw_Produkt == auction.Id).ToList();
                                    if (getPWW != null)
                                    {
                                        context.BulkDelete(getPWW);
                                    }
                                    if (evLog != null)
                                    {
                                        string message = string.Format("Kategoria została zmieniona ze względu na błędny przydział. Symbol: {0}, EAN : {1}, Kategoria: {2}", szablon.Symbol, szablon.EAN, szablon.NowaKategoria);
                                        evLog.WriteEntry(message, EventType.Information);
                                    }
                                }
                                else
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Kategorii o identyfikatorze:{0} brakuje w bazie programu. Proszę pobrać ponownie kategorie allegro.", szablon.NowaKategoria), EventType.Information);
                                    }
                                }
                            }
                            // In "all fields" mode every stored value of the product is deleted at
                            // once, so the merge below rebuilds them. The row's FID properties
                            // still hold the old values, which is why the check below tests
                            // updateAllFields as well.
                            if (updateAllFields)
                            {
                                var getPWW = context.allegro_produkty_pola_wartosci.Where(a => a.apw_Produkt == auction.Id).ToList();
                                if (getPWW != null)
                                {
                                    context.BulkDelete(getPWW);
                                }
                            }
                            foreach (var dc in auction.GetType().GetProperties().Where(a => a.Name.Contains("FID")).ToList())
                            {
                                var pole = lAdditionalColumns.Where(a => a.FIDOrder == dc.Name).FirstOrDefault();
                                var value = dc.GetValue(auction);
                                if (pole != null)
                                {
                                    // A field is filled when in "all fields" mode or when its cell
                                    // is empty; a combo cell holding "0" is not empty and so
                                    // counts as filled.
                                    if (updateAllFields || value == null || string.IsNullOrEmpty(value.ToString()))
                                    {
                                        // The field is matched to the parameter whose id equals
                                        // its FID.
                                        var prm = product.parameters.Where(a => a.id == pole.FID).FirstOrDefault();
                                        if (prm != null)
                                        {
                                            // apw_Pole is taken from the parameter's name rather
                                            // than the field's Nazwa, and it is part of the merge
                                            // key.
                                            allegro_produkty_pola_wartosci PPW = new allegro_produkty_pola_wartosci()
                                            {
                                                apw_Fid = prm.id.ToString(),
                                                apw_Pole = prm.name,
                                                apw_Produkt = auction.Id,
                                            };
                                            // Dictionary parameters: for a multi-choice field each
                                            // id is turned into its choice name and joined with
                                            // ";", e.g. ids for "A" and "B" give "A;B;"; otherwise
                                            // the first id is stored. Free values: an EAN-like
                                            // parameter prefers the value equal to szablon.EAN,
                                            // else the first value.
                                            if (prm.valuesIds != null && prm.valuesIds.Length > 0)
                                            {
                                                if (pole.MultiChoice)
                                                {
                                                    string values = string.Empty;
                                                    foreach (string valueId in prm.valuesIds)
                                                    {
                                                        var getValueName = context.allegro_pola_dodatkowe_wartosci.Where(a => a.pdw_Pole == pole.Id && a.pdw_ParamValues == valueId).FirstOrDefault();
                                                        if (getValueName != null)
                                                        {
                                                            values += getValueName.pdw_Nazwa + ";";
                                                        }
                                                    }
                                                    PPW.apw_Wartosc = values;
                                                }
                                                else
                                                {
                                                    PPW.apw_Wartosc = prm.valuesIds[0];
                                                }
                                            }
                                            else if (prm.values != null && prm.values.Length > 0)
                                            {
                                                if (prm.name.ToLower().StartsWith("ean"))
                                                {
                                                    PPW.apw_Wartosc = prm.values[0];
                                                    foreach (string val in prm.values)
                                                    {
                                                        if (szablon.EAN == val)
                                                        {
                                                            PPW.apw_Wartosc = val;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    PPW.apw_Wartosc = prm.values[0];
                                                }
                                            }
                                            // A parameter with neither ids nor values still adds a
                                            // record, with no value set.
                                            updatePWWList.Add(PPW);
                                            continue;
                                        }

                                        // When the product has no parameter for "Stan", the choice
                                        // of that FID named uAllegro.DefaultStan is stored
                                        // instead, if such a choice exists.
                                        if (pole.Nazwa == "Stan")
                                        {
                                            string defaultStan = uAllegro.DefaultStan;
                                            var pdw = context.allegro_pola_dodatkowe_wartosci.Where(a => a.allegro_pola_dodatkowe.pd_Allegro == pole.FID && a.pdw_Nazwa == defaultStan).FirstOrDefault();
                                            if (pdw != null)
                                            {
                                                var add = new allegro_produkty_pola_wartosci()
                                                {
                                                    apw_Fid = pole.FID,
                                                    apw_Pole = pole.Nazwa,
                                                    apw_Produkt = auction.Id,
                                                    apw_Wartosc = pdw.pdw_ParamValues
                                                };
                                                updatePWWList.Add(add);
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry(string.Format("Brak informacji o produktyzacji produktu w bazie allegro.{4} Id: {0}, Symbol:*{1}*, EAN: *{3}*{4} Nazwa: {2}.{4}Opis: {5}  ", auction.Produkt, auction.Symbol, auction.Nazwa, auction.EAN, System.Environment.NewLine, szablon.ErrMsg), EventType.Information);
                            }
                        }

                        // Reports the count of processed rows; bwProduktyzacja_ProgressChanged
                        // converts it to a percentage.
                        w.ReportProgress(i);
                        i++;
                    }

                    // Images are inserted first, then product rows updated, then the values merged
                    // on product, FID and field name.
                    if (createImages.Count > 0)
                    {
                        context.BulkInsert(createImages);
                    }
                    if (updatePUList.Count > 0)
                    {
                        context.BulkUpdate(updatePUList);
                    }
                    if (updatePWWList.Count > 0)
                    {
                        context.BulkMerge(updatePWWList, (o) =>
                        {
                            o.ColumnPrimaryKeyExpression = indeks => new { indeks.apw_Produkt, indeks.apw_Fid, indeks.apw_Pole };
                        });
                    }
                }
            }
            catch (Exception boa)
            {
                // An exception ends the run: the collected inserts and updates are not written,
                // while deletes made earlier in the loop stay.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy uzupełnianiu pól dodatkowych na przy masowej edycji produktów. Opis: " + boa.Message, EventType.Error);
                }
            }
        }
        /// <summary>
        /// The denominator is the whole Auctions list, or the item count of the captured view when
        /// a filter was active. Example: the 5th of 20 gives 5 / 20 * 100 = 25.00, shown as
        /// "25,00%".
        /// </summary>
        private void bwProduktyzacja_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal value = 0;
            int count = Auctions.Count();
            if (dataView != null)
            {
                count = dataView.Indexer.Items.Count;
            }
            if (count > 0)
            {
                value = Math.Round((decimal)e.ProgressPercentage / (decimal)count * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", value);
            }
        }

        /// <summary>
        /// After the message about changed categories, bWload reloads the rows, which restarts the
        /// waiting bar over the whole panel.
        /// </summary>
        private void bwProduktyzacja_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            if (ReplaceCategory)
            {
                ReplaceCategory = false;
                MessageBox.Show("Niektórym produktom zmieniono kategorię i nie będą widoczne w tym oknie. Zmiana została wykonana na podstawie zaleceń Allegro.", "Produktyzacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        bool my(AllegroViewModel a)
        {
            return a.Kategoria == KategoriaDoZaczytania;
        }

        /// <summary>
        /// Starts a full refill of every field of the visible rows; the mode and the captured view
        /// are set before the worker starts, because the worker reads both.
        /// </summary>
        private void uzupełnijPolaDodatkoweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateAllFields = true;
            if (dGProdukty.FilterDescriptors.Count > 0)
            {
                dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
            }
            else
            {
                dataView = null;
            }

            if (!bwProduktyzacja.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bwProduktyzacja.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Starts filling only empty fields of the visible rows; the same flag and view capture as
        /// in the full refill, with updateAllFields false.
        /// </summary>
        private void uzupełnijBrakiWPolachDodatkowychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            updateAllFields = false;
            if (dGProdukty.FilterDescriptors.Count > 0)
            {
                dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
            }
            else
            {
                dataView = null;
            }

            if (!bwProduktyzacja.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bwProduktyzacja.RunWorkerAsync();
            }
        }
    }
}
