/*
 * Finishes the product form's load and export flow. When the load worker ends,
 * bWload_RunWorkerCompleted titles the window from counts in lProdukty and binds that list to the
 * grid. In background mode it then either closes the form when nothing was loaded or starts
 * bWexport, whose DoWork hands its worker to Export through Eksportuj. EnableMultiWarehouse widens
 * lProdukty with per-warehouse copies of stocked rows and fills update dates from the shop table.
 * NowePromo applies promotion features to rows matched by symbol, and AktualizujPoziomCeny sends
 * one price level over an opened connection.
 */
#pragma warning disable CS0618, CS0436
using valroDex.Connection.Configuration;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Produkty;
using emoToolKit.objekty;
using subiekt2sklep.model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Transactions;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using EventLog = emoToolKit.objekty.EventLog;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// Sends new prices for one price level to the shop through the product API. An empty list
        /// does nothing, and nothing is sent when the connection fails to open.
        /// </summary>
        private void AktualizujPoziomCeny(List<BulkProdukt> lista, string poziom, string nazwaPoziomu)
        {
            if (lista.Count != 0)
            {
                // The three shop price-level templates with the {sklep-id} placeholder removed.
                // poziom is compared with each, so only the matching level is set in the settings
                // below: when poziom equals value2, only PoziomCenyHurt is non-empty, and if
                // poziom matches none, all three stay empty.
                string value = uProdukty.SklepCenaDetal.Replace("{sklep-id}", string.Empty);
                string value2 = uProdukty.SklepCenaHurt.Replace("{sklep-id}", string.Empty);
                string value3 = uProdukty.SklepCenaPromo.Replace("{sklep-id}", string.Empty);
                using (iConnection iConnection = Fabryka.GetConn(IdProgramu))
                {
                    // The connection needs this input before Open; it carries the app config,
                    // setting id and API URL.
                    iConnection.Dane = new Wejcie
                    {
                        AppConfig = AppConfig,
                        DefaultConfig = AppConfig,
                        IdUstawienia = IdUstawienia,
                        UrlAPI = UrlAPI
                    };
                    if (iConnection.Open())
                    {
                        // The product handler reuses the opened connection's Conn, Trans and
                        // UrlAPI, so it is created only after Open succeeds and is used inside the
                        // using block, before the connection is disposed.
                        iProdukty produkt = Fabryka.GetProdukt(IdProgramu);
                        produkt.Conn = iConnection.Dane.Conn;
                        produkt.Trans = iConnection.Dane.Trans;
                        produkt.UrlAPI = iConnection.Dane.UrlAPI;
                        produkt.Konfiguracja = new lormeVan.Set.Produkty.Ustawienia
                        {
                            PoziomCenyDetal = ((poziom == value) ? poziom : string.Empty),
                            PoziomCenyHurt = ((poziom == value2) ? poziom : string.Empty),
                            PoziomCenyPromo = ((poziom == value3) ? poziom : string.Empty)
                        };
                        // Start and result are logged only when ErrorLogCmd is on; otherwise a
                        // failed ChangePrice leaves its reason only in produkt.ErrMsg.
                        if (uProdukty.ErrorLogCmd)
                        {
                            evLog.WriteEntry(string.Format("Rozpoczynam zmianę {0} przez API, dla pozycji {1} powiazanych z Subiektem.", nazwaPoziomu, lista.Count), EventType.Information);
                        }
                        bool zmieniono = produkt.ChangePrice(lista);
                        if (uProdukty.ErrorLogCmd)
                        {
                            evLog.WriteEntry(zmieniono ? ("Wykonałem zmianę " + nazwaPoziomu + " powiązaną z Subiektem.") : ("Podczas wykonywania zamiany " + nazwaPoziomu + " " + produkt.ErrMsg), zmieniono ? EventType.Information : EventType.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each warehouse, adds a copy of every product with StanShared above zero, then
        /// rebuilds lProdukty from the originals plus the copies, with update dates from the shop
        /// table. Example: 10 products, 4 of them shared, and 2 warehouses give 10 + 8 = 18 rows.
        /// </summary>
        public void EnableMultiWarehouse(List<magazyny_kolejnosc> warehouses)
        {
            List<ProductViewModel> list = new List<ProductViewModel>();
            // Originals are added first, so they stay ahead of all copies in the list.
            list.AddRange(lProdukty);
            foreach (magazyny_kolejnosc warehouse in warehouses)
            {
                // A copy's Symbol gets " - " plus the warehouse id, and its Nazwa gets " - " plus
                // the suffix. Symbol ABC in warehouse 3 gives "ABC - 3", and an empty or null
                // suffix leaves the name unchanged.
                string addSKU = $" - {warehouse.mag_MagazynId}";
                string addName = $" - {warehouse.mag_MultiWarehouseSuffix}";
                if (string.IsNullOrEmpty(warehouse.mag_MultiWarehouseSuffix))
                {
                    addName = string.Empty;
                }
                // The filter keeps only rows with StanShared above zero, so a copy is flagged for
                // stock and price updates exactly when its Stan is also above zero. Converters and
                // price level are cleared and the multiplier is set to 1.
                list.AddRange(from x in lProdukty.Where((ProductViewModel p) => p.StanShared > 0m)
                              select new ProductViewModel(x)
                              {
                                  // Copies keep the source Id; WarehouseId tells them apart and
                                  // ParentId keeps the link back to the source row.
                                  Id = x.Id,
                                  ParentId = x.Id,
                                  Symbol = $"{x.Symbol}{addSKU}",
                                  Nazwa = $"{x.Nazwa}{addName}",
                                  MultiWarehouse = true,
                                  WarehouseId = warehouse.mag_MagazynId,
                                  AktualizujStan = (x.StanShared > 0m && x.Stan > 0m),
                                  AktualizujCena = (x.StanShared > 0m && x.Stan > 0m),
                                  CenaPrzeliczniki = null,
                                  PriceLevel = null,
                                  Przelicznik = 1.0m,
                                  ProductUnitId = ((warehouse.mag_UnitOfMeasureId != null) ? warehouse.mag_UnitOfMeasureId : null),
                                  MultiWarehouseCapacityLeft = warehouse.mag_CapacityLeft
                              });
            }
            // Any failure here, the query included, is only logged, and lProdukty keeps its value
            // from before the call.
            try
            {
                using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
                {
                    using (new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted
                    }))
                    {
                    }
                    // Left join on product id with this shop's records. Each row takes the value
                    // and stock update dates of the first matching record, and both stay null when
                    // there is none. Copies share their source Id, so they get the same dates as
                    // their source row.
                    lProdukty = ((from x in list
                                  join ps in ralrotro.produkty_sklep.Where((produkty_sklep s) => s.psk_Sklep == IdUstawienia) on x.Id equals ps.psk_Produkt into grouping
                                  select new
                                  {
                                      Produkt = x,
                                      Sklep = grouping.FirstOrDefault()
                                  } into x
                                  select new ProductViewModel(x.Produkt)
                                  {
                                      AktualizacjaCeny = ((DateTime?)x.Sklep?.psk_DataAktWartosc),
                                      AktualizacjaIlosci = ((DateTime?)x.Sklep?.psk_DataAktStan)
                                  }).ToList());
                }
            }
            catch (Exception ex)
            {
                // When evLog is null, the error is not recorded anywhere.
                evLog?.WriteEntry("Wystapił nieznany problem podczas funkcji EnableMultiWarehouse. Wiadomość: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// For each new promotion entry, marks every product whose Symbol matches
        /// case-insensitively and derives its promotional gross and net prices from the feature
        /// text. The feature is split on ':'; only two or three parts set prices, with the second
        /// part as the discount and the optional third as a date.
        /// </summary>
        private void NowePromo()
        {
            using (List<NowaPromocja>.Enumerator enumerator = lNowePromo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    NowaPromocja dr = enumerator.Current;
                    foreach (ProductViewModel item in lProdukty.Where((ProductViewModel p) => string.Equals(p.Symbol, dr.Symbol, StringComparison.OrdinalIgnoreCase)))
                    {
                        try
                        {
                            // Promocja takes precedence: a feature containing both words sets only
                            // Promocja. The flags are set even when the text has no price part.
                            if (dr.Cecha.Contains("Promocja"))
                            {
                                item.Promocja = true;
                            }
                            else if (dr.Cecha.Contains("Wyprzedaż"))
                            {
                                item.Wyprzedaz = true;
                            }
                            string[] czesciCechy = dr.Cecha.ToString().Split(':');
                            if (czesciCechy.Length == 2 || czesciCechy.Length == 3)
                            {
                                // Dots and "zł" are stripped before parsing. A discount that fails
                                // to parse stays 0, which leaves the promotional price equal to
                                // the gross price.
                                decimal.TryParse(czesciCechy[1].Replace(".", string.Empty).Replace("zł", string.Empty)
                                    .Trim(), out var rabat);
                                decimal.TryParse(item.Brutto.ToString(), out var brutto);
                                decimal.TryParse(item.Brutto.ToString(), out brutto);
                                decimal.TryParse(item.StawkaVAT.ToString(), out var stawkaVat);
                                decimal cenaPromoBrutto;
                                // "zł" in the second part means a fixed amount off the gross
                                // price; otherwise the number is a percent. Example: gross 100
                                // with VAT 23 and "x:10zł" gives 90 gross and 90/1.23 = 73.1707
                                // net, while "x:15" gives 85 gross and 69.1057 net.
                                if (czesciCechy[1].Contains("zł"))
                                {
                                    cenaPromoBrutto = brutto - rabat;
                                    item.CenaPromoB = cenaPromoBrutto;
                                    item.CenaPromo = Math.Round(cenaPromoBrutto / (1m + stawkaVat / 100m), 4);
                                }
                                else
                                {
                                    cenaPromoBrutto = Math.Round(brutto - brutto * rabat / 100m, 2);
                                    item.CenaPromoB = cenaPromoBrutto;
                                    item.CenaPromo = Math.Round(cenaPromoBrutto / (1m + stawkaVat / 100m), 4);
                                }
                                // The promotion date defaults to four days from now. A third part
                                // that parses as a date replaces it, and an unparsable one keeps
                                // the default.
                                item.DataPromocji = DateTime.Now.AddDays(4.0);
                                if (czesciCechy.Length == 3)
                                {
                                    if (DateTime.TryParse(czesciCechy[2], out var result4))
                                    {
                                        item.DataPromocji = result4;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error on one product is logged, and the loop goes on with the
                            // next product.
                            if (evLog != null)
                            {
                                evLog.WriteEntry("Wystąpił błąd funkcji NowePromo Symbol: " + item.Symbol + " Wiadomość: " + ex.Message, EventLogEntryType.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the auto-filter delay on every column, and ignores a null grid or one without
        /// columns. It is called with 1000 ms when the grid is shown interactively.
        /// </summary>
        public static void TimeAutoFilterDelay(RadGridView grid, int delay)
        {
            if (grid != null && grid.Columns != null && grid.Columns.Count > 0)
            {
                foreach (GridViewDataColumn column in grid.Columns)
                {
                    column.AutoFilterDelay = delay;
                }
            }
        }

        /// <summary>
        /// Runs when the load worker ends. It titles the window, then either shows the data or
        /// reports why it cannot. In background mode (wTle), it logs instead of showing message
        /// boxes, then either closes the form or starts the export.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string opis = string.Empty;
            if (lProdukty != null)
            {
                // Values 1, 2 and 3 select the stock update, price update and auction suspension
                // descriptions; any other value leaves opis empty. A MarketPlaceId of 0 is
                // described as all items.
                switch (metodaAktualizacji)
                {
                    case 1:
                        opis = string.Format("{0}, {1} pozycji, dla {2}", "Aktualizacja stanów", lProdukty.Count(), (MarketPlaceId == 0) ? "wszystkich pozycji." : MarketPlaceName);
                        break;
                    case 2:
                        opis = string.Format("{0}, {1} pozycji, dla {2}", "Aktualizacja cen", lProdukty.Count(), (MarketPlaceId == 0) ? "wszystkich pozycji." : MarketPlaceName);
                        break;
                    case 3:
                        opis = string.Format("{0}, {1} pozycji, dla {2}", "Wstrzymywanie aukcji", lProdukty.Count(), (MarketPlaceId == 0) ? "wszystkich pozycji." : MarketPlaceName);
                        break;
                }
                int doZmianyStanu = 0;
                int doZmianyCen = 0;
                doZmianyStanu = lProdukty.Where((ProductViewModel p) => p.AktualizujStan).Count();
                doZmianyCen = lProdukty.Where((ProductViewModel p) => p.AktualizujCena).Count();
                // Example title: "Aktualizacja cen, 120 pozycji, dla wszystkich pozycji., 30 do
                // zmiany stanu, 45 do zmiany cen".
                Text = $"{opis}, {doZmianyStanu} do zmiany stanu, {doZmianyCen} do zmiany cen";
            }
            try
            {
                // An empty jakieMagazyny means no warehouse settings were found; a non-empty
                // errMsg means the product query failed.
                if (jakieMagazyny != string.Empty)
                {
                    if (errMsg == string.Empty)
                    {
                        dGProdukty.DataSource = lProdukty;
                        GridViewComboBoxColumn gridViewComboBoxColumn = dGProdukty.Columns["WyliczKompleta"] as GridViewComboBoxColumn;
                        gridViewComboBoxColumn.DataSource = sposobLiczeniaKompletow;
                        gridViewComboBoxColumn.DisplayMember = "Name";
                        gridViewComboBoxColumn.ValueMember = "Id";
                        // A stored "Bazowa" column order, when present and non-empty, is saved
                        // again as the "UserProdukty" order.
                        List<SortAndVisible> list = LoadTableOrder("Bazowa", dGProdukty.Columns);
                        if (list != null && list.Count > 0)
                        {
                            SaveTableOrder("UserProdukty", list, dGProdukty.Columns);
                        }
                        // In background mode the export starts right after binding, with the
                        // waiting bar on the panel; an empty list just closes the form.
                        if (wTle)
                        {
                            if (lProdukty.Count == 0)
                            {
                                Close();
                            }
                            else
                            {
                                butExport.Enabled = false;
                                butPrzerwij.Enabled = true;
                                radWaitingBar1.AssociatedControl = panel;
                                radWaitingBar1.StartWaiting();
                                bWexport.ReportProgress(1, "Aktualizuję...");
                                bWexport.RunWorkerAsync();
                            }
                        }
                        else
                        {
                            TimeAutoFilterDelay(dGProdukty, 1000);
                        }
                    }
                    else if (!wTle)
                    {
                        MessageBox.Show(this, "Wystąpił problem podczas zapytania o produkty do sprzedaży." + Environment.NewLine + errMsg, "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        butExport.Enabled = false;
                        Close();
                    }
                    else
                    {
                        new EventLog(ConnStrEmo)
                        {
                            Source = "Produkty"
                        }.WriteEntry("Wystąpił problem podczas zapytania o produkty do sprzedaży." + Environment.NewLine + errMsg, EventLogEntryType.Error);
                        Close();
                    }
                }
                else
                {
                    string text2 = "Brak ustawień dla magazynów w CDN lub Comarch ERP.";
                    if (wTle)
                    {
                        new EventLog(ConnStrEmo)
                        {
                            Source = "Produkty"
                        }.WriteEntry("Wiadomość: " + text2, EventLogEntryType.Error);
                        Close();
                    }
                    else
                    {
                        MessageBox.Show(this, text2, "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Close();
                    }
                }
                // Loading is cleared only on this path; the catch path closes the form without
                // clearing it.
                Loading = false;
            }
            catch (Exception ex)
            {
                string text3 = $"Wiadomość: {ex.Message}{Environment.NewLine}{GetError(ex)}{Environment.NewLine}";
                new EventLog(ConnStrEmo)
                {
                    Source = "Produkty"
                }.WriteEntry(text3, EventLogEntryType.Error);
                MessageBox.Show(this, "Wystąpił błąd reprezentacji danych.", "Błąd zapytania", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            // The waiting bar is stopped on both the normal and the error path.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Joins the messages of the exception and its inner exceptions, at most 50, one per line.
        /// Each line is prefixed with one more ". " than the line before, so an outer A with inner
        /// B gives "A", then ". B".
        /// </summary>
        private string GetError(Exception aException)
        {
            string text = "";
            ArrayList arrayList = new ArrayList();
            int num = 0;
            for (Exception ex = aException; ex != null; ex = ex.InnerException)
            {
                if (num >= 50)
                {
                    break;
                }
                arrayList.Add(ex.Message);
                num++;
            }
            string newLine = "";
            foreach (string item in arrayList)
            {
                text = text + newLine + item + Environment.NewLine;
                newLine += ". ";
            }
            return text;
        }

        /// <summary>
        /// Reads the number after the last ":line " in the stack trace. It returns 0 when there is
        /// no such marker or when the rest fails to parse as an int, for example when more text
        /// follows the number.
        /// </summary>
        public int GetLineNumber(Exception ex)
        {
            int num = 0;
            int num2 = ex.StackTrace.LastIndexOf(":line ");
            if (num2 != -1)
            {
                int.TryParse(ex.StackTrace.Substring(num2 + ":line ".Length), out num);
            }
            return num;
        }

        /// <summary>
        /// Clears przerwij, ties the waiting bar to the grid, disables the export button and
        /// enables butPrzerwij while bWexport runs.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            przerwij = false;
            radWaitingBar1.AssociatedControl = dGProdukty;
            radWaitingBar1.StartWaiting();
            butExport.Enabled = false;
            butPrzerwij.Enabled = true;
            bWexport.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, and its sender is the BackgroundWorker that Export reports
        /// through.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            Eksportuj(sender);
        }

        /// <summary>
        /// sender must be a BackgroundWorker; any other object makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public void Eksportuj(object sender)
        {
            Export((BackgroundWorker)sender);
        }
    }
}
