/*
 * Builds a read-only view of this shop's paired offers. bWLoad's DoWork reads the allegro_aukcje
 * rows, then opens an ERP connection and looks up each row's product to add its ERP symbol, name
 * and stock. Load and F5 in the grid both start the same worker. Its completion handler either
 * binds lAukcje or shows ErrMsg, both of which the worker thread wrote. F5 starts the worker only
 * when it is not busy, so a running load is never restarted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using allegro_api.Models;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using Telerik.WinControls.UI;
using valroDex.Connection.Configuration;

namespace allegro_api.Formatki.Allegro
{
    /// <summary>
    /// Window listing the offers of this shop already paired with products (allegro_aukcje rows
    /// that are not ended), newest update first, each with its product as the ERP program holds it
    /// now (read like a_parowanie, through the connection the caller hands: AppConfig, or UrlAPI for
    /// the web API).
    /// </summary>
    public partial class a_zmapowane : RadForm
    {
        private readonly string ConnStrEmo;

        public int SklepId { get; set; }

        /// <summary>
        /// Filters allegro_aukcje by shop and is also handed to the ERP connection's input.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Picks both the connection implementation and the settings implementation used to read
        /// products.
        /// </summary>
        public int IdProgramu { get; set; }

        public string MagazynId { get; set; }

        public string KolumnaNazwa { get; set; }

        public string UrlAPI { get; set; }

        /// <summary>
        /// Optional. When it is null, no GUID is generated and a null symbol setting is passed to
        /// Auctions.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }

        public IDbConnectionConfigurationParameters AppConfig { get; set; }

        public EventLogHelper evLog { get; set; }

        public string ErrMsg { get; set; } = string.Empty;

        private List<Sparowana> lAukcje = new List<Sparowana>();

        public a_zmapowane(string connStrEmo)
        {
            InitializeComponent();
            ConnStrEmo = connStrEmo;
        }

        private void a_zmapowane_Load(object sender, EventArgs e)
        {
            radWaitingBar1.Text = "Proszę czekać ...";
            radWaitingBar1.AssociatedControl = radPanel1;
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }

        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            ErrMsg = string.Empty;
            try
            {
                using (AllegroContext db = new AllegroContext(ConnStrEmo))
                {
                    // au_Zakonczona != true keeps rows whose flag is false or null. The filter,
                    // sort and projection run in the database, and the ERP columns are filled in
                    // afterwards.
                    lAukcje = db.allegro_aukcje
                        .Where(a => a.au_Sklep == IdUstawienia && a.au_Zakonczona != true)
                        .OrderByDescending(a => a.au_AktData)
                        .Select(a => new Sparowana
                        {
                            Aukcja = a.au_Aukcja,
                            Symbol = a.au_Symbol,
                            Nazwa = a.au_Nazwa,
                            Produkt = a.au_Subiekt,
                            Cena = a.au_AktCena,
                            Ilosc = a.au_AktIlosc,
                            Data = a.au_AktData
                        }).ToList();
                }

                using (lormeVan.Set.Connection.iConnection con = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                {
                    con.Dane = new lormeVan.Set.Connection.Wejcie
                    {
                        GUID = uProdukty != null && uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty,
                        AppConfig = AppConfig,
                        DefaultConfig = AppConfig,
                        IdUstawienia = IdUstawienia,
                        UrlAPI = UrlAPI
                    };
                    // A failed Open becomes an exception carrying the connection's message, so it
                    // lands in the catch below and the grid is not rebound.
                    if (!con.Open())
                        throw new Exception(con.ErrMsg);
                    // All products are read, with no SKU filter, and matched in memory by id. A
                    // row whose au_Subiekt is null or matches no product keeps null ERP columns.
                    List<lormeVan.Get.Ustawienia.AllegroProduct> produkty = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, con.ConnStr, ConnStrEmo)
                        .Auctions(uProdukty?.SklepSymbolProduktu, 0, string.Empty, null);
                    foreach (Sparowana a in lAukcje)
                    {
                        lormeVan.Get.Ustawienia.AllegroProduct p = produkty.FirstOrDefault(x => x.Id == a.Produkt);
                        a.SymbolERP = p?.Symbol;
                        a.NazwaERP = p?.Nazwa;
                        a.StanERP = p?.Ilosc;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = string.Format("Nieudane ładowanie aukcji sparowanych. Opis: {0}", ex.Message);
                evLog?.WriteEntry(ErrMsg, EventType.Error);
            }
        }

        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the grid keeps its previous contents, because DataSource is set only on
            // success; the waiting bar stops in both cases.
            if (ErrMsg != string.Empty)
            {
                MessageBox.Show(ErrMsg);
            }
            else
            {
                dGVAukcje.DataSource = lAukcje;
                this.Text = string.Format("Allegro - Aukcje sparowane [Ilość: {0}]", lAukcje.Count);
            }
            radWaitingBar1.StopWaiting();
        }

        private void dGVAukcje_KeyDown(object sender, KeyEventArgs e)
        {
            // Only reacts while the grid has focus, and unlike Load it leaves the waiting bar text
            // as it was.
            if (e.KeyCode == Keys.F5 && !bWLoad.IsBusy)
            {
                radWaitingBar1.StartWaiting();
                bWLoad.RunWorkerAsync();
            }
        }

        /// <summary>One paired offer: the Allegro offer number and the product it is paired with.</summary>
        public class Sparowana
        {
            /// <summary>
            /// The columns up to Aktualizacja come from the database projection; the three ERP
            /// columns are set afterwards by the product lookup.
            /// </summary>
            [DisplayName("Numer aukcji")]
            public long Aukcja { get; set; }
            [DisplayName("Symbol")]
            public string Symbol { get; set; }
            [DisplayName("Nazwa")]
            public string Nazwa { get; set; }
            [DisplayName("Id produktu")]
            public int? Produkt { get; set; }
            [DisplayName("Cena")]
            public decimal? Cena { get; set; }
            [DisplayName("Ilość")]
            public int? Ilosc { get; set; }
            [DisplayName("Aktualizacja")]
            public DateTime? Data { get; set; }
            [DisplayName("Symbol w ERP")]
            public string SymbolERP { get; set; }
            [DisplayName("Nazwa w ERP")]
            public string NazwaERP { get; set; }
            [DisplayName("Stan w ERP")]
            public decimal? StanERP { get; set; }
        }
    }
}
