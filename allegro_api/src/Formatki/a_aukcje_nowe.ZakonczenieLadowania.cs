/*
 * Finishes the loading stage of the a_aukcje_nowe form. LoadAllegroLists fetches warranty,
 * implied-warranty and return-policy lists plus shipping rates from the Allegro REST client. It
 * copies the shipping rates into the shop's allegro_cenniki rows and caches categories, templates
 * and price lists on the form. bWload_RunWorkerCompleted then sets the window title for the
 * current TrybPracy, binds those cached lists as choices in the dGProdukty combo columns, groups
 * and fills the grid, and either starts the background export or sets up columns for interactive
 * use. The after-sales and price-list columns only get choices if LoadAllegroLists has filled
 * those lists first.
 */
using allegro_api.Models;
using bralaVik.Helpers;
using emoToolKit.Eksport.Shops;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.IdNameScheme;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Warranties;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ImpliedWarranties;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ReturnPolicies;

namespace allegro_api.Formatki
{
    /// <summary>
    /// Okno do aktualizacji / wystawiania aukcji wg wskazanego trybu pracy
    /// </summary>
    public partial class a_aukcje_nowe : RadForm
    {
        #region Metody

        /// <summary>
        /// The whole body runs in one try block. Any exception is logged and ends the method at
        /// that point, so lists fetched before the failure keep their values and later steps,
        /// including the placeholder inserts at the end, do not run.
        /// </summary>
        private void LoadAllegroLists()
        {
            try
            {
                // The Sandbox flag is cleared before the client is constructed from the shared
                // RESTApi settings.
                obiekty.Allegro.RESTApi.Sandbox = false;

                var s = new AllegroREST(this.ConnStrEmo, this.uAllegro, IdUstawienia, obiekty.Allegro.RESTApi.ApiKey, obiekty.Allegro.RESTApi.ClientID, obiekty.Allegro.RESTApi.ClientSecret, obiekty.Allegro.RESTApi.RedirectUri);

                // Each list call passes a wrapper type, an item type, the resource path and a list
                // name matching that endpoint, all under the same shop IdUstawienia.
                ListaGwarancji = s.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Warranties.Warranties, Warranty>(IdUstawienia, "after-sales-service-conditions/warranties", "warranties");

                ListaWarunkowReklamacji = s.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ImpliedWarranties.ImpliedWarranties, ImpliedWarranty>(IdUstawienia, "after-sales-service-conditions/implied-warranties", "impliedWarranties");

                ListaWarunkowZwrotow = s.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ReturnPolicies.ReturnPolicies, ReturnPolicy>(IdUstawienia, "after-sales-service-conditions/return-policies", "returnPolicies");

                // If the shipping-rate request returns null, the whole database block is skipped,
                // so xKategorie, ListaSzablony and ListaCenniki keep whatever values they had
                // before.
                ShippingRates shipPriceAll = s.DoRequest<ShippingRates>(IdUstawienia, "sale/shipping-rates", emoToolKit.Eksport.SendHelperREST.TypeREST.GET, null);
                if (shipPriceAll != null)
                {
                    // The context is disposed at the end of this block, so every query that feeds
                    // the form's lists has to finish with ToList inside it.
                    using (AllegroContext a = new AllegroContext(this.ConnStrEmo))
                    {
                        this.SprawdzaniePrzedLadowanie(a);
                        this.PoprawkaNulleWirtualne(a);

                        this.xKategorie = a.allegro_categories.ToList();

                        this.ListaSzablony = a.allegro_szablony.ToList();

                        // This loop upserts each shipping rate by shop and GUID. A stored row with
                        // the same GUID is renamed to the API name, and a new row is inserted
                        // otherwise. Rates that no longer come from the API are not removed. An id
                        // that is not a valid GUID makes new Guid throw, which ends the method in
                        // the catch below.
                        foreach (IdNameScheme shipPrice in shipPriceAll.shippingRates)
                        {
                            var cennik = a.allegro_cenniki.Where(c => c.cen_Sklep == this.IdUstawienia && c.cen_GUID == new Guid(shipPrice.id)).FirstOrDefault();

                            if (cennik == null)
                            {
                                a.SingleInsert(new allegro_cenniki()
                                {
                                    cen_GUID = new Guid(shipPrice.id),
                                    cen_Nazwa = shipPrice.name,
                                    cen_Sklep = IdUstawienia
                                });
                            }
                            else
                            {
                                cennik.cen_Nazwa = shipPrice.name;
                                a.SingleUpdate(cennik);
                            }
                        }

                        // The price lists are re-read after the upserts so the ap_Cennik column,
                        // which is bound by cen_Id, also lists the rows inserted just above.
                        this.ListaCenniki = a.allegro_cenniki.Where(c => c.cen_Sklep == this.IdUstawienia).ToList();
                    }
                }

                // Errors collected by the client in ErrMsg do not stop the method. They are only
                // written to the event log, and only when evLog is set.
                if (!string.IsNullOrWhiteSpace(s.ErrMsg))
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("Błąd podczas pobieraia informacji dodatkowych w Rest API Allegro. Opis: " + s.ErrMsg, EventLogEntryType.Error);
                    }
                }

