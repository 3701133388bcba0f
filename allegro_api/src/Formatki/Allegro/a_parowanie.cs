/*
 * Loads this shop's Allegro offers and the ERP product list, pairs them into Para rows the user
 * can review in the grid, and saves the ticked pairs to allegro_aukcje. On the form, Load starts
 * bWLoad, whose DoWork runs Zaladuj on a worker thread; its completion binds lPary to the grid and
 * enables butParuj, which starts bWExport running Eksportuj. The two methods share state through
 * fields. Zaladuj fills lPary and Eksportuj reads it and writes a message into each row. Each
 * method clears ErrMsg on entry and sets it on failure, and the completion handlers show it.
 * Zaladuj and Eksportuj are public and touch no controls, so a caller can also run them directly,
 * in that order, and check ErrMsg after each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Get.Ustawienia;
using Telerik.WinControls.UI;
using Offer = emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer;

namespace allegro_api.Formatki.Allegro
{
    /// <summary>
    /// Pairs the offers on the Allegro account with the products of the ERP program. An offer is
    /// paired by its external id (the product symbol) and, failing that, by its EAN; Eksportuj
    /// writes each pair as an allegro_aukcje row of this shop. With NotExists set only offers that
    /// have no row yet are loaded; SKUs limits both sides to those symbols.
    /// </summary>
    public partial class a_parowanie : RadForm
    {
        /// <summary>
        /// ConnStr goes only to the ERP settings factory in Zaladuj; ConnStrEmo opens
        /// AllegroContext and szablon.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        private readonly string EmoBaza;
        private readonly string ErpBaza;
        private readonly string AppName;

        /// <summary>
        /// Shop id: it filters and fills au_Sklep in allegro_aukcje and is passed to
        /// PobierzListeAukcji.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Selects which ERP settings implementation lormeVan.Get.Fabryka.GetUstawienia returns.
        /// </summary>
        public int IdProgramu { get; set; }

        /// <summary>
        /// A null value is treated as an empty list when the offer filter is built, but it is
        /// passed unchanged to Auctions.
        /// </summary>
        public List<string> SKUs { get; set; } = new List<string>();

        /// <summary>
        /// When true, Zaladuj first reads the offer numbers already stored for this shop and passes
        /// them to PobierzListeAukcji; otherwise that list is empty.
        /// </summary>
        public bool NotExists { get; set; }

        /// <summary>
        /// Load overwrites this with uAllegro.ParujExternalID, so the default of true only applies
        /// when Zaladuj is called without Load.
        /// </summary>
        public bool HighPriorityExternalId { get; set; } = true;

        /// <summary>Set for a run from the command line: nothing is shown, results go to evLog.</summary>
        public bool dataPairing { get; set; }

        public int FirmaId { get; set; }

        public int MagazynId { get; set; }

        /// <summary>
        /// Must be set before Load or Zaladuj, because ParujExternalID, DownloadEnded and
        /// SymbolProduktu are read from it with no null check.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }

        /// <summary>
        /// Optional: every write goes through ?., so a null log simply drops the messages.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Empty means the last Zaladuj or Eksportuj ended without an exception; the completion
        /// handlers compare it with string.Empty.
        /// </summary>
        public string ErrMsg { get; set; } = string.Empty;

        public List<Offer> lAllegroOffer = new List<Offer>();

        /// <summary>
        /// Serves both as the grid's data source and as the input of Eksportuj. Ticking or
        /// unticking Paruj in the grid changes these same objects.
        /// </summary>
        public List<Para> lPary = new List<Para>();

        private List<AllegroProduct> lProdukty = new List<AllegroProduct>();

        public a_parowanie(string connStr, string connStrEmo, string emoBaza, string erpBaza, string appName)
        {
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            EmoBaza = emoBaza;
            ErpBaza = erpBaza;
            AppName = appName;
        }

        private void a_parowanie_Load(object sender, EventArgs e)
        {
            // Shown on screen: pairing by external id as the Allegro setting says (a command-line
            // run sets it from its own switch before Zaladuj).
            HighPriorityExternalId = uAllegro.ParujExternalID;
            // butParuj stays disabled until bWLoad completes, so no export can start on a list
            // that is empty or only half filled.
            radWaitingBar1.Text = "Trwa ładowanie aukcji...";
            radWaitingBar1.AssociatedControl = radPanel1;
            radWaitingBar1.StartWaiting();
            butParuj.Enabled = false;
            bWLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the account's offers and the ERP products, then matches them into lPary.
        /// </summary>
        public void Zaladuj(BackgroundWorker bw)
        {
            ErrMsg = string.Empty;
            try
            {
                // Stays empty unless NotExists is set, in which case PobierzListeAukcji receives
                // the stored offer numbers.
                List<string> iHaveIt = new List<string>();
                if (NotExists)
                {
                    using (AllegroContext db = new AllegroContext(ConnStrEmo))
                    {
                        // The ToList before the second Select makes the number-to-string
                        // conversion run in memory, after the database query has returned.
                        iHaveIt = db.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia).Select(a => a.au_Aukcja).ToList()
                            .Select(a => a.ToString()).ToList();
                    }
                }

                szablon s = new szablon(ConnStrEmo);
                List<szablon.CurrentOffer> wybrane = (SKUs ?? new List<string>()).Select(a => new szablon.CurrentOffer { SKU = a }).ToList();
                // A null result becomes an empty list, so Dopasuj and the grid never see null.
                lAllegroOffer = s.PobierzListeAukcji(IdUstawienia, iHaveIt, uAllegro, bw, wybrane, uAllegro.DownloadEnded) ?? new List<Offer>();
                // A message left in s.ErrMsg is only logged as a warning, and loading continues
                // with whatever offers came back.
                if (!string.IsNullOrEmpty(s.ErrMsg))
                {
                    evLog?.WriteEntry(s.ErrMsg, EventType.Warning);
                }

                lProdukty = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo).Auctions(uAllegro.SymbolProduktu, 0, string.Empty, SKUs);
                // Runs only after both lists are read. If either read throws, lPary keeps its
                // previous value while lAllegroOffer may already hold the new offers.
                lPary = Dopasuj(lAllegroOffer, lProdukty, HighPriorityExternalId);
            }
            catch (Exception ex)
            {
                ErrMsg = string.Format("Błąd podczas ładowania aukcji do parowania. Opis: {0}", ex.Message);
                evLog?.WriteEntry(ErrMsg, EventType.Error);
            }
        }

        /// <summary>
        /// One row per offer. The external id is compared with the product symbol first when
        /// highPriorityExternalId is set, then the EAN; an offer matching no product is kept with
        /// Paruj false.
        /// </summary>
        public static List<Para> Dopasuj(List<Offer> offers, List<AllegroProduct> products, bool highPriorityExternalId)
        {
            List<Para> result = new List<Para>();
            foreach (Offer offer in offers)
            {
                AllegroProduct product = null;
                // With highPriorityExternalId false the SKU is ignored and only the EAN can match.
                // The SKU comparison trims both sides and ignores case, so an offer SKU of " ab-1
                // " finds the product with Symbol "AB-1".
                if (highPriorityExternalId && !string.IsNullOrWhiteSpace(offer.SKU))
                {
                    product = products.FirstOrDefault(a => string.Equals((a.Symbol ?? string.Empty).Trim(), offer.SKU.Trim(), StringComparison.OrdinalIgnoreCase));
                }
                // The EAN is the fallback and is compared exactly after trimming, so "5901234 "
                // equals "5901234". A null Symbol or EAN is read as empty and never matches,
                // because the offer side must be non-blank. When products share a value, the first
                // one in the list wins.
                if (product == null && !string.IsNullOrWhiteSpace(offer.ean))
                {
                    product = products.FirstOrDefault(a => (a.EAN ?? string.Empty).Trim() == offer.ean.Trim());
                }
                // Paruj is preset to true only when a product was found; the user can still untick
                // it before saving.
                result.Add(new Para
                {
                    Aukcja = offer.id,
                    NazwaAukcji = offer.name,
                    SKU = offer.SKU,
                    EAN = offer.ean,
                    ProduktId = product?.Id,
                    Symbol = product?.Symbol,
                    Nazwa = product?.Nazwa,
                    JM = product?.JM,
                    VAT = product?.VAT,
                    Paruj = product != null,
                    Komunikat = product != null ? string.Empty : "Brak produktu o tym symbolu lub kodzie EAN."
                });
            }
            // Holds one row per offer, in the same order, whether or not a product matched.
            return result;
        }

        /// <summary>
        /// Writes every ticked pair: an existing row of the offer in this shop gets the product,
        /// otherwise a new allegro_aukcje row is added.
        /// </summary>
        public void Eksportuj()
        {
            ErrMsg = string.Empty;
            int sparowane = 0;
            try
            {
                using (AllegroContext db = new AllegroContext(ConnStrEmo))
                {
                    // Only rows that are still ticked and still carry a product id are written.
                    // All rows are saved by the single SaveChanges after the loop, so an exception
                    // inside the loop writes nothing.
                    foreach (Para para in lPary.Where(a => a.Paruj && a.ProduktId.HasValue))
                    {
                        long aukcja;
                        // Offer ids are strings here. A non-numeric id only gets a message on its
                        // row and is skipped, so it does not stop the run.
                        if (!long.TryParse(para.Aukcja, out aukcja))
                        {
                            para.Komunikat = "Nieprawidłowy numer aukcji.";
                            continue;
                        }
                        // An offer already stored for this shop is updated, so saving the same
                        // pair again does not add a second row.
                        allegro_aukcje au = db.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia && a.au_Aukcja == aukcja).FirstOrDefault();
                        if (au == null)
                        {
                            au = new allegro_aukcje
                            {
                                au_Sklep = IdUstawienia,
                                au_Aukcja = aukcja,
                                au_Wirtualny = 0,
                                au_Zakonczona = false,
                                au_IloscSprzedanych = 0,
                                au_SK = string.Empty
                            };
                            db.allegro_aukcje.Add(au);
                        }
                        au.au_Subiekt = para.ProduktId;
                        au.au_Symbol = para.Symbol;
                        au.au_Nazwa = para.NazwaAukcji;
                        au.au_JMs = para.JM;
                        au.au_VAT = para.VAT;
                        // The update time is set on every save; a_zmapowane sorts its list newest
                        // first by this column.
                        au.au_AktData = DateTime.Now;
                        para.Komunikat = "Sparowano";
                        sparowane++;
                    }
                    db.SaveChanges();
                }
                // Counts written pairs against all rows. For example, 3 ticked and valid rows out
                // of 10 logs "sparowano 3 z 10".
                evLog?.WriteEntry(string.Format("Parowanie aukcji: sparowano {0} z {1}.", sparowane, lPary.Count), EventType.Information);
            }
            catch (Exception ex)
            {
                ErrMsg = string.Format("Błąd podczas zapisu parowania aukcji. Opis: {0}", ex.Message);
                evLog?.WriteEntry(ErrMsg, EventType.Error);
            }
        }

        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker is passed on so that the offer download can report progress, which the
            // designer enables for bWLoad.
            Zaladuj((BackgroundWorker)sender);
        }

        private void bWLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The progress message travels in UserState and replaces the waiting bar text; a null
            // state clears the text.
            radWaitingBar1.Text = e.UserState?.ToString() ?? string.Empty;
        }

        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            if (ErrMsg != string.Empty)
            {
                MessageBox.Show(this, ErrMsg, "Parowanie aukcji", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The grid is bound even after an error and shows whatever lPary holds; the button is
            // enabled only when there is at least one row.
            dGParowanie.DataSource = lPary;
            this.Text = string.Format("Allegro - Parowanie [Aukcji: {0}, sparowanych: {1}]", lPary.Count, lPary.Count(a => a.Paruj));
            butParuj.Enabled = lPary.Count > 0;
        }

        private void butParuj_Click(object sender, EventArgs e)
        {
            // The IsBusy check stops a second start, which BackgroundWorker would reject with an
            // exception.
            if (!bWExport.IsBusy)
            {
                butParuj.Enabled = false;
                radWaitingBar1.Text = "Trwa zapis parowania...";
                radWaitingBar1.StartWaiting();
                bWExport.RunWorkerAsync();
            }
        }

        private void bWExport_DoWork(object sender, DoWorkEventArgs e)
        {
            Eksportuj();
        }

        private void bWExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            if (ErrMsg != string.Empty)
            {
                MessageBox.Show(this, ErrMsg, "Parowanie aukcji", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Setting DataSource to null before binding the same list again makes the grid re-read
            // the Komunikat values that Eksportuj changed, since a plain List raises no change
            // events.
            dGParowanie.DataSource = null;
            dGParowanie.DataSource = lPary;
            // Re-enabled even after an error, so the user can try saving again.
            butParuj.Enabled = true;
        }

        /// <summary>One offer and the product it is paired with; Paruj marks the pairs to save.</summary>
        public class Para
        {
            /// <summary>
            /// DisplayName gives the grid its column headers; JM and VAT below are hidden from the
            /// grid but Eksportuj still writes them.
            /// </summary>
            [DisplayName("Paruj")]
            public bool Paruj { get; set; }
            [DisplayName("Numer aukcji")]
            public string Aukcja { get; set; }
            [DisplayName("Nazwa aukcji")]
            public string NazwaAukcji { get; set; }
            [DisplayName("SKU")]
            public string SKU { get; set; }
            [DisplayName("EAN")]
            public string EAN { get; set; }
            [DisplayName("Id produktu")]
            public int? ProduktId { get; set; }
            [DisplayName("Symbol")]
            public string Symbol { get; set; }
            [DisplayName("Nazwa produktu")]
            public string Nazwa { get; set; }
            [Browsable(false)]
            public string JM { get; set; }
            [Browsable(false)]
            public decimal? VAT { get; set; }
            [DisplayName("Komunikat")]
            public string Komunikat { get; set; }
        }
    }
}
