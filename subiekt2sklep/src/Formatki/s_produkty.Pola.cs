using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    using ExportStany = subiekt2sklep.Formatki.Subiekt.sub_stany.ExportStany;

    /// <summary>
    /// Pola formatki produktów: ustawienia przekazane przez Form1, ustawienia eksportu przepisane
    /// z uProdukty (SetStartParametr) i listy wczytane z ERP.
    /// </summary>
    public partial class s_produkty : RadForm
    {
        /// <summary>Typy wpisów pamięci podręcznej sklepu.</summary>
        public enum CacheType
        {
            Kategoria = 1,
            Kategoria_Prod = 2,
            Inwentaryzacja = 15,
            Relacja = 3
        }

        /// <summary>Rodzaj atrybutu produktu.</summary>
        public enum eTypAtrybutu
        {
            Atrybut = 0,
            Magazyn = 1
        }

        /// <summary>Sposoby liczenia stanu kompletów (ustawienia i kolumna WyliczKompleta).</summary>
        public static List<LiczenieKompletow> sposobLiczeniaKompletow = new List<LiczenieKompletow>
        {
            new LiczenieKompletow { Id = 0, Name = "Wg ustawień" },
            new LiczenieKompletow { Id = 1, Name = "Ze składników" },
            new LiczenieKompletow { Id = 2, Name = "Stan kompletu" },
            new LiczenieKompletow { Id = 3, Name = "Stan kompletu + składniki" }
        };

        private readonly string ConnStr;
        private readonly string ConnStrEmo;

        #region ustawione przez wywołującego
        public int IdUstawienia;
        public int IdProgramu;
        public string UrlAPI = string.Empty;
        public List<string> SKUs = new List<string>();
        public bool AddOnlyNewProduct;
        public bool SendStanyProduktow;
        public bool wTle;
        public int MarketPlaceId;
        public string MarketPlaceName = string.Empty;
        public string jakieMagazyny = string.Empty;
        public string CoAktualizowac = string.Empty;
        public bool ProduktRoznica;
        public string ProduktRoznicaJednostka = string.Empty;
        public int ProduktyRoznicaCzas;
        public bool wymusPrzetwarzanieAtrybutow;
        public int IsQty;
        public int IsQtyTo;
        public Produkty uProdukty;
        public Webserwis uWebserwis;
        public Licencja uLicencja;
        public Obrazki uObrazki;
        public SMTP uSMTP;
        public FTP uFTP;
        public valroDex.Connection.Configuration.IDbConnectionConfigurationParameters AppConfig;

        private bool ukryjNiedostepne;
        /// <summary>
        /// 1 is the exact method, so the form starts with it unless the caller sets another.
        /// </summary>
        private int metodaAktualizacji = 1;
        private bool usunImg;
        private bool bezZdjec;
        private bool ukryjNiezaktualizowane;
        private bool tylkoZaktualizowane;

        public bool UkryjNiedostepne { get => ukryjNiedostepne; set => ukryjNiedostepne = value; }
        public int MetodaAktualizacji { get => metodaAktualizacji; set => metodaAktualizacji = value; }
        public bool UsunImg { get => usunImg; set => usunImg = value; }
        public bool BezZdjec { get => bezZdjec; set => bezZdjec = value; }
        public bool UkryjNiezaktualizowane { get => ukryjNiezaktualizowane; set => ukryjNiezaktualizowane = value; }
        public bool TylkoZaktualizowane { get => tylkoZaktualizowane; set => tylkoZaktualizowane = value; }
        #endregion

        #region dane wczytane
        public List<ProductViewModel> lProdukty = new List<ProductViewModel>();
        public List<ExportStany> lStany = new List<ExportStany>();
        private List<ExportCzasRealizacji> lStanyCzas = new List<ExportCzasRealizacji>();
        private List<StanyN> nStany = new List<StanyN>();
        private List<KompletN> nKomplety = new List<KompletN>();
        private List<magazyny_kolejnosc> lMagazyny = new List<magazyny_kolejnosc>();
        private List<attribute_set_map> lMapsSet = new List<attribute_set_map>();
        private List<ProductGroupReservation> lReservationGroups = new List<ProductGroupReservation>();
        private List<AllegroWirtualneZestawyViewModel> xWirtualneZestawy = new List<AllegroWirtualneZestawyViewModel>();
        private List<czas_realizacji> lCzasDostepnosc = new List<czas_realizacji>();
        private List<sl_czas_realizacji> lCzasRealizacji = new List<sl_czas_realizacji>();
        private List<CzasRealizacjiViewModel> lViewCzas = new List<CzasRealizacjiViewModel>();
        private CzasRealizacjiViewModel FirstCzas;
        private List<NowaPromocja> lNowePromo = new List<NowaPromocja>();
        private List<CenaZakupu> lCenaZakupu = new List<CenaZakupu>();
        private List<SredniaCena> lSredniaCena = new List<SredniaCena>();
        private List<Sprzedano> lSprzedano = new List<Sprzedano>();
        private List<Sprzedano> lSprzedano60Days = new List<Sprzedano>();
        private List<emoToolKit.Eksport.Interface.Produkt.UomOption> lUomOptions = new List<emoToolKit.Eksport.Interface.Produkt.UomOption>();
        private List<Subiekt.s_cechy.PreLoad> Preloads = new List<Subiekt.s_cechy.PreLoad>();
        private List<Subiekt.s_cechy.Product> Products = new List<Subiekt.s_cechy.Product>();
        private List<Subiekt.s_cechy.PreLoadFeature> Features = new List<Subiekt.s_cechy.PreLoadFeature>();
        private List<Subiekt.s_produkty_raport.RaportItem> _raportItems;
        private bool[] visibleVariant = new bool[12];
        #endregion

        #region ustawienia eksportu (SetStartParametr)
        private string aktNazwaProduktu = string.Empty;
        private string aktSymbolProduktu = string.Empty;
        private string aktOpisSkrocony = string.Empty;
        private string aktPoleOpis = string.Empty;
        private string aktWagaProduktu = string.Empty;
        private string aktCenaDetal = string.Empty;
        private string aktCenaHurt = string.Empty;
        private string aktCenaPromo = string.Empty;
        private string aktCenaSRP = string.Empty;
        private string aktCenaNetto3 = string.Empty;
        private string aktCenaNetto4 = string.Empty;
        private string aktCenaNetto5 = string.Empty;
        private string aktCenaNetto6 = string.Empty;
        private string aktCenaNetto7 = string.Empty;
        private string aktCenaNetto8 = string.Empty;
        private string aktCenaNetto9 = string.Empty;
        private bool aktEksportBrutto;
        private bool aktTylkoStan;
        private bool aktTylkoZdjecia;
        private string pwBestseller = string.Empty;
        private string pwDostawa = string.Empty;
        private string pwGabaryt = string.Empty;
        private string pwNowosc = string.Empty;
        private string pwPromocja = string.Empty;
        private string pwSpedytor = string.Empty;
        private string pwStart = string.Empty;
        private string pwWyprzedaz = string.Empty;
        private string pwZapowiedz = string.Empty;
        private string innePole = string.Empty;
        private string jakieRezerwacje = string.Empty;
        private bool promocjaHurt;
        private bool promocjaSubiekt;
        private bool bezZestawu;
        private bool exportAtrybutu;
        private bool exportAtrybutuPole;
        private bool atrybutMagazyn;
        private string separatorAtrybutu = string.Empty;
        private bool stanBezRezerwacji;
        private bool withOutRez;
        private bool isStanMin;
        private int rezerwaProduktu;
        private int rezewaSkladnikow;
        private int maxQty;
        private int replaceMaxQty;
        private bool isStanLiczbaCalkowita;
        private int sposobLiczenia;
        private bool grupyOff;
        private bool kategoriaOff;
        private bool usunGradacje;
        private bool PromocjaBezGlownej;
        private bool imgKwadrat;
        private bool imgWybraneZdjecia;
        private bool imgZdjeciaAtrybut;
        private bool przezroczystosc;
        private int przezroczystoscWartosc;
        private int imgRozmiarLoga;
        private int imgRozmiarMax;
        private int imgRozmiarAvg;
        private int imgRozmiarMin;
        private string imgImage = string.Empty;
        private string tekstImage = string.Empty;
        private bool niePobierajZdjecZopisu;
        private bool nieUsuwajZdjecZopisu;
        #endregion

        #region stan pracy formatki
        public string errMsg = string.Empty;
        private bool przerwij;
        private bool zaznaczProdukty;
        private bool Loading;
        private bool isAttributeERP;
        private WhatRemove kasujInfoOsklepie = WhatRemove.None;
        private string PaczkaAktualizowanych = string.Empty;
        private string paczkaWczytaniaProduktow = string.Empty;
        /// <summary>
        /// Both times start as the moment the form is created.
        /// </summary>
        private DateTime dataEksportu = DateTime.Now;
        private DateTime _exportStartTime = DateTime.Now;
        private string _nazwaUstawienia = string.Empty;
        private string importFile = string.Empty;
        private GridDataView dataView;
        #endregion

        /// <summary>
        /// Dziennik formatki. UpdateCache jest statyczne i dostaje dziennik jako parametr.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        private sealed partial class CacheShopMapper
        {
            public int idUstawienia;
        }

        /// <summary>
        /// Zapisuje pamięć podręczną sklepu (obiekty sklepu z ich id) dla ustawienia: wpis o tym
        /// samym typie i id w sklepie (albo o tym samym SKU, gdy id brak) jest nadpisywany, nowy
        /// dodawany. Błąd trafia tylko do dziennika.
        /// </summary>
        public static void UpdateCache(List<emoToolKit.Eksport.Interface.Produkt.DictionaryShop> currentCache, int idUstawienia, EventLogHelper evLog)
        {
            try
            {
                CacheShopMapper mapper = new CacheShopMapper { idUstawienia = idUstawienia };
                // Being static, this method builds its own connection through Form1 instead of
                // using the form's ConnStrEmo.
                using (ralrotro db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    // The setting's stored rows are read once, and the loop matches against this
                    // in-memory list instead of querying for each entry.
                    List<CacheShop> stored = db.CacheShops.Where(x => x.Settings == idUstawienia).ToList();
                    foreach (CacheShop entry in currentCache.Select(mapper.ToCache))
                    {
                        CacheShop copy = mapper.TrimmedCopy((entry, null));
                        // Rows match when Typ is the same, then by ShopId if the entry has one,
                        // otherwise by SKU. If several stored rows match, only the first one found
                        // is updated.
                        CacheShop row = stored.FirstOrDefault(x => x.Typ == copy.Typ && (copy.ShopId != null ? x.ShopId == copy.ShopId : x.SKU == copy.SKU));
                        if (row == null)
                        {
                            db.CacheShops.Add(copy);
                            // Adding the new row to stored as well means a later entry with the
                            // same type and id (or SKU) in currentCache updates this row instead
                            // of inserting a second one.
                            stored.Add(copy);
                        }
                        else
                        {
                            // A matched row keeps its Typ and Settings. Every other listed field
                            // takes the new value, even when that value is null.
                            row.Name = copy.Name;
                            row.SKU = copy.SKU;
                            row.ParentSKU = copy.ParentSKU;
                            row.ParentId = copy.ParentId;
                            row.ShopId = copy.ShopId;
                            row.AdditionalInformation = copy.AdditionalInformation;
                            row.Json = copy.Json;
                            row.Updated = copy.Updated;
                        }
                    }
                    // A single SaveChanges covers the whole list. If it fails, none of the inserts
                    // or updates reach the database, and the error only goes to the log.
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                // With no log, the error is dropped silently. A null currentCache also ends up
                // here, with nothing saved.
                if (evLog != null)
                    evLog.WriteEntry("Błąd zapisu pamięci podręcznej sklepu: " + e.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// ConnStr: baza ERP, ConnStrEmo: baza ustawień programu.
        /// </summary>
        public s_produkty(string ConnStr, string ConnStrEmo)
        {
            InitializeComponent();
            this.ConnStr = ConnStr;
            this.ConnStrEmo = ConnStrEmo;
        }

        /// <summary>
        /// Przepisuje ustawienia eksportu z uProdukty i uObrazki do pól formatki przed wczytaniem.
        /// </summary>
        public void SetStartParametr()
        {
            // Without uProdukty, the export fields keep their previous values (empty text, false
            // or 0 at first).
            if (uProdukty != null)
            {
                aktNazwaProduktu = uProdukty.SklepNazwaProduktu;
                aktSymbolProduktu = uProdukty.SklepSymbolProduktu;
                aktOpisSkrocony = uProdukty.SklepSkroconyProduktu;
                aktPoleOpis = uProdukty.SklepOpisProduktu;
                aktWagaProduktu = uProdukty.wagaProduktu;
                aktCenaDetal = uProdukty.SklepCenaDetal;
                aktCenaHurt = uProdukty.SklepCenaHurt;
                aktCenaPromo = uProdukty.SklepCenaPromo;
                aktCenaSRP = uProdukty.SklepCenaSRP;
                aktCenaNetto3 = uProdukty.SklepCenaNetto3;
                aktCenaNetto4 = uProdukty.SklepCenaNetto4;
                aktCenaNetto5 = uProdukty.SklepCenaNetto5;
                aktCenaNetto6 = uProdukty.SklepCenaNetto6;
                aktCenaNetto7 = uProdukty.SklepCenaNetto7;
                aktCenaNetto8 = uProdukty.SklepCenaNetto8;
                aktCenaNetto9 = uProdukty.SklepCenaNetto9;
                aktEksportBrutto = uProdukty.SklepEksportBrutto;
                aktTylkoStan = uProdukty.SklepTylkoStan;
                aktTylkoZdjecia = uProdukty.tylkoZdjecia;
                pwBestseller = uProdukty.PwBestseller;
                pwDostawa = uProdukty.PwDostawa;
                pwGabaryt = uProdukty.PwGabaryt;
                pwNowosc = uProdukty.PwNowosc;
                pwPromocja = uProdukty.PwPromocja;
                pwSpedytor = uProdukty.PwSpedytor;
                pwStart = uProdukty.PwStart;
                pwWyprzedaz = uProdukty.PwWyprzedaz;
                pwZapowiedz = uProdukty.PwZapowiedz;
                jakieRezerwacje = uProdukty.StanOnlyReservation;
                promocjaHurt = uProdukty.PromocjaHurt;
                promocjaSubiekt = uProdukty.PromocjaSubiekt;
                bezZestawu = uProdukty.SklepBezZestawu;
                exportAtrybutu = uProdukty.ExpAtrybut;
                exportAtrybutuPole = uProdukty.ExpAtrybutPola;
                atrybutMagazyn = uProdukty.ExpAtrybutMagazyn;
                separatorAtrybutu = uProdukty.SeparatorAtrybutu;
                stanBezRezerwacji = uProdukty.StanBezRezerwacji;
                // Both fields take the same setting, StanBezRezerwacji.
                withOutRez = uProdukty.StanBezRezerwacji;
                isStanMin = uProdukty.ProduktStanMinimalny;
                rezerwaProduktu = uProdukty.ProductReserve;
                rezewaSkladnikow = uProdukty.ProductReserveForComponents;
                maxQty = uProdukty.MaxQty;
                replaceMaxQty = uProdukty.ReplaceMaxQty;
                isStanLiczbaCalkowita = uProdukty.StanProduktuJakoLiczbaCalkowita;
                sposobLiczenia = uProdukty.SposobLiczeniaKompletow;
                grupyOff = uProdukty.GrupyOff;
                kategoriaOff = uProdukty.KategoriaOff;
                usunGradacje = uProdukty.UsunGradacjeProdukt;
                PromocjaBezGlownej = uProdukty.PromocjaBezGlownej;
                // Stores chosen by the caller take priority. The setting's list is used only when
                // none were passed, and a null list becomes an empty string.
                if (string.IsNullOrEmpty(jakieMagazyny))
                    jakieMagazyny = uProdukty.Stan ?? string.Empty;
            }
            if (uObrazki != null)
            {
                imgRozmiarMax = uObrazki.RozmiarMax;
                imgRozmiarAvg = uObrazki.RozmiarAvg;
                imgRozmiarMin = uObrazki.RozmiarMin;
                imgRozmiarLoga = uObrazki.RozmiarLogo;
                imgKwadrat = uObrazki.Prostokat;
                imgWybraneZdjecia = uObrazki.WybraneZdjecia;
                imgZdjeciaAtrybut = uObrazki.ZbiezAtrybutyZdjecia;
                przezroczystosc = uObrazki.Przezroczysty;
                przezroczystoscWartosc = uObrazki.PrzezroczystyWartosc;
                imgImage = uObrazki.LogoImg;
                tekstImage = uObrazki.TekstImg;
                niePobierajZdjecZopisu = uObrazki.NiePobierajZdjecZOpisuProduktu;
                nieUsuwajZdjecZopisu = uObrazki.NieKasujZdjecZOpisuProduktu;
            }
            // This is cleared on every call, so a reload started from the menu does not carry the
            // previous run's message into the report.
            errMsg = string.Empty;
        }

        private void s_produkty_Load(object sender, EventArgs e)
        {
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "produkty.chm";
            hp.SetHelpNavigator(this, HelpNavigator.Topic);
            hp.SetHelpKeyword(this, "produkty.htm");
            butPrzerwij.Enabled = false;
            // Any value other than 2 or 3, including 1, checks the exact method.
            switch (metodaAktualizacji)
            {
                case 2: szybkaToolStripMenuItem.Checked = true; break;
                case 3: przyrostowaToolStripMenuItem.Checked = true; break;
                default: dokładnaToolStripMenuItem.Checked = true; break;
            }
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so the load starts
            // only when bWload is idle.
            if (!bWload.IsBusy)
            {
                radWaitingBar1.AssociatedControl = dGProdukty;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        private void s_produkty_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Zamknięcie jest wstrzymane, dopóki pracuje któryś z wątków, bo ich zakończenie
            // korzysta z kontrolek formatki.
            if (isBusyFormatka() && e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close started by the user is held back. A close caused by Windows
                // shutdown, the task manager or the application itself goes ahead even while a
                // worker runs.
                MessageBox.Show(this, "Trwa inna operacja...\nSpróbuj ponownie za kilka sekund", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
            }
        }

        private void s_produkty_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is ignored while a worker runs, the same rule as in FormClosing.
            if (e.KeyCode == Keys.Escape && !isBusyFormatka())
                Close();
        }

        private void odznaczDoEkspotruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isBusyFormatka())
            {
                // The flag is set before bwZaznacz starts, so it is already false when the worker
                // runs.
                zaznaczProdukty = false;
                bwZaznacz.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Trwa inna operacja...\nSpróbuj ponownie za kilka sekund", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void dokładnaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZmienMetodeAktualizacji(1, dokładnaToolStripMenuItem);
        }

        private void szybkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZmienMetodeAktualizacji(2, szybkaToolStripMenuItem);
        }

        private void przyrostowaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZmienMetodeAktualizacji(3, przyrostowaToolStripMenuItem);
        }

        /// <summary>
        /// Metoda aktualizacji jak w parametrach linii poleceń: 1 dokładna, 2 szybka, 3 przyrostowa.
        /// Po zmianie produkty są wczytywane ponownie.
        /// </summary>
        private void ZmienMetodeAktualizacji(int metoda, ToolStripMenuItem item)
        {
            if (!isBusyFormatka())
            {
                metodaAktualizacji = metoda;
                // All three items are cleared first so that exactly one stays checked.
                dokładnaToolStripMenuItem.Checked = false;
                szybkaToolStripMenuItem.Checked = false;
                przyrostowaToolStripMenuItem.Checked = false;
                item.Checked = true;
                radWaitingBar1.StartWaiting();
                // Settings are copied before the worker starts, so the reload runs with the
                // current uProdukty and uObrazki.
                SetStartParametr();
                bWload.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Trwa pobieranie danych produktów", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void sprawdźAtrybutyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isBusyFormatka())
            {
                radWaitingBar1.StartWaiting();
                SetStartParametr();
                wymusPrzetwarzanieAtrybutow = true;
                bWload.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Trwa pobieranie danych produktów", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void skasujInformacjęOProduktachWSklepieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isBusyFormatka())
            {
                if (MessageBox.Show(this, "Skasować informacje o produktach w sklepie?", "Uwaga", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    radWaitingBar1.StartWaiting();
                    SetStartParametr();
                    // The request is stored in a field for the worker. The question is asked
                    // first, so a No answer leaves nothing set.
                    kasujInfoOsklepie = WhatRemove.KasujInfoOsklepie;
                    bWload.RunWorkerAsync();
                }
            }
            else
                MessageBox.Show(this, "Trwa pobieranie danych produktów", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Raport wysyłki: jeden wiersz na produkt wybrany do eksportu, ze statusem z lProdukty po
        /// eksporcie (OK, gdy produkt jest w sklepie; błąd, gdy nie ma go w sklepie; pominięty,
        /// gdy eksport przerwano).
        /// </summary>
        private void BudujRaportEksportu()
        {
            // A new list is built on every call, so a null lProdukty yields an empty report
            // instead of the previous one.
            _raportItems = new List<Subiekt.s_produkty_raport.RaportItem>();
            if (lProdukty == null)
                return;
            foreach (var p in lProdukty.Where(w => w.Eksport))
            {
                // Status 3 marks every row once the export was interrupted, whatever its shop
                // state. Otherwise the status is 1 when the product is in the shop and 2 when it
                // is not. Every row gets the same errMsg and its own timestamp.
                _raportItems.Add(new Subiekt.s_produkty_raport.RaportItem
                {
                    Symbol = p.Symbol,
                    Nazwa = p.Nazwa,
                    StatusKod = przerwij ? 3 : (p.WSklepie ? 1 : 2),
                    Informacja = string.IsNullOrEmpty(errMsg) ? string.Empty : errMsg,
                    IdSklepu = p.SklepId?.ToString() ?? string.Empty,
                    Czas = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                });
            }
        }

        /// <summary>
        /// Zapisuje czas ostatniego eksportu przy produktach sklepu wysłanych w bieżącej paczce.
        /// </summary>
        private void UpdateLastExportById(int idUstawienia)
        {
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                // PaczkaAktualizowanych selects the package. A null package is matched as an empty
                // string, so only rows with an empty psk_Paczka are stamped. The time written is
                // local time.
                db.Database.ExecuteSqlCommand("UPDATE produkty_sklep SET psk_Modyfikacja = @p0 WHERE psk_Sklep = @p1 AND psk_Paczka = @p2", DateTime.Now, idUstawienia, PaczkaAktualizowanych ?? string.Empty);
            }
        }

        /// <summary>
        /// Opis wyjątku do wiadomości diagnostycznej: metoda, w której wystąpił, i jego treść.
        /// </summary>
        private class ExceptionMessages
        {
            public string Metoda { get; }
            public Exception Wyjatek { get; }

            public ExceptionMessages(string metoda, Exception wyjatek)
            {
                Metoda = metoda;
                Wyjatek = wyjatek;
            }

            /// <summary>
            /// Wyjatek is formatted with Exception.ToString, so the text includes its type, message
            /// and stack trace. A null exception prints as empty.
            /// </summary>
            public override string ToString() => string.Format("{0}: {1}", Metoda, Wyjatek);
        }

        /// <summary>
        /// Wiadomości diagnostyczne: zapisywane w dzienniku eksportu razem z nazwą komputera.
        /// </summary>
        private static class u_mailing
        {
            public static void SendDebug(string serwer, object tresc)
            {
                emoToolKit.Eksport.Interface.Eksport.SaveLog(string.Format("[{0}] {1}", serwer, tresc));
            }
        }

        /// <summary>
        /// Wynik wysłania promocji: zapisywany w dzienniku eksportu z symbolami produktów.
        /// </summary>
        private static void SetPromocja(emoToolKit.Eksport.Interface.ResultStatus result, List<ProductViewModel> products)
        {
            // The result is logged as its numeric value. An empty product list logs an empty
            // symbol list.
            emoToolKit.Eksport.Interface.Eksport.SaveLog(string.Join(", ", products.Select(p => p.Symbol)), (int)result);
        }

        /// <summary>
        /// Data zapisana tekstem (np. data promocji z ERP); pusty lub nieczytelny tekst daje null.
        /// </summary>
        private static DateTime? DataZTekstu(string tekst)
        {
            DateTime data;
            // TryParse uses the current culture, so the same text can parse differently on
            // machines with other regional settings. Null text gives null.
            return DateTime.TryParse(tekst, out data) ? data : (DateTime?)null;
        }

        /// <summary>
        /// Nazwa kategorii sklepu o podanym id z kategorii sklepu wczytanych dla ustawienia; pusty
        /// tekst, gdy jej nie ma.
        /// </summary>
        private static string GetCategoryShopName(string idKategoriiSklep, List<model.kategorie> lKatSklepowe)
        {
            long id;
            // Text that is not a number, or a missing category list, gives an empty name instead
            // of an exception.
            if (!long.TryParse(idKategoriiSklep, out id) || lKatSklepowe == null)
                return string.Empty;
            // If several categories share the id, the first one in the list wins. A null name also
            // becomes empty.
            return lKatSklepowe.Where(k => k.kat_SklepId == id).Select(k => k.kat_Nazwa).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Usuwa z opisu znaki sterujące (poza tabulacją i końcami linii), a przy removeJS także
        /// bloki script.
        /// </summary>
        private static string RemoveBadChar(string opis, bool removeJS)
        {
            // This removes control characters 0x00–0x08, 0x0B, 0x0C and 0x0E–0x1F, while tab
            // (0x09), line feed (0x0A) and carriage return (0x0D) stay. For example, "a\x01b\tc"
            // gives "ab\tc". A null opis throws ArgumentNullException.
            string wynik = Regex.Replace(opis, @"[\x00-\x08\x0B\x0C\x0E-\x1F]", string.Empty);
            if (removeJS)
                wynik = Regex.Replace(wynik, @"<script[^>]*>[\s\S]*?</script>", string.Empty, RegexOptions.IgnoreCase);
            return wynik;
        }
    }
}
