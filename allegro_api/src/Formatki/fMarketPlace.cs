/*
 * Shows the stored marketplace accounts in an editable grid and writes each grid change straight
 * to the database. On load it shows a waiting spinner and starts a background worker that reads
 * every MarketPlace record into a list. When the worker completes, the type column is bound to the
 * fixed catalogue of marketplace types and the grid is bound to that list. After that, the
 * RowsChanged handler turns row additions, removals and edits into single inserts, deletes or
 * updates, each in its own short-lived context. Load and save failures are only logged, and only
 * when an event log helper has been set.
 */
using allegro_api.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    public class fMarketPlace : Telerik.WinControls.UI.RadForm
    {

        /// <summary>
        /// Connection string passed to every AllegroContext the form opens, both in the loader and
        /// in the row change handler.
        /// </summary>
        string ConnStrEmo;
        int IdUstawienia;


        /// <summary>
        /// Optional. Both catch blocks check it for null, so without it errors are dropped
        /// silently.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        /// <summary>
        /// Starts empty, so if loading fails the grid is still bound to an empty list rather than
        /// null. The worker replaces the whole list rather than adding to it.
        /// </summary>
        List<Models.MarketPlace> lMarketPlaces = new List<Models.MarketPlace>();
        /// <summary>
        /// Only stores the arguments. No data is read until the Load event.
        /// </summary>
        public fMarketPlace(string connStrEmo, int idSklepu)
        {
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            IdUstawienia = idSklepu;
        }

        /// <summary>
        /// Starts the spinner over panel1 before starting the worker, so it stays visible for the
        /// whole load. The completed handler is what stops it.
        /// </summary>
        private void fMarketPlace_Load(object sender, EventArgs e)
        {
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            a_aukcje_nowe.TimeAutoFilterDelay(dGVMarketplace, 1500);
            bWload.RunWorkerAsync();
        }
        /// <summary>
        /// Fixed catalogue shown in the grid's type combo. A record's TypeMarketPlace number is
        /// matched against Id here and Name is displayed, so a record stored with type 3 shows the
        /// third entry's name. The Ids are unique and run from 1 to 13. The value 0, which the row
        /// handler writes for an empty type cell, matches none of them.
        /// </summary>
        public static List<TypeMarketPlace> TypesMarketPlace = new List<TypeMarketPlace>()
        {
            new TypeMarketPlace(){ Name="Ceneo", Id = 1 ,Url="https://developers.ceneo.pl/", DeveloperHelp = "https://developers.ceneo.pl/swagger/ui/index"},
            new TypeMarketPlace(){ Name="Erli", Id = 2 ,Url="https://erli.pl/svc/shop-api/", SandBox="https://sandbox.erli.dev/svc/shop-api/", DeveloperHelp = "https://erli.pl/svc/shop-api/doc/reference/#/order/post_orders__search"},
            new TypeMarketPlace(){ Name="EMPIK", Id = 3 ,Url="https://marketplace.empik.com/", SandBox="https://stg1.marketplace.empik.com/", DeveloperHelp = "https://help.mirakl.net/help/api-doc/seller/mmp.html"},
            new TypeMarketPlace(){ Name="BRW", Id = 4 ,Url="https://blackredwhitepl-prod.mirakl.net/"},
            new TypeMarketPlace(){ Name="Hebe", Id = 5 ,Url="https://api.iceberg.technology/", DeveloperHelp = "https://help.mirakl.net/help/api-doc/seller/mmp.html"},
            new TypeMarketPlace(){ Name="Amazon EU", Id = 6 ,Url="https://sellingpartnerapi-eu.amazon.com/", SandBox="https://sandbox.sellingpartnerapi-eu.amazon.com/", DeveloperHelp = ""},
            new TypeMarketPlace(){ Name="WIX", Id = 7 ,Url="https://www.wixapis.com/",SandBox="https://www.wixapis.com/", DeveloperHelp = ""},
            new TypeMarketPlace(){ Name="Castorama", Id = 8 ,Url="https://marketplace.castorama.pl/",SandBox="https://stg1.castorama.pl/", DeveloperHelp = "https://developer.mirakl.com/content/product/mmp/rest/seller/openapi3"},
            new TypeMarketPlace(){ Name="BOL", Id = 9 ,Url="https://api.bol.com/",SandBox="https://stg1.castorama.pl/", DeveloperHelp = "https://api.bol.com/retailer/public/Retailer-API/index.html,https://documenter.getpostman.com/view/19794538/2s9YBxZwUC#intro"},
            new TypeMarketPlace(){ Name="Leroy Merlin", Id = 10 ,Url="https://adeo-marketplace.mirakl.net/",SandBox="https://stg1.adeo-marketplace.mirakl.net", DeveloperHelp = ""},
            new TypeMarketPlace(){ Name="ebay", Id = 11 ,Url="https://auth.ebay.com/oauth2/authorize",SandBox="https://auth.ebay.com/oauth2/authorize", DeveloperHelp = ""},
            new TypeMarketPlace(){ Name="home&you", Id = 12 ,Url="https://auth.ebay.com/oauth2/authorize",SandBox="https://auth.ebay.com/oauth2/authorize", DeveloperHelp = ""},
            new TypeMarketPlace(){ Name="InPost Fresh", Id = 13 ,Url="https://account.inpost-group.com/oauth2/authorize",SandBox=string.Empty, DeveloperHelp = "https://api.inpost-group.com/inpsa/"},
        };
        /// <summary>
        /// One catalogue entry. The three address strings default to empty rather than null, so
        /// entries that leave them out still read as strings.
        /// </summary>
        public class TypeMarketPlace
        {
            public string Name { get; set; }
            public int Id { get; set; }
            public string Url { get; set; } = string.Empty;
            public string SandBox { get; set; } = string.Empty;
            public string DeveloperHelp { get; set; } = string.Empty;
        }
        /// <summary>
        /// Runs on the worker thread and only touches lMarketPlaces, never a control. Because the
        /// exception is caught here, the completed handler still runs with whatever list is present
        /// and the spinner still stops.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (Models.AllegroContext context = new Models.AllegroContext(ConnStrEmo))
                {
                    lMarketPlaces = context.MarketPlaces.ToList();

                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładwoanie MarketPlace. Opis : " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// Binds the combo's lookup list before the grid's data source, so type cells can resolve
        /// their Ids to names as the rows appear. The column is found by the Name set in
        /// InitializeComponent, so renaming it there makes col null.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GridViewComboBoxColumn col = dGVMarketplace.Columns["TypeMarketPlace"] as GridViewComboBoxColumn;
            col.DataSource = TypesMarketPlace;
            col.DisplayMember = "Name";
            col.ValueMember = "Id";
            dGVMarketplace.DataSource = lMarketPlaces;
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Only the first item in NewItems is handled, so when several rows change in one event the
        /// rest are not saved. The Id cell reads as 0 for a row that has not been saved yet. Any
        /// cast failure, such as a cell value that is not an int or bool, lands in the catch block
        /// and the change is not saved.
        /// </summary>
        private void dGVMarketplace_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                if (e.NewItems.Count > 0)
                {
                    try
                    {
                        Telerik.WinControls.UI.GridViewDataRowInfo nowyWiersz = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                        if (nowyWiersz != null)
                        {

                            // Id is read before the action is checked so that the remove and edit
                            // branches can share the lookup below.
                            int Id = nowyWiersz.Cells["Id"].Value == null ? 0 : (int)nowyWiersz.Cells["Id"].Value;
                            using (AllegroContext context = new AllegroContext(ConnStrEmo))
                            {
                                // Any action other than Add and Remove, such as an item change
                                // after a cell edit, falls through to the update branch.
                                if (e.Action == NotifyCollectionChangedAction.Add)
                                {
                                    Models.MarketPlace marketPlace = new Models.MarketPlace()
                                    {
                                        Active = nowyWiersz.Cells["Active"].Value == null ? false : (bool)nowyWiersz.Cells["Active"].Value,
                                        TypeMarketPlace = nowyWiersz.Cells["TypeMarketPlace"].Value == null ? 0 : (int)nowyWiersz.Cells["TypeMarketPlace"].Value,
                                        Name = nowyWiersz.Cells["Name"].Value == null ? string.Empty : nowyWiersz.Cells["Name"].Value.ToString()

                                    };
                                    // The insert fills marketPlace.Id. Writing it back to the cell lets
                                    // later edits and removals of this row find its database
                                    // record.
                                    context.SingleInsert(marketPlace);
                                    nowyWiersz.Cells["Id"].Value = marketPlace.Id;
                                }
                                else
                                {
                                    // For both Remove and edit, the record is looked up again by
                                    // the row's Id rather than reusing the grid object. marketPlace is
                                    // null when the Id is 0 or the row was already deleted.
                                    Models.MarketPlace marketPlace = context.MarketPlaces.Where(a => a.Id == Id).FirstOrDefault();
                                    if (e.Action == NotifyCollectionChangedAction.Remove)
                                    {
                                        // Unlike the edit branch, there is no null check here. A
                                        // null marketPlace goes to SingleDelete, and any exception it
                                        // raises is caught and logged below.
                                        context.SingleDelete(marketPlace);
                                    }
                                    else
                                    {
                                        // A row whose record no longer exists, or whose Id is 0,
                                        // is skipped with no error and no log entry.
                                        if (marketPlace != null)
                                        {
                                            marketPlace.Name = nowyWiersz.Cells["Name"].Value == null ? string.Empty : nowyWiersz.Cells["Name"].Value.ToString();
                                            marketPlace.Active = nowyWiersz.Cells["Active"].Value == null ? false : (bool)nowyWiersz.Cells["Active"].Value;
                                            marketPlace.TypeMarketPlace = nowyWiersz.Cells["TypeMarketPlace"].Value == null ? 0 : (int)nowyWiersz.Cells["TypeMarketPlace"].Value;
                                            // All three editable fields are copied from the cells
                                            // every time, so editing one column also rewrites the
                                            // other two from the grid.
                                            context.SingleUpdate(marketPlace);
                                        }
                                    }
                                }

                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Błąd przy zmianie statusów dla modułu 2sklep. Opis: " + ex.Message,
                                EventLogEntryType.Error);
                        }
                    }
                }
            }
        }

        private void dGVMarketplace_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent never assigns it, so it stays null and Dispose skips the components
        /// call and goes straight to the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadGridView dGVMarketplace;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in InitializeComponent. The Load
        /// handler is the only shown caller of RunWorkerAsync.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bWload;

        /// <summary>
        /// Disposes the container only when called with disposing true, not from a finalizer, then
        /// lets the base form release its controls.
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
        /// Builds the layout: panel1 fills the form, the grid fills panel1 and the waiting bar sits
        /// inside the grid. The column Names Id, Name, Active and TypeMarketPlace are the keys the
        /// row and completed handlers use, and their FieldNames bind them to MarketPlace
        /// properties, so renaming either side breaks both. The Id column is read-only and typed
        /// int, which the row handler's int cast relies on. Handlers for the grid, the worker and
        /// the form's Load event are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fMarketPlace));
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dGVMarketplace = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVMarketplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVMarketplace.MasterTemplate)).BeginInit();
            this.dGVMarketplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dGVMarketplace);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(925, 431);
            this.panel1.TabIndex = 0;
            // 
            // dGVMarketplace
            // 
            this.dGVMarketplace.Controls.Add(this.radWaitingBar1);
            this.dGVMarketplace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVMarketplace.EnableGestures = false;
            this.dGVMarketplace.EnableHotTracking = false;
            this.dGVMarketplace.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            this.dGVMarketplace.Location = new System.Drawing.Point(0, 0);
            this.dGVMarketplace.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.dGVMarketplace.MasterTemplate.AllowCellContextMenu = false;
            this.dGVMarketplace.MasterTemplate.AllowColumnChooser = false;
            this.dGVMarketplace.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVMarketplace.MasterTemplate.AllowDragToGroup = false;
            this.dGVMarketplace.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.FieldName = "Id";
            gridViewDecimalColumn1.HeaderText = "Id";
            gridViewDecimalColumn1.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            gridViewDecimalColumn1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            gridViewDecimalColumn1.Name = "Id";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 70;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "Nazwa";
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.Width = 82;
            gridViewCheckBoxColumn1.FieldName = "Active";
            gridViewCheckBoxColumn1.HeaderText = "Aktywne";
            gridViewCheckBoxColumn1.Name = "Active";
            gridViewCheckBoxColumn1.Width = 80;
            gridViewComboBoxColumn1.FieldName = "TypeMarketPlace";
            gridViewComboBoxColumn1.HeaderText = "Typ ";
            gridViewComboBoxColumn1.Name = "TypeMarketPlace";
            gridViewComboBoxColumn1.Width = 82;
            this.dGVMarketplace.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewTextBoxColumn1,
            gridViewCheckBoxColumn1,
            gridViewComboBoxColumn1});
            this.dGVMarketplace.MasterTemplate.EnableFiltering = true;
            this.dGVMarketplace.MasterTemplate.EnableGrouping = false;
            this.dGVMarketplace.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVMarketplace.Name = "dGVMarketplace";
            this.dGVMarketplace.Size = new System.Drawing.Size(925, 431);
            this.dGVMarketplace.TabIndex = 1;
            this.dGVMarketplace.ThemeName = "Windows8";
            this.dGVMarketplace.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVMarketplace_RowsChanged);
            this.dGVMarketplace.Click += new System.EventHandler(this.dGVMarketplace_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(168, 123);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(6);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(588, 185);
            this.radWaitingBar1.TabIndex = 3;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(294, 195);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bWload
            // 
            this.bWload.WorkerReportsProgress = true;
            this.bWload.WorkerSupportsCancellation = true;
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // fMarketPlace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 431);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fMarketPlace";
            this.Text = "Twoje konta";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.fMarketPlace_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVMarketplace.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVMarketplace)).EndInit();
            this.dGVMarketplace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
