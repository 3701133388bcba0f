namespace subiekt2sklep
{
    public partial class Form1
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mSmain = new System.Windows.Forms.MenuStrip();
            this.subiektToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIcechy = new System.Windows.Forms.ToolStripMenuItem();
            this.błedyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.etykietyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grupujParametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradacjaCenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturyIZamówieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flagiWłasneStatusyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klienciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listyPrzewozoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stanMagazynowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grupyVsKategorieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.połaczenieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powiazaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produktyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proWersjaTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.produktyDoKategoriiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.płatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produktyStanyMagazynoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WirtualneStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zdjęciaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.zamówieniaDlaDostawcówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spakujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sklepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIBlock = new System.Windows.Forms.ToolStripMenuItem();
            this.cecheSklepTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tStMIInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIHistoryDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.historiaZamówieńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kategoriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kolejkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klienciToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tStMIReceipts = new System.Windows.Forms.ToolStripMenuItem();
            this.połaczenieToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.produktyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.wieleBazToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UstawieniaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.zamówieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamówieniaUsunięteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zdjęciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instalacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiwizacjaDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kopiaBazyDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odtworzenieBazyDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kompaktowanieBazyDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveAddresses = new System.Windows.Forms.ToolStripMenuItem();
            this.informacjaOProduktachWSklepirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.narzędziaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poprawKontrahentówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusyZamówieńToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sesjeProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sklepowyCacheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uruchomioneInstancjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webserwisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapytaniaDoStronySklepuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aukcjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allegroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPairedAuctions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWayBills = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDescriptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPairing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProductsCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVirtualProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAuctions = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeDokladna = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjePrzyrostowa = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeCeny = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeStan = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjePorownaj = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeProduktyzacja = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeSprawdz = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAukcjeWznow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendWithAllegro = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendWithERP = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMITaskManager = new System.Windows.Forms.ToolStripMenuItem();
            this.paczkiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingFlags = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMITShippingAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingList = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingWaybills = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingWaybillStates = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIShippingOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlace = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceWayBills = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIMarketPlaceOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licencjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wersjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oFirmieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modułyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakturyIParagonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bWSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.b2BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sklepToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMyChangePwd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMyUser = new System.Windows.Forms.ToolStripMenuItem();
            this.odświeżDaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńUstawieniaGridówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nIschowaj = new System.Windows.Forms.NotifyIcon(this.components);
            this.bWersja = new System.ComponentModel.BackgroundWorker();
            this.bWliniaPolecen = new System.ComponentModel.BackgroundWorker();
            this.bWtemp = new System.ComponentModel.BackgroundWorker();
            this.rWaitingBar = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            this.mSmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rWaitingBar)).BeginInit();
            this.SuspendLayout();
            // 
            // mSmain
            // 
            this.mSmain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mSmain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subiektToolStripMenuItem,
            this.sklepToolStripMenuItem,
            this.automatToolStripMenuItem,
            this.instalacjaToolStripMenuItem,
            this.aukcjeToolStripMenuItem,
            this.tSMITaskManager,
            this.paczkiToolStripMenuItem,
            this.tSMIMarketPlace,
            this.oProgramieToolStripMenuItem,
            this.tsmiMySettings});
            this.mSmain.Location = new System.Drawing.Point(0, 0);
            this.mSmain.Name = "mSmain";
            this.mSmain.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.mSmain.Size = new System.Drawing.Size(1198, 24);
            this.mSmain.TabIndex = 1;
            this.mSmain.Text = "Clinet";
            // 
            // subiektToolStripMenuItem
            // 
            this.subiektToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIcechy,
            this.błedyToolStripMenuItem,
            this.parametryToolStripMenuItem,
            this.etykietyToolStripMenuItem,
            this.grupujParametryToolStripMenuItem,
            this.gradacjaCenToolStripMenuItem,
            this.fakturyIZamówieniaToolStripMenuItem,
            this.flagiWłasneStatusyToolStripMenuItem,
            this.klienciToolStripMenuItem,
            this.listyPrzewozoweToolStripMenuItem,
            this.stanMagazynowyToolStripMenuItem,
            this.grupyVsKategorieToolStripMenuItem,
            this.połaczenieToolStripMenuItem,
            this.powiazaneToolStripMenuItem,
            this.produktyToolStripMenuItem,
            this.proWersjaTSMI,
            this.produktyDoKategoriiToolStripMenuItem,
            this.płatToolStripMenuItem,
            this.produktyStanyMagazynoweToolStripMenuItem,
            this.statusyToolStripMenuItem,
            this.WirtualneStripMenuItem,
            this.zdjęciaToolStripMenuItem1,
            this.zamówieniaDlaDostawcówToolStripMenuItem,
            this.spakujToolStripMenuItem});
            this.subiektToolStripMenuItem.Name = "subiektToolStripMenuItem";
            this.subiektToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.subiektToolStripMenuItem.Text = "Subiekt";
            // 
            // tSMIcechy
            // 
            this.tSMIcechy.Image = ((System.Drawing.Image)(resources.GetObject("tSMIcechy.Image")));
            this.tSMIcechy.Name = "tSMIcechy";
            this.tSMIcechy.Size = new System.Drawing.Size(227, 22);
            this.tSMIcechy.Text = "Przypisanie cech produktów";
            this.tSMIcechy.Click += new System.EventHandler(this.tSMIcechy_Click);
            // 
            // błedyToolStripMenuItem
            // 
            this.błedyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("błedyToolStripMenuItem.Image")));
            this.błedyToolStripMenuItem.Name = "błedyToolStripMenuItem";
            this.błedyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.błedyToolStripMenuItem.Text = "Błedy";
            this.błedyToolStripMenuItem.Click += new System.EventHandler(this.błedyToolStripMenuItem_Click);
            // 
            // parametryToolStripMenuItem
            // 
            this.parametryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("parametryToolStripMenuItem.Image")));
            this.parametryToolStripMenuItem.Name = "parametryToolStripMenuItem";
            this.parametryToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.parametryToolStripMenuItem.Text = "Parametry";
            this.parametryToolStripMenuItem.Click += new System.EventHandler(this.parametryToolStripMenuItem_Click);
            // 
            // etykietyToolStripMenuItem
            // 
            this.etykietyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("etykietyToolStripMenuItem.Image")));
            this.etykietyToolStripMenuItem.Name = "etykietyToolStripMenuItem";
            this.etykietyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.etykietyToolStripMenuItem.Text = "Etykiety";
            this.etykietyToolStripMenuItem.Visible = false;
            this.etykietyToolStripMenuItem.Click += new System.EventHandler(this.etykietyToolStripMenuItem_Click);
            // 
            // grupujParametryToolStripMenuItem
            // 
            this.grupujParametryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("grupujParametryToolStripMenuItem.Image")));
            this.grupujParametryToolStripMenuItem.Name = "grupujParametryToolStripMenuItem";
            this.grupujParametryToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.grupujParametryToolStripMenuItem.Text = "Grupuj parametry";
            this.grupujParametryToolStripMenuItem.Click += new System.EventHandler(this.grupujParametryToolStripMenuItem_Click);
            // 
            // gradacjaCenToolStripMenuItem
            // 
            this.gradacjaCenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("gradacjaCenToolStripMenuItem.Image")));
            this.gradacjaCenToolStripMenuItem.Name = "gradacjaCenToolStripMenuItem";
            this.gradacjaCenToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.gradacjaCenToolStripMenuItem.Text = "Gradacja cen";
            this.gradacjaCenToolStripMenuItem.Click += new System.EventHandler(this.gradacjaCenToolStripMenuItem_Click);
            // 
            // fakturyIZamówieniaToolStripMenuItem
            // 
            this.fakturyIZamówieniaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fakturyIZamówieniaToolStripMenuItem.Image")));
            this.fakturyIZamówieniaToolStripMenuItem.Name = "fakturyIZamówieniaToolStripMenuItem";
            this.fakturyIZamówieniaToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.fakturyIZamówieniaToolStripMenuItem.Text = "Faktury i zamówienia";
            this.fakturyIZamówieniaToolStripMenuItem.Click += new System.EventHandler(this.fakturyIZamówieniaToolStripMenuItem_Click);
            // 
            // flagiWłasneStatusyToolStripMenuItem
            // 
            this.flagiWłasneStatusyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("flagiWłasneStatusyToolStripMenuItem.Image")));
            this.flagiWłasneStatusyToolStripMenuItem.Name = "flagiWłasneStatusyToolStripMenuItem";
            this.flagiWłasneStatusyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.flagiWłasneStatusyToolStripMenuItem.Text = "Flagi własne & Statusy";
            this.flagiWłasneStatusyToolStripMenuItem.Click += new System.EventHandler(this.flagiWłasneStatusyToolStripMenuItem_Click);
            // 
            // klienciToolStripMenuItem
            // 
            this.klienciToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("klienciToolStripMenuItem.Image")));
            this.klienciToolStripMenuItem.Name = "klienciToolStripMenuItem";
            this.klienciToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.klienciToolStripMenuItem.Text = "Kontrahenci";
            this.klienciToolStripMenuItem.Click += new System.EventHandler(this.klienciToolStripMenuItem_Click);
            // 
            // listyPrzewozoweToolStripMenuItem
            // 
            this.listyPrzewozoweToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("listyPrzewozoweToolStripMenuItem.Image")));
            this.listyPrzewozoweToolStripMenuItem.Name = "listyPrzewozoweToolStripMenuItem";
            this.listyPrzewozoweToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.listyPrzewozoweToolStripMenuItem.Text = "Listy przewozowe";
            this.listyPrzewozoweToolStripMenuItem.Click += new System.EventHandler(this.listyPrzewozoweToolStripMenuItem_Click);
            // 
            // stanMagazynowyToolStripMenuItem
            // 
            this.stanMagazynowyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("stanMagazynowyToolStripMenuItem.Image")));
            this.stanMagazynowyToolStripMenuItem.Name = "stanMagazynowyToolStripMenuItem";
            this.stanMagazynowyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.stanMagazynowyToolStripMenuItem.Text = "Magazyn aktualny";
            this.stanMagazynowyToolStripMenuItem.Click += new System.EventHandler(this.stanMagazynowyToolStripMenuItem_Click);
            // 
            // grupyVsKategorieToolStripMenuItem
            // 
            this.grupyVsKategorieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("grupyVsKategorieToolStripMenuItem.Image")));
            this.grupyVsKategorieToolStripMenuItem.Name = "grupyVsKategorieToolStripMenuItem";
            this.grupyVsKategorieToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.grupyVsKategorieToolStripMenuItem.Text = "Grupy vs Kategorie";
            this.grupyVsKategorieToolStripMenuItem.Click += new System.EventHandler(this.grupyVsKategorieToolStripMenuItem_Click);
            // 
            // połaczenieToolStripMenuItem
            // 
            this.połaczenieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("połaczenieToolStripMenuItem.Image")));
            this.połaczenieToolStripMenuItem.Name = "połaczenieToolStripMenuItem";
            this.połaczenieToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.połaczenieToolStripMenuItem.Text = "Połączenie";
            this.połaczenieToolStripMenuItem.Click += new System.EventHandler(this.połaczenieToolStripMenuItem_Click);
            // 
            // powiazaneToolStripMenuItem
            // 
            this.powiazaneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("powiazaneToolStripMenuItem.Image")));
            this.powiazaneToolStripMenuItem.Name = "powiazaneToolStripMenuItem";
            this.powiazaneToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.powiazaneToolStripMenuItem.Text = "Powiązane";
            this.powiazaneToolStripMenuItem.Click += new System.EventHandler(this.powiazaneToolStripMenuItem_Click);
            // 
            // produktyToolStripMenuItem
            // 
            this.produktyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("produktyToolStripMenuItem.Image")));
            this.produktyToolStripMenuItem.Name = "produktyToolStripMenuItem";
            this.produktyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.produktyToolStripMenuItem.Text = "Aktualizacja";
            this.produktyToolStripMenuItem.Click += new System.EventHandler(this.produktyToolStripMenuItem_Click);
            // 
            // proWersjaTSMI
            // 
            this.proWersjaTSMI.Image = ((System.Drawing.Image)(resources.GetObject("proWersjaTSMI.Image")));
            this.proWersjaTSMI.Name = "proWersjaTSMI";
            this.proWersjaTSMI.Size = new System.Drawing.Size(227, 22);
            this.proWersjaTSMI.Text = "Profesjonalna";
            this.proWersjaTSMI.Click += new System.EventHandler(this.proWersjaTSMI_Click);
            // 
            // produktyDoKategoriiToolStripMenuItem
            // 
            this.produktyDoKategoriiToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("produktyDoKategoriiToolStripMenuItem.Image")));
            this.produktyDoKategoriiToolStripMenuItem.Name = "produktyDoKategoriiToolStripMenuItem";
            this.produktyDoKategoriiToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.produktyDoKategoriiToolStripMenuItem.Text = "Produkty do kategorii";
            this.produktyDoKategoriiToolStripMenuItem.Click += new System.EventHandler(this.produktyDoKategoriiToolStripMenuItem_Click);
            // 
            // płatToolStripMenuItem
            // 
            this.płatToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("płatToolStripMenuItem.Image")));
            this.płatToolStripMenuItem.Name = "płatToolStripMenuItem";
            this.płatToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.płatToolStripMenuItem.Text = "Płatności";
            this.płatToolStripMenuItem.Click += new System.EventHandler(this.płatToolStripMenuItem_Click);
            // 
            // produktyStanyMagazynoweToolStripMenuItem
            // 
            this.produktyStanyMagazynoweToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("produktyStanyMagazynoweToolStripMenuItem.Image")));
            this.produktyStanyMagazynoweToolStripMenuItem.Name = "produktyStanyMagazynoweToolStripMenuItem";
            this.produktyStanyMagazynoweToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.produktyStanyMagazynoweToolStripMenuItem.Text = "Produkty stany magazynowe";
            this.produktyStanyMagazynoweToolStripMenuItem.Click += new System.EventHandler(this.produktyStanyMagazynoweToolStripMenuItem_Click);
            // 
            // statusyToolStripMenuItem
            // 
            this.statusyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("statusyToolStripMenuItem.Image")));
            this.statusyToolStripMenuItem.Name = "statusyToolStripMenuItem";
            this.statusyToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.statusyToolStripMenuItem.Text = "Statusy";
            this.statusyToolStripMenuItem.Click += new System.EventHandler(this.statusyToolStripMenuItem_Click_1);
            // 
            // WirtualneStripMenuItem
            // 
            this.WirtualneStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("WirtualneStripMenuItem.Image")));
            this.WirtualneStripMenuItem.Name = "WirtualneStripMenuItem";
            this.WirtualneStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.WirtualneStripMenuItem.Text = "Wirtualne on/off";
            this.WirtualneStripMenuItem.Click += new System.EventHandler(this.WirtualneStripMenuItem_Click);
            // 
            // zdjęciaToolStripMenuItem1
            // 
            this.zdjęciaToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("zdjęciaToolStripMenuItem1.Image")));
            this.zdjęciaToolStripMenuItem1.Name = "zdjęciaToolStripMenuItem1";
            this.zdjęciaToolStripMenuItem1.Size = new System.Drawing.Size(227, 22);
            this.zdjęciaToolStripMenuItem1.Text = "Zdjęcia";
            this.zdjęciaToolStripMenuItem1.Click += new System.EventHandler(this.zdjeciaToolStripMenuItem1_Click);
            // 
            // zamówieniaDlaDostawcówToolStripMenuItem
            // 
            this.zamówieniaDlaDostawcówToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zamówieniaDlaDostawcówToolStripMenuItem.Image")));
            this.zamówieniaDlaDostawcówToolStripMenuItem.Name = "zamówieniaDlaDostawcówToolStripMenuItem";
            this.zamówieniaDlaDostawcówToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.zamówieniaDlaDostawcówToolStripMenuItem.Text = "Zamówienia dla dostawców";
            this.zamówieniaDlaDostawcówToolStripMenuItem.Click += new System.EventHandler(this.zamówieniaDlaDostawcówToolStripMenuItem_Click);
            // 
            // spakujToolStripMenuItem
            // 
            this.spakujToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("spakujToolStripMenuItem.Image")));
            this.spakujToolStripMenuItem.Name = "spakujToolStripMenuItem";
            this.spakujToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.spakujToolStripMenuItem.Text = "Spakuj";
            this.spakujToolStripMenuItem.Click += new System.EventHandler(this.spakujToolStripMenuItem_Click_1);
            // 
            // sklepToolStripMenuItem
            // 
            this.sklepToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIBlock,
            this.zamówieniaUsunięteToolStripMenuItem,
            this.cecheSklepTSMI,
            this.tStMIInvoice,
            this.tSMIHistoryDoc,
            this.historiaZamówieńToolStripMenuItem,
            this.kategoriaToolStripMenuItem,
            this.kolejkaToolStripMenuItem,
            this.fTPToolStripMenuItem,
            this.klienciToolStripMenuItem1,
            this.tStMIReceipts,
            this.połaczenieToolStripMenuItem1,
            this.produktyToolStripMenuItem2,
            this.wieleBazToolStripMenuItem,
            this.UstawieniaToolStripMenuItem1,
            this.zamówieniaToolStripMenuItem,
            this.zdjęciaToolStripMenuItem});
            this.sklepToolStripMenuItem.Name = "sklepToolStripMenuItem";
            this.sklepToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.sklepToolStripMenuItem.Text = "Sklep";
            // 
            // tSMIBlock
            // 
            this.tSMIBlock.Image = ((System.Drawing.Image)(resources.GetObject("tSMIBlock.Image")));
            this.tSMIBlock.Name = "tSMIBlock";
            this.tSMIBlock.Size = new System.Drawing.Size(288, 26);
            this.tSMIBlock.Text = "Bloki";
            this.tSMIBlock.Click += new System.EventHandler(this.tSMIBlock_Click);
            // 
            // cecheSklepTSMI
            // 
            this.cecheSklepTSMI.Image = ((System.Drawing.Image)(resources.GetObject("cecheSklepTSMI.Image")));
            this.cecheSklepTSMI.Name = "cecheSklepTSMI";
            this.cecheSklepTSMI.Size = new System.Drawing.Size(288, 26);
            this.cecheSklepTSMI.Text = "Cechy";
            this.cecheSklepTSMI.Click += new System.EventHandler(this.cecheSklepTSMI_Click);
            // 
            // tStMIInvoice
            // 
            this.tStMIInvoice.Image = ((System.Drawing.Image)(resources.GetObject("tStMIInvoice.Image")));
            this.tStMIInvoice.Name = "tStMIInvoice";
            this.tStMIInvoice.Size = new System.Drawing.Size(288, 26);
            this.tStMIInvoice.Text = "Dane faktury";
            this.tStMIInvoice.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.tStMIInvoice.MouseEnter += new System.EventHandler(this.tStMIInvoice_MouseEnter);
            this.tStMIInvoice.MouseLeave += new System.EventHandler(this.tStMIInvoice_MouseLeave);
            // 
            // tSMIHistoryDoc
            // 
            this.tSMIHistoryDoc.Image = ((System.Drawing.Image)(resources.GetObject("tSMIHistoryDoc.Image")));
            this.tSMIHistoryDoc.Name = "tSMIHistoryDoc";
            this.tSMIHistoryDoc.Size = new System.Drawing.Size(288, 26);
            this.tSMIHistoryDoc.Text = "Dokumenty";
            this.tSMIHistoryDoc.Click += new System.EventHandler(this.tSMIHistoryDoc_Click);
            // 
            // historiaZamówieńToolStripMenuItem
            // 
            this.historiaZamówieńToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("historiaZamówieńToolStripMenuItem.Image")));
            this.historiaZamówieńToolStripMenuItem.Name = "historiaZamówieńToolStripMenuItem";
            this.historiaZamówieńToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.historiaZamówieńToolStripMenuItem.Text = "Historia zamówień";
            this.historiaZamówieńToolStripMenuItem.Click += new System.EventHandler(this.historiaZamówieńToolStripMenuItem_Click);
            // 
            // kategoriaToolStripMenuItem
            // 
            this.kategoriaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("kategoriaToolStripMenuItem.Image")));
            this.kategoriaToolStripMenuItem.Name = "kategoriaToolStripMenuItem";
            this.kategoriaToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.kategoriaToolStripMenuItem.Text = "Kategorie";
            this.kategoriaToolStripMenuItem.Click += new System.EventHandler(this.kategoriaToolStripMenuItem_Click);
            // 
            // kolejkaToolStripMenuItem
            // 
            this.kolejkaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("kolejkaToolStripMenuItem.Image")));
            this.kolejkaToolStripMenuItem.Name = "kolejkaToolStripMenuItem";
            this.kolejkaToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.kolejkaToolStripMenuItem.Text = "Kolejka";
            this.kolejkaToolStripMenuItem.Click += new System.EventHandler(this.kolejkaToolStripMenuItem_Click);
            // 
            // fTPToolStripMenuItem
            // 
            this.fTPToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fTPToolStripMenuItem.Image")));
            this.fTPToolStripMenuItem.Name = "fTPToolStripMenuItem";
            this.fTPToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.fTPToolStripMenuItem.Text = "Logi zdalne";
            this.fTPToolStripMenuItem.Click += new System.EventHandler(this.fTPToolStripMenuItem_Click);
            // 
            // klienciToolStripMenuItem1
            // 
            this.klienciToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("klienciToolStripMenuItem1.Image")));
            this.klienciToolStripMenuItem1.Name = "klienciToolStripMenuItem1";
            this.klienciToolStripMenuItem1.Size = new System.Drawing.Size(288, 26);
            this.klienciToolStripMenuItem1.Text = "Kontrahenci";
            this.klienciToolStripMenuItem1.Click += new System.EventHandler(this.klienciToolStripMenuItem1_Click);
            // 
            // tStMIReceipts
            // 
            this.tStMIReceipts.Image = ((System.Drawing.Image)(resources.GetObject("tStMIReceipts.Image")));
            this.tStMIReceipts.Name = "tStMIReceipts";
            this.tStMIReceipts.Size = new System.Drawing.Size(288, 26);
            this.tStMIReceipts.Text = "Kwoty Paragonów";
            this.tStMIReceipts.Click += new System.EventHandler(this.tStMIReceipts_Click);
            this.tStMIReceipts.MouseEnter += new System.EventHandler(this.tStMIReceipts_MouseEnter);
            this.tStMIReceipts.MouseLeave += new System.EventHandler(this.tStMIReceipts_MouseLeave);
            // 
            // połaczenieToolStripMenuItem1
            // 
            this.połaczenieToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("połaczenieToolStripMenuItem1.Image")));
            this.połaczenieToolStripMenuItem1.Name = "połaczenieToolStripMenuItem1";
            this.połaczenieToolStripMenuItem1.Size = new System.Drawing.Size(288, 26);
            this.połaczenieToolStripMenuItem1.Text = "Połączenie";
            this.połaczenieToolStripMenuItem1.Click += new System.EventHandler(this.połaczenieToolStripMenuItem1_Click);
            // 
            // produktyToolStripMenuItem2
            // 
            this.produktyToolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("produktyToolStripMenuItem2.Image")));
            this.produktyToolStripMenuItem2.Name = "produktyToolStripMenuItem2";
            this.produktyToolStripMenuItem2.Size = new System.Drawing.Size(288, 26);
            this.produktyToolStripMenuItem2.Text = "Produkty";
            this.produktyToolStripMenuItem2.Click += new System.EventHandler(this.produktyToolStripMenuItem2_Click);
            // 
            // wieleBazToolStripMenuItem
            // 
            this.wieleBazToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("wieleBazToolStripMenuItem.Image")));
            this.wieleBazToolStripMenuItem.Name = "wieleBazToolStripMenuItem";
            this.wieleBazToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.wieleBazToolStripMenuItem.Text = "Wiele baz";
            this.wieleBazToolStripMenuItem.Click += new System.EventHandler(this.wieleBazToolStripMenuItem_Click);
            // 
            // UstawieniaToolStripMenuItem1
            // 
            this.UstawieniaToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("UstawieniaToolStripMenuItem1.Image")));
            this.UstawieniaToolStripMenuItem1.Name = "UstawieniaToolStripMenuItem1";
            this.UstawieniaToolStripMenuItem1.Size = new System.Drawing.Size(288, 26);
            this.UstawieniaToolStripMenuItem1.Text = "Ustawienia";
            this.UstawieniaToolStripMenuItem1.Click += new System.EventHandler(this.produktyToolStripMenuItem1_Click);
            // 
            // zamówieniaToolStripMenuItem
            // 
            this.zamówieniaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zamówieniaToolStripMenuItem.Image")));
            this.zamówieniaToolStripMenuItem.Name = "zamówieniaToolStripMenuItem";
            this.zamówieniaToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.zamówieniaToolStripMenuItem.Text = "Zamówienia";
            this.zamówieniaToolStripMenuItem.Click += new System.EventHandler(this.zamówieniaToolStripMenuItem_Click);
            this.zamówieniaToolStripMenuItem.MouseEnter += new System.EventHandler(this.zamówieniaToolStripMenuItem_MouseEnter);
            this.zamówieniaToolStripMenuItem.MouseLeave += new System.EventHandler(this.zamówieniaToolStripMenuItem_MouseLeave);
            // 
            // zamówieniaUsunięteToolStripMenuItem
            // 
            this.zamówieniaUsunięteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zamówieniaUsunięteToolStripMenuItem.Image")));
            this.zamówieniaUsunięteToolStripMenuItem.Name = "zamówieniaUsunięteToolStripMenuItem";
            this.zamówieniaUsunięteToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.zamówieniaUsunięteToolStripMenuItem.Text = "Zamówienia archiwum";
            this.zamówieniaUsunięteToolStripMenuItem.Click += new System.EventHandler(this.zamówieniaUsunięteToolStripMenuItem_Click);
            // 
            // zdjęciaToolStripMenuItem
            // 
            this.zdjęciaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zdjęciaToolStripMenuItem.Image")));
            this.zdjęciaToolStripMenuItem.Name = "zdjęciaToolStripMenuItem";
            this.zdjęciaToolStripMenuItem.Size = new System.Drawing.Size(288, 26);
            this.zdjęciaToolStripMenuItem.Text = "Zdjęcia";
            this.zdjęciaToolStripMenuItem.Click += new System.EventHandler(this.zdjęciaToolStripMenuItem_Click);
            // 
            // automatToolStripMenuItem
            // 
            this.automatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoToolStripMenuItem});
            this.automatToolStripMenuItem.Name = "automatToolStripMenuItem";
            this.automatToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.automatToolStripMenuItem.Text = "Automat";
            // 
            // autoToolStripMenuItem
            // 
            this.autoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("autoToolStripMenuItem.Image")));
            this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            this.autoToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.autoToolStripMenuItem.Text = "On/Off";
            this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click_1);
            // 
            // instalacjaToolStripMenuItem
            // 
            this.instalacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archiwizacjaDanychToolStripMenuItem,
            this.informacjaOProduktachWSklepirToolStripMenuItem,
            this.narzędziaToolStripMenuItem,
            this.statusyZamówieńToolStripMenuItem,
            this.sesjeProgramuToolStripMenuItem,
            this.sklepowyCacheToolStripMenuItem,
            this.uruchomioneInstancjeToolStripMenuItem,
            this.webserwisToolStripMenuItem,
            this.zapytaniaDoStronySklepuToolStripMenuItem});
            this.instalacjaToolStripMenuItem.Name = "instalacjaToolStripMenuItem";
            this.instalacjaToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.instalacjaToolStripMenuItem.Text = "Instalacja";
            // 
            // archiwizacjaDanychToolStripMenuItem
            // 
            this.archiwizacjaDanychToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kopiaBazyDanychToolStripMenuItem,
            this.odtworzenieBazyDanychToolStripMenuItem,
            this.kompaktowanieBazyDanychToolStripMenuItem,
            this.tsmiRemoveAddresses});
            this.archiwizacjaDanychToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("archiwizacjaDanychToolStripMenuItem.Image")));
            this.archiwizacjaDanychToolStripMenuItem.Name = "archiwizacjaDanychToolStripMenuItem";
            this.archiwizacjaDanychToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.archiwizacjaDanychToolStripMenuItem.Text = "Archiwizacja danych";
            // 
            // kopiaBazyDanychToolStripMenuItem
            // 
            this.kopiaBazyDanychToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("kopiaBazyDanychToolStripMenuItem.Image")));
            this.kopiaBazyDanychToolStripMenuItem.Name = "kopiaBazyDanychToolStripMenuItem";
            this.kopiaBazyDanychToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.kopiaBazyDanychToolStripMenuItem.Text = "Kopia bazy danych";
            this.kopiaBazyDanychToolStripMenuItem.Click += new System.EventHandler(this.kopiaBazyDanychToolStripMenuItem_Click);
            // 
            // odtworzenieBazyDanychToolStripMenuItem
            // 
            this.odtworzenieBazyDanychToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odtworzenieBazyDanychToolStripMenuItem.Image")));
            this.odtworzenieBazyDanychToolStripMenuItem.Name = "odtworzenieBazyDanychToolStripMenuItem";
            this.odtworzenieBazyDanychToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.odtworzenieBazyDanychToolStripMenuItem.Text = "Odtworzenie bazy danych";
            this.odtworzenieBazyDanychToolStripMenuItem.Click += new System.EventHandler(this.odtworzenieBazyDanychToolStripMenuItem_Click);
            // 
            // kompaktowanieBazyDanychToolStripMenuItem
            // 
            this.kompaktowanieBazyDanychToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("kompaktowanieBazyDanychToolStripMenuItem.Image")));
            this.kompaktowanieBazyDanychToolStripMenuItem.Name = "kompaktowanieBazyDanychToolStripMenuItem";
            this.kompaktowanieBazyDanychToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.kompaktowanieBazyDanychToolStripMenuItem.Text = "Kompaktowanie bazy danych";
            this.kompaktowanieBazyDanychToolStripMenuItem.Click += new System.EventHandler(this.kompaktowanieBazyDanychToolStripMenuItem_Click);
            // 
            // tsmiRemoveAddresses
            // 
            this.tsmiRemoveAddresses.Image = ((System.Drawing.Image)(resources.GetObject("tsmiRemoveAddresses.Image")));
            this.tsmiRemoveAddresses.Name = "tsmiRemoveAddresses";
            this.tsmiRemoveAddresses.Size = new System.Drawing.Size(248, 22);
            this.tsmiRemoveAddresses.Text = "Usuń informacje z obcych adresów";
            this.tsmiRemoveAddresses.Click += new System.EventHandler(this.tsmiRemoveAddresses_Click);
            // 
            // informacjaOProduktachWSklepirToolStripMenuItem
            // 
            this.informacjaOProduktachWSklepirToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("informacjaOProduktachWSklepirToolStripMenuItem.Image")));
            this.informacjaOProduktachWSklepirToolStripMenuItem.Name = "informacjaOProduktachWSklepirToolStripMenuItem";
            this.informacjaOProduktachWSklepirToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.informacjaOProduktachWSklepirToolStripMenuItem.Text = "Informacja o produktach w sklepie";
            this.informacjaOProduktachWSklepirToolStripMenuItem.Click += new System.EventHandler(this.informacjaOProduktachWSklepirToolStripMenuItem_Click);
            // 
            // narzędziaToolStripMenuItem
            // 
            this.narzędziaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.poprawKontrahentówToolStripMenuItem});
            this.narzędziaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("narzędziaToolStripMenuItem.Image")));
            this.narzędziaToolStripMenuItem.Name = "narzędziaToolStripMenuItem";
            this.narzędziaToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.narzędziaToolStripMenuItem.Text = "Narzędzia";
            // 
            // poprawKontrahentówToolStripMenuItem
            // 
            this.poprawKontrahentówToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("poprawKontrahentówToolStripMenuItem.Image")));
            this.poprawKontrahentówToolStripMenuItem.Name = "poprawKontrahentówToolStripMenuItem";
            this.poprawKontrahentówToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.poprawKontrahentówToolStripMenuItem.Text = "Popraw kontrahentów";
            this.poprawKontrahentówToolStripMenuItem.Click += new System.EventHandler(this.poprawKontrahentówToolStripMenuItem_Click);
            // 
            // statusyZamówieńToolStripMenuItem
            // 
            this.statusyZamówieńToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("statusyZamówieńToolStripMenuItem.Image")));
            this.statusyZamówieńToolStripMenuItem.Name = "statusyZamówieńToolStripMenuItem";
            this.statusyZamówieńToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.statusyZamówieńToolStripMenuItem.Text = "Statusy zamówień";
            this.statusyZamówieńToolStripMenuItem.Click += new System.EventHandler(this.statusyZamówieńToolStripMenuItem_Click);
            // 
            // sesjeProgramuToolStripMenuItem
            // 
            this.sesjeProgramuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sesjeProgramuToolStripMenuItem.Image")));
            this.sesjeProgramuToolStripMenuItem.Name = "sesjeProgramuToolStripMenuItem";
            this.sesjeProgramuToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.sesjeProgramuToolStripMenuItem.Text = "Statystyki programu";
            this.sesjeProgramuToolStripMenuItem.Click += new System.EventHandler(this.sesjeProgramuToolStripMenuItem_Click);
            // 
            // sklepowyCacheToolStripMenuItem
            // 
            this.sklepowyCacheToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sklepowyCacheToolStripMenuItem.Image")));
            this.sklepowyCacheToolStripMenuItem.Name = "sklepowyCacheToolStripMenuItem";
            this.sklepowyCacheToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.sklepowyCacheToolStripMenuItem.Text = "Sklepowy cache";
            this.sklepowyCacheToolStripMenuItem.Click += new System.EventHandler(this.sklepowyCacheToolStripMenuItem_Click);
            // 
            // uruchomioneInstancjeToolStripMenuItem
            // 
            this.uruchomioneInstancjeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uruchomioneInstancjeToolStripMenuItem.Image")));
            this.uruchomioneInstancjeToolStripMenuItem.Name = "uruchomioneInstancjeToolStripMenuItem";
            this.uruchomioneInstancjeToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.uruchomioneInstancjeToolStripMenuItem.Text = "Uruchomione instancje";
            this.uruchomioneInstancjeToolStripMenuItem.Click += new System.EventHandler(this.uruchomioneInstancjeToolStripMenuItem_Click);
            // 
            // webserwisToolStripMenuItem
            // 
            this.webserwisToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("webserwisToolStripMenuItem.Image")));
            this.webserwisToolStripMenuItem.Name = "webserwisToolStripMenuItem";
            this.webserwisToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.webserwisToolStripMenuItem.Text = "Webserwis";
            this.webserwisToolStripMenuItem.Click += new System.EventHandler(this.webserwisToolStripMenuItem_Click);
            // 
            // zapytaniaDoStronySklepuToolStripMenuItem
            // 
            this.zapytaniaDoStronySklepuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zapytaniaDoStronySklepuToolStripMenuItem.Image")));
            this.zapytaniaDoStronySklepuToolStripMenuItem.Name = "zapytaniaDoStronySklepuToolStripMenuItem";
            this.zapytaniaDoStronySklepuToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.zapytaniaDoStronySklepuToolStripMenuItem.Text = "Zapytania do strony Sklepu";
            this.zapytaniaDoStronySklepuToolStripMenuItem.Click += new System.EventHandler(this.zapytaniaDoStronySklepuToolStripMenuItem_Click);
            // 
            // aukcjeToolStripMenuItem
            // 
            this.aukcjeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allegroToolStripMenuItem});
            this.aukcjeToolStripMenuItem.Name = "aukcjeToolStripMenuItem";
            this.aukcjeToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.aukcjeToolStripMenuItem.Text = "Aukcje";
            // 
            // allegroToolStripMenuItem
            // 
            this.allegroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPairedAuctions,
            this.tsmiTransactions,
            this.tsmiDocuments,
            this.tsmiConfig,
            this.tsmiWayBills,
            this.tsmiDescriptions,
            this.tsmiMaps,
            this.tsmiPairing,
            this.tsmiProductsCategories,
            this.tsmiVirtualProducts,
            this.tsmiAuctions,
            this.tsmiSendWithAllegro,
            this.tsmiSendWithERP,
            this.tsmiOrders});
            this.allegroToolStripMenuItem.Name = "allegroToolStripMenuItem";
            this.allegroToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.allegroToolStripMenuItem.Text = "Allegro";
            // 
            // tsmiPairedAuctions
            // 
            this.tsmiPairedAuctions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPairedAuctions.Image")));
            this.tsmiPairedAuctions.Name = "tsmiPairedAuctions";
            this.tsmiPairedAuctions.Size = new System.Drawing.Size(221, 22);
            this.tsmiPairedAuctions.Text = "Aukcje sparowane";
            this.tsmiPairedAuctions.Click += new System.EventHandler(this.aukcjeSparowaneToolStripMenuItem_Click);
            // 
            // tsmiTransactions
            // 
            this.tsmiTransactions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTransactions.Image")));
            this.tsmiTransactions.Name = "tsmiTransactions";
            this.tsmiTransactions.Size = new System.Drawing.Size(221, 22);
            this.tsmiTransactions.Text = "Transakcje z Allegro";
            this.tsmiTransactions.Click += new System.EventHandler(this.aukcjePobraneDoSubiektaToolStripMenuItem_Click);
            // 
            // tsmiDocuments
            // 
            this.tsmiDocuments.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDocuments.Image")));
            this.tsmiDocuments.Name = "tsmiDocuments";
            this.tsmiDocuments.Size = new System.Drawing.Size(221, 22);
            this.tsmiDocuments.Text = "Dokumenty";
            this.tsmiDocuments.Click += new System.EventHandler(this.dokumentyToolStripMenuItem1_Click);
            // 
            // tsmiConfig
            // 
            this.tsmiConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsmiConfig.Image")));
            this.tsmiConfig.Name = "tsmiConfig";
            this.tsmiConfig.Size = new System.Drawing.Size(221, 22);
            this.tsmiConfig.Text = "Konfiguracja";
            this.tsmiConfig.Click += new System.EventHandler(this.TSMIAllegroUstawienia_Click);
            // 
            // tsmiWayBills
            // 
            this.tsmiWayBills.Image = ((System.Drawing.Image)(resources.GetObject("tsmiWayBills.Image")));
            this.tsmiWayBills.Name = "tsmiWayBills";
            this.tsmiWayBills.Size = new System.Drawing.Size(221, 22);
            this.tsmiWayBills.Text = "Listy przewozowe";
            this.tsmiWayBills.Click += new System.EventHandler(this.tsmiWayBills_Click);
            // 
            // tsmiDescriptions
            // 
            this.tsmiDescriptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDescriptions.Image")));
            this.tsmiDescriptions.Name = "tsmiDescriptions";
            this.tsmiDescriptions.Size = new System.Drawing.Size(221, 22);
            this.tsmiDescriptions.Text = "Noszenie opisów";
            this.tsmiDescriptions.Click += new System.EventHandler(this.noweOpisyToolStripMenuItem_Click);
            // 
            // tsmiMaps
            // 
            this.tsmiMaps.Image = ((System.Drawing.Image)(resources.GetObject("tsmiMaps.Image")));
            this.tsmiMaps.Name = "tsmiMaps";
            this.tsmiMaps.Size = new System.Drawing.Size(221, 22);
            this.tsmiMaps.Text = "Mapowanie";
            this.tsmiMaps.Click += new System.EventHandler(this.TSMIAllegroMapowanie_Click);
            // 
            // tsmiPairing
            // 
            this.tsmiPairing.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPairing.Image")));
            this.tsmiPairing.Name = "tsmiPairing";
            this.tsmiPairing.Size = new System.Drawing.Size(221, 22);
            this.tsmiPairing.Text = "Parowanie";
            this.tsmiPairing.Click += new System.EventHandler(this.parowanieToolStripMenuItem_Click);
            // 
            // tsmiProductsCategories
            // 
            this.tsmiProductsCategories.Image = ((System.Drawing.Image)(resources.GetObject("tsmiProductsCategories.Image")));
            this.tsmiProductsCategories.Name = "tsmiProductsCategories";
            this.tsmiProductsCategories.Size = new System.Drawing.Size(221, 22);
            this.tsmiProductsCategories.Text = "Produkty w kategoriach";
            this.tsmiProductsCategories.Visible = false;
            this.tsmiProductsCategories.Click += new System.EventHandler(this.produktyWKategoriachToolStripMenuItem_Click);
            // 
            // tsmiVirtualProducts
            // 
            this.tsmiVirtualProducts.Image = ((System.Drawing.Image)(resources.GetObject("tsmiVirtualProducts.Image")));
            this.tsmiVirtualProducts.Name = "tsmiVirtualProducts";
            this.tsmiVirtualProducts.Size = new System.Drawing.Size(221, 22);
            this.tsmiVirtualProducts.Text = "Wirtualne";
            this.tsmiVirtualProducts.Click += new System.EventHandler(this.wirtualneToolStripMenuItem_Click);
            // 
            // tsmiAuctions
            // 
            this.tsmiAuctions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMIAukcjeDokladna,
            this.TSMIAukcjePrzyrostowa,
            this.TSMIAukcjeCeny,
            this.TSMIAukcjeStan,
            this.TSMIAukcjePorownaj,
            this.TSMIAukcjeProduktyzacja,
            this.TSMIAukcjeSprawdz,
            this.TSMIAukcjeWznow});
            this.tsmiAuctions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiAuctions.Image")));
            this.tsmiAuctions.Name = "tsmiAuctions";
            this.tsmiAuctions.Size = new System.Drawing.Size(221, 22);
            this.tsmiAuctions.Text = "Aukcje";
            // 
            // TSMIAukcjeDokladna
            // 
            this.TSMIAukcjeDokladna.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeDokladna.Image")));
            this.TSMIAukcjeDokladna.Name = "TSMIAukcjeDokladna";
            this.TSMIAukcjeDokladna.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeDokladna.Text = "Dokładna";
            this.TSMIAukcjeDokladna.Click += new System.EventHandler(this.TSMIAukcjeDokladna_Click);
            // 
            // TSMIAukcjePrzyrostowa
            // 
            this.TSMIAukcjePrzyrostowa.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjePrzyrostowa.Image")));
            this.TSMIAukcjePrzyrostowa.Name = "TSMIAukcjePrzyrostowa";
            this.TSMIAukcjePrzyrostowa.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjePrzyrostowa.Text = "Przyrostowa";
            this.TSMIAukcjePrzyrostowa.Click += new System.EventHandler(this.TSMIAukcjePrzyrostowa_Click);
            // 
            // TSMIAukcjeCeny
            // 
            this.TSMIAukcjeCeny.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeCeny.Image")));
            this.TSMIAukcjeCeny.Name = "TSMIAukcjeCeny";
            this.TSMIAukcjeCeny.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeCeny.Text = "Cena";
            this.TSMIAukcjeCeny.Click += new System.EventHandler(this.TSMIAukcjeCeny_Click);
            // 
            // TSMIAukcjeStan
            // 
            this.TSMIAukcjeStan.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeStan.Image")));
            this.TSMIAukcjeStan.Name = "TSMIAukcjeStan";
            this.TSMIAukcjeStan.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeStan.Text = "Ilość";
            this.TSMIAukcjeStan.Click += new System.EventHandler(this.TSMIAukcjeStan_Click);
            // 
            // TSMIAukcjePorownaj
            // 
            this.TSMIAukcjePorownaj.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjePorownaj.Image")));
            this.TSMIAukcjePorownaj.Name = "TSMIAukcjePorownaj";
            this.TSMIAukcjePorownaj.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjePorownaj.Text = "Porównaj";
            this.TSMIAukcjePorownaj.Click += new System.EventHandler(this.TSMIAukcjePorownaj_Click);
            // 
            // TSMIAukcjeProduktyzacja
            // 
            this.TSMIAukcjeProduktyzacja.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeProduktyzacja.Image")));
            this.TSMIAukcjeProduktyzacja.Name = "TSMIAukcjeProduktyzacja";
            this.TSMIAukcjeProduktyzacja.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeProduktyzacja.Text = "Do Produkrację";
            this.TSMIAukcjeProduktyzacja.Click += new System.EventHandler(this.TSMIAukcjeProduktyzacja_Click);
            // 
            // TSMIAukcjeSprawdz
            // 
            this.TSMIAukcjeSprawdz.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeSprawdz.Image")));
            this.TSMIAukcjeSprawdz.Name = "TSMIAukcjeSprawdz";
            this.TSMIAukcjeSprawdz.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeSprawdz.Text = "Sprawdź";
            this.TSMIAukcjeSprawdz.Click += new System.EventHandler(this.TSMIAukcjeSprawdz_Click);
            // 
            // TSMIAukcjeWznow
            // 
            this.TSMIAukcjeWznow.Image = ((System.Drawing.Image)(resources.GetObject("TSMIAukcjeWznow.Image")));
            this.TSMIAukcjeWznow.Name = "TSMIAukcjeWznow";
            this.TSMIAukcjeWznow.Size = new System.Drawing.Size(204, 22);
            this.TSMIAukcjeWznow.Text = "Przywróć";
            this.TSMIAukcjeWznow.Click += new System.EventHandler(this.TSMIAukcjeWznow_Click);
            // 
            // tsmiSendWithAllegro
            // 
            this.tsmiSendWithAllegro.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSendWithAllegro.Image")));
            this.tsmiSendWithAllegro.Name = "tsmiSendWithAllegro";
            this.tsmiSendWithAllegro.Size = new System.Drawing.Size(221, 22);
            this.tsmiSendWithAllegro.Text = "Przeniesione zamówienia";
            this.tsmiSendWithAllegro.Click += new System.EventHandler(this.przeToolStripMenuItem_Click);
            // 
            // tsmiSendWithERP
            // 
            this.tsmiSendWithERP.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSendWithERP.Image")));
            this.tsmiSendWithERP.Name = "tsmiSendWithERP";
            this.tsmiSendWithERP.Size = new System.Drawing.Size(221, 22);
            this.tsmiSendWithERP.Text = "Paczki";
            this.tsmiSendWithERP.Click += new System.EventHandler(this.paczkiToolStripMenuItem1_Click);
            // 
            // tsmiOrders
            // 
            this.tsmiOrders.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOrders.Image")));
            this.tsmiOrders.Name = "tsmiOrders";
            this.tsmiOrders.Size = new System.Drawing.Size(221, 22);
            this.tsmiOrders.Text = "Zakupy";
            this.tsmiOrders.Click += new System.EventHandler(this.TSMIAllegroZamowienia_Click);
            // 
            // tSMITaskManager
            // 
            this.tSMITaskManager.Name = "tSMITaskManager";
            this.tSMITaskManager.Size = new System.Drawing.Size(132, 20);
            this.tSMITaskManager.Text = "Harmonogram zadań";
            this.tSMITaskManager.Click += new System.EventHandler(this.harmonogramZadańToolStripMenuItem_Click);
            // 
            // paczkiToolStripMenuItem
            // 
            this.paczkiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIShippingSettings,
            this.tSMIShippingFlags,
            this.tSMITShippingAccount,
            this.tSMIShippingList,
            this.tSMIShippingTemplates,
            this.tSMIShippingWaybills,
            this.tSMIShippingWaybillStates,
            this.tSMIShippingOrders});
            this.paczkiToolStripMenuItem.Name = "paczkiToolStripMenuItem";
            this.paczkiToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.paczkiToolStripMenuItem.Text = "Paczki";
            // 
            // tSMIShippingSettings
            // 
            this.tSMIShippingSettings.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingSettings.Image")));
            this.tSMIShippingSettings.Name = "tSMIShippingSettings";
            this.tSMIShippingSettings.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingSettings.Text = "Konfiguracja";
            this.tSMIShippingSettings.Click += new System.EventHandler(this.konfiguracjaToolStripMenuItem_Click);
            // 
            // tSMIShippingFlags
            // 
            this.tSMIShippingFlags.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingFlags.Image")));
            this.tSMIShippingFlags.Name = "tSMIShippingFlags";
            this.tSMIShippingFlags.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingFlags.Text = "Flagi i statusy";
            this.tSMIShippingFlags.Click += new System.EventHandler(this.tSMIShippingFlags_Click);
            // 
            // tSMITShippingAccount
            // 
            this.tSMITShippingAccount.Image = ((System.Drawing.Image)(resources.GetObject("tSMITShippingAccount.Image")));
            this.tSMITShippingAccount.Name = "tSMITShippingAccount";
            this.tSMITShippingAccount.Size = new System.Drawing.Size(206, 22);
            this.tSMITShippingAccount.Text = "Punkty nadań";
            this.tSMITShippingAccount.Click += new System.EventHandler(this.tSMITShippingAccount_Click);
            // 
            // tSMIShippingList
            // 
            this.tSMIShippingList.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingList.Image")));
            this.tSMIShippingList.Name = "tSMIShippingList";
            this.tSMIShippingList.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingList.Text = "Paczki, dokumenty i zadania";
            this.tSMIShippingList.Click += new System.EventHandler(this.tSMIShippingList_Click);
            // 
            // tSMIShippingTemplates
            // 
            this.tSMIShippingTemplates.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingTemplates.Image")));
            this.tSMIShippingTemplates.Name = "tSMIShippingTemplates";
            this.tSMIShippingTemplates.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingTemplates.Text = "Szalony";
            this.tSMIShippingTemplates.Click += new System.EventHandler(this.szalonyToolStripMenuItem_Click);
            // 
            // tSMIShippingWaybills
            // 
            this.tSMIShippingWaybills.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingWaybills.Image")));
            this.tSMIShippingWaybills.Name = "tSMIShippingWaybills";
            this.tSMIShippingWaybills.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingWaybills.Text = "Listy przewozowe";
            this.tSMIShippingWaybills.Click += new System.EventHandler(this.listyPrzewozoweToolStripMenuItem1_Click);
            // 
            // tSMIShippingWaybillStates
            // 
            this.tSMIShippingWaybillStates.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingWaybillStates.Image")));
            this.tSMIShippingWaybillStates.Name = "tSMIShippingWaybillStates";
            this.tSMIShippingWaybillStates.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingWaybillStates.Text = "Statusy listów";
            this.tSMIShippingWaybillStates.Click += new System.EventHandler(this.tSMIShippingWaybillStates_Click);
            // 
            // tSMIShippingOrders
            // 
            this.tSMIShippingOrders.Image = ((System.Drawing.Image)(resources.GetObject("tSMIShippingOrders.Image")));
            this.tSMIShippingOrders.Name = "tSMIShippingOrders";
            this.tSMIShippingOrders.Size = new System.Drawing.Size(206, 22);
            this.tSMIShippingOrders.Text = "Dokumenty";
            this.tSMIShippingOrders.Click += new System.EventHandler(this.dokumentyToolStripMenuItem_Click);
            // 
            // tSMIMarketPlace
            // 
            this.tSMIMarketPlace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMIMarketPlaceDocs,
            this.tSMIMarketPlaceWayBills,
            this.tSMIMarketPlaceConnection,
            this.tSMIMarketPlaceProducts,
            this.tSMIMarketPlaceAccount,
            this.tSMIMarketPlaceConfig,
            this.tSMIMarketPlaceOrder});
            this.tSMIMarketPlace.Name = "tSMIMarketPlace";
            this.tSMIMarketPlace.Size = new System.Drawing.Size(87, 20);
            this.tSMIMarketPlace.Text = "Marketplace";
            // 
            // tSMIMarketPlaceDocs
            // 
            this.tSMIMarketPlaceDocs.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceDocs.Image")));
            this.tSMIMarketPlaceDocs.Name = "tSMIMarketPlaceDocs";
            this.tSMIMarketPlaceDocs.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceDocs.Text = "Dokumenty";
            this.tSMIMarketPlaceDocs.Click += new System.EventHandler(this.tSMIMarketPlaceDocs_Click);
            // 
            // tSMIMarketPlaceWayBills
            // 
            this.tSMIMarketPlaceWayBills.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceWayBills.Image")));
            this.tSMIMarketPlaceWayBills.Name = "tSMIMarketPlaceWayBills";
            this.tSMIMarketPlaceWayBills.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceWayBills.Text = "Listy nadania";
            this.tSMIMarketPlaceWayBills.Click += new System.EventHandler(this.tSMIMarketPlaceWayBills_Click);
            // 
            // tSMIMarketPlaceConnection
            // 
            this.tSMIMarketPlaceConnection.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceConnection.Image")));
            this.tSMIMarketPlaceConnection.Name = "tSMIMarketPlaceConnection";
            this.tSMIMarketPlaceConnection.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceConnection.Text = "Połączenie";
            this.tSMIMarketPlaceConnection.Click += new System.EventHandler(this.tSMIMarketPlaceConnection_Click);
            // 
            // tSMIMarketPlaceProducts
            // 
            this.tSMIMarketPlaceProducts.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceProducts.Image")));
            this.tSMIMarketPlaceProducts.Name = "tSMIMarketPlaceProducts";
            this.tSMIMarketPlaceProducts.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceProducts.Text = "Produkty";
            this.tSMIMarketPlaceProducts.Click += new System.EventHandler(this.tSMIMarketPlaceProducts_Click);
            // 
            // tSMIMarketPlaceAccount
            // 
            this.tSMIMarketPlaceAccount.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceAccount.Image")));
            this.tSMIMarketPlaceAccount.Name = "tSMIMarketPlaceAccount";
            this.tSMIMarketPlaceAccount.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceAccount.Text = "Punkty nadań";
            this.tSMIMarketPlaceAccount.Click += new System.EventHandler(this.tSMIMarketPlaceAccount_Click);
            // 
            // tSMIMarketPlaceConfig
            // 
            this.tSMIMarketPlaceConfig.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceConfig.Image")));
            this.tSMIMarketPlaceConfig.Name = "tSMIMarketPlaceConfig";
            this.tSMIMarketPlaceConfig.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceConfig.Text = "Konfiguracja";
            this.tSMIMarketPlaceConfig.Click += new System.EventHandler(this.tSMIMarketPlaceConfig_Click);
            // 
            // tSMIMarketPlaceOrder
            // 
            this.tSMIMarketPlaceOrder.Image = ((System.Drawing.Image)(resources.GetObject("tSMIMarketPlaceOrder.Image")));
            this.tSMIMarketPlaceOrder.Name = "tSMIMarketPlaceOrder";
            this.tSMIMarketPlaceOrder.Size = new System.Drawing.Size(166, 22);
            this.tSMIMarketPlaceOrder.Text = "Zakupy";
            this.tSMIMarketPlaceOrder.Click += new System.EventHandler(this.tSMIMarketPlaceOrder_Click);
            // 
            // oProgramieToolStripMenuItem
            // 
            this.oProgramieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licencjaToolStripMenuItem,
            this.wersjaToolStripMenuItem,
            this.oFirmieToolStripMenuItem,
            this.pomocToolStripMenuItem,
            this.modułyToolStripMenuItem});
            this.oProgramieToolStripMenuItem.Name = "oProgramieToolStripMenuItem";
            this.oProgramieToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.oProgramieToolStripMenuItem.Text = "O programie";
            // 
            // licencjaToolStripMenuItem
            // 
            this.licencjaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("licencjaToolStripMenuItem.Image")));
            this.licencjaToolStripMenuItem.Name = "licencjaToolStripMenuItem";
            this.licencjaToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.licencjaToolStripMenuItem.Text = "Licencja";
            this.licencjaToolStripMenuItem.Click += new System.EventHandler(this.licencjaToolStripMenuItem_Click);
            // 
            // wersjaToolStripMenuItem
            // 
            this.wersjaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("wersjaToolStripMenuItem.Image")));
            this.wersjaToolStripMenuItem.Name = "wersjaToolStripMenuItem";
            this.wersjaToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.wersjaToolStripMenuItem.Text = "Wersja";
            this.wersjaToolStripMenuItem.Click += new System.EventHandler(this.wersjaToolStripMenuItem_Click);
            // 
            // oFirmieToolStripMenuItem
            // 
            this.oFirmieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("oFirmieToolStripMenuItem.Image")));
            this.oFirmieToolStripMenuItem.Name = "oFirmieToolStripMenuItem";
            this.oFirmieToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.oFirmieToolStripMenuItem.Text = "O Firmie";
            this.oFirmieToolStripMenuItem.Click += new System.EventHandler(this.oFirmieToolStripMenuItem_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pomocToolStripMenuItem.Image")));
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.pomocToolStripMenuItem.Text = "Pomoc";
            this.pomocToolStripMenuItem.Click += new System.EventHandler(this.pomocToolStripMenuItem_Click);
            // 
            // modułyToolStripMenuItem
            // 
            this.modułyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fakturyIParagonToolStripMenuItem,
            this.bWSToolStripMenuItem,
            this.b2BToolStripMenuItem,
            this.sklepToolStripMenuItem1});
            this.modułyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("modułyToolStripMenuItem.Image")));
            this.modułyToolStripMenuItem.Name = "modułyToolStripMenuItem";
            this.modułyToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.modułyToolStripMenuItem.Text = "Moduły";
            // 
            // fakturyIParagonToolStripMenuItem
            // 
            this.fakturyIParagonToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fakturyIParagonToolStripMenuItem.Image")));
            this.fakturyIParagonToolStripMenuItem.Name = "fakturyIParagonToolStripMenuItem";
            this.fakturyIParagonToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.fakturyIParagonToolStripMenuItem.Text = "Faktury i Paragon";
            this.fakturyIParagonToolStripMenuItem.Click += new System.EventHandler(this.fakturyIParagonToolStripMenuItem_Click);
            // 
            // bWSToolStripMenuItem
            // 
            this.bWSToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("bWSToolStripMenuItem.Image")));
            this.bWSToolStripMenuItem.Name = "bWSToolStripMenuItem";
            this.bWSToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.bWSToolStripMenuItem.Text = "BWS";
            this.bWSToolStripMenuItem.Click += new System.EventHandler(this.bWSToolStripMenuItem_Click);
            // 
            // b2BToolStripMenuItem
            // 
            this.b2BToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("b2BToolStripMenuItem.Image")));
            this.b2BToolStripMenuItem.Name = "b2BToolStripMenuItem";
            this.b2BToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.b2BToolStripMenuItem.Text = "B2B";
            this.b2BToolStripMenuItem.Click += new System.EventHandler(this.b2BToolStripMenuItem_Click);
            // 
            // sklepToolStripMenuItem1
            // 
            this.sklepToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("sklepToolStripMenuItem1.Image")));
            this.sklepToolStripMenuItem1.Name = "sklepToolStripMenuItem1";
            this.sklepToolStripMenuItem1.Size = new System.Drawing.Size(174, 22);
            this.sklepToolStripMenuItem1.Text = "Sklep";
            this.sklepToolStripMenuItem1.Click += new System.EventHandler(this.sklepToolStripMenuItem1_Click);
            // 
            // tsmiMySettings
            // 
            this.tsmiMySettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMyChangePwd,
            this.tsmiMyUser,
            this.odświeżDaneToolStripMenuItem,
            this.usuńUstawieniaGridówToolStripMenuItem});
            this.tsmiMySettings.Name = "tsmiMySettings";
            this.tsmiMySettings.Size = new System.Drawing.Size(105, 20);
            this.tsmiMySettings.Text = "Ustawienia ext.";
            this.tsmiMySettings.Visible = false;
            // 
            // tsmiMyChangePwd
            // 
            this.tsmiMyChangePwd.Image = ((System.Drawing.Image)(resources.GetObject("tsmiMyChangePwd.Image")));
            this.tsmiMyChangePwd.Name = "tsmiMyChangePwd";
            this.tsmiMyChangePwd.Size = new System.Drawing.Size(189, 22);
            this.tsmiMyChangePwd.Text = "Zmień hasło do bazy";
            this.tsmiMyChangePwd.Visible = false;
            this.tsmiMyChangePwd.Click += new System.EventHandler(this.tmsiMyChangePwd_Click);
            // 
            // tsmiMyUser
            // 
            this.tsmiMyUser.Image = ((System.Drawing.Image)(resources.GetObject("tsmiMyUser.Image")));
            this.tsmiMyUser.Name = "tsmiMyUser";
            this.tsmiMyUser.Size = new System.Drawing.Size(189, 22);
            this.tsmiMyUser.Text = "Użytkownik";
            this.tsmiMyUser.Click += new System.EventHandler(this.tmsiMyUser_Click);
            // 
            // odświeżDaneToolStripMenuItem
            // 
            this.odświeżDaneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odświeżDaneToolStripMenuItem.Image")));
            this.odświeżDaneToolStripMenuItem.Name = "odświeżDaneToolStripMenuItem";
            this.odświeżDaneToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.odświeżDaneToolStripMenuItem.Text = "Odśwież dane";
            this.odświeżDaneToolStripMenuItem.Click += new System.EventHandler(this.odświeżDaneToolStripMenuItem_Click);
            // 
            // usuńUstawieniaGridówToolStripMenuItem
            // 
            this.usuńUstawieniaGridówToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńUstawieniaGridówToolStripMenuItem.Image")));
            this.usuńUstawieniaGridówToolStripMenuItem.Name = "usuńUstawieniaGridówToolStripMenuItem";
            this.usuńUstawieniaGridówToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.usuńUstawieniaGridówToolStripMenuItem.Text = "Usuń ustawienia gridów";
            this.usuńUstawieniaGridówToolStripMenuItem.Click += new System.EventHandler(this.usuńUstawieniaGridówToolStripMenuItem_Click);
            // 
            // nIschowaj
            // 
            this.nIschowaj.Icon = ((System.Drawing.Icon)(resources.GetObject("nIschowaj.Icon")));
            this.nIschowaj.Text = "Clinet";
            // 
            // bWersja
            // 
            this.bWersja.WorkerReportsProgress = true;
            this.bWersja.WorkerSupportsCancellation = true;
            this.bWersja.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWersja_DoWork);
            this.bWersja.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWersja_ProgressChanged);
            this.bWersja.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWersja_RunWorkerCompleted);
            // 
            // bWliniaPolecen
            // 
            this.bWliniaPolecen.WorkerReportsProgress = true;
            this.bWliniaPolecen.WorkerSupportsCancellation = true;
            this.bWliniaPolecen.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWliniaPolecen_DoWork);
            this.bWliniaPolecen.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWliniaPolecen_RunWorkerCompleted);
            // 
            // bWtemp
            // 
            this.bWtemp.WorkerReportsProgress = true;
            this.bWtemp.WorkerSupportsCancellation = true;
            this.bWtemp.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWtemp_DoWork);
            this.bWtemp.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWtemp_RunWorkerCompleted);
            // 
            // rWaitingBar
            // 
            this.rWaitingBar.Location = new System.Drawing.Point(589, 135);
            this.rWaitingBar.Name = "rWaitingBar";
            this.rWaitingBar.Size = new System.Drawing.Size(70, 70);
            this.rWaitingBar.TabIndex = 3;
            this.rWaitingBar.Text = "radWaitingBarPleaseWait";
            this.rWaitingBar.Visible = false;
            this.rWaitingBar.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.rWaitingBar.WaitingSpeed = 50;
            this.rWaitingBar.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1198, 574);
            this.Controls.Add(this.rWaitingBar);
            this.Controls.Add(this.mSmain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mSmain;
            this.Name = "Form1";
            this.Text = "Clinet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.mSmain.ResumeLayout(false);
            this.mSmain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rWaitingBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
