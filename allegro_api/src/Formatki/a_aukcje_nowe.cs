/*
 * Hosts a Telerik form for publishing products as Allegro offers. On load it starts the bWload
 * worker behind a waiting bar, the export button starts bWexport, and closing is refused while a
 * worker is busy. Editing the Aukcja cell of a grid row rewrites the local allegro_aukcje record
 * that links the row's product to an offer number, either inserting a new record or marking the
 * old offer as ended. The three database helpers at the end filter allegro_aukcje by offer number,
 * IdUstawienia as the shop key and the virtual product id. They write through set-based update or
 * delete queries and log failures to evLog instead of throwing.
 */
namespace allegro_api.Formatki
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Linq;
	using System.Collections.Generic;
	using allegro_api.Models;
	using Telerik.WinControls.UI;
	using lormeVan.Get.Produkty;
    using Telerik.WinControls.Themes;
	using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Warranties;
    using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ImpliedWarranties;
    using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ReturnPolicies;
    using System.Data.Entity;
    using allegro_api.obiekty.Allegro;
	using bralaVik.Helpers.New;
	using bralaVik.Helpers;
	using System.CodeDom;
    using valroDex.Connection.Configuration;

    public partial class a_aukcje_nowe : Telerik.WinControls.UI.RadForm
	{
        /// <summary>
        /// Filtered grid view captured by butExport_Click when the grid has any filter descriptors;
        /// it is null when no filter is set at the moment export is clicked.
        /// </summary>
        private GridDataView dataView = null;
        private int currentId = 0;
        private int currentSubiekt = 0;
        private int currentWirtualny = 0;

        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
        public bralaVik.Rejestry.Helpers.FTP uFtp { get; set; }
        public bralaVik.Rejestry.Helpers.SMTP uSMTP { get; set; }
        private long numerDoSprawdzenia = 0;
        private lormeVan.Get.Produkty.AllegroViewModel CurrentRecord = null;
        /// <summary>
        /// Optional event log; every write to it in this file checks it for null first, so errors
        /// are silently dropped when it isn't set.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog = null;

        public bool OnlyDifference { get; set; }
        public int IdProgramu { get; set; }
        /// <summary>
        /// Shop settings id; the shown queries use it as au_Sklep, so offer records read or written
        /// here are scoped to the current shop.
        /// </summary>
        public int IdUstawienia { get; set; }

        public long WybranaAukcja { get; set; }
        public string ApplicationStartupPath { get; set; }
        public int ImgSize { get; set; }
        public string FirmaId { get; set; }
        public string MagazynId { get; set; }
        public bool CzyKatAsortymentowa { get; set; }
        private bool checkWszystkieAukcje = false;
        public int TrybPracy { get; set; }
        public bool WithoutPrice { get; set; }
        public bool WithoutQty { get; set; }
        public string UrlAPI { get; set; } = string.Empty;

        private int currentRowIndex;
        private int ileProduktow;
        public bool wTle = false;
        public List<string> SKUs = new List<string>();
        private List<Models.allegro_supplier> lSupplier = new List<Models.allegro_supplier>();

        private List<allegro_api.Models.AllegroKategorieViewModel> lCategories = new List<allegro_api.Models.AllegroKategorieViewModel>();
        private List<Warranty> ListaGwarancji { get; set; }
        private List<ImpliedWarranty> ListaWarunkowReklamacji { get; set; }
        private List<ReturnPolicy> ListaWarunkowZwrotow { get; set; }
        public List<AllegroViewModel> Auctions { get; set; } = new List<AllegroViewModel>();
        public List<SetViewModel> Sets { get; set; } = new List<SetViewModel>();
        public List<allegro_api.Models.allegro_cenniki> ListaCenniki = new List<allegro_api.Models.allegro_cenniki>();
        public List<allegro_api.Models.allegro_szablony> ListaSzablony = new List<allegro_api.Models.allegro_szablony>();
        private List<allegro_api.Models.Helpers.State2> lPriceTier = new List<allegro_api.Models.Helpers.State2>();
        private List<allegro_api.Models.Helpers.State2> lPriceTierNow = new List<allegro_api.Models.Helpers.State2>();

        public List<ProductPrices> lProductPrices = new List<ProductPrices>();
        private List<GroupExpand> groupExpands = new List<GroupExpand>();
        private List<RapProdukt> showRaport = new List<RapProdukt>();
        private RadTreeNode katTreeNode = new RadTreeNode();
        private string columnChange = string.Empty;
        private Action TypeAction = Action.Zaznacz;
        private List<allegro_category> xKategorie = new List<allegro_category>();

        private readonly string ConnStr;
        /// <summary>
        /// Connection string passed to AllegroContext when the Aukcja cell is edited.
        /// </summary>
        private readonly string ConnStrEmo;
        private readonly string EmoBaza;
        private readonly string ErpBaza;
        private HelpProvider helpProvider;
        private readonly string AppName;
        private readonly IDbConnectionConfigurationParameters AppConfig;

        public List<NewParameters> lNewParameters = new List<NewParameters>();

        private IContainer components;
        private Panel panel1;
        private TableLayoutPanel tLPpro;
        public Button butExport;
        public Button butPrzerwij;
        public BackgroundWorker bWexport;
        public BackgroundWorker bWload;
        private Panel panel;
        private BackgroundWorker bwZaznacz;
        private CheckBox chkAktualizujKolumne;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem odznaczDoEkspotruToolStripMenuItem;
        private ToolStripMenuItem zaznaczDoEksportuToolStripMenuItem;
        private ToolStripMenuItem aktualizacjaToolStripMenuItem;
        private ToolStripMenuItem cenToolStripMenuItem;
        private ToolStripMenuItem ilośćPrzedmiotówToolStripMenuItem;
        private ToolStripMenuItem calaOfertaToolStripMenuItem;
        private ToolStripMenuItem edytujOpisToolStripMenuItem;
        private ToolStripMenuItem przyrostowaToolStripMenuItem;
        private ToolStripMenuItem przyrostowaBatchToolStripMenuItem;
        private ToolStripMenuItem stanyBatchToolStripMenuItem;
        private ToolStripMenuItem cenyBatchToolStripMenuItem;
        private ToolStripMenuItem pobierzPolaDodatkoweToolStripMenuItem;
        private ToolStripMenuItem sprawdźAukcjeToolStripMenuItem;
        private ToolStripMenuItem wznówAukcjeToolStripMenuItem;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private RadGridView dGProdukty;
        private Windows11Theme windows11Theme1;
        private Windows11DarkTheme windows11DarkTheme1;
        private Windows8Theme windows8Theme1;
        private BackgroundWorker bwChanges;
        private ToolStripMenuItem zwinWszystkoToolStripMenuItem;
        private ToolStripMenuItem rozwinWszystkoToolStripMenuItem;
        private ToolStripMenuItem porownajCenyToolStripMenuItem;
        private ToolStripMenuItem produktyzacjaToolStripMenuItem;

        private ToolStripMenuItem filtrKategoriiToolStripMenuItem;
        private RadButton butClearFilter;

        /// <summary>
        /// Sets the Polish UI and formatting culture on the creating thread before
        /// InitializeComponent runs. It then stores the connection strings, database names,
        /// application name and configuration for later use. WybranaAukcja starts at 0.
        /// </summary>
        public a_aukcje_nowe(IDbConnectionConfigurationParameters appConfig, string connStr, string connStrEmo, string EmoBaza, string ErpBaza, string AppName)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture =
                new System.Globalization.CultureInfo("pl-PL");
            System.Threading.Thread.CurrentThread.CurrentCulture =
                new System.Globalization.CultureInfo("pl-PL");
            WybranaAukcja = 0;
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            this.EmoBaza = EmoBaza;
            this.ErpBaza = ErpBaza;
            this.AppName = AppName;
            AppConfig = appConfig;
        }

        public lormeVan.Get.Produkty.Properties Wlasciwosci
        {
            get;set;
        }
        
        /// <summary>
        /// Shows the waiting bar over panel, applies the autofilter delay and starts bWload, which
        /// must not already be running or RunWorkerAsync throws. Help is registered afterwards
        /// while loading continues in the background.
        /// </summary>
        private void a_aukcje_nowe_Load(object sender, EventArgs e)
        {
            this.Text = "Wystaw aukcje";
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = this.panel;
            radWaitingBar1.StartWaiting();
            // Only grid columns that exist at this point receive the 1500 delay.
            TimeAutoFilterDelay(dGProdukty, 1500);
            bWload.RunWorkerAsync();

            // Pressing F1 on the form opens the allegro_cenniki.htm topic in help.chm.
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_cenniki.htm");
        }

        /// <summary>
        /// Ustawia opóźnienie autofiltra w gridzie
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="delay"></param>
        public static void TimeAutoFilterDelay(RadGridView grid, int delay)
        {
            // Does nothing for a null grid or a grid without columns; otherwise every column gets
            // the same AutoFilterDelay value.
            if (grid != null && grid.Columns != null && grid.Columns.Count > 0)
            {
                foreach (var item in grid.Columns)
                {
                    item.AutoFilterDelay = delay;
                }
            }
        }

        /// <summary>
        /// Closing is refused while bWload, bwZaznacz or bWexport is running. Each busy worker gets
        /// a cancellation request, the close is cancelled and the user is told to wait, so the form
        /// has to be closed again once the workers stop. bwChanges is not checked here.
        /// </summary>
        private void a_aukcje_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync only raises a flag the worker must poll, so the workers may still be
            // running when this handler returns.
            if ((bWload != null && bWload.IsBusy) ||
                (bwZaznacz != null && bwZaznacz.IsBusy) ||
                (bWexport != null && bWexport.IsBusy))
            {
                if (bWload != null && bWload.IsBusy) bWload.CancelAsync();
                if (bwZaznacz != null && bwZaznacz.IsBusy) bwZaznacz.CancelAsync();
                if (bWexport != null && bWexport.IsBusy) bWexport.CancelAsync();

                e.Cancel = true;
                MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Captures the MasterTemplate view only when filter descriptors exist. dataView is
        /// reassigned on every click, even when the export worker is already busy and the click
        /// ends in the error message.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            if (dGProdukty.FilterDescriptors.Count > 0)
            {
                dataView = dGProdukty.MasterTemplate.DataView as GridDataView;                
            }
            else
            {
                dataView = null;
            }                        

            // The busy check prevents a second RunWorkerAsync on the same worker, which would
            // throw InvalidOperationException.
            if (!bWexport.IsBusy)
            {
                radWaitingBar1.Text = "Trwa eksport danych...";
                radWaitingBar1.AssociatedControl = this.panel;
                radWaitingBar1.StartWaiting();

                // The export button is disabled and the abort button enabled for the run; nothing
                // in this handler turns them back.
                butExport.Enabled = false;
                butPrzerwij.Enabled = true;
                bWexport.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Wątek jest już uruchomiony.", "Eksport działa", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Requests cancellation of loading and exporting only; bwZaznacz is left running, and each
        /// worker stops only when it checks its cancellation flag.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            if (bWload.IsBusy)  bWload.CancelAsync();
            if (bWexport.IsBusy) bWexport.CancelAsync();            
        }

        private void dGProdukty_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // Negative indexes belong to header or special rows, which are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            { 
                try
                {
                    int wirtualny = 0;
                    // Acts only on the Aukcja column when the value changed, and only after the
                    // user confirms; declining leaves the database untouched but keeps the new
                    // cell value.
                    if (e.Column.Name == "Aukcja" && e.Value != e.OldValue)
                    {
                        if (MessageBox.Show(this, "Czy na pewno chcesz zmienić aukcję dla tego przedmiotu?", "Zmiana numeru aukcji", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            using (allegro_api.Models.AllegroContext dc = new allegro_api.Models.AllegroContext(ConnStrEmo))
                            {
                                // The subiekt and virtual ids come from row cells; a null or
                                // non-int value throws, and the catch below then logs the error
                                // without writing anything.
                                int subiekt = (int)e.Row.Cells["ap_Subiekt"].Value; wirtualny = (int)e.Row.Cells["ap_Wirtualny"].Value;

                                // Both values are unboxed as long?, so the column must hold long
                                // values; a value boxed as another numeric type throws
                                // InvalidCastException.
                                long? na = (long?)e.Value; long? nas = (long?)e.OldValue;
                                // This runs when the row already had an offer number (0 when not
                                // yet linked), or when the new value is null. Otherwise an error
                                // message is shown and nothing is written.
                                if (nas >= 0 || na == null)
                                {
                                    // A positive new number renumbers the existing record of the
                                    // old offer or, when none matches, creates one; zero, a
                                    // negative number or null removes the link by ending the old
                                    // offer. Convert.ToInt64 turns a null old value into 0.
                                    if (na != null && na > 0)
                                    {
                                        // The record is looked up by the old number within the
                                        // current shop and virtual id; changing 123 to 456
                                        // rewrites au_Aukcja of the record stored under 123.
                                        allegro_aukcje auk = dc.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia && a.au_Wirtualny == wirtualny && a.au_Aukcja == nas).FirstOrDefault();
                                        if (auk != null)
                                        {
                                            // Only the number changes; end flag, quantities and
                                            // prices of the record are kept.
                                            auk.au_Aukcja = Convert.ToInt64(na);
                                            DbContextExtensions.SingleUpdate(dc, auk);
                                           
                                        }
                                        else
                                        {
                                            // New link record built from the row: unit, symbol and
                                            // VAT come from grid cells, quantity and cost start at
                                            // 0, and price, name and end date stay null. VAT must
                                            // be a boxed decimal or the cast throws.
                                            allegro_aukcje nowa = new allegro_aukcje
                                            {
                                                au_Ilosc = 0,
                                                au_DataKoniec = null,
                                                au_AktCena = null,
                                                au_AktData = null,
                                                au_AktIlosc = null,
                                                au_Aukcja = Convert.ToInt64(na),
                                                au_Cena = null,
                                                au_JMs = e.Row.Cells["jm"].Value.ToString(),
                                                au_Koszt = 0,
                                                au_Nazwa = null,
                                                au_Sklep = IdUstawienia,
                                                au_Subiekt = subiekt,
                                                au_Symbol = e.Row.Cells["Symbol"].Value.ToString(),
                                                au_VAT = (decimal)e.Row.Cells["VAT"].Value,
                                                au_Wirtualny = wirtualny,
                                                au_Zakonczona = false
                                            };

                                            // SingleInsert writes the record directly, without a
                                            // SaveChanges call here.
                                            DbContextExtensions.SingleInsert(dc, nowa);
                                           
                                        }
                                    }
                                    else
                                    {
                                        //usuwam aukcję
                                        zakonczAukcjeBaza(Convert.ToInt64(nas), wirtualny, dc);
                                    }
                                }
                                else
                                {
                                    // Reached when the old value is null while the new one isn't;
                                    // the grid edit itself is not cancelled because e.Cancel is
                                    // never set in this handler.
                                    MessageBox.Show(this, "Numer aukcji musi być liczbą!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                           
                        }
                    }
                }
                catch (Exception ex)
                {
                  
                    // Any failure, including bad casts and database errors, is only logged, and
                    // the grid still accepts the edit.
                    if (evLog != null) evLog.WriteEntry("Aktualizacja aukcji allegro przy wystawianiu aukcji. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }
               
        /// <summary>
        /// Ends or removes the local link for one offer in the current shop. With isNotExists the
        /// matching rows are deleted; otherwise they are kept and marked ended, with the current
        /// time as end and update date and actual quantity 0. Both paths run as one database
        /// statement without loading entities, and no matching row simply changes nothing.
        /// </summary>
        private void zakonczAukcjeBaza(long _aukcja, int _wirtualny, allegro_api.Models.AllegroContext dc, bool isNotExists = false)
        {
            try
            {
                if (isNotExists)
                {                    
                    dc.allegro_aukcje.Where(a => a.au_Aukcja == _aukcja && a.au_Sklep == IdUstawienia && a.au_Wirtualny == _wirtualny).DeleteFromQuery();
                }
                else
                {
                    dc.allegro_aukcje.Where(a => a.au_Aukcja == _aukcja && a.au_Sklep == IdUstawienia && a.au_Wirtualny == _wirtualny)
                  .UpdateFromQuery(a => new allegro_aukcje
                  {
                      au_Zakonczona = true,
                      au_DataKoniec = DateTime.Now,
                      au_AktIlosc = 0,
                      au_AktData = DateTime.Now
                  }
                  );
                }
                
            }
            catch (Exception ex)
            {
                // Errors are logged with the offer number as an extra argument and then swallowed,
                // so callers cannot tell a failure from success.
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Błąd podczas kończenia aukcji w bazie. Opis: {0}", ex.Message), _aukcja.ToString(), EventType.Error);
            }
        }

        /// <summary>
        /// Stores the result of checking an offer: draft flag, status text and check time for every
        /// matching row in the current shop. Zero matching rows changes nothing and raises no
        /// error; failures are logged like in zakonczAukcjeBaza.
        /// </summary>
        private void setCheckAuction(long _aukcja, int _wirtualny, bool _szkic, string _status, allegro_api.Models.AllegroContext dc)
        {
            try
            {

                dc.allegro_aukcje.Where(a => a.au_Aukcja == _aukcja && a.au_Sklep == IdUstawienia && a.au_Wirtualny == _wirtualny)
                    .UpdateFromQuery(a => new allegro_aukcje
                    {
                        au_Szkic = _szkic,
                        au_CheckDate = DateTime.Now,
                        au_State = _status
                    });

               
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Błąd podczas sprawdzania aukcji w bazie. Opis: {0}", ex.Message), _aukcja.ToString(), EventType.Error);
            }
        }

        /// <summary>
        /// Reverses the ended state written by zakonczAukcjeBaza by clearing au_Zakonczona and
        /// au_DataKoniec. The au_AktIlosc and au_AktData values set when ending are left as they
        /// are.
        /// </summary>
        private void wznowAukcjeBaza(long _aukcja, int _wirtualny, allegro_api.Models.AllegroContext dc) 
        {
            try
            {
                dc.allegro_aukcje.Where(a => a.au_Aukcja == _aukcja && a.au_Sklep == IdUstawienia && a.au_Wirtualny == _wirtualny)
                    .UpdateFromQuery(a => new allegro_aukcje
                    {
                        au_Zakonczona = false,
                        au_DataKoniec = null
                    });
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Błąd podczas kończenia aukcji w bazie. Opis: {0}", ex.Message), _aukcja.ToString(), EventType.Error);
            }
        }

    }
}