                // A "Wybierz" entry with id "0" is put at index 0 of each after-sales list, after
                // the API data, so the grid combos always offer an empty choice first. Cells whose
                // value is "0" show that entry.
                ListaGwarancji.Insert(0, new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Warranties.Warranty() { name = "Wybierz", id = "0" });
                ListaWarunkowReklamacji.Insert(0, new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ImpliedWarranties.ImpliedWarranty() { name = "Wybierz", id = "0" });
                ListaWarunkowZwrotow.Insert(0, new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ReturnPolicies.ReturnPolicy() { name = "Wybierz", id = "0" });
            }
            catch (Exception ex)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry("Błąd przy połączeniu z nowym API. Opis: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Stores the earliest end date among this shop's auctions that are not marked finished,
        /// where au_Zakonczona is false or null, as the next auction download time. For example,
        /// with open auctions ending in two days and in five days, the two-day date is chosen. With
        /// no open auctions, the time is now plus one day. The value is saved as short date, a
        /// space and short time, so its format follows the current culture.
        /// </summary>
        private void SetCzasPobieraniaAukcji(AllegroContext dc)
        {
            DateTime czasPobrania = DateTime.Now.AddDays(1);

            try
            {
                DateTime? minDataKoniecAukcji = (from a in dc.allegro_aukcje
                                                 where a.au_Sklep == this.IdUstawienia &&
                                                 (a.au_Zakonczona == false || a.au_Zakonczona == null)
                                                 select a.au_DataKoniec).Min();

                if (minDataKoniecAukcji.HasValue)
                {
                    czasPobrania = minDataKoniecAukcji.Value;
                }

                this.uAllegro.CzasPobieraniaAukcji = czasPobrania.ToShortDateString() + " " + czasPobrania.ToShortTimeString();
            }
            catch (Exception ex)
            {
                if (this.evLog != null)
                {
                    evLog.WriteEntry(string.Format("Błąd podczas dodawania czasu ostatniej aukcji: {0}", ex.Message), bralaVik.Helpers.New.EventType.ERROR);
                }
            }
        }

        /// <summary>
        /// po zakończeniu operacji ładowania danych - akcja
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once the loading worker finishes. It reads Auctions and the
            // lists prepared during loading.
            evLog.WriteEntry("Completed", bralaVik.Helpers.New.EventType.INFO);
            

            // ileProduktow counts every loaded row and ileZaznaczonych counts only rows with
            // ap_Wystaw set to true. For example, 120 rows with 15 ticked give " [Aukcje do
            // aktualizacji: 120] [Ilość zaznaczonych rekordów: 15]" appended to the title.
            ileProduktow = Auctions.Count;

            int ileZaznaczonych = 0;
            string nota = string.Empty;

            ileZaznaczonych = Auctions.Where(a => a.ap_Wystaw == true).Count();

            
            nota = string.Format(" [Aukcje do aktualizacji: {0}] [Ilość zaznaczonych rekordów: {1}]", ileProduktow, ileZaznaczonych);

            // Picks the base window title from the work mode. Any mode not listed falls to the
            // default, the exact-update title.
            switch (TrybPracy)
            {
                case (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaCen:
                    this.Text = "Wystaw aukcje - [Aktualizacja cen]";
                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaPrzyrostowa:
                    this.Text = "Wystaw aukcje - [Aktualizacja przyrostowa]";
                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaStanow:
                    this.Text = "Wystaw aukcje - [Aktualizacja ilości]";
                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.SprawdzAukcje:
                    this.Text = "Sprawdzanie aukcji";

                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.Wznawianie:
                    this.Text = "Wznawianie aukcji";

                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.Porownywanie:
                    this.Text = "Porównywanie aukcji";
                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.Produktyzacja:
                    this.Text = "Produktyzacja";
                    break;
                case (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaPrzyrostowaBatch:
                    // WithoutPrice is checked before WithoutQty, so when both flags are set the
                    // quantity-only title is shown.
                    if (WithoutPrice)
                    {
                        this.Text = "Wystaw aukcje - [Ilość przedmiotów (NewFast batch)]";
                    }
                    else if (WithoutQty)
                    {
                        this.Text = "Wystaw aukcje - [Ceny (NewFast batch)]";
                    }
                    else
                    {
                        this.Text = "Wystaw aukcje - [Cena + ilość (NewFast batch)]";
                    }
                    break;
                default:
                    this.Text = "Wystaw aukcje - [Aktualizacja dokładna]";
                    break;
            }

            this.Text += nota;

            // These columns are only made visible for the listed IdProgramu values. They are not
            // hidden again for other values.
            if (IdProgramu == 2 || IdProgramu == 7)
            {
                dGProdukty.Columns["Supplier"].IsVisible = true;
            }
            if (IdProgramu == 4)
            {
                dGProdukty.Columns["KategoriaA2CSciezka"].IsVisible = true;
            }            

            // DisplayMember and ValueMember must match the property names of the list items. The
            // after-sales lists use lowercase name and id, while the shipping-time lists further
            // down use Name and Id. Cell values are compared with the string id, including the "0"
            // placeholder.
            GridViewComboBoxColumn comboBoxColumn2 =
                (this.dGProdukty.Columns["ap_Gwarancja"] as GridViewComboBoxColumn);
            comboBoxColumn2.DataSource = ListaGwarancji;
            comboBoxColumn2.DisplayMember = "name";
            comboBoxColumn2.ValueMember = "id";


            GridViewComboBoxColumn comboBoxColumn3 =
                (this.dGProdukty.Columns["ap_WarunkiZwrotow"] as GridViewComboBoxColumn);
            comboBoxColumn3.DataSource = ListaWarunkowZwrotow;
            comboBoxColumn3.DisplayMember = "name";
            comboBoxColumn3.ValueMember = "id";

            GridViewComboBoxColumn comboBoxColumn4 =
                (this.dGProdukty.Columns["ap_WarunkiReklamacji"] as GridViewComboBoxColumn);
            comboBoxColumn4.DataSource = ListaWarunkowReklamacji;
            comboBoxColumn4.DisplayMember = "name";
            comboBoxColumn4.ValueMember = "id";


            GridViewComboBoxColumn comboBoxColumn20 =
                (this.dGProdukty.Columns["ap_WysylkaWCiagu"] as GridViewComboBoxColumn);
            // The same ListaWysylkaWCiagu instance serves as the source for all three
            // shipping-time columns.
            comboBoxColumn20.DataSource = ListaWysylkaWCiagu;
            comboBoxColumn20.DisplayMember = "Name";
            comboBoxColumn20.ValueMember = "Id";

            GridViewComboBoxColumn comboBoxColumn21 =
               (this.dGProdukty.Columns["ap_WysylkaWCiagu2"] as GridViewComboBoxColumn);
            comboBoxColumn21.DataSource = ListaWysylkaWCiagu;
            comboBoxColumn21.DisplayMember = "Name";
            comboBoxColumn21.ValueMember = "Id";

            GridViewComboBoxColumn comboBoxColumn22 =
               (this.dGProdukty.Columns["au_WysylkaWCiagu"] as GridViewComboBoxColumn);
            comboBoxColumn22.DataSource = ListaWysylkaWCiagu;
            comboBoxColumn22.DisplayMember = "Name";
            comboBoxColumn22.ValueMember = "Id";


            GridViewComboBoxColumn comboBoxColumn9 = 
                (this.dGProdukty.Columns["ap_Cennik"] as GridViewComboBoxColumn);
            comboBoxColumn9.DataSource = ListaCenniki;
            comboBoxColumn9.DisplayMember = "cen_Nazwa";
            comboBoxColumn9.ValueMember = "cen_Id";
                      
            GridViewComboBoxColumn comboBoxColumn11 =
                (this.dGProdukty.Columns["ap_Szablon"] as GridViewComboBoxColumn);
            comboBoxColumn11.DataSource = ListaSzablony;
            comboBoxColumn11.DisplayMember = "sz_Nazwa";
            comboBoxColumn11.ValueMember = "sz_Id";

            GridViewComboBoxColumn comboBoxColumn12 =
                (this.dGProdukty.Columns["ap_CzasTrwania"] as GridViewComboBoxColumn);
            // Duration cells hold the SKU of the chosen Durations item, not its name.
            comboBoxColumn12.DataSource = Durations;
            comboBoxColumn12.DisplayMember = "Name";
            comboBoxColumn12.ValueMember = "SKU";

            GridViewComboBoxColumn comboBoxColumn13 =
                (this.dGProdukty.Columns["ap_LvlKupTeraz"] as GridViewComboBoxColumn);
            // ap_LvlKupTeraz takes its choices from lPriceTier, while ap_LvlPoziomCenowy just
            // below uses lPriceTierNow. Both store the item's wartosc.
            comboBoxColumn13.DataSource = this.lPriceTier;
            comboBoxColumn13.DisplayMember = "nazwa";
            comboBoxColumn13.ValueMember = "wartosc";


            GridViewComboBoxColumn comboBoxColumn14 =
                (this.dGProdukty.Columns["ap_LvlPoziomCenowy"] as GridViewComboBoxColumn);
            comboBoxColumn14.DataSource = this.lPriceTierNow;
            comboBoxColumn14.DisplayMember = "nazwa";
            comboBoxColumn14.ValueMember = "wartosc";

            // This column is a checkbox, and it is configured only if the cast succeeds.
            // ThreeState with bool? lets a null value show as an undetermined state instead of
            // unchecked.
            GridViewCheckBoxColumn comboBoxColumn15 =
                this.dGProdukty.Columns["ap_ComparedPromotedItems"] as GridViewCheckBoxColumn;
            if (comboBoxColumn15 != null)
            {
                comboBoxColumn15.ThreeState = true;
                comboBoxColumn15.DataType = typeof(bool?);
            }

            
            // Existing groups are cleared first so running this handler again does not stack a
            // second category grouping. The group is defined before DataSource is assigned, so
            // rows arrive already grouped by category path.
            this.dGProdukty.GroupDescriptors.Clear();
            GroupDescriptor group1 = new GroupDescriptor();
            group1.GroupNames.Add("KategoriaAllegroSciezka", ListSortDirection.Ascending);
            this.dGProdukty.GroupDescriptors.Add(group1);

            this.dGProdukty.DataSource = Auctions;
            this.dGProdukty.BestFitColumns();

            dGProdukty.MasterTemplate.AutoExpandGroups = true;

            // Restores the previously current row only when the saved index is above zero and
            // still within the new row count. Index 0 is left to the grid's default.
            if (currentRowIndex > 0)
            {
                if (dGProdukty.Rows.Count > currentRowIndex)
                    dGProdukty.CurrentRow = dGProdukty.Rows[currentRowIndex];
            }

            // In background mode, export starts right away on bWexport. The waiting bar and
            // buttons are not touched in that branch.
            if (this.wTle)
            {
                this.bWexport.RunWorkerAsync();
            }
            else
            {
                // In compare mode, every column's visibility is set here. ChangePriceWithERP shows
                // the ERP price-level columns and hides the comparison detail columns, and the
                // setting off does the reverse. ap_MinMargin stays visible either way and is only
                // relabelled when the setting is on. The listed core columns are always shown, and
                // any other column is hidden.
                if (this.TrybPracy == (int)obiekty.Allegro.szablon.TrybPracy.Porownywanie)//porównywanie ceny
                {
                    foreach (GridViewDataColumn item in this.dGProdukty.Columns)
                    {
                        switch (item.Name)
                        {
                            case "ap_LvlKupTeraz":
                                if (this.uAllegro.ChangePriceWithERP)
                                {
                                    item.IsVisible = true;
                                }
                                else
                                {
                                    item.IsVisible = false;
                                }
                                break;
                            case "ap_MyPriceisBest":
                                if (this.uAllegro.ChangePriceWithERP)
                                {
                                    item.IsVisible = true;
                                }
                                else
                                {
                                    item.IsVisible = false;
                                }
                                break;
                            case "ap_MinMargin":
                                if (this.uAllegro.ChangePriceWithERP)
                                {
                                    item.HeaderText = "Wyliczona marża";
                                    item.IsVisible = true;
                                }
                                else
                                {
                                    item.IsVisible = true;
                                }
                                break;
                            case "CalculatePrice":
                            case "ap_CommissionFee":
                            case "CommissionPercent":
                            case "ap_CompareDelivery":
                            case "ap_LvlPoziomCenowy":
                            case "ap_ComparedPromotedItems":
                            case "ap_BestOfferDelivery":
                            case "ap_CenaMin":
                            case "ap_CenaMax":
                                if (this.uAllegro.ChangePriceWithERP)
                                {
                                    item.IsVisible = false;
                                }
                                else
                                {
                                    item.IsVisible = true;
                                }
                                break;
                            case "ap_BestOfferID":
                            case "ap_Wirtualny":
                            case "ap_BestOffer":
                            case "ap_IsAllegroPrices":
                            case "ap_Subiekt":
                            case "ap_Compare":
                            case "ap_Id":
                            case "Nazwa":
                            case "ap_Brutto":
                            case "au_Aukcja":
                            case "ap_Wystaw":
                            case "EAN":
                            case "Symbol":
                            case "ap_KupTeraz":
                            case "ap_MaxOffer":
                            case "PurchasePrice":
                                item.IsVisible = true;
                                break;
                            default:
                                item.IsVisible = false;
                                break;
                        }
                    }
                }

                // The waiting bar is stopped and the buttons are enabled only in the interactive
                // branch, after column visibility is settled.
                this.radWaitingBar1.StopWaiting();
                this.butExport.Enabled = true;
                this.butPrzerwij.Enabled = true;
            }
            // This closing log entry is written in both branches, including when the export has
            // just been started.
            this.evLog.WriteEntry("Koniec ładowanie danych allegro", bralaVik.Helpers.New.EventType.INFO);
        }

        /// <summary>
        /// Maps a Polish duration label to its CzasTrwaniaAukcji constant. "do wyczerpania" maps to
        /// dni_99. Any unrecognised label, including null or empty, falls back to the seven-day
        /// constant.
        /// </summary>
        private string GetCzasTrwania(string _nazwa)
        {
            string retValue = string.Empty;

            switch (_nazwa)
            {
                case "3 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_3;
                    break;
                case "5 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_5;
                    break;
                case "7 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_7;
                    break;
                case "10 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_10;
                    break;
                case "14 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_14;
                    break;
                case "20 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_20;
                    break;
                case "30 dni":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_30;
                    break;
                case "do wyczerpania":
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_99;
                    break;
                default:
                    retValue = obiekty.Allegro.szablon.CzasTrwaniaAukcji.dni_7;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Returns the sz_Wartosc text of the template whose sz_Id matches id. It returns an empty
        /// string when no row matches, or when the query throws, in which case the error is logged
        /// if evLog is given.
        /// </summary>
        private static string ZaladujSzablon(long? id, AllegroContext dc, EventLogHelper evLog)
        {
            string retValue = string.Empty;

            try
            {
                allegro_szablony szablon = dc.allegro_szablony.Where(a => a.sz_Id == id).FirstOrDefault();
                if (szablon != null)
                {
                    retValue = szablon.sz_Wartosc;
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas ładowania szablonu. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.ERROR);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Strips the document wrapper from an HTML description so only the body content remains:
        /// the DOCTYPE, the HTML, HEAD, META and BODY tags, and every CR and LF. Matching is
        /// case-sensitive, so only the uppercase tag forms are removed. For example,
        /// "&lt;HTML&gt;&lt;BODY&gt;&lt;p&gt;x&lt;/p&gt;\r\n&lt;/BODY&gt;&lt;/HTML&gt;" becomes
        /// "&lt;p&gt;x&lt;/p&gt;". If Regex.Replace throws, for instance on null input, the input
        /// is returned unchanged.
        /// </summary>
        private static string opis_html(string _opis)
        {
            string opis2 = string.Empty;

            string pattern = "(<!DOCTYPE([^>]+)\">)|(<HTML>)|(<HEAD>)|(<META([^>]+)>)|(</HEAD>)|(<BODY>)|(</BODY>)|(</HTML>)|(\r)|(\n)";

            try
            {
                opis2 = System.Text.RegularExpressions.Regex.Replace(_opis, pattern, "");
            }
            catch
            {
                opis2 = _opis;
            }

            return opis2;
        }
        #endregion

        #region Background worker

        /// <summary>
        /// Public entry point that passes the worker on to Export.
        /// </summary>
        public void Wyeksportuj(BackgroundWorker sender)
        {
            this.Export(sender);
        }

        /// <summary>
        /// Runs on a worker thread started by bWexport.RunWorkerAsync. The sender is cast to
        /// BackgroundWorker so Export gets the worker itself.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Wyeksportuj(sender as BackgroundWorker);
        }

      

        #endregion
    }
}
