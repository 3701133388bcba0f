/*
 * Handles edits in the dGProdukty grid. For each change to an editable cell it finds the matching
 * entry in Auctions and recalculates listed quantity and shipping fields for the stock-related
 * columns. It then either writes the single changed field to allegro_produkty through a
 * short-lived AllegroContext, or, when chkAktualizujKolumne is checked, stores the column name in
 * columnChange and starts the bwChanges background worker under a waiting bar. Row identity and
 * the found record are kept in form-level fields (currentId, currentSubiekt, currentWirtualny,
 * CurrentRecord). Two menu handlers set TypeAction and start bwZaznacz, but only when that worker
 * is idle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Export;
using allegro_api.Models;
using allegro_api.Models.Helpers;
using bralaVik.Helpers;
using System.Data.Entity;
using allegro_api.Properties;
using System.Web;
using bralaVik.Rejestry;
using lormeVan.Get.Produkty;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        /// <summary>
        /// Runs after a grid cell value has changed. Stock columns are recomputed on CurrentRecord
        /// and in the grid cell. Persistence is immediate or deferred depending on
        /// chkAktualizujKolumne, and errors are only logged.
        /// </summary>
        private void dGProdukty_CellValueChanged(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // Fixed extra stock added by the two Wapro2sklep branches below, which set
            // StanWirtualny to it or add it to StanProgram.
            int virtualStockProgram = 10;

            // Negative indices mean a header or non-data cell, and read-only columns cannot be
            // user edits, so both are ignored. No database work happens for them.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dGProdukty.Columns[e.ColumnIndex].ReadOnly)
            {
                bool needUpdate = false;

                // A new context is opened for each edit and disposed when the block ends, so
                // nothing tracked here outlives the event.
                using (AllegroContext context = new AllegroContext(ConnStrEmo))
                {             
                    try
                    {                        
                        GridViewDataColumn column = dGProdukty.Columns[e.ColumnIndex];

                        // Read before any branch below rewrites the cell. For an ap_Ilosc edit it
                        // is the newly typed value; for other columns it is the quantity shown
                        // when the edit happened. It drives every quantity == 0 check below, and
                        // an empty cell makes the cast throw into the catch.
                        int quantity = (int)dGProdukty.Rows[e.RowIndex].Cells["ap_Ilosc"].Value;


                        currentId = (int)e.Row.Cells["ap_Id"].Value;
                        currentSubiekt = (int)e.Row.Cells["ap_Subiekt"].Value;
                        currentWirtualny = (int)e.Row.Cells["ap_Wirtualny"].Value;

                        // Looks up by ap_Id first. Rows without a usable id fall back to the
                        // ap_Subiekt and ap_Wirtualny pair. If neither matches, CurrentRecord
                        // stays null and the first member access on it throws into the catch.
                        CurrentRecord = Auctions.Where(a => a.ap_Id == currentId).FirstOrDefault();

                        if (CurrentRecord == null)
                        {
                            CurrentRecord = Auctions.Where(a => a.ap_Subiekt == currentSubiekt && a.ap_Wirtualny == currentWirtualny).FirstOrDefault();
                        }

                        // This compares the record's stored quantity with program stock. When the
                        // quantity exceeds stock, the cell and the record are capped at the
                        // stock, rounded down. Offers with virtual stock may list more than
                        // program stock and are not capped.
                        if (column.Name == "ap_Ilosc")
                        {
                            decimal stanProgramu = CurrentRecord.StanProgram ?? 0;

                            decimal qunatity = CurrentRecord.ap_Ilosc ?? 0;

                            if (qunatity > stanProgramu && CurrentRecord.ap_VirtualStock != true)
                            {
                                // The grid cell and the record are both set so the display and the
                                // in-memory list agree. For example, StanProgram 7.6 with a stored
                                // quantity of 9 gives 7.
                                dGProdukty.Rows[e.RowIndex].Cells["ap_Ilosc"].Value = (int)Math.Floor(stanProgramu);
                                CurrentRecord.ap_Ilosc = (int)Math.Floor(stanProgramu);
                            }
                            // A zero quantity at event time, on a record with no au_Aukcja, calls
                            // WznowAukcje. The same check closes every stock branch below.
                            if (quantity == 0)
                            {
                                if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                {
                                    WznowAukcje(CurrentRecord);
                                }
                            }
                        }
                        else if (column.Name == "ap_IloscProcent")
                        {
                            decimal stanProgramu = CurrentRecord.StanProgram ?? 0;
                            // The only-virtual flag is taken from the grid cell, not from
                            // CurrentRecord.
                            bool? onlyVirtualStock = (bool?)dGProdukty.Rows[e.RowIndex].Cells["ap_OnlyVirtualStock"].Value;

                            // Virtual stock replaces program stock as the base only when program
                            // stock is zero or only-virtual is ticked. The record must also have
                            // virtual stock enabled and StanWirtualny above zero.
                            if ((stanProgramu == 0 || (onlyVirtualStock.HasValue && onlyVirtualStock.Value)) && CurrentRecord.ap_VirtualStock == true && CurrentRecord.StanWirtualny > 0)
                            {
                                stanProgramu = CurrentRecord.StanWirtualny ?? 0;
                            }

                            // An empty percent cell counts as 0, which makes the computed quantity
                            // 0.
                            int procIlosc = ((int?)e.Row.Cells["ap_IloscProcent"].Value).GetValueOrDefault();                        
                            
                            if (stanProgramu > 0)
                            {
                                // Math.Round with no mode rounds halves to even. For example,
                                // stock 37 at 50% gives 18.5 and then 18, while stock 7 at 50%
                                // gives 3.5 and then 4.
                                stanProgramu = Math.Round(((stanProgramu * procIlosc) / 100), 0);
                            }
                            else
                            {
                                stanProgramu = 0;
                            }
                            // The computed quantity overwrites the ap_Ilosc cell. The percent
                            // itself is also saved on the record so both stay consistent.
                            dGProdukty.Rows[e.RowIndex].Cells["ap_Ilosc"].Value = (int)stanProgramu;
                            CurrentRecord.ap_Ilosc = (int)stanProgramu;
                            CurrentRecord.ap_IloscProcent = procIlosc;

                            if(quantity == 0)
                            {
                                if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                {
                                    WznowAukcje(CurrentRecord);
                                }
                            }
                        }
                        else if (column.Name == "ap_VirtualStock" || column.Name == "ap_OnlyVirtualStock")
                        {
                            // Assigned only in the first Wapro2sklep branch.
                            State wysylkaWCiagu;

                            // Chosen when the app is Wapro2sklep with uAllegro.TomiLokalizacja,
                            // virtual stock is on and CalvatoLokalizacja is set. Program stock
                            // must also be zero or only-virtual ticked. The listing is then a
                            // fixed quantity of 10 backed only by virtual stock.
                            if (AppName == "Wapro2sklep" && uAllegro.TomiLokalizacja && CurrentRecord.ap_VirtualStock == true && !string.IsNullOrEmpty(CurrentRecord.CalvatoLokalizacja) &&
                                (CurrentRecord.StanProgram == 0 || (CurrentRecord.ap_OnlyVirtualStock.HasValue && CurrentRecord.ap_OnlyVirtualStock.Value == true)))
                            {
                                CurrentRecord.ap_Ilosc = 10;
                                CurrentRecord.StanWirtualny = virtualStockProgram;

                                if(string.IsNullOrEmpty(CurrentRecord.CalvatoLokalizacja))
                                {
                                    CurrentRecord.CalvatoLokalizacja = ListaWysylkaWCiagu.OrderByDescending(a => a.Helper).FirstOrDefault().Helper.ToString();
                                }
                                int wysylka = 0;
                                // CalvatoLokalizacja is parsed as the Helper number of a
                                // ListaWysylkaWCiagu entry. Text that does not parse leaves 0.
                                int.TryParse(CurrentRecord.CalvatoLokalizacja, out wysylka);
                                // When no entry has that Helper, the entry with the highest Helper
                                // is used. If the list is empty, ap_WysylkaWCiagu keeps its old
                                // value.
                                wysylkaWCiagu = ListaWysylkaWCiagu.Where(a => a.Helper == wysylka).FirstOrDefault();
                                
                                if (wysylkaWCiagu == null)
                                {
                                    wysylkaWCiagu = ListaWysylkaWCiagu.OrderByDescending(a => a.Helper).FirstOrDefault();
                                }
                                if (wysylkaWCiagu != null)
                                {
                                    CurrentRecord.ap_WysylkaWCiagu = wysylkaWCiagu.Id;
                                }

                                if (quantity == 0)
                                {
                                    if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                    {
                                        WznowAukcje(CurrentRecord);
                                    }
                                }
                            }
                            else if (AppName == "Wapro2sklep" && uAllegro.TomiLokalizacja && CurrentRecord.ap_VirtualStock == true && !string.IsNullOrEmpty(CurrentRecord.CalvatoLokalizacja))
                            {
                                CurrentRecord.ap_Ilosc = CurrentRecord.ap_Ilosc + 10;
                                CurrentRecord.StanProgram = CurrentRecord.StanProgram + virtualStockProgram;

                                CurrentRecord.ap_WysylkaWCiagu = 1;

                                if (quantity == 0)
                                {
                                    if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                    {
                                        WznowAukcje(CurrentRecord);
                                    }
                                }
                            }
                            else if (IdProgramu == 2 || (IdProgramu == 7 && CurrentRecord.ap_VirtualStock == true && (CurrentRecord.StanProgram == 0 || (CurrentRecord.ap_OnlyVirtualStock.HasValue && CurrentRecord.ap_OnlyVirtualStock.Value == true))))
                            {
                                // Supplier names are matched after lower-casing and trimming both
                                // sides, and the first match wins.
                                var supplier = lSupplier.Where(a => a.sup_Name.ToLower().Trim() == CurrentRecord.Supplier.ToLower().Trim()).FirstOrDefault();
                                if (supplier != null)
                                {
                                    // Delivery time and both shipping-window values are copied
                                    // only when the supplier has a positive sup_ShippingWithin.
                                    // Otherwise the record keeps its own values.
                                    if (supplier.sup_ShippingWithin != null && supplier.sup_ShippingWithin > 0)
                                    {
                                        CurrentRecord.ap_Time = supplier.sup_Time;
                                        CurrentRecord.ap_WysylkaWCiagu = supplier.sup_ShippingWithin;
                                        CurrentRecord.ap_WysylkaWCiagu2 = supplier.sup_ShippingWithin2;
                                    }
                                }

                                // A positive percent makes the quantity a share of virtual stock.
                                // For example, StanWirtualny 25 at 40% gives 10. Without a
                                // percent, ap_Ilosc is left unchanged.
                                if (CurrentRecord.ap_IloscProcent != null && CurrentRecord.ap_IloscProcent > 0)
                                {
                                    decimal stanWirt = (decimal)(Math.Round(((decimal)CurrentRecord.StanWirtualny.Value * (decimal)CurrentRecord.ap_IloscProcent.Value) / 100, 0));
                                    CurrentRecord.ap_Ilosc = decimal.ToInt32(stanWirt);
                                }

                                if (quantity == 0)
                                {
                                    if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                    {
                                        WznowAukcje(CurrentRecord);
                                    }
                                }
                            }
                            else if ((IdProgramu == 1 || IdProgramu == 3) && CurrentRecord.ap_VirtualStock == true && (CurrentRecord.StanProgram == 0 || (CurrentRecord.ap_OnlyVirtualStock.HasValue && CurrentRecord.ap_OnlyVirtualStock.Value == true)))
                            {
                                if (CurrentRecord.ap_IloscProcent != null && CurrentRecord.ap_IloscProcent > 0 )
                                {
                                    decimal stanWirt = (decimal)(Math.Round(((decimal)CurrentRecord.StanWirtualny.Value * (decimal)CurrentRecord.ap_IloscProcent.Value) / 100, 0));
                                    CurrentRecord.ap_Ilosc = decimal.ToInt32(stanWirt);
                                }

                                if (quantity == 0)
                                {
                                    if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                    {
                                        WznowAukcje(CurrentRecord);
                                    }
                                }
                            }
                            else
                            {
                                // In every other case the quantity goes back to plain program
                                // stock. The (int) cast drops the fraction, so 7.9 becomes 7. The
                                // percent from the cell is stored but not applied.
                                decimal stanProgramu = CurrentRecord.StanProgram ?? 0;

                                int procIlosc = ((int?)e.Row.Cells["ap_IloscProcent"].Value).GetValueOrDefault();
                                dGProdukty.Rows[e.RowIndex].Cells["ap_Ilosc"].Value = (int)stanProgramu;
                                CurrentRecord.ap_Ilosc = (int)stanProgramu;
                                CurrentRecord.ap_IloscProcent = procIlosc;
                                

                                if (quantity == 0)
                                {
                                    if (CurrentRecord.au_Aukcja == null)         // Bez wystawiania aukcji
                                    {
                                        WznowAukcje(CurrentRecord);
                                    }
                                }
                            }
                        }

                        // Edits to the Aukcja and Nazwa columns are never persisted by this
                        // handler.
                        if(column.Name != "Aukcja" && column.Name != "Nazwa")
                        {
                            // When checked, nothing is written here. Listed columns only set
                            // needUpdate, and the work is left to bwChanges after the context is
                            // closed. columnChange is set for any column, even one not listed.
                            if (chkAktualizujKolumne.Checked)
                            {
                                columnChange = column.Name;
                                switch (column.Name)
                                {
                                    case "ap_Szablon":
                                    case "ap_CenaMin":
                                    case "ap_CenaMax":
                                    case "ap_Compare":
                                    case "ap_CzasTrwania":
                                    case "ap_WysylkaTime":
                                    case "ap_LvlKupTeraz":
                                    case "ap_Gwarancja":
                                    case "ap_MinMargin":
                                    case "ap_Cennik":
                                    case "ap_Wystaw":
                                    case "ap_Resume":
                                    case "ap_Ilosc":
                                    case "ap_IloscProcent":
                                    case "ap_SklepAllegro":
                                    case "ap_VirtualStock":
                                    case "ap_KupTeraz":
                                    case "ap_WarunkiReklamacji":
                                    case "ap_WarunkiZwrotow":
                                    case "ap_WystawKupTeraz":
                                    case "ap_WysylkaWCiagu2":
                                    case "ap_WysylkaWCiagu":
                                    case "ap_Time":
                                    case "ap_LvlPoziomCenowy":
                                    case "ap_CompareDelivery":
                                    case "ap_OnlyVirtualStock":
                                    case "ap_ComparedPromotedItems":
                                        needUpdate = true;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Loads the database row for the current IdUstawienia and this
                                // record's ap_Subiekt and ap_Wirtualny pair. If no row matches,
                                // the edit stays only in memory.
                                var currentAllegro = context.allegro_produkty.Where(
                                    a => a.ap_Sklep == IdUstawienia 
                                    && a.ap_Subiekt == CurrentRecord.ap_Subiekt 
                                    && a.ap_Wirtualny == CurrentRecord.ap_Wirtualny).FirstOrDefault();
                                if (currentAllegro != null)
                                {
                                    // Each case copies one field from CurrentRecord to the
                                    // database entity, so only the edited column is changed.
                                    switch (column.Name)
                                    {
                                        case "ap_MinMargin":
                                            // The double cast drops the fraction of the margin
                                            // before saving, so 12.7 is stored as 12.
                                            currentAllegro.ap_MinMargin = (decimal)(int)CurrentRecord.ap_MinMargin.Value;
                                            decimal clearPrice = 0;
                                            // Minimum price is purchase price grossed up so that
                                            // commission plus margin come off the top. For
                                            // example, 80 with commission 10 and margin 10 gives
                                            // 80 / 0.80 = 100.00. A sum of 100 makes the divisor
                                            // zero, and that throws into the catch.
                                            clearPrice = Math.Round(CurrentRecord.PurchasePrice / ((100 - (CurrentRecord.CommissionPercent + CurrentRecord.ap_MinMargin.Value)) / 100), 2);

                                            CurrentRecord.ap_CenaMin = clearPrice;
                                            currentAllegro.ap_CenaMin = clearPrice;
                                            // When a positive best offer is above the minimum
                                            // price, the price is set one hundredth below it. For
                                            // example, a best offer of 99.99 gives 99.98.
                                            // Otherwise the price equals the minimum. These prices
                                            // change only CurrentRecord; only ap_MinMargin and
                                            // ap_CenaMin go to the database.
                                            if(CurrentRecord.ap_BestOffer != null && CurrentRecord.ap_BestOffer > 0 && clearPrice < CurrentRecord.ap_BestOffer)
                                            {
                                                CurrentRecord.ap_CenaBrutto = CurrentRecord.ap_BestOffer.Value - 0.01m;
                                                CurrentRecord.ap_KupTeraz = CurrentRecord.ap_BestOffer.Value - 0.01m;
                                            }
                                            else
                                            {
                                                CurrentRecord.ap_CenaBrutto = CurrentRecord.ap_KupTeraz = clearPrice; 
                                            }
                                            break;
                                        case "ap_Szablon":
                                            currentAllegro.ap_Szablon = (int)CurrentRecord.ap_Szablon.Value;
                                            break;
                                        case "ap_CzasTrwania":
                                            currentAllegro.ap_CzasTrwania = CurrentRecord.ap_CzasTrwania;
                                            break;
                                        case "ap_Gwarancja":
                                            currentAllegro.ap_Gwarancja = CurrentRecord.ap_Gwarancja;
                                            break;
                                        case "ap_Cennik":
                                            currentAllegro.ap_Cennik = (int)CurrentRecord.ap_Cennik.Value;
                                            break;
                                        case "ap_Ilosc":
                                            currentAllegro.ap_Ilosc = CurrentRecord.ap_Ilosc;
                                            break;
                                        case "ap_IloscProcent":
                                            currentAllegro.ap_IloscProcent = CurrentRecord.ap_IloscProcent;
                                            break;
                                        case "ap_KupTeraz":
                                            currentAllegro.ap_KupTeraz = CurrentRecord.ap_KupTeraz;
                                            break;
                                        case "ap_WarunkiReklamacji":
                                            currentAllegro.ap_WarunkiReklamacji = CurrentRecord.ap_WarunkiReklamacji;
                                            break;
                                        case "ap_WarunkiZwrotow":
                                            currentAllegro.ap_WarunkiZwrotow = CurrentRecord.ap_WarunkiZwrotow;
                                            break;
                                        case "ap_Wystaw":
                                            currentAllegro.ap_Wystaw = CurrentRecord.ap_Wystaw;
                                            break;
                                        case "ap_WystawKupTeraz":
                                            currentAllegro.ap_WystawKupTeraz = CurrentRecord.ap_WystawKupTeraz;
                                            break;
                                        case "ap_WysylkaWCiagu":
                                            currentAllegro.ap_WysylkaWCiagu = CurrentRecord.ap_WysylkaWCiagu;
                                            break;
                                        case "ap_WysylkaWCiagu2":
                                            currentAllegro.ap_WysylkaWCiagu2 = CurrentRecord.ap_WysylkaWCiagu2;
                                            break;
                                        case "ap_Time":
                                            currentAllegro.ap_Time = CurrentRecord.ap_Time;
                                            break;
                                        case "ap_SklepAllegro":
                                            currentAllegro.ap_SklepAllegro = CurrentRecord.ap_SklepAllegro;
                                            break;
                                        case "ap_Resume":
                                            currentAllegro.ap_Resume = CurrentRecord.ap_Resume;
                                            break;
                                        case "ap_VirtualStock":
                                            currentAllegro.ap_VirtualStock = CurrentRecord.ap_VirtualStock;
                                            break;
                                        case "ap_LvlKupTeraz":
                                            currentAllegro.ap_LvlKupTeraz = CurrentRecord.ap_LvlKupTeraz;
                                            break;
                                        case "ap_LvlPoziomCenowy":
                                            currentAllegro.ap_LvlPoziomCenowy = CurrentRecord.ap_LvlPoziomCenowy;
                                            break;
                                        case "ap_CenaMin":
                                            currentAllegro.ap_CenaMin = CurrentRecord.ap_CenaMin;
                                            break;
                                        case "ap_CenaMax":
                                            currentAllegro.ap_CenaMax = CurrentRecord.ap_CenaMax;
                                            break;
                                        case "ap_Compare":
                                            currentAllegro.ap_Compare = CurrentRecord.ap_Compare;
                                            break;
                                        case "ap_OnlyVirtualStock":
                                            currentAllegro.ap_OnlyVirtualStock = CurrentRecord.ap_OnlyVirtualStock;
                                            break;
                                        case "ap_CompareDelivery":
                                            currentAllegro.ap_CompareDelivery = CurrentRecord.ap_CompareDelivery;
                                            break;
                                        case "ap_ComparedPromotedItems":
                                            currentAllegro.ap_ComparedPromotedItems = CurrentRecord.ap_ComparedPromotedItems;
                                            break;
                                        default:
                                            break;
                                    }
                                    // Runs once after the switch, including for columns that fall
                                    // to the default case and copy nothing.
                                    context.SingleUpdate(currentAllegro);
                                }
                            }                      
                        }                                              
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged only when evLog exists and are otherwise ignored.
                        // The edit stays in the grid and in CurrentRecord even if saving failed.
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Aktualizacja aukcji. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);             
                        }
                    }
                }

                // needUpdate may have been set before an exception, in which case the background
                // run still starts.
                if (needUpdate)
                {
                    // If bwChanges is already running, this edit starts no new run.
                    if (!bwChanges.IsBusy)
                    {
                        // The filtered view is captured only when the grid has filter descriptors.
                        // Otherwise the shared dataView field is cleared to null.
                        if (dGProdukty.FilterDescriptors.Count > 0)
                        {
                            dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
                        }
                        else
                        {
                            dataView = null;
                        }
                        // The waiting bar is attached to panel and started before the worker. This
                        // shows the wait while the background change runs.
                        radWaitingBar1.Text = "Trwa zmiana danych. Proszę czekać ...";
                        radWaitingBar1.AssociatedControl = panel;
                        radWaitingBar1.StartWaiting();
                        bwChanges.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// TypeAction is shared with the worker, so it is set before RunWorkerAsync. When the
        /// worker is busy, nothing changes and the user sees a message.
        /// </summary>
        private void odznaczDoEkspotruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bwZaznacz.IsBusy)
            {
                TypeAction = Action.Odznacz;
                bwZaznacz.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Mirrors the handler above with Action.Zaznacz. The busy check prevents RunWorkerAsync
        /// from being called on a running worker.
        /// </summary>
        private void zaznaczDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bwZaznacz.IsBusy)
            {
                TypeAction = Action.Zaznacz;
                bwZaznacz.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
       
}
