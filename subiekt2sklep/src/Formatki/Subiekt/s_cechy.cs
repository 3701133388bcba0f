/*
 * Loads product features for the configured program on a background worker, shows them in the grid
 * with an Eksport checkbox per row, and sends the checked rows to a web service on a second
 * worker. Loading runs s_parametry_Load, then bWload, then Zaladuj, then the static ZaladujCechy,
 * which builds SQL from configured templates chosen by the uProdukty flags. Zaladuj then attaches
 * group names. The form fields Products and errMsg are shared between the UI thread and the
 * workers, and errMsg is how worker errors reach the completion handlers. With wTle set, export
 * starts right after loading and the form closes when it ends.
 */
using lormeVan.Get;
using emoToolKit.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Services.Description;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_cechy : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Row shape for the ExpParCecha query. NameAndValue holds colon-separated text that
        /// ZaladujCechy splits into a Product name and value; the other properties are copied
        /// across unchanged.
        /// </summary>
        public class PreLoadFeature
        {
            string _Symbol;
            string _NameAndValue;
            string _NazwaProduktu;
            string _GrupaSubiekt;

            public string Symbol
            {
                get { return _Symbol; }
                set { _Symbol = value; }
            }

            public string NameAndValue
            {
                get { return _NameAndValue; }
                set { _NameAndValue = value; }
            }

            public string NazwaProduktu
            {
                get { return _NazwaProduktu; }
                set { _NazwaProduktu = value; }
            }

            public string GrupaSubiekt
            {
                get { return _GrupaSubiekt; }
                set { _GrupaSubiekt = value; }
            }
        }

        /// <summary>
        /// One row per field in the ExpParPola path for programs other than 2 and 7; each row
        /// becomes one SELECT joined into the product query. Query, when set, holds line-based
        /// filter markers that are parsed into a where clause.
        /// </summary>
        public class PreLoad
        {
            string _Field;
            string _Name;
            int _FieldType;
            string _Query;
            int _Order;

            public string Field
            {
                get { return _Field; }
                set { _Field = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }

            public int FieldType
            {
                get { return _FieldType; }
                set { _FieldType = value; }
            }

            public string Query
            {
                get { return _Query; }
                set { _Query = value; }
            }

            public int Order
            {
                get { return _Order; }
                set { _Order = value; }
            }
        }

        /// <summary>
        /// Grid row and export unit, and also the SqlQuery result type, so query column names must
        /// match these property names to be filled.
        /// </summary>
        public class Product
        {
            /// <summary>
            /// Bound to the "Eksport" checkbox column; only rows with true are counted and sent by
            /// the export methods.
            /// </summary>
            bool _Eksport;
            string _Symbol;
            string _Name;
            string _Value;
            /// <summary>
            /// Position from the query; rows built in the ExpParCecha path always get 0.
            /// </summary>
            int _Order;
            /// <summary>
            /// Either "Tekst" or "Slowo", taken from ParametrTextValue; passed as the last argument
            /// of the per-feature Wyslij call.
            /// </summary>
            string _TypeParametr;
            string _GroupName;
            string _NazwaProduktu;
            string _GrupaSubiekt;

            #region Properties
            public bool Eksport
            {
                get { return _Eksport; }
                set { _Eksport = value; }
            }

            public string Symbol
            {
                get { return _Symbol; }
                set { _Symbol = value; }
            }

            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }

            public string Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            public int Order
            {
                get { return _Order; }
                set { _Order = value; }
            }

            public string TypeParametr
            {
                get { return _TypeParametr; }
                set { _TypeParametr = value; }
            }

            public string GroupName
            {
                get { return _GroupName; }
                set { _GroupName = value; }
            }

            public string NazwaProduktu
            {
                get { return _NazwaProduktu; }
                set { _NazwaProduktu = value; }
            }

            public string GrupaSubiekt
            {
                get { return _GrupaSubiekt; }
                set { _GrupaSubiekt = value; }
            }
            /// <summary>
            /// SourceId, Nazwa and Wartosc read and write the same backing fields as Symbol, Name
            /// and Value, so a result column under either name fills the same value.
            /// </summary>
            public string SourceId { get => _Symbol; set => _Symbol = value; }
            public string Nazwa { get => _Name; set => _Name = value; }
            public string Wartosc { get => _Value; set => _Value = value; }
            #endregion Properties
        }

        /// <summary>
        /// Snapshot of the form settings that lets the static ZaladujCechy run without a form
        /// instance.
        /// </summary>
        public class LoadInput
        {
            int _IdUstawienia;
            int _IdProgramu;
            bralaVik.Rejestry.Helpers.Produkty _uProdukty;
            bralaVik.Helpers.EventLogHelper _evLog;

            public int IdUstawienia
            {
                get { return _IdUstawienia; }
                set { _IdUstawienia = value; }
            }

            public int IdProgramu
            {
                get { return _IdProgramu; }
                set { _IdProgramu = value; }
            }

            public bralaVik.Rejestry.Helpers.Produkty uProdukty
            {
                get { return _uProdukty; }
                set { _uProdukty = value; }
            }

            public bralaVik.Helpers.EventLogHelper evLog
            {
                get { return _evLog; }
                set { _evLog = value; }
            }

        }

        /// <summary>
        /// Output of ZaladujCechy; an empty errMsg means success.
        /// </summary>
        public class LoadResult
        {
            string _errMsg;
            List<PreLoad> _Preloads;
            List<Product> _Products;
            List<PreLoadFeature> _Features;

            public string errMsg
            {
                get { return _errMsg; }
                set { _errMsg = value; }
            }

            public List<PreLoad> Preloads
            {
                get { return _Preloads; }
                set { _Preloads = value; }
            }

            public List<Product> Products
            {
                get { return _Products; }
                set { _Products = value; }
            }

            public List<PreLoadFeature> Features
            {
                get { return _Features; }
                set { _Features = value; }
            }

            /// <summary>
            /// Lists start empty so callers can read Count and enumerate even when loading stops
            /// early or fails.
            /// </summary>
            public LoadResult()
            {
                _Preloads = new List<PreLoad>();
                _Products = new List<Product>();
                _Features = new List<PreLoadFeature>();
            }

        }

        /// <summary>
        /// Selects the data-access implementation and the configured query texts; values 2 and 7
        /// take special branches in ZaladujCechy.
        /// </summary>
        public int IdProgramu;
        /// <summary>
        /// When true, errors go to evLog instead of message boxes, export starts automatically
        /// after loading, and the form closes itself.
        /// </summary>
        public bool wTle;

        /// <summary>
        /// 2 selects ExportSzybki; any other value selects ExportDokladny. The constructor sets 1.
        /// </summary>
        public int MetodaAktualizacji;
        public int IdUstawienia;

        /// <summary>
        /// Written on worker threads and read in completion handlers. Handlers compare it with
        /// string.Empty, so it must stay non-null.
        /// </summary>
        private string errMsg;
        /// <summary>
        /// Stopping an export relies on CancelAsync, which the export loops poll through
        /// CancellationPending.
        /// </summary>
        private bool przerwij;
        private List<PreLoad> Preloads;
        private List<Product> Products;
        private List<PreLoadFeature> Features;

        /// <summary>
        /// The value bWZaznacz writes into every Product.Eksport; the two "all" menu items set it
        /// before starting the worker.
        /// </summary>
        private bool CzyZaznaczyc;

        /// <summary>
        /// Its flags choose the load strategy and the extra dimension and stock rows, and it
        /// supplies the export options; it is read on worker threads.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty;
        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis;

        /// <summary>
        /// Optional; every use checks it for null first.
        /// </summary>
        private bralaVik.Helpers.EventLogHelper _evLog;
        public bralaVik.Helpers.EventLogHelper evLog
        {
            get { return _evLog; }
            set { _evLog = value; }
        }

        /// <summary>
        /// The lists are created before the first load so progress and completion handlers that
        /// count Products never see null.
        /// </summary>
        public s_cechy()
        {
            MetodaAktualizacji = 1;
            errMsg = string.Empty;
            Preloads = new List<PreLoad>();
            Products = new List<Product>();
            Features = new List<PreLoadFeature>();
            CzyZaznaczyc = true;
            InitializeComponent();
        }

        /// <summary>
        /// Points the spinner at the whole panel and starts the load worker. The spinner is stopped
        /// in bWload_RunWorkerCompleted on every path.
        /// </summary>
        private void s_parametry_Load(object sender, EventArgs e)
        {
            HelpProvider helpProvider = new HelpProvider
            {
                HelpNamespace = ""
            };
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "cechyProduktow.htm");

            radWaitingBar1.AssociatedControl = panel as Control;
            radWaitingBar1.StartWaiting();


            // Enabled before bWload runs; until the load finishes, Products is still the empty
            // list from the constructor.
            butExport.Enabled = true;

            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Moves the spinner onto the grid and swaps the buttons so only stop is clickable;
        /// bWexport_RunWorkerCompleted swaps them back. The IsBusy check avoids the
        /// InvalidOperationException that RunWorkerAsync throws on a worker that is already
        /// running.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            przerwij = false;
            radWaitingBar1.AssociatedControl = dGProdukty as Control;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Export...";

            butExport.Enabled = false;
            butPrzerwij.Enabled = true;

            if (!bWexport.IsBusy)
            {
                bWexport.RunWorkerAsync();
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. Only loops that test it stop early, namely
        /// ExportSzybki and the old-list branch of ExportDokladny; they return at the next row, and
        /// the completion handler then restores the buttons.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            radWaitingBar1.StopWaiting();
            przerwij = true;
            bWexport.CancelAsync();
        }

        /// <summary>
        /// Requires SklepSymbolProduktu to be set and not the literal "Symbol"; otherwise only
        /// errMsg is filled. Of ExpParPola, ExpParCecha and ExpParNormal, the first one that is
        /// true decides the main query. GabarytParametr and StockParametr then append their rows.
        /// Any exception ends loading and leaves its message in errMsg; Products keeps whatever was
        /// assigned before the failure.
        /// </summary>
        public static LoadResult ZaladujCechy(LoadInput input)
        {
            LoadResult result = new LoadResult();
            result.errMsg = string.Empty;

            try
            {
                // Program-specific implementation; here it only turns the WyborZnacznika setting
                // into the marker value that is placed into every query.
                lormeVan.Get.Produkty.IProdukty _DB = Fabryka.GetProdukt(input.IdProgramu);

                string znacznik;
                string type;
                string query;
                znacznik = _DB.getZnacznik(input.uProdukty.WyborZnacznika.ToString());
                // type goes into the templates and onto Product.TypeParametr in the ExpParCecha
                // path.
                type = input.uProdukty.ParametrTextValue ? "Tekst" : "Slowo";
                query = string.Empty;

                using (model.ralrotro db = new model.ralrotro(Form1.GetConnStr(10)))
                {
                    // Both an empty value and the placeholder "Symbol" are rejected and lead to
                    // the else branch with its message.
                    if (!string.IsNullOrEmpty(input.uProdukty.SklepSymbolProduktu) && input.uProdukty.SklepSymbolProduktu != "Symbol")
                    {
                        if (input.uProdukty.ExpParPola)
                        {
                            // Pobierz dane przez: Pola
                            if (input.IdProgramu == 2 || input.IdProgramu == 7)
                            {
                                // The rewrite runs only when the symbol expression already
                                // mentions ref_prod, and it turns every "ufk_prod." prefix into
                                // "ref_prod.". For example, "ufk_prod.a + ref_prod.b" becomes
                                // "ref_prod.a + ref_prod.b".
                                string symbol = input.uProdukty.SklepSymbolProduktu;
                                if (input.IdProgramu == 2 || input.IdProgramu == 7)
                                {
                                    if (symbol.Contains("ref_prod"))
                                    {
                                        symbol = symbol.Replace("ufk_prod.", "ref_prod.");
                                    }
                                }

                                // The template gets the settings id, the symbol expression, the
                                // marker, the type, and 1 when the symbol uses ref_prod, else 0.
                                // The settings id is also passed as a SqlQuery parameter.
                                query = string.Format(
                                    lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryProduktu")
                                    , input.IdUstawienia.ToString(),
                                    symbol,
                                    znacznik,
                                    type,
                                    symbol.Contains("ref_prod") ? 1 : 0
                                    );

                                result.Products = db.Database.SqlQuery<Product>(query, input.IdUstawienia).ToList();
                            }
                            else
                            {
                                // Pobierz cechy jako pierwszy w tabeli
                                query = string.Format(
                                lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryProduktu")
                                , input.IdUstawienia.ToString());

                                // Each PreLoad describes one field. The result list replaces the
                                // one from the LoadResult constructor.
                                result.Preloads = db.Database.SqlQuery<PreLoad>(query, 1).ToList();
                                // count and the 1-based ii decide where " union " goes and give
                                // each SELECT its position number.
                                int count = result.Preloads.Count;
                                int ii = 1;
                                query = string.Empty;

                                if (count > 0)
                                {
                                    foreach (PreLoad p in result.Preloads)
                                    {
                                        // Sprawdź czy w Query znajduje się filtr, jeżeli tak rozbij i przekaż jako produkty
                                        if (!string.IsNullOrEmpty(p.Query))
                                        {
                                            // The filter text is split on line feed (char 10).
                                            // Each line is either a marker or the value line that
                                            // follows a marker.
                                            string[] queriesArr = p.Query.ToString().Split(Convert.ToChar(10));
                                            // Ciąg Where
                                            bool czyWhere = false;
                                            bool czyDoWherePozycja = false;
                                            bool czyDoWhereTablica = false;
                                            bool czyDoWhereOperator = false;

                                            string Wartosc = string.Empty;
                                            string Pozycja = string.Empty;
                                            string Tablica = string.Empty;
                                            string Operator = string.Empty;

                                            foreach (string q in queriesArr)
                                            {
                                                if (czyWhere)
                                                {
                                                    Wartosc = q.Trim();
                                                    czyWhere = false;
                                                }
                                                else if (czyDoWherePozycja)
                                                {
                                                    Pozycja = q.Trim();
                                                    czyDoWherePozycja = false;
                                                    // A Pozycja line that contains "Oper:" also arms the
                                                    // where flag, so the line after it replaces Wartosc.
                                                    if (q.Trim().Contains("Oper:"))
                                                    {
                                                        czyWhere = true;
                                                        Wartosc = Wartosc.Replace("Oper:", string.Empty);
                                                    }
                                                }
                                                else if (czyDoWhereTablica)
                                                {
                                                    Tablica = q.Trim();
                                                    czyDoWhereTablica = false;
                                                }
                                                else if (czyDoWhereOperator)
                                                {
                                                    Operator += q.Trim();
                                                }
                                                else if (q.Contains("where"))
                                                {
                                                    czyWhere = true;
                                                }
                                                else if (q.ToLower().Contains("doWherePozycja".ToLower()))
                                                {
                                                    czyDoWherePozycja = true;
                                                }
                                                else if (q.ToLower().Contains("doWhereTablica".ToLower()))
                                                {
                                                    czyDoWhereTablica = true;
                                                }
                                                else if (q.ToLower().Contains("doWhereOperator".ToLower()))
                                                {
                                                    czyDoWhereOperator = true;
                                                }
                                            }

                                            // Stwórz wymagane wartości dla whereInput
                                            string whereInput = string.Format("{0}={1};{2}={3}", Tablica, Pozycja.Replace("Oper:", string.Empty), p.Field, ii);

                                            // whereInput pairs Tablica with Pozycja (with "Oper:"
                                            // removed) and the field with its position. For
                                            // example, Tablica "t", Pozycja "Oper:p", Field "f"
                                            // and ii 3 give "t=p;f=3". parametryLista4 then
                                            // receives the name, field, shop symbol, whereInput,
                                            // Wartosc, position, marker, order and type.
                                            query += string.Format(
                                                lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryLista4"),
                                                p.Name, p.Field.ToString(), input.uProdukty.SklepSymbolProduktu, whereInput, Wartosc, ii, znacznik, p.Order, type);
                                        }
                                        else
                                        {
                                            // Fields without a filter use parametryLista with six
                                            // values: name, field, shop symbol, marker, order and
                                            // type.
                                            query += string.Format(
                                                lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryLista"),
                                                p.Name.ToString(), p.Field, input.uProdukty.SklepSymbolProduktu, znacznik, p.Order, type);
                                        }

                                        // " union " goes between SELECTs and not after the last
                                        // one, so three preloads give "A union B union C".
                                        if (ii != count)
                                        {
                                            query += " union ";
                                        }

                                        ii++;
                                    }

                                    // The whole union runs as one statement. When there are no
                                    // preloads, Products stays the empty list from the
                                    // constructor.
                                    result.Products = db.Database.SqlQuery<Product>(query, 1).ToList();
                                }
                            }
                        }
                        // Pobierz przez: Cechy
                        else if (input.uProdukty.ExpParCecha)
                        {
                            // Same ref_prod rewrite as in the ExpParPola branch for programs 2 and
                            // 7.
                            string ufk = input.uProdukty.SklepSymbolProduktu;
                            if (input.IdProgramu == 2 || input.IdProgramu == 7)
                            {
                                if (ufk.Contains("ref_prod"))
                                {
                                    ufk = ufk.Replace("ufk_prod.", "ref_prod.");
                                }
                            }

                            query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryLista2"),
                            ufk,
                            znacznik,
                            type
                            );

                            // The condition is added to the end of the formatted text, so the
                            // parametryLista2 template must end where another where-condition can
                            // follow.
                            if (input.IdProgramu == 2 || input.IdProgramu == 7)
                            {
                                if (ufk.Contains("ref_prod"))
                                {
                                    query += " and rp.rpd_Istotne=1";
                                }
                            }

                            result.Features = db.Database.SqlQuery<PreLoadFeature>(query, 1).ToList();
                            result.Products = new List<Product>();

                            foreach (PreLoadFeature f in result.Features)
                            {
                                // Splits on ':' (char 58) and accepts exactly three parts: part 1
                                // becomes the name, part 2 the value, and part 0 is dropped. For
                                // example, "X: Kolor: Red" gives Name "Kolor" and Value "Red". A
                                // value with its own colon gives four parts, so that row is
                                // skipped. A null NameAndValue throws, and the outer catch reports
                                // it.
                                string[] arr = f.NameAndValue.Split(Convert.ToChar(58));
                                if (arr.Length == 3)
                                {
                                    // New rows start checked for export. GroupName stays null
                                    // here; Zaladuj sets it later when grouping settings exist.
                                    result.Products.Add(new Product
                                    {
                                        Eksport = true,
                                        Name = arr[1].Trim(),
                                        Value = arr[2].Trim(),
                                        Order = 0,
                                        Symbol = f.Symbol,
                                        TypeParametr = type,
                                        NazwaProduktu = f.NazwaProduktu,
                                        GrupaSubiekt = f.GrupaSubiekt,
                                    });
                                }
                            }
                        }
                        // Pobierz przez: Parametry - Baza danych
                        else if (input.uProdukty.ExpParNormal)
                        {
                            // query is still empty at this point, so += acts as plain assignment.
                            // parametryLista3 receives the settings id, symbol, marker and type.
                            query += string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryLista3")
                                , input.IdUstawienia, input.uProdukty.SklepSymbolProduktu, znacznik, type);

                            result.Products = db.Database.SqlQuery<Product>(query, 1).ToList();
                        }

                        // Ensures the AddRange calls below have a list to add to.
                        if (result.Products == null)
                        {
                            result.Products = new List<Product>();
                        }

                        // Pobierz gabaryty na podstawie przypisanego Symbolu do ustawień programu
                        if (input.uProdukty.GabarytParametr)
                        {
                            // Dimension rows use the same symbol rewrite and pass "GABARYTY" as
                            // the third template value.
                            var gSymbol = input.uProdukty.SklepSymbolProduktu;
                            if (input.IdProgramu == 2 || input.IdProgramu == 7)
                            {
                                if (gSymbol.Contains("ref_prod"))
                                {
                                    gSymbol = gSymbol.Replace("ufk_prod.", "ref_prod.");
                                }
                            }
                            query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryGabaryt"), gSymbol, znacznik, "GABARYTY");
                            if (input.IdProgramu == 2 || input.IdProgramu == 7)
                            {
                                if (gSymbol.Contains("ref_prod"))
                                {
                                    // String.Replace changes every "where " (lower case, with a
                                    // trailing space), adding a condition that the
                                    // ufk_prod.ufp_Opis text is non-null and non-empty. "WHERE "
                                    // in upper case is left unchanged.
                                    query = query.Replace("where ", "where not ufk_prod.ufp_Opis is null and ufk_prod.ufp_Opis <> '' and ");
                                }
                            }

                            List<Product> _products = new List<Product>();
                            _products = db.Database.SqlQuery<Product>(query, 1).ToList();
                            // Dimension rows are appended after the rows from the main strategy.
                            result.Products.AddRange(_products);
                        }

                        // Pobierz stan magazynowy na podstaie przypisanego Symbolu do ustawień programu
                        if (input.uProdukty.StockParametr)
                        {
                            // The stock column defaults to "stan_akt" when the setting is empty,
                            // and the type is always "Tekst" for stock rows.
                            string stan = string.IsNullOrEmpty(input.uProdukty.Stan) ? "stan_akt" : input.uProdukty.Stan;
                            query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "parametryStock"), input.uProdukty.SklepSymbolProduktu, znacznik, stan, "Tekst");

                            List<Product> _products = new List<Product>();
                            _products = db.Database.SqlQuery<Product>(query, 1).ToList();
                            result.Products.AddRange(_products);
                        }
                    }
                    else
                    {
                        // Nothing is loaded. bWload_RunWorkerCompleted shows this text or logs it.
                        result.errMsg = "Wybierz pole z symbolem ze sklepu dla: Mapowanie pól => Cechy produktów => Dodaj cechę";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message travels back, through errMsg. It is logged with a "Load: "
                // prefix when evLog is present.
                result.errMsg = ex.Message;
                if (input.evLog != null)
                    input.evLog.WriteEntry("Load: " + ex.Message, EventLogEntryType.Error);
            }

            return result;
        }

        /// <summary>
        /// The results are written to form fields instead of e.Result; bWload_RunWorkerCompleted
        /// reads them after the worker ends.
        /// </summary>
        public void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            Zaladuj();
        }

        /// <summary>
        /// Copies the form settings into a LoadInput, copies the load results back into the form
        /// fields, and then applies the cechy_grupowanies rows for this settings id. An error in
        /// that last step replaces any errMsg from loading.
        /// </summary>
        public void Zaladuj()
        {
            errMsg = string.Empty;
            LoadInput input = new LoadInput
            {
                evLog = this.evLog,
                IdProgramu = this.IdProgramu,
                IdUstawienia = this.IdUstawienia,
                uProdukty = this.uProdukty
            };

            LoadResult result = ZaladujCechy(input);

            errMsg = result.errMsg;
            Preloads = result.Preloads;
            Products = result.Products;
            Features = result.Features;

            try
            {
                #region Pobierz ustawienia dla cech
                using (model.ralrotro db = new model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    // Grouping runs only when rows exist; otherwise Products stays exactly as
                    // loaded.
                    if (db.cechy_grupowanies.Where(w => w.cg_IdUstawienia == IdUstawienia).Count() > 0)
                    {
                        // Products is a List, so the join runs in memory over the enumerated
                        // database rows, matching Product.Name to cg_NazwaCechy. FirstOrDefault
                        // takes the first group for a name, and no match gives an empty string.
                        // The rebuilt rows copy seven properties, and NazwaProduktu and
                        // GrupaSubiekt are not among them.
                        this.Products = Products.GroupJoin(db.cechy_grupowanies.Where(w => w.cg_IdUstawienia == IdUstawienia), s => s.Name, t => t.cg_NazwaCechy, (s, t) => new { Product = s, Grupa = t.FirstOrDefault() })
                            .Select(a => new Product
                            {
                                Eksport = a.Product.Eksport,
                                GroupName = a.Grupa != null ? a.Grupa.cg_NazwaGrupy : string.Empty,
                                Name = a.Product.Name,
                                Order = a.Product.Order,
                                Symbol = a.Product.Symbol,
                                TypeParametr = a.Product.TypeParametr,
                                Value = a.Product.Value,
                            }).ToList();
                    }
                }
                #endregion Pobierz ustawienia dla cech

            }
            catch (Exception ex)
            {
                errMsg = "Wystąpił błąd podczas pobierania ustawień cech: " + ex.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread. With no error and at least one export flag set, it binds Products
        /// and shows the counts. In background mode it then starts the export; otherwise it sizes
        /// the columns. On any other path it reports through a message box or evLog and closes the
        /// form.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (errMsg == string.Empty)
            {
                // Sprawdzam czy wybrano którąkolwiek pozycję do eksportu
                if (uProdukty.ExpParCecha || uProdukty.ExpParPola || uProdukty.ExpParNormal || uProdukty.GabarytParametr || uProdukty.StockParametr)
                {
                    if (errMsg != string.Empty)
                    {
                        if (!wTle)
                        {
                            MessageBox.Show(this, errMsg, "WAPRO SubSklep - błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();
                        }
                        else
                        {
                            if (evLog != null)
                                evLog.WriteEntry("Błąd podczas pobierania cech produktu do eksportu z SubSklep.exe " + System.Environment.NewLine + errMsg, EventLogEntryType.Error);

                            this.Close();
                        }
                    }
                    else
                    {
                        dGProdukty.DataSource = Products;
                        // Counts rows and distinct symbols. For example, three rows with symbols
                        // A, A and B give "Pobrano 3 cech z 2 produktów".
                        this.Text = string.Format("Cechy produktów - Pobrano {0} cech z {1} produktów", Products.Count(), Products.Select(x => x.Symbol).Distinct().Count());

                        if (wTle)
                        {
                            przerwij = false;
                            // Disabling the form blocks input during the unattended export;
                            // bWexport_RunWorkerCompleted closes the form afterwards.
                            this.Enabled = false;
                            bWexport.ReportProgress(1, "Eksport...");
                            bWexport.RunWorkerAsync();
                        }
                        else
                        {
                            dGProdukty.AutoSizeGridColumns(30, true);
                        }
                    }
                }
                else
                {
                    if (!wTle)
                    {
                        MessageBox.Show(this, "Wybierz sposób eksportu cech - a-aby wyeskportować cechy - WAPRO SubSklep => Opcje - przejdź do zakładki - Mapowanie parametrów", "Opcje parametrów produktów", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (evLog != null)
                            evLog.WriteEntry("Aby wyeskportować cechy - WAPRO SubSklep => Opcje - przejdź do zakładki - Mapowanie parametrów", EventLogEntryType.Error);
                    }

                    this.Close();
                }
            }
            else
            {
                if (!wTle)
                {
                    MessageBox.Show(this, "Wystąpił błąd podczas pobierania produktów z Baysoft/Inbis ERP" + errMsg, "WAPRO SubSklep - błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                }
                else
                {
                    if (evLog != null)
                        evLog.WriteEntry("Błąd podczas pobierania produktów z Baysoft/Inbis ERP" + errMsg, EventLogEntryType.Error);

                    this.Close();
                }
            }

            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Both "all" items share bWZaznacz, and DoWork reads CzyZaznaczyc, so the flag must be set
        /// before the worker starts. When the worker is busy, only the spinner starts, and the
        /// running job's completion stops it.
        /// </summary>
        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = true;
            radWaitingBar1.AssociatedControl = panel as Control;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Zaznaczanie...";

            if (!bWZaznacz.IsBusy)
            {
                bWZaznacz.RunWorkerAsync();
            }
        }

        private void odznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = false;
            radWaitingBar1.AssociatedControl = panel as Control;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Odznaczanie...";

            if (!bWZaznacz.IsBusy)
            {
                bWZaznacz.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Passes the worker itself on, so the export can report progress and see cancellation.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            Eksport(sender as BackgroundWorker);
        }

        public void Eksport(BackgroundWorker sender)
        {
            if (MetodaAktualizacji == 2)
            {
                ExportSzybki(sender);
            }
            else
            {
                ExportDokladny(sender);
            }
        }

        /// <summary>
        /// An exception stops the whole export and is left in errMsg. Features sent before the
        /// failure are not undone.
        /// </summary>
        void ExportDokladny(object sender)
        {
            BackgroundWorker bw = (sender as BackgroundWorker);
            emoToolKit.Eksport.parametry par = new emoToolKit.Eksport.parametry("details.htm", IdUstawienia, uWebserwis, uProdukty, Form1.GetConnStr(Form1.ralrotroBD, 10), null, null);
            bool nowaMetoda = uProdukty.NowaMetodaEksportuParametrow;
            bool deleteParameters = uProdukty.ParameterDeleteOnUpdate;
            try
            {
                if (nowaMetoda)
                {
                    // Export gdy działamy na nowej liście parametrów
                    int countProductsToExport = Products.Where(a => a.Eksport == true).Count();
                    int ii = 1;
                    // Sends one Wyslij call per distinct symbol, carrying all of that product's
                    // checked features, with deleteParameters passed through.
                    foreach (var symbol in Products.Where(a => a.Eksport == true).Select(x => x.Symbol).Distinct().ToList())
                    {
                        List<emoToolKit.ERP.web.ParametrHelper> cechyDoWyslania = Products.Where(a => a.Symbol == symbol && a.Eksport == true).Select(a => new emoToolKit.ERP.web.ParametrHelper
                        {
                            Symbol = a.Symbol,
                            Parametr = a.Name,
                            Wartosc = a.Value,
                            NazwaGrupy = a.GroupName,
                        }).ToList();

                        par.Wyslij(cechyDoWyslania, deleteParameters);
                        // Progress moves by the number of features sent, starting from 1. For
                        // example, two products with 3 and 2 features report 4 and then 6 against
                        // a total of 5.
                        ii = ii + cechyDoWyslania.Count;
                        bw.ReportProgress(ii, string.Format("Eksport cech do serwisu {0} / {1}", ii.ToString(), countProductsToExport.ToString()));
                    }
                }
                else
                {
                    // Export gdy działamy na starej liście parametrów
                    int countProductsToExport = Products.Where(a => a.Eksport == true).Count();
                    int ii = 1;
                    // ToList fixes the set of rows when the loop starts, so later Eksport changes
                    // do not affect this run.
                    foreach (Product p in Products.Where(a => a.Eksport == true).ToList())
                    {
                        // Returns without setting errMsg, so the completion handler only resets
                        // the buttons.
                        if (bw.CancellationPending)
                        {
                            return;
                        }
                        else
                        {
                            // The old method makes one call per feature; the arguments after the
                            // value are fixed apart from the type.
                            par.Wyslij(p.Symbol, p.Name, p.Value, string.Empty, "", 0, p.TypeParametr);
                        }
                        bw.ReportProgress(ii, string.Format("Eksport cech do serwisu {0} / {1}", ii.ToString(), countProductsToExport.ToString()));
                        ii++;
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

        }

        /// <summary>
        /// Builds one URL-encoded "&amp;symbol=…&amp;nazwa=…&amp;wartosc=…" line per checked row
        /// and sends them with WyslijFast in batches of 250, then sends the remainder. For example,
        /// 600 rows are sent at rows 250 and 500, and the last 100 are sent after the loop. On
        /// cancellation it returns before sending the rows gathered since the last batch.
        /// </summary>
        void ExportSzybki(object sender)
        {
            BackgroundWorker bw = (sender as BackgroundWorker);
            emoToolKit.Eksport.parametry par = new emoToolKit.Eksport.parametry("details.htm", IdUstawienia, uWebserwis, uProdukty, Form1.GetConnStr(Form1.ralrotroBD, 10), null, null);

            try
            {
                int countProductsToExport = Products.Where(a => a.Eksport == true).Count();

                int ii = 1;
                string logonXml = string.Empty;
                string Linia = "&symbol={0}&nazwa={1}&wartosc={2}";
                string logonXmlSend = string.Empty;
                DateTime timeBlockStart = DateTime.Now;
                DateTime actualTime = DateTime.Now;
                foreach (var p in Products.Where(a => a.Eksport == true).ToList())
                {

                    if (bw.CancellationPending)
                    {
                        return;
                    }
                    else
                    {
                        logonXml += string.Format(Linia, HttpUtility.UrlEncode(p.Symbol), HttpUtility.UrlEncode(p.Name), HttpUtility.UrlEncode(p.Value));
                    }

                    // ii starts at 1, so batches go out after rows 250, 500 and so on.
                    if (ii % 250 == 0)
                    {
                        // Timing covers only the WyslijFast call. The text has no padding, so 1.5
                        // s appears as "(0:0:1.500)", and it stays in later progress messages
                        // until the next batch.
                        timeBlockStart = DateTime.Now;
                        par.WyslijFast(logonXml);
                        logonXml = string.Empty;
                        var actCzas = DateTime.Now - timeBlockStart;
                        logonXmlSend = string.Format("({0}:{1}:{2}.{3})", new[] { actCzas.Hours.ToString(), actCzas.Minutes.ToString(), actCzas.Seconds.ToString(), actCzas.Milliseconds.ToString() });
                    }
                    bw.ReportProgress(ii, string.Format("Eksport cech do serwisu {0} / {1} {2}", ii.ToString(), countProductsToExport.ToString(), logonXmlSend));
                    ii++;
                }

                // Sends the rows left over after the last full batch of 250; it is skipped when
                // the row count is an exact multiple.
                if (!string.IsNullOrEmpty(logonXml))
                {
                    par.WyslijFast(logonXml);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// ProgressPercentage carries the row counter, not a percentage, so it is divided by the
        /// checked-row count. For example, 50 of 200 shows 25.00. The count is recalculated on
        /// every event, and with no checked rows the text is left unchanged.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal res = 0.0M;
            int countToExport = Products.Where(a => a.Eksport == true).Count();

            if (countToExport > 0)
            {
                res = Math.Round((decimal)e.ProgressPercentage / (decimal)countToExport * 100, 2);
                radWaitingBar1.Text = string.Format("Eksport... {0}%", res);
            }
        }

        /// <summary>
        /// On error, interactive mode shows a message box, while background mode logs the error and
        /// closes. The buttons are reset on every path.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (errMsg != string.Empty)
            {
                if (!wTle)
                {
                    MessageBox.Show(this, errMsg, "WAPRO SubSklep - błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (evLog != null)
                        evLog.WriteEntry("Wystąpił błąd podczas eksportu cech produktu z SubSklep.exe" + System.Environment.NewLine + errMsg, EventLogEntryType.Error);

                    this.Close();
                }
            }

            butExport.Enabled = true;
            butPrzerwij.Enabled = false;
            if (wTle)
            {
                this.Close();
            }
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Sets Eksport on every product on the worker thread. The grid is rebound once on
        /// completion instead of once per row. The text passed to ReportProgress is not used by the
        /// handler, which builds its own.
        /// </summary>
        private void bWZaznacz_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int count = Products.Count;
            foreach (Product p in Products)
            {
                p.Eksport = CzyZaznaczyc;

                bWZaznacz.ReportProgress(i, string.Format("{0}, otwarte [{1}/{2}]", CzyZaznaczyc ? "Zaznacz" : "Odznacz", i, count));
                i++;
            }
        }

        private void bWZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bw = (sender as BackgroundWorker);

            decimal res = 0.0M;
            int countToExport = Products.Count();

            if (countToExport > 0)
            {
                // The counter starts at 0, so for 100 rows the last report is 99.00%. The
                // completion handler then stops the spinner.
                res = Math.Round((decimal)e.ProgressPercentage / (decimal)countToExport * 100, 2);
                radWaitingBar1.Text = string.Format("Trwa zaznaczenie... {0}%", res);
            }
        }

        /// <summary>
        /// A new BindingSource over the same list makes the grid read the changed Eksport values
        /// again, because List&lt;T&gt; raises no change notifications.
        /// </summary>
        private void bWZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BindingSource bi = new BindingSource();
            bi.DataSource = Products;
            dGProdukty.DataSource = bi;
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// The value to apply is passed as the worker argument; DoWork reads e.Argument, not
        /// CzyZaznaczyc.
        /// </summary>
        private void zaznaczWybraneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = true;

            radWaitingBar1.AssociatedControl = panel as Control;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Zaznaczanie wybranych...";

            if (!bWZaznaczWybrane.IsBusy)
            {
                bWZaznaczWybrane.RunWorkerAsync(true);
            }
        }

        /// <summary>
        /// For each selected grid row, sets Eksport on every product with that row's Symbol.
        /// Selecting one feature therefore changes all features of that product. Rows are handled
        /// in parallel, and each handler assigns the same value. e.Argument must be a bool, and a
        /// null Symbol cell throws.
        /// </summary>
        private void bWZaznaczWybrane_DoWork(object sender, DoWorkEventArgs e)
        {
            bool? eksport = null;
            var rows = dGProdukty.SelectedRows;
            var ilosc = rows.Count();
            // The two branches cover both bool values, so eksport always has a value once the
            // unboxing succeeds.
            if ((bool)e.Argument)
            {
                eksport = true;
            }
            else if ((bool)e.Argument == false)
            {
                eksport = false;
            }

            if (eksport.HasValue)
            {
                System.Threading.Tasks.Parallel.ForEach(rows, drv =>
                {
                foreach (var p in Products.Where(a => a.Symbol == drv.Cells["Symbol"].Value.ToString()))
                    p.Eksport = eksport.Value;
                });
            }
        }

        /// <summary>
        /// Rebinding through a new BindingSource shows the changed checkboxes, as in
        /// bWZaznacz_RunWorkerCompleted.
        /// </summary>
        private void bWZaznaczWybrane_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BindingSource bi = new BindingSource();
            bi.DataSource = Products;
            dGProdukty.DataSource = bi;
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Has no body, and bWZaznaczWybrane_DoWork never calls ReportProgress.
        /// </summary>
        private void bWZaznaczWybrane_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts the worker with false; its DoWork uses that argument to clear Eksport.
        /// </summary>
        private void odznaczWybraneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = false;

            radWaitingBar1.AssociatedControl = panel as Control;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Odznaczanie wybranych...";

            if (!bWOdznaczWybrane.IsBusy)
            {
                bWOdznaczWybrane.RunWorkerAsync(false);
            }
        }

        /// <summary>
        /// Same logic as bWZaznaczWybrane_DoWork. Started with false, it clears Eksport for every
        /// product that shares a selected row's Symbol.
        /// </summary>
        private void bWOdznaczWybrane_DoWork(object sender, DoWorkEventArgs e)
        {
            bool? eksport = null;
            var rows = dGProdukty.SelectedRows;
            var ilosc = rows.Count();
            if ((bool)e.Argument)
            {
                eksport = true;
            }
            else if ((bool)e.Argument == false)
            {
                eksport = false;
            }

            if (eksport.HasValue)
            {
                System.Threading.Tasks.Parallel.ForEach(rows, drv =>
                {
                    foreach (var p in Products.Where(a => a.Symbol == drv.Cells["Symbol"].Value.ToString()))
                        p.Eksport = eksport.Value;
                });
            }
        }

        /// <summary>
        /// Rebinds so the cleared checkboxes appear, then stops the spinner.
        /// </summary>
        private void bWOdznaczWybrane_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BindingSource bi = new BindingSource();
            bi.DataSource = Products;
            dGProdukty.DataSource = bi;
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Has no body; this worker's DoWork does not report progress.
        /// </summary>
        private void bWOdznaczWybrane_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
    }
}
