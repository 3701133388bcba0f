/*
 * Transfers the settings form into the uProdukty settings object, one property at a time, in a
 * single straight sequence inside one try block. Check boxes and radios become bools or small mode
 * codes, and numeric boxes are cast to int. Text boxes are copied as text, with a few trimmed or
 * blanked. Combo selections become strings, parsed ints or directly cast ints, with fallbacks such
 * as an empty string, 0, -1 or 1 when nothing is selected. The int settings parsed from combos
 * mostly share the scratch variable number, which is reset before each parse, while status lists
 * and the request rate come from the ZaznaczoneStatusy, WybranyStatus and
 * MaxRequestsPerMinuteZKontrolki helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Microsoft.Win32.TaskScheduler;
using static Telerik.WinControls.UI.RadDesktopAlert;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Security;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Copies every option on the settings form into the shared subiekt2sklep.uProdukty
        /// configuration. Assignments run top to bottom with no rollback, so an exception part way
        /// through leaves the earlier fields already overwritten and the later ones still holding
        /// their old values. The error is then shown in a message box and the method returns
        /// normally, which means a caller cannot tell a partial save from a full one.
        /// </summary>
        private void Zapisz()
        {
            // Three kinds of line inside this block can throw. The decimal-to-int casts throw
            // OverflowException for a value outside the int range, the direct (int) casts of
            // SelectedValue throw when the value is not an int, and the helper calls pass on
            // whatever they throw.
            try
            {
                // Update mode codes: 2 for the quick radio, 1 for the thorough one, 3 for the
                // incremental one. If none of the three is checked, Aktualizacja is not touched
                // and keeps its previous value, unlike WyborZnacznika below, which falls back to
                // 0.
                if (rBszybka.Checked == true)
                    uProdukty.Aktualizacja = 2;
                else if (rBdokladna.Checked == true)
                    uProdukty.Aktualizacja = 1;
                else if (rBprzyrost.Checked == true)
                    uProdukty.Aktualizacja = 3;

                #region WybierakPole
                // Flag choice: 1 for the mobile-sale radio, 2 for the auction radio, and 0 for any
                // other state, including no radio checked at all.
                if (rbPozycjaDoSprzedazyMobilnej.Checked == true)
                    uProdukty.WyborZnacznika = 1;
                else if (rbPozycjaDoSprzedazyAukcji.Checked == true)
                    uProdukty.WyborZnacznika = 2;
                else
                    uProdukty.WyborZnacznika = 0;
                #endregion WybierakPole

                // The unit and time settings that follow are read whether or not this box is
                // checked, so they are saved, and keep their values, even while the difference
                // option is off.
                uProdukty.ProduktyRoznicaAktualizacji = this.chkProduktRoznica.Checked;
                // The unit is stored as the combo's visible Text rather than its SelectedValue, so
                // it holds whatever the user sees or typed.
                uProdukty.ProduktyRoznicaJednostka = this.cbRoznicaJednostka.Text;
                // NumericUpDown values are decimal, and the int cast drops any fractional part.
                // The control's own Minimum and Maximum are the only range limits applied to these
                // numeric settings.
                uProdukty.ProduktyRoznicaCzas = (int)this.nUDroznica.Value;

                // A value above int.MaxValue or below int.MinValue makes this explicit
                // decimal-to-int conversion throw OverflowException. For example, 30 stores 30,
                // while 2.9 stores 2 because the fraction is cut toward zero.
                uProdukty.ZamowieniaZPrzed = (int)this.nUpDoZamowieniaZPrzed.Value;

                // This is read exactly like ZamowieniaZPrzed, from its own numeric box, so the two
                // day counts are independent and either one may be larger.
                uProdukty.InvoicesFromBefore = (int)this.nUpDInvoicesFromBefore.Value;

                // This is the last numeric value saved before the two combo casts below. If either
                // of those casts throws, this line has already taken effect and the lines after
                // them have not.
                uProdukty.InvoiceDownload = (int)this.nUpDoInvoiceDownload.Value;
                // The direct (int) cast needs the combo's SelectedValue to be a boxed int. A value
                // bound as a string or long throws InvalidCastException here, and the catch below
                // then aborts every assignment that comes after this line. A null selection is
                // stored as 0.
                uProdukty.RodzajFakturyKsef = this.cbKSEF.SelectedValue == null ? 0 : (int)this.cbKSEF.SelectedValue;
                // Same boxed-int requirement as the line above, with 0 used when nothing is
                // selected.
                uProdukty.RodzajZamowieniaKsef = cbKSEFOrder.SelectedValue == null ? 0 : (int)cbKSEFOrder.SelectedValue;
                // ReceiptDownload and TimeReceipt sit after the two combo casts rather than with
                // the other numeric boxes, so an InvalidCastException from either combo leaves
                // both of them unsaved.
                uProdukty.ReceiptDownload = (int)this.nUpDoReceiptDownload.Value;
                uProdukty.TimeReceipt = (int)this.nUpDTimeReceipt.Value;
                // A run of plain check-box copies starts here. Each is a bool with no conversion,
                // so the order of these lines only matters for which values were written before a
                // later failure.
                uProdukty.UkryjProdukty = this.chkUkryjProdukty.Checked;
                uProdukty.TylkoZaktualizowane = this.chkTylkoZaktualizowane.Checked;
                uProdukty.StanyProdukty = this.chkSendStany.Checked;

                #region PolePaczki
                // Parcel field mapping for orders. An empty string means no field is chosen, so a
                // null selection can be told apart only as an empty value.
                uProdukty.PolePaczki = this.cbPackageNumberOrder.SelectedValue == null ? string.Empty : this.cbPackageNumberOrder.SelectedValue.ToString();
                // Date, carrier and payment follow the parcel-number rule. ToString gives the text
                // form of the selected key, so a numeric key such as 5 is stored as "5".
                uProdukty.PoleData = this.cbPackageDateOrder.SelectedValue == null ? string.Empty : this.cbPackageDateOrder.SelectedValue.ToString();
                uProdukty.PoleSpedytor = this.cbPackageSpedytorOrder.SelectedValue == null ? string.Empty : this.cbPackageSpedytorOrder.SelectedValue.ToString();
                uProdukty.PolePlatnosc = this.cbPackagePaymentOrder.SelectedValue == null ? string.Empty : this.cbPackagePaymentOrder.SelectedValue.ToString();
                // The separator text is stored exactly as typed, without trimming, so a single
                // space or an empty string is a valid separator.
                uProdukty.PoleSeparator = this.txtFieldPackageSeparator.Text;
                // These four flags are saved independently of the field combos above. Turning
                // PoleObsluga on with every combo empty still saves, and each mapped field is
                // stored as an empty string.
                uProdukty.PoleObsluga = this.chkPolaZamWlacz.Checked;
                uProdukty.UwagiObsluga = this.chkPolaZamWlaczUwagi.Checked;
                // PackageOnlySettings and NotSentOrders have no matching invoice flags in the
                // invoice block below, so they apply to the order settings only.
                uProdukty.PackageOnlySettings = this.chkPackageOnlySettings.Checked;
                uProdukty.NotSentOrders = this.chkNotSentOrders.Checked;

                // Parcel field mapping for invoices. It mirrors the order mapping above and
                // follows the same empty-string rule when nothing is selected.
                uProdukty.PolePaczkiFakt = this.cbPackageNumberInvoice.SelectedValue == null ? string.Empty : this.cbPackageNumberInvoice.SelectedValue.ToString();
                // The invoice date, carrier and payment fields use their own combos. Choosing a
                // field for orders does not fill the invoice mapping, and choosing one for
                // invoices does not fill the order mapping.
                uProdukty.PoleDataFakt = this.cbPackageDateInvoice.SelectedValue == null ? string.Empty : this.cbPackageDateInvoice.SelectedValue.ToString();
                uProdukty.PoleSpedytorFakt = this.cbPackageSpedytorInvoice.SelectedValue == null ? string.Empty : this.cbPackageSpedytorInvoice.SelectedValue.ToString();
                uProdukty.PolePlatnoscFakt = this.cbPackagePaymentInvoice.SelectedValue == null ? string.Empty : this.cbPackagePaymentInvoice.SelectedValue.ToString();
                // Invoices have a single on/off flag here, with no counterparts of UwagiObsluga,
                // PackageOnlySettings or NotSentOrders.
                uProdukty.PoleObslugaFakt = this.chkPolaFaktWlacz.Checked;
                #endregion Pola paczki

                // Each flag in this run is copied from its own box, and no line reads another
                // option. Contradictory combinations are therefore saved exactly as chosen.
                uProdukty.NowaInstalacja = this.chkNowainstalacja.Checked;
                uProdukty.Niezaktualizowane = this.chkNiezaktualizowane.Checked;
                uProdukty.UpdateSoft = this.chkUpdateSoft.Checked;
                uProdukty.GroupByMailAndDeliveryTime = this.chkGroupByMailAndDeliveryTime.Checked;
                uProdukty.PresentmentCurrency = this.chkPresentmentCurrency.Checked;
                uProdukty.AddDescDeliveryAndProducer = this.chkAddDescDeliveryAndProducer.Checked;
                uProdukty.EnableUsers = this.chkEnableUsers.Checked;
                uProdukty.DeleteStatus = this.chkStatusUsun.Checked;
                // ExpParPola and ExpParCecha, together with NowaMetodaEksportuParametrow and
                // ExpParNormal further down, come from four separate boxes. More than one of them
                // can be true at the same time.
                uProdukty.ExpParPola = this.chkExpPola.Checked;
                uProdukty.ExpParCecha = this.chkExpCech.Checked;

                uProdukty.NowaMetodaEksportuParametrow = this.noweWyslijParametryCheckBox.Checked;

                uProdukty.ExpParNormal = this.chkExpNormal.Checked;
                uProdukty.GabarytParametr = this.chkGabarytParametr.Checked;
                uProdukty.ParametrTextValue = this.chkParametrTextValue.Checked;
                // ParameterDeleteOnUpdate is saved as chosen even when none of the parameter
                // export flags above is set.
                uProdukty.ParameterDeleteOnUpdate = this.chkDeleteParmsWhenUpdating.Checked;
                uProdukty.StockParametr = this.chkStockParametr.Checked;
                // The three availability combos store the selected key as text, with an empty
                // string for no selection, the same rule as the parcel fields.
                uProdukty.DostepnoscCechaPoleBaza = this.cBDostepnosc.SelectedValue == null ? string.Empty : cBDostepnosc.SelectedValue.ToString();
                // The two time-field combos work in pairs with the quantity texts below:
                // cbProdDostCzas with mTxtProdDostIle and cbProdNieCzas with mTxtProdNieIle. Each
                // half is saved on its own, so one can be set while the other is empty.
                uProdukty.cbProdDostCzas = this.cbProdDostCzas.SelectedValue == null ? string.Empty : cbProdDostCzas.SelectedValue.ToString();
                uProdukty.cbProdNieCzas = this.cbProdNieCzas.SelectedValue == null ? string.Empty : cbProdNieCzas.SelectedValue.ToString();
                // Any whitespace-only input is stored as an empty string, while any other text is
                // stored untrimmed. For example, "  " is saved as "", but " 5 " stays " 5 ".
                uProdukty.mTxtProdDostIle = !string.IsNullOrWhiteSpace(mTxtProdDostIle.Text) ? mTxtProdDostIle.Text : string.Empty;
                // Only whitespace is blanked. Text such as "abc" is kept, because no numeric check
                // runs here, so any validation must happen wherever these strings are read.
                uProdukty.mTxtProdNieIle = !string.IsNullOrWhiteSpace(mTxtProdNieIle.Text) ? mTxtProdNieIle.Text : string.Empty;
                uProdukty.ExpAtrybut = this.chkAtrybuty.Checked;

                // The attribute-related flags that follow are saved independently of ExpAtrybut,
                // so they keep their values even when attribute export is switched off.
                uProdukty.DisableModel = this.chkDisableModel.Checked;
                uProdukty.UpdateVariantsPriceByMainProduct = this.chkUpdateVariantsPriceByMainProduct.Checked;
                uProdukty.ExpAtrybutPola = this.chkAtrybutyPola.Checked;
                uProdukty.ExpAtrybutWaga = this.chkAtrybutyWaga.Checked;
                uProdukty.UsunAtrybutyBaza = this.chkUsunAtrybuty.Checked;
                // ExpAtrybutMagazyn is the last attribute flag. The separator text below is also
                // saved whatever state the attribute flags are in.
                uProdukty.ExpAtrybutMagazyn = this.chkAtrybutyMagazyn.Checked;
                // The result always equals the box's Text: non-empty text is kept as is, and empty
                // text stays empty.
                uProdukty.SeparatorAtrybutu = this.txtSepAtrybutu.Text != string.Empty ? this.txtSepAtrybutu.Text : string.Empty;
                // NowaKategoria and OstatniaKategoria come from separate boxes and can both be
                // true. Nothing here makes them exclusive.
                uProdukty.NowaKategoria = this.chkNewKategoria.Checked;
                uProdukty.OstatniaKategoria = this.chkOstatniaKategoria.Checked;
                uProdukty.PowiazanyNavi = this.chkPowiazaneNavi.Checked;
                uProdukty.PromocjaSubiekt = this.chkPromocjaSubiekt.Checked;
                uProdukty.PromocjaHurt = this.chkBoxPromoHurt.Checked;
                // UsunFaktury is a plain bool copy. Saving it only records the choice, and no
                // deletion happens in this method.
                uProdukty.UsunFaktury = this.chkUsunFaktury.Checked;
                uProdukty.GrupyOff = this.chkGrupyOff.Checked;
                uProdukty.KategoriaOff = this.chkKategoriaOff.Checked;
                uProdukty.QtyProductDecimal = this.chkQtyProductDecimal.Checked;
                uProdukty.ReplaceDostawaTekst = this.chkReplaceDostawaTekst.Checked;
                // WylaczTriggery is written before the date block reads the same box. Both
                // therefore come from one state of chkTrigger within a single save.
                uProdukty.WylaczTriggery = this.chkTrigger.Checked;
                // The date is reset only when the box is checked. Unchecking the box leaves the
                // previously stored CheckTriggery date in place.
                if (chkTrigger.Checked)
                {
                    // Stores the date seven days before now. For example, saving on day 10 of a
                    // month stores day 3. The string uses ToShortDateString, so its format depends
                    // on the current culture.
                    var date = DateTime.Now.AddDays(-7);
                    // DateTime.Now is local time, so the stored day depends on the machine's clock
                    // and time zone as well as on its culture. Saving twice on the same day gives
                    // the same text.
                    uProdukty.CheckTriggery = date.ToShortDateString();
                }

                uProdukty.UsunGradacjeProdukt = this.chkUsunGradacje.Checked;

                // MaxQty and ReplaceMaxQty are read separately, and no check here keeps one below
                // the other.
                uProdukty.MaxQty = (int)this.nUDmaxQty.Value;
                uProdukty.ReplaceMaxQty = (int)this.nUpDReplaceMaxQty.Value;

                // PackageLastDays and the two reserve values are whole numbers taken from the spin
                // controls' current values. Their limits come only from the controls' own
                // settings.
                uProdukty.PackageLastDays = (int)this.nUDPackageLastDays.Value;
                uProdukty.ProductReserve = (int)this.nUpDProductReserve.Value;
                // ProductReserveForComponents is independent of ProductReserve. Setting one does
                // not copy its value into the other.
                uProdukty.ProductReserveForComponents = (int)this.nUDReserveForComponents.Value;

                // PromoDays, IleSzybka and CzasPostoju follow the same truncating cast as the
                // other numeric boxes, so a value outside the int range would throw here and stop
                // the save.
                uProdukty.PromoDays = (int)this.nUDPromoDays.Value;
                uProdukty.IleSzybka = (int)this.nUpDPackProduct.Value;
                uProdukty.CzasPostoju = (int)this.nUpDTimeStop.Value;
                // The value comes from a helper method rather than a direct cast of the control
                // value.
                uProdukty.MaxRequestsPerMinute = this.MaxRequestsPerMinuteZKontrolki();
                // The order and document flags from here to the product name combo are independent
                // bool copies with no ordering between them.
                uProdukty.wysylajTylkozeSklepZamoCheckBox = this.chkTylkoZeSklepuZam.Checked;
                uProdukty.PromocjaBezGlownej = this.chkPromoBezGlownej.Checked;
                uProdukty.Dieta = this.chkDieta.Checked;
                uProdukty.SetOrderOnlyInvoice = this.chkSetOrderOnlyInvoice.Checked;
                uProdukty.DostawaZero = this.chkDostawaZero.Checked;


                // The product name mapping is stored as the selected key's text, or as an empty
                // string when nothing is selected.
                uProdukty.SklepNazwaProduktu = this.cbNazwaProduktu.SelectedValue == null ? string.Empty : cbNazwaProduktu.SelectedValue.ToString();
                #region KategoriaDomyslna
                // The variable number is reused for several combos below, so it must be reset to 0
                // before each parse. int.TryParse sets it to 0 when parsing fails, so a selected
                // value that is not numeric is stored as 0.
                int number;
                number = 0;
                if (cbKategoriaDomyslna.SelectedValue != null)
                {
                    // The bool result of TryParse is ignored, and only the out value is used. With
                    // the default integer style, "12" and " 12 " both give 12, while "12.0" or
                    // "abc" give 0.
                    int.TryParse(cbKategoriaDomyslna.SelectedValue.ToString(), out number);
                }
                // This null check repeats the one above. Either way, a null selection gives 0.
                uProdukty.KategoriaDomyslna = cbKategoriaDomyslna.SelectedValue == null ? 0 : number;
                #endregion KategoriaDomyslna
                #region Pakuj Status
                // The reset to 0 is needed because number still holds the default category parsed
                // just above.
                number = 0;
                // Pack status is parsed the same way as the default category. A selected key of
                // "7" stores 7, and a missing selection stores 0.
                if (cbPackStatus.SelectedValue != null)
                {
                    int.TryParse(cbPackStatus.SelectedValue.ToString(), out number);
                }
                // No second null check is needed here, because the reset above already makes a
                // null selection store 0.
                uProdukty.PackStatus = number;
                #endregion Pakuj Status
                #region Pol status 
                // number still holds the pack status at this point, so it is reset again to keep a
                // null shop-status selection at 0.
                number = 0;
                if (cbChangeShopStatus.SelectedValue != null)
                {
                    int.TryParse(cbChangeShopStatus.SelectedValue.ToString(), out number);
                }
                // A selection that cannot be parsed stores 0, the same as no selection, so 0 is
                // not a distinct choice once saved.
                uProdukty.ChangeShopStatus = number;

                // The reset is needed because number still holds the shop-status value from the
                // block above.
                number = 0;
                if (cbDefaultExportOrderChannel.SelectedValue != null)
                {
                    int.TryParse(cbDefaultExportOrderChannel.SelectedValue.ToString(), out number);
                }
                // The export channel uses the same parse-or-0 rule. For example, a selected key of
                // "4" saves 4.
                uProdukty.ExportDomyslnyKanalSprzedazy = number;
                #endregion Pol status 
                #region Statusy sklepu
                // The shop-status choices the combo list and bWStatus_RunWorkerCompleted show: the
                // checked ids of each list, the chosen id of each single choice.
                uProdukty.StatusPobrania = ZaznaczoneStatusy(cBStatusDownload);
                // Each list comes from its own control and is assigned directly, so the previous
                // list in the settings is replaced, not merged.
                uProdukty.StatusAktualizacji = ZaznaczoneStatusy(radCheckedUpdateChangeStatus);
                uProdukty.StatusRemove = ZaznaczoneStatusy(cbStatusRemove);
                uProdukty.StatusRW = ZaznaczoneStatusy(cbStatusRW);
                uProdukty.ReceiptStatus = ZaznaczoneStatusy(cbReceiptStatus);
                uProdukty.InvoiceStatus = ZaznaczoneStatusy(cbInvoiceStatus);
                // The acceptance, completion and cancellation statuses use WybranyStatus, a
                // different helper from the list statuses above, and each is read from its own
                // combo.
                uProdukty.StatusPrzyjecia = WybranyStatus(cBStatusPrzyjecia);
                uProdukty.StatusZakonczenia = WybranyStatus(cBStatusZakonczenia);
                uProdukty.StatusUniewaznienia = WybranyStatus(cBStatusUniewaznienia);
                // The ERP-state lists are ticked on load by item text, the print types by id.
                uProdukty.InvoiceErpStatus = cbInvoiceOrderStatus.CheckedItems.Select(x => x.Text).ToList();
                // ToList builds a new list on every save, so later changes to the control's checks
                // do not alter the saved list. With nothing checked, the list is empty rather than
                // null.
                uProdukty.ReceiptErpStatus = cbReceiptOrderStatus.CheckedItems.Select(x => x.Text).ToList();
                // The print types use the same helper as the status lists, even though they are
                // not statuses.
                uProdukty.InvoicePrintTypes = ZaznaczoneStatusy(cbInvoicePrintTypes);
                #endregion Statusy sklepu
                // Symbol, short description and each price level are mapped through separate
                // combos. Each one stores its key's text, or an empty string when nothing is
                // selected.
                uProdukty.SklepSymbolProduktu = this.cbSymbol.SelectedValue == null ? string.Empty : cbSymbol.SelectedValue.ToString();
                uProdukty.SklepSkroconyProduktu = this.cbKrotkiOpis.SelectedValue == null ? string.Empty : cbKrotkiOpis.SelectedValue.ToString();
                uProdukty.SklepCenaDetal = this.cBcenaDetal.SelectedValue == null ? string.Empty : cBcenaDetal.SelectedValue.ToString();
                uProdukty.SklepCenaHurt = this.cBcenaHurt.SelectedValue == null ? string.Empty : cBcenaHurt.SelectedValue.ToString();
                uProdukty.SklepCenaSRP = this.cBcenaSRP.SelectedValue == null ? string.Empty : cBcenaSRP.SelectedValue.ToString();
                uProdukty.SklepCenaPromo = this.cBcenaPromo.SelectedValue == null ? string.Empty : cBcenaPromo.SelectedValue.ToString();
                // Net price levels 3 to 9 each have their own combo. Leaving one of them
                // unselected clears only that level's mapping.
                uProdukty.SklepCenaNetto3 = this.cBcenaNetto3.SelectedValue == null ? string.Empty : cBcenaNetto3.SelectedValue.ToString();
                uProdukty.SklepCenaNetto4 = this.cBcenaNetto4.SelectedValue == null ? string.Empty : cBcenaNetto4.SelectedValue.ToString();
                uProdukty.SklepCenaNetto5 = this.cBcenaNetto5.SelectedValue == null ? string.Empty : cBcenaNetto5.SelectedValue.ToString();
                uProdukty.SklepCenaNetto6 = this.cBcenaNetto6.SelectedValue == null ? string.Empty : cBcenaNetto6.SelectedValue.ToString();
                uProdukty.SklepCenaNetto7 = this.cBcenaNetto7.SelectedValue == null ? string.Empty : cBcenaNetto7.SelectedValue.ToString();
                uProdukty.SklepCenaNetto8 = this.cBcenaNetto8.SelectedValue == null ? string.Empty : cBcenaNetto8.SelectedValue.ToString();
                uProdukty.SklepCenaNetto9 = this.cBcenaNetto9.SelectedValue == null ? string.Empty : cBcenaNetto9.SelectedValue.ToString();
                // The weight mapping follows the same text-or-empty rule as the price mappings.
                uProdukty.wagaProduktu = this.cBWagaProd.SelectedValue == null ? string.Empty : cBWagaProd.SelectedValue.ToString();

                // Producer, location, product id field and auction number field are four
                // independent mappings. Any of them can be empty while the others are set.
                uProdukty.NazwaProducenta = this.cbNazwaProducenta.SelectedValue == null ? string.Empty : cbNazwaProducenta.SelectedValue.ToString();
                uProdukty.ProduktyLokalizacja = this.cbLokalizacja.SelectedValue == null ? string.Empty : cbLokalizacja.SelectedValue.ToString();
                uProdukty.ProduktyPoleIdProduktu = this.cbPoleIdProduktu.SelectedValue == null ? string.Empty : cbPoleIdProduktu.SelectedValue.ToString();
                uProdukty.ProduktyPoleNumerAukcji = this.cbPoleNumerAukcji.SelectedValue == null ? string.Empty : cbPoleNumerAukcji.SelectedValue.ToString();

                // Height, width and depth are mapped independently, so one dimension can be set
                // while the others stay empty.
                uProdukty.ProduktyHeight = this.cbHeight.SelectedValue == null ? string.Empty : cbHeight.SelectedValue.ToString();
                uProdukty.ProduktyWidth = this.cbWidth.SelectedValue == null ? string.Empty : cbWidth.SelectedValue.ToString();
                uProdukty.ProduktyDepth = this.cbDepth.SelectedValue == null ? string.Empty : cbDepth.SelectedValue.ToString();

                // EmoStan and EmoDostawca are stored as selected-key text, with an empty string
                // when nothing is selected.
                uProdukty.EmoStan = this.cbEmoStan.SelectedValue == null ? string.Empty : cbEmoStan.SelectedValue.ToString();
                uProdukty.EmoDostawca = this.cbDostawcazPola.SelectedValue == null ? string.Empty : cbDostawcazPola.SelectedValue.ToString();
                // UseDefaultNotifyQtyField is a string here, not a bool, despite its name. It
                // holds the selected key's text, or an empty string.
                uProdukty.UseDefaultNotifyQtyField = this.cbUseDefaultNotifyField.SelectedValue == null ? string.Empty : cbUseDefaultNotifyField.SelectedValue.ToString();
                uProdukty.VirtualField = cbVirtualField.SelectedValue == null ? string.Empty : cbVirtualField.SelectedValue.ToString();
                // The direct (int) cast needs SelectedValue to be a boxed int, otherwise it throws
                // and aborts the rest of the save. A null selection gives 0.
                uProdukty.AvailType = cbTypeAvailibility.SelectedValue == null ? 0 : (int)cbTypeAvailibility.SelectedValue;

                // The flag is saved separately from VirtualField above, so it can be true while
                // the field mapping is empty.
                uProdukty.VirtualFieldOn = chkVirtualField.Checked;

                // The export flags from here on are copied one to one. None of them is checked
                // against the price or field mappings saved above.
                uProdukty.SklepEksportBrutto = this.chkEksportBrutto.Checked;
                uProdukty.IAIOrderReservation = this.chkIAIOrderReservation.Checked;
                uProdukty.SklepEksportZdjecia = this.chkEksportZdjecia.Checked;
                uProdukty.SklepTylkoStan = this.chkEksportTylkoStan.Checked;
                uProdukty.SklepBezZestawu = this.chkBezZestawu.Checked;
                uProdukty.SklepSymbolFK = this.chkSymbolFK.Checked;
                uProdukty.SklepUpdateSameSKU = this.chkRedCartUpdateProductsSameSKU.Checked;
                uProdukty.SklepBezPromocji = this.chkBezPromocji.Checked;

                // The producer, supplier and group filter flags are independent, and all three can
                // be on at once.
                uProdukty.FiltrProducent = this.chkFiltrProducentow.Checked;
                uProdukty.FiltrDostawca = this.chkFiltrDostawca.Checked;
                uProdukty.FiltrGrupa = this.chkFiltrGrupa.Checked;
                uProdukty.ProducentGrupa = this.chkProducentKategoria.Checked;
                uProdukty.PoleKategoria = this.chkPoleKategoria.Checked;

                // The customer handling flags start here. Each comes from its own box, with no
                // line reading another flag.
                uProdukty.NowyDetal = this.chkDetal.Checked;
                uProdukty.EdycjaKontr = this.chkEdycjaKontr.Checked;
                uProdukty.KontrahentNIPmail = this.chkKontrahentNIPmail.Checked;

                uProdukty.KontrahentFirmaImieNazwisko = this.chkKontrahentFirmaImieNazwisko.Checked;
                uProdukty.DostawcaOdbiorca = this.chkDostawcaOdbiorca.Checked;
                uProdukty.CompanyShopId = this.chkCompaanyShopId.Checked;

                uProdukty.SymbolAutoSubiekt = this.chkSymboAutoSubiekt.Checked;
                uProdukty.KontrahentPoziom = this.chkPoziomKontrahenta.Checked;
                uProdukty.KontrahentPlatnosc = this.chkPlatnoscKontrahent.Checked;
                // AktualizujTelefon and its always-as-primary variant are saved independently. The
                // second can be true while the first is false.
                uProdukty.AktualizujTelefon = this.chkAktualizacjaTelefonu.Checked;
                uProdukty.AktualizujTelefonZawszeJakoPodstawowy = this.chkAktualizacjaTelefonuZawszeJakoPodstawowy.Checked;

                // The e-mail change flag and its default-contact variant are likewise independent
                // bool copies.
                uProdukty.AllowChangeEmail = this.chkAllowChangeEmail.Checked;
                uProdukty.AllowChangeEmailAsDefaultContact = this.chkAllowChangeEmailAsDefaultContact.Checked;
                uProdukty.AddressWithOutAPI = this.chkAddressWithOutAPI.Checked;
                uProdukty.AlwaysAddPerson = this.chkAlwaysAddPerson.Checked;
                uProdukty.DiscountPriceLevel = this.chkDiscountPriceLevel.Checked;

                // The three address no-change flags are saved separately.
                // Adres2NoChangeAddDelivery is stored as chosen even when Adres2NoChange is false.
                uProdukty.AdresNoChange = this.chkAdresNoChange.Checked;
                uProdukty.Adres2NoChange = this.chkAdres2NoChange.Checked;
                uProdukty.Adres2NoChangeAddDelivery = this.chkAdres2NoChangeAddDelivery.Checked;
                uProdukty.WithOutPhone = this.chkWithOutPhone.Checked;
                uProdukty.UzyjMiejscaKontaktu = this.chkUzyjMiejscaKontaktu.Checked;
                uProdukty.AlwaysAddNewDeliveryAddress = this.chkAddAlwaysDeliveryAddress.Checked;
                uProdukty.TylkoAdresGlowny = this.chkKontrahentAdresGlowny.Checked;
                uProdukty.RabatyLEO = this.chkRabatyLEO.Checked;
                uProdukty.PaczkomatAdres = this.chkPaczkomatAdres.Checked;
                // The remaining order and product flags up to the kit settings are plain copies.
                // Changing their order would only change which of them were written before a
                // failure.
                uProdukty.KontrahentJednorazowy = this.chkJednorazowy.Checked;
                uProdukty.NiedodawajProZam = this.chkNiedodawajProZam.Checked;
                uProdukty.BlokujZamProdukt = this.chkBlokujProdukt.Checked;
                uProdukty.MM = this.chkMM.Checked;
                uProdukty.ZamSklepInternetowy = this.chkSklepInternetowy.Checked;
                uProdukty.ZamZaliczka = this.chkZamZaliczka.Checked;
                uProdukty.StanBezRezerwacji = this.chkStanBezRezerwacji.Checked;
                uProdukty.ZeroPrice = this.chkZeroPrice.Checked;
                // CacheProduct and CacheVariantProduct are separate flags, and neither one sets
                // the other.
                uProdukty.CacheProduct = this.chkCacheProduct.Checked;
                uProdukty.CacheVariantProduct = this.chkCacheVariantProduct.Checked;
                uProdukty.RemoveNotExistsProducts = this.chkRemoveNotExistsProducts.Checked;
                uProdukty.IncludeKosztZPartii = this.chkIncludeKosztZPartii.Checked;
                uProdukty.CzyPorownanieCache = this.chkCzyPorownanieCache.Checked;
                uProdukty.ProduktStanMinimalny = this.chkStanMinimalny.Checked;
                uProdukty.AddOnlyNewProduct = this.chkAddOnlyNewProduct.Checked;
                uProdukty.RozbijKompletNew = this.chkRozbijKompletNew.Checked;
                uProdukty.OnlyOneConnection = this.chkOnlyOneConnection.Checked;
                uProdukty.UOM2Option = this.chkUom2Option.Checked;
                uProdukty.IsAnonymizer = this.chkIsAnonymizer.Checked;
                uProdukty.IsInactiveVAT = this.chkIsInactiveVAT.Checked;

                // WithOutReplaceNumber and the kit-splitting flags that follow are independent
                // bools, so RozbijSkladniki and KompletMergeLines can both be true.
                uProdukty.WithOutReplaceNumber = this.chkWithOutReplaceNumber.Checked;
                uProdukty.RozbijSkladniki = this.chkRozbijSkladniki.Checked;
                uProdukty.KompletMergeLines = this.chkKompletMergeLines.Checked;
                uProdukty.SyliusChannelDefault = this.chkSyliusDefault.Checked;
                uProdukty.GroupByMail = this.chkGroupByMail.Checked;
                uProdukty.UpdateOrderWithoutPayments = this.chkUpdateOrdersWitoutPayments.Checked;
                uProdukty.Name2Description = this.chkName2Description.Checked;
                uProdukty.RabatWcennikuPromocja = this.chkRabatWcennikuPromocja.Checked;

                // BreakTheKitByPercentage has a sibling, BreakTheKitByPrice, saved much later from
                // another box. The two are not tied together and can both be true.
                uProdukty.BreakTheKitByPercentage = this.chkBreakTheKitSetByPercentage.Checked;
                uProdukty.VATzZestawu = this.chkVATzZestawu.Checked;
                uProdukty.szukajPoKodzieEAN = this.chkSzukajPoEAN.Checked;
                // KursSubiekt, VATzSubiekt and JMzSubiekt are three separate choices, each from
                // its own box.
                uProdukty.KursSubiekt = this.chkKursSubiekt.Checked;
                uProdukty.VATzSubiekt = this.chkVATzSubiekt.Checked;
                uProdukty.JMzSubiekt = this.chkJednostkaSubiekt.Checked;

                // The two fallback flags for missing items are saved independently of each other.
                uProdukty.UslugaJednorazowaJezeliNieMa = this.chkUslugaJednorazowa.Checked;
                uProdukty.ZestawJezeliNieMa = this.chkZestawJezeliNiema.Checked;

                uProdukty.CheckERPNumber = this.chkCheckERPNumber.Checked;

                // TranslacjaJednostekMiar is a plain bool copy, saved whatever units are mapped
                // elsewhere.
                uProdukty.TranslacjaJednostekMiar = this.chkTranslacjaJednostek.Checked;
                #region JednorazowaSymbolDoOpisu
                // Saves true only when the name radio is checked. Every other radio state in the
                // group is saved as false.
                uProdukty.JednorazowaSymboldoOpisu = this.rbJednorazowaNazwa.Checked;
                #endregion  JednorazowaSymbolDoOpisu
                // The payment and warehouse flags in this run are independent copies with no
                // shared state.
                uProdukty.ZamBezPlatnosci = this.chkZamBezPlatnosci.Checked;
                uProdukty.AddOrderPayment = this.chkAddOrderPayment.Checked;
                uProdukty.PodmienZamiennik = this.chkPodmienZamiennik.Checked;
                uProdukty.ExceededSymbol = this.chkExceededSymbol.Checked;
                uProdukty.PodmienMagazyn = this.chkPodmienMagazyn.Checked;
                uProdukty.GroupOrders = this.chkGroupOrders.Checked;
                uProdukty.OrderMultiWarehouse = this.chkOrderMultiWarehouse.Checked;
                uProdukty.ZamLastId = this.chkZamLastId.Checked;
                uProdukty.AdresDostawyzKontrahenta = this.chkAdresDostawydlaKontrahenta.Checked;
                uProdukty.UwzglednijRezerwacjePrzyPodmianie = this.chkUwzglednijRezerwacjePrzyPodmianie.Checked;
                uProdukty.BlokujFaktZamBezPDF = this.chkBlokujFaktZamBezPDF.Checked;
                uProdukty.KrajDoAmazonPodWyroznikRedCart = this.chkKrajDoAmazonRedCart.Checked;

                #region SklepOpisProduktu
                // The description mapping is stored as the selected key's text, or as an empty
                // string when nothing is selected.
                uProdukty.SklepOpisProduktu = this.cbOpis.SelectedValue == null ? string.Empty : cbOpis.SelectedValue.ToString();
                #endregion SklepOpisProduktu
                uProdukty.SendQuantitySold = this.chkSendQuantitySold.Checked;
                uProdukty.SendPurchasePrice = this.chkSendPurchasePrice.Checked;
                uProdukty.MontazKompletow = this.chkMontazKompletow.Checked;
                // MMPrzezSfera, MMOneToOne and MMDoNotExplodeBundle come from three boxes, and
                // nothing here makes them exclusive.
                uProdukty.MMPrzezSfera = this.chkMMPrzezSfera.Checked;
                uProdukty.MMOneToOne = this.chkMMOneToOne.Checked;
                uProdukty.MMDoNotExplodeBundle = this.chkMMDoNotExplodeBundle.Checked;
                uProdukty.MontazKompletowPodKonfig = this.chkMKompletowPodKonfig.Checked;
                uProdukty.RozbijZamNaPodstawieZaawansRotacji = this.chkRozbicieRotacjaZam.Checked;
                uProdukty.MontazKompletowSpozaZamowien = this.chkMKompletowSpozaZam.Checked;
                uProdukty.WyslijOpcjeDoProduktowRedcart = this.chkWyslijOpcjeDoProduktowRedcart.Checked;
                uProdukty.AtrybutWartoscSymbol = this.chkAtrybutWartoscSymbol.Checked;
                uProdukty.NoPurchasePrice = this.chkNoPurchasePrice.Checked;
                uProdukty.ReplaceSKUfromIDinShop = this.chkReplaceSKUfromID.Checked;
                uProdukty.AddQuantityToAdditionalFields = this.chkAddQuantityToAdditionalFields.Checked;
                uProdukty.MultiWarianty = this.chkMultiWariant.Checked;
                uProdukty.MMOdlozonySkutekMagazynowy = this.chkMMzOdlozonymSkMag.Checked;
                uProdukty.BezSymbolu = this.chkBezSymbolu.Checked;
                uProdukty.AlwaysOrderId = this.chkAlwaysOrderId.Checked;
                uProdukty.ValidateTAXNumber = this.chkValidateNIP.Checked;
                // OrdersOnlyUpdatePaid and OrdersOnlyUpdateStatus are separate restrictions, and
                // both may be set together.
                uProdukty.OrdersOnlyUpdatePaid = this.chkUpdatedOnlyPaid.Checked;
                uProdukty.OrdersOnlyUpdateStatus = this.chkUpdatedOnlyStatus.Checked;
                uProdukty.OrderInsertPaid = this.chkOrderInsertPaid.Checked;
                uProdukty.RozbijaSKU = this.chkRozbijaSKU.Checked;
                uProdukty.PaidOrdersOnly = this.chkPaidOrdersOnly.Checked;
                uProdukty.BezRabatu = this.chkBezRabatu.Checked;
                uProdukty.MakeAlwaysInvoice = this.chkMakeAlwaysInvoice.Checked;
                uProdukty.UsunWygenerowanePDFDok = this.chkUsunPDFDok.Checked;

                uProdukty.SprawdzRezewacje = this.chkSprawdzRezerwacje.Checked;

                uProdukty.SearchParametr = this.chkSearchParametr.Checked;
                uProdukty.ProductsWithOutVerificationEAN = this.chkProductsWithoutEAN.Checked;
                // The invoice-only and receipt-only form flags each have an e-mail variant, which
                // is saved whether or not its base flag is set.
                uProdukty.FormOnlyInvoice = this.chkFormOnlyInvoice.Checked;
                uProdukty.FormOnlyInvoiceEmail = this.chkFormOnlyInvoiceEmail.Checked;
                uProdukty.FormOnlyReceipt = this.chkFormOnlyReceipt.Checked;
                uProdukty.NewShoperPromo = this.chkNewShoperPromo.Checked;
                uProdukty.FormOnlyReceiptEmail = this.chkFormOnlyReceiptEmail.Checked;

                uProdukty.ZamDataRealizacji = this.chkZamDateRealizacji.Checked;
                uProdukty.Kompensata = this.chkKompensata.Checked;
                uProdukty.FlagInputUpdateWithOut = this.chkFlagInputUpdatedWithout.Checked;
                uProdukty.RemoveDuplicateProduct = this.chkRemoveDuplicateProduct.Checked;
                uProdukty.GetPurchasePrice = this.chkGetOrderPurchasePrice.Checked;
                uProdukty.SetPurchasePrice = this.chkSetOrderPurchasePrice.Checked;
                uProdukty.ReplacePurchasePrice = this.chkReplacePurchasePrice.Checked;
                uProdukty.UsunKategorie = this.chkUsunKategorie.Checked;
                uProdukty.EnableUrlEncode = this.chkEnableUrlEncode.Checked;
                uProdukty.SendReceipt2Invoice = this.chkSendReceipt2Invoice.Checked;
                // The four kit flags are copied separately. KompletPlusBlock can be true while
                // KompletPlus is false.
                uProdukty.KompletPlus = this.chkKompletPlus.Checked;
                uProdukty.KompletPlusBlock = this.chkKompletPlusBlock.Checked;
                uProdukty.KompletGrosz = this.chkKompletGrosz.Checked;
                uProdukty.KompletZaZero = this.chkKompletZaZero.Checked;

                uProdukty.DocsMultipleEmail = this.chkDocsMultipleEmail.Checked;
                uProdukty.Attribut2Description = this.chkAttribut2Description.Checked;
                uProdukty.Attribut2Uwaga = this.chkAttribute2Uwaga.Checked;
                uProdukty.DeliveryWithPayments = this.chkDeliveryWithPayments.Checked;

                uProdukty.OrderAddShipnameToPaymentIfIsCOD = this.chkAddShipnameToPaymentIfISCod.Checked;
                uProdukty.OrderPurchisePrice = this.chkOrderPurchisePrice.Checked;
                uProdukty.BrakiZwrot = this.chkBrakiZwrot.Checked;
                uProdukty.OrderSourceId = this.chkOrderSourceId.Checked;
                uProdukty.UwagiWithoutNewLine = this.chkUwagiWithoutNewLine.Checked;
                uProdukty.BaseLinkerQtySet = this.chkBaseLinkerQtySet.Checked;
                uProdukty.SKUforSylius = this.chkSKUforSylius.Checked;
                uProdukty.WithOutDeliveryCost = this.chkWithOutDeliveryCost.Checked;
                uProdukty.OrderCurrencyPLN = this.chkOrderCurrencyPLN.Checked;
                uProdukty.SendDocOnlyRelatedToOrders = this.chkSendDocOnlyRelatedToOrders.Checked;
                uProdukty.GetAuctionAllegro = this.chkGetAllegroId.Checked;
                uProdukty.OrderPaymentsHistory = this.chkGetOrderPaymentsHistory.Checked;
                // ReplaceLines and ReplaceLinesWithRemove come from separate boxes and can both be
                // true.
                uProdukty.ReplaceLines = this.chkKompletReplaceLine.Checked;
                uProdukty.ReplaceLinesWithRemove = this.chkKompletRemoveLine.Checked;
                uProdukty.NoCheckOryginal = this.chkNoCheckOryginal.Checked;
                uProdukty.NoCheckOryginals2s = this.chkNoCheckOryginals2s.Checked;
                uProdukty.NumberZKField1 = this.chkNumberZKField1.Checked;
                // The drop-shipping sub-options are saved even when DropShippingEnable is false,
                // so they keep their values across switching it off and on.
                uProdukty.DropShippingEnable = this.chkDropShippingEnable.Checked;
                uProdukty.DropShippingOne2One = this.chkDropShippingOne2One.Checked;
                uProdukty.DropShippingPurchasePrice = this.chkDropShippingPurchasePrice.Checked;
                uProdukty.SzukajPoKodzieKreskowymProdukty = this.chkSzukajPoKodzieKreskowym.Checked;
                uProdukty.MultiplicationWarehouse = this.chkMultipliWarehouse.Checked;
                uProdukty.FastWithOutVariants = this.chkFastWithOutVariants.Checked;
                uProdukty.QtyfromFieldIfSet = this.chkQtyfromFieldIfSet.Checked;
                uProdukty.UpdateWithOutAttribute = this.chkUpdateWithOutAttribute.Checked;
                #region PoleTypSkutkuMagazynowego 
                // A fresh variable is used instead of number. It starts at 0, so a null selection
                // reaches the fallback below.
                int number2;
                number2 = 0;
                if (cbSkutekMagazynowy.SelectedValue != null)
                {
                    // For example, a selected key of "3" gives 3, while "abc" gives 0, which the
                    // check below turns into 1.
                    int.TryParse(cbSkutekMagazynowy.SelectedValue.ToString(), out number2);
                }
                // A zero result is treated as "not chosen" and is saved as 1. This covers a null
                // selection, text that is not numeric, and a real value of 0, so 0 can never be
                // stored as the postpone effect.
                if (number2 == 0)
                {
                    number2 = 1;
                }
                // The saved effect is at least 1 only if the parsed value is not negative. A
                // selected key of "-2" is stored as -2.
                uProdukty.InvoicePostponeEffect = number2;
                #endregion CB typ skutek magazynowy
                #region CB jaki znak kompleta
                int number3;
                number3 = 0;
                // Unlike the stock-effect combos, 0 is a valid stored value here and is not
                // replaced.
                if (cbSposobLiczenieKompletow.SelectedValue != null)
                {
                    // For example, a key of "2" stores 2, and a missing or unparsable key stores
                    // 0.
                    int.TryParse(cbSposobLiczenieKompletow.SelectedValue.ToString(), out number3);
                }
                uProdukty.SposobLiczeniaKompletow = number3;
                #endregion
                #region CB OtherSKU
                // A null selection writes the literal "SGMTDG" rather than an empty string, unlike
                // most combos on this form.
                if (cbOtherSKU.SelectedValue != null)
                    uProdukty.OtherSKU = this.cbOtherSKU.SelectedValue.ToString();
                else
                    uProdukty.OtherSKU = "SGMTDG";
                #endregion

                #region CB OtherJM
                // A null selection writes the literal "SAT" as the default.
                if (cbOtherJM.SelectedValue != null)
                    uProdukty.OtherJM = this.cbOtherJM.SelectedValue.ToString();
                else
                    uProdukty.OtherJM = "SAT";
                #endregion

                #region PoleTypSkutkuMagazynowychParagon
                // This is the receipt counterpart of number2. It has its own variable, so the
                // invoice effect computed above does not affect it.
                int number7;
                number7 = 0;
                if (cbSkutekMagazynowyReceipt.SelectedValue != null)
                {
                    int.TryParse(cbSkutekMagazynowyReceipt.SelectedValue.ToString(), out number7);
                }
                // Uses the same rule as the invoice effect: 0 is replaced with 1. The result is
                // only assigned further down, after the ChangeSKU, PromoAlways and ChangeJM flags
                // have been saved.
                if (number7 == 0)
                {
                    number7 = 1;
                }

                // These three flags do not read number7, so their position between computing and
                // storing it has no effect on the saved receipt effect.
                uProdukty.ChangeSKU = chkChangeSKU.Checked;
                uProdukty.PromoAlways = chkPromoAlways.Checked;
                uProdukty.ChangeJM = chkChangeJM.Checked;

                // A key of "0", no selection, and unparsable text all arrive here as 1 because of
                // the rule above.
                uProdukty.ReceiptPostponeEffect = number7;
                uProdukty.InvoiceNetto = this.chkInvoiceNetto.Checked;
                uProdukty.AddInvoice = this.chkAddInvoice.Checked;
                uProdukty.ReceiptToInvoice = this.chkReceiptToInvoice.Checked;
                uProdukty.InvoiceOnly = this.chkOnlyInvoice.Checked;
                // MMZeSkutkiemNaZrodlowym is the last flag tied to the stock-effect block and is
                // saved independently of both effect values.
                uProdukty.MMZeSkutkiemNaZrodlowym = this.chkMMzSkutkiemNaZrodl.Checked;

                #endregion

                // The forced symbol is saved even when chkWymusSymbolKontrahenta is unchecked, so
                // the text survives switching that option off.
                uProdukty.SymbolWymuszonegoKontrahenta = txtWymusSymbolKontrahenta.Text;
                // The prefix is trimmed, but the forced symbol above and the ZD symbol below are
                // stored untrimmed.
                uProdukty.PrefiksSymboluKontrahenta = txtPrefiksSymboluKontrahenta.Text.Trim();
                uProdukty.CzyNieZmieniacAdresuDlaWymuszonegoKontr = this.chkWymusNieAdresKontr.Checked;
                uProdukty.CzyWymusicSymbolKontrahenta = this.chkWymusSymbolKontrahenta.Checked;
                uProdukty.ReplaceMainAddress = this.chkReplaceMainAddress.Checked;
                // The forced-symbol variants and the company checks that follow are independent
                // bools. None of them is saved conditionally.
                uProdukty.CzyWymusicSymbolBezNip = this.chkWymusbezNipu.Checked;
                uProdukty.OnlyCompany = this.chkOnlyCompany.Checked;
                uProdukty.InvoiceOrRecieptIfTaxNumberCompanyEmpty = this.chkCompanyTaxNumber.Checked;
                uProdukty.GUSCheckNIP = this.chkGUS.Checked;
                uProdukty.BreakTheKitByPrice = this.chkBreakTheKitSetByPrice.Checked;
                // TaxVIES and VIESOffAndTrust come from separate boxes and can both be true.
                uProdukty.TaxVIES = this.chkTaxVies.Checked;
                uProdukty.OrderWithOutSortID = this.chkWithOutSortID.Checked;
                // AddDeliveryCostToLine and its WDT variant are saved separately. The variant can
                // be on while the base flag is off.
                uProdukty.AddDeliveryCostToLine = this.chkAddDeliveryCostToLine.Checked;
                uProdukty.AddDeliveryCostToLineWDT = this.chkAddDeliveryCostToLineWDT.Checked;
                uProdukty.VIESOffAndTrust = this.chkViesOffAndTrust.Checked;
                uProdukty.ReprocessIncompleteOrders = this.chkReprocessIncompleteOrders.Checked;
                uProdukty.AddPlatnik = this.chkAddPlatnik.Checked;
                // This combo uses -1, not 0, for no selection. The direct (int) cast still
                // requires SelectedValue to be a boxed int.
                uProdukty.AddCustomerKSEF = this.cbAddCustomerKSEF.SelectedValue == null ? -1 : (int)cbAddCustomerKSEF.SelectedValue;

                // DaysZD uses the same truncating int cast. SymbolKontrahentaZD below is stored
                // even when SaveZD is false.
                uProdukty.DaysZD = (int)nUDDaysZD.Value;
                uProdukty.SaveZD = chkSaveZD.Checked;
                uProdukty.SymbolKontrahentaZD = txtSymbolZD.Text;
                uProdukty.PriceProductForShopNet = chkReplacePriceForNet.Checked;
                uProdukty.VATDostawa = chkDostawaVAT.Checked;
                #region OPcje B2BL
                // The B2B flags are copied first, and the combo and text values after them are
                // saved whether or not B2BEnable is set.
                uProdukty.B2BEnable = chkB2BEnable.Checked;
                uProdukty.B2Bone2one = chkB2Bone2one.Checked;
                uProdukty.B2BPurchasePrice = chkB2BPurchasePrice.Checked;
                uProdukty.B2BDebug = chkB2BDebug.Checked;
                // The reset is needed because number still carries the export channel value parsed
                // earlier.
                number = 0;
                // For example, a warehouse key of "2" stores 2, and a missing or non-numeric key
                // stores 0.
                if (cbMagazynB2B.SelectedValue != null)
                {
                    int.TryParse(cbMagazynB2B.SelectedValue.ToString(), out number);
                }
                uProdukty.MagazynB2B = number;
                // A null selection leaves CennikB2B unchanged instead of clearing it, unlike the
                // other combos on this form.
                if (cbCennikB2B.SelectedValue != null)
                {
                    // CennikB2B is stored as text, unlike the int B2B settings around it, so it is
                    // not parsed.
                    uProdukty.CennikB2B = cbCennikB2B.SelectedValue.ToString();
                }
                // number still holds MagazynB2B here, so it must be reset before the reseller
                // payment is parsed.
                number = 0;
                if (cbB2BPaymentReseller.SelectedValue != null)
                {
                    int.TryParse(cbB2BPaymentReseller.SelectedValue.ToString(), out number);
                }
                uProdukty.B2BPaymentReseller = number;
                // The reset keeps the reseller payment value from being saved as the customer
                // payment when the customer combo is empty.
                number = 0;
                if (cbB2BPaymentCustomer.SelectedValue != null)
                {
                    int.TryParse(cbB2BPaymentCustomer.SelectedValue.ToString(), out number);
                }
                uProdukty.B2BPaymentCustomer = number;
                // The same reset applies before the output document type, which otherwise would
                // inherit the customer payment value.
                number = 0;
                if (cbB2BOutputDoc.SelectedValue != null)
                {
                    int.TryParse(cbB2BOutputDoc.SelectedValue.ToString(), out number);
                }
                uProdukty.B2BOutputDocument = number;
                // The B2B connection texts are stored exactly as typed, with no trimming or empty
                // check, so a blank box saves an empty string.
                uProdukty.B2BUser = txtB2BUser.Text;
                // The password is copied as plain text from the text box into the shared
                // configuration.
                uProdukty.B2BPwd = txtB2BPassword.Text;
                uProdukty.B2BCustomer = txtB2BCustomer.Text;
                uProdukty.B2BReseller = txtB2BReseller.Text;
                uProdukty.B2Bdb = txtB2Bdb.Text;
                #endregion B2B
                // DebugMode and RemoveJS are plain bool copies, with no effect on any other value
                // saved here.
                uProdukty.DebugMode = chkDebugMode.Checked;
                uProdukty.RemoveJS = chkRemoveJS.Checked;
                uProdukty.NieWysylajZamowieniaJesliBrakTowaruNaMagazynie = chkBlockOrderOffStockWarehouse.Checked;
                uProdukty.AlwaysItem = chkAlwaysItem.Checked;
                uProdukty.AdditionalPaymentFields = chkZamowieniaDodatkowePlatnosci.Checked;
                uProdukty.SendDocOnlyCurrentWarehouse = chkDocOnlyCurrentWarehouse.Checked;

                // The customer search flags that follow are independent, so SearchAll and
                // SearchPhone can both be set.
                uProdukty.WyszukajPoSymboluKontrahenta = chkWyszukajKontrahentaPoSymbolu.Checked;

                uProdukty.IsReplaceMail = chkIsReplaceMail.Checked;
                uProdukty.SearchAll = chkSearchAll.Checked;
                uProdukty.SearchPhone = chkSearchPhone.Checked;
                #region replace mail
                // The replacement address is saved even when IsReplaceMail is false, so it is kept
                // for later use when the option is switched back on.
                uProdukty.ReplaceMail = this.txtReplaceEmail.Text;
                #endregion the replace

                // The flags in this run are plain copies. Their relative order matters only for
                // how far a failing save got.
                uProdukty.NowaMetodaCzasyDostepnosci = chkNowaMetodaCzasyDostepnosci.Checked;
                uProdukty.StanProduktuJakoLiczbaCalkowita = chkStanProduktuJakoLiczbaCalkowita.Checked;
                uProdukty.SendShortDescriptionBaseLinker = chkWyslijOpisSkroconyBaseLinker.Checked;

                uProdukty.SellyPersonalComment = chkSellyPersonalComment.Checked;
                uProdukty.SellyStanDostawcyJakoNull = chkSellyStanDostawcyJakoNull.Checked;
                uProdukty.ChangeItemProducer = chkChangeItemProducer.Checked;
                uProdukty.OrderProductPurchasePrice = chkOrderProductPurchasePrice.Checked;
                uProdukty.OrderTransactionData = chkOrderTransactionData.Checked;

                uProdukty.WithOutTransfer = chkWithOutTransfer.Checked;
                uProdukty.RecoveryOrders = chkRecoveryOrders.Checked;
                uProdukty.AdditionalFeesToOrderLines = chkAdditionalFeesToOrderLines.Checked;

                // The flag and the day count below are saved separately, so the count is kept even
                // while the flag is off.
                uProdukty.SklepPlatnosciPobierzTylkoNiewyslane = chkSklepPlatnosciPobierzTylkoNiewyslane.Checked;
                // The numeric value is cast to int, which drops any fraction, exactly as with the
                // other numeric boxes.
                uProdukty.SklepPlatnosciPobierzDniWstecz = (int)(nUPSklepPlatnosciPobierzDniWstecz.Value);
                // This is the last assignment in the try block, so reaching it means every earlier
                // line completed without an exception.
                uProdukty.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow.Checked;


            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Fields assigned before the failure keep
                // their new values.
                MessageBox.Show(this, "Błąd przy zapisywaniu DB Btn zapisz1: " + ex.Message, "Błąd zapisu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
