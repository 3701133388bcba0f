using ConnectSubiektGt;
using emo.CommonIntegration;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using subiekt2sklep.Dzialaj;
using subiekt2sklep.Klasy;
using Telerik.WinControls.UI;
using Microsoft.Win32.TaskScheduler;
using static Telerik.WinControls.UI.RadDesktopAlert;
using Emerald;
using System.Data.Entity.ModelConfiguration.Configuration;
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
            try
            {
                // Update mode codes: 2 for the quick radio, 1 for the thorough one, 3 for the
                // incremental one. If none of the three is checked, Aktualizacja is not touched
                // and keeps its previous value, unlike WyborZnacznika below, which falls back to
                // 0.
                if (rBszybka.Checked == true)
                    subiekt2sklep.uProdukty.Aktualizacja = 2;
                else if (rBdokladna.Checked == true)
                    subiekt2sklep.uProdukty.Aktualizacja = 1;
                else if (rBprzyrost.Checked == true)
                    subiekt2sklep.uProdukty.Aktualizacja = 3;

                #region WybierakPole
                // Flag choice: 1 for the mobile-sale radio, 2 for the auction radio, and 0 for any
                // other state, including no radio checked at all.
                if (rbPozycjaDoSprzedazyMobilnej.Checked == true)
                    subiekt2sklep.uProdukty.WyborZnacznika = 1;
                else if (rbPozycjaDoSprzedazyAukcji.Checked == true)
                    subiekt2sklep.uProdukty.WyborZnacznika = 2;
                else
                    subiekt2sklep.uProdukty.WyborZnacznika = 0;
                #endregion WybierakPole

                subiekt2sklep.uProdukty.ProduktyRoznicaAktualizacji = this.chkProduktRoznica.Checked;
                // The unit is stored as the combo's visible Text rather than its SelectedValue, so
                // it holds whatever the user sees or typed.
                subiekt2sklep.uProdukty.ProduktyRoznicaJednostka = this.cbRoznicaJednostka.Text;
                // NumericUpDown values are decimal, and the int cast drops any fractional part.
                // The control's own Minimum and Maximum are the only range limits applied to these
                // numeric settings.
                subiekt2sklep.uProdukty.ProduktyRoznicaCzas = (int)this.nUDroznica.Value;

                subiekt2sklep.uProdukty.ZamowieniaZPrzed = (int)this.nUpDoZamowieniaZPrzed.Value;

                subiekt2sklep.uProdukty.InvoicesFromBefore = (int)this.nUpDInvoicesFromBefore.Value;

                subiekt2sklep.uProdukty.InvoiceDownload = (int)this.nUpDoInvoiceDownload.Value;
                // The direct (int) cast needs the combo's SelectedValue to be a boxed int. A value
                // bound as a string or long throws InvalidCastException here, and the catch below
                // then aborts every assignment that comes after this line. A null selection is
                // stored as 0.
                subiekt2sklep.uProdukty.RodzajFakturyKsef = this.cbKSEF.SelectedValue == null ? 0 : (int)this.cbKSEF.SelectedValue;
                // Same boxed-int requirement as the line above, with 0 used when nothing is
                // selected.
                subiekt2sklep.uProdukty.RodzajZamowieniaKsef = cbKSEFOrder.SelectedValue == null ? 0 : (int)cbKSEFOrder.SelectedValue;
                subiekt2sklep.uProdukty.ReceiptDownload = (int)this.nUpDoReceiptDownload.Value;
                subiekt2sklep.uProdukty.TimeReceipt = (int)this.nUpDTimeReceipt.Value;
                subiekt2sklep.uProdukty.UkryjProdukty = this.chkUkryjProdukty.Checked;
                subiekt2sklep.uProdukty.TylkoZaktualizowane = this.chkTylkoZaktualizowane.Checked;
                subiekt2sklep.uProdukty.StanyProdukty = this.chkSendStany.Checked;

                #region PolePaczki
                // Parcel field mapping for orders. An empty string means no field is chosen, so a
                // null selection can be told apart only as an empty value.
                subiekt2sklep.uProdukty.PolePaczki = this.cbPackageNumberOrder.SelectedValue == null ? string.Empty : this.cbPackageNumberOrder.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PoleData = this.cbPackageDateOrder.SelectedValue == null ? string.Empty : this.cbPackageDateOrder.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PoleSpedytor = this.cbPackageSpedytorOrder.SelectedValue == null ? string.Empty : this.cbPackageSpedytorOrder.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PolePlatnosc = this.cbPackagePaymentOrder.SelectedValue == null ? string.Empty : this.cbPackagePaymentOrder.SelectedValue.ToString();
                // The separator text is stored exactly as typed, without trimming, so a single
                // space or an empty string is a valid separator.
                subiekt2sklep.uProdukty.PoleSeparator = this.txtFieldPackageSeparator.Text;
                subiekt2sklep.uProdukty.PoleObsluga = this.chkPolaZamWlacz.Checked;
                subiekt2sklep.uProdukty.UwagiObsluga = this.chkPolaZamWlaczUwagi.Checked;
                subiekt2sklep.uProdukty.PackageOnlySettings = this.chkPackageOnlySettings.Checked;
                subiekt2sklep.uProdukty.NotSentOrders = this.chkNotSentOrders.Checked;

                // Parcel field mapping for invoices. It mirrors the order mapping above and
                // follows the same empty-string rule when nothing is selected.
                subiekt2sklep.uProdukty.PolePaczkiFakt = this.cbPackageNumberInvoice.SelectedValue == null ? string.Empty : this.cbPackageNumberInvoice.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PoleDataFakt = this.cbPackageDateInvoice.SelectedValue == null ? string.Empty : this.cbPackageDateInvoice.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PoleSpedytorFakt = this.cbPackageSpedytorInvoice.SelectedValue == null ? string.Empty : this.cbPackageSpedytorInvoice.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PolePlatnoscFakt = this.cbPackagePaymentInvoice.SelectedValue == null ? string.Empty : this.cbPackagePaymentInvoice.SelectedValue.ToString();
                subiekt2sklep.uProdukty.PoleObslugaFakt = this.chkPolaFaktWlacz.Checked;
                #endregion Pola paczki

                subiekt2sklep.uProdukty.NowaInstalacja = this.chkNowainstalacja.Checked;
                subiekt2sklep.uProdukty.Niezaktualizowane = this.chkNiezaktualizowane.Checked;
                subiekt2sklep.uProdukty.UpdateSoft = this.chkUpdateSoft.Checked;
                subiekt2sklep.uProdukty.GroupByMailAndDeliveryTime = this.chkGroupByMailAndDeliveryTime.Checked;
                subiekt2sklep.uProdukty.PresentmentCurrency = this.chkPresentmentCurrency.Checked;
                subiekt2sklep.uProdukty.AddDescDeliveryAndProducer = this.chkAddDescDeliveryAndProducer.Checked;
                subiekt2sklep.uProdukty.EnableUsers = this.chkEnableUsers.Checked;
                subiekt2sklep.uProdukty.DeleteStatus = this.chkStatusUsun.Checked;
                subiekt2sklep.uProdukty.ExpParPola = this.chkExpPola.Checked;
                subiekt2sklep.uProdukty.ExpParCecha = this.chkExpCech.Checked;

                subiekt2sklep.uProdukty.NowaMetodaEksportuParametrow = this.noweWyslijParametryCheckBox.Checked;

                subiekt2sklep.uProdukty.ExpParNormal = this.chkExpNormal.Checked;
                subiekt2sklep.uProdukty.GabarytParametr = this.chkGabarytParametr.Checked;
                subiekt2sklep.uProdukty.ParametrTextValue = this.chkParametrTextValue.Checked;
                subiekt2sklep.uProdukty.ParameterDeleteOnUpdate = this.chkDeleteParmsWhenUpdating.Checked;
                subiekt2sklep.uProdukty.StockParametr = this.chkStockParametr.Checked;
                subiekt2sklep.uProdukty.DostepnoscCechaPoleBaza = this.cBDostepnosc.SelectedValue == null ? string.Empty : cBDostepnosc.SelectedValue.ToString();
                subiekt2sklep.uProdukty.cbProdDostCzas = this.cbProdDostCzas.SelectedValue == null ? string.Empty : cbProdDostCzas.SelectedValue.ToString();
                subiekt2sklep.uProdukty.cbProdNieCzas = this.cbProdNieCzas.SelectedValue == null ? string.Empty : cbProdNieCzas.SelectedValue.ToString();
                // Any whitespace-only input is stored as an empty string, while any other text is
                // stored untrimmed. For example, "  " is saved as "", but " 5 " stays " 5 ".
                subiekt2sklep.uProdukty.mTxtProdDostIle = !string.IsNullOrWhiteSpace(mTxtProdDostIle.Text) ? mTxtProdDostIle.Text : string.Empty;
                subiekt2sklep.uProdukty.mTxtProdNieIle = !string.IsNullOrWhiteSpace(mTxtProdNieIle.Text) ? mTxtProdNieIle.Text : string.Empty;
                subiekt2sklep.uProdukty.ExpAtrybut = this.chkAtrybuty.Checked;

                subiekt2sklep.uProdukty.DisableModel = this.chkDisableModel.Checked;
                subiekt2sklep.uProdukty.UpdateVariantsPriceByMainProduct = this.chkUpdateVariantsPriceByMainProduct.Checked;
                subiekt2sklep.uProdukty.ExpAtrybutPola = this.chkAtrybutyPola.Checked;
                subiekt2sklep.uProdukty.ExpAtrybutWaga = this.chkAtrybutyWaga.Checked;
                subiekt2sklep.uProdukty.UsunAtrybutyBaza = this.chkUsunAtrybuty.Checked;
                subiekt2sklep.uProdukty.ExpAtrybutMagazyn = this.chkAtrybutyMagazyn.Checked;
                // The result always equals the box's Text: non-empty text is kept as is, and empty
                // text stays empty.
                subiekt2sklep.uProdukty.SeparatorAtrybutu = this.txtSepAtrybutu.Text != string.Empty ? this.txtSepAtrybutu.Text : string.Empty;
                subiekt2sklep.uProdukty.NowaKategoria = this.chkNewKategoria.Checked;
                subiekt2sklep.uProdukty.OstatniaKategoria = this.chkOstatniaKategoria.Checked;
                subiekt2sklep.uProdukty.PowiazanyNavi = this.chkPowiazaneNavi.Checked;
                subiekt2sklep.uProdukty.PromocjaSubiekt = this.chkPromocjaSubiekt.Checked;
                subiekt2sklep.uProdukty.PromocjaHurt = this.chkBoxPromoHurt.Checked;
                subiekt2sklep.uProdukty.UsunFaktury = this.chkUsunFaktury.Checked;
                subiekt2sklep.uProdukty.GrupyOff = this.chkGrupyOff.Checked;
                subiekt2sklep.uProdukty.KategoriaOff = this.chkKategoriaOff.Checked;
                subiekt2sklep.uProdukty.QtyProductDecimal = this.chkQtyProductDecimal.Checked;
                subiekt2sklep.uProdukty.ReplaceDostawaTekst = this.chkReplaceDostawaTekst.Checked;
                subiekt2sklep.uProdukty.WylaczTriggery = this.chkTrigger.Checked;
                // The date is reset only when the box is checked. Unchecking the box leaves the
                // previously stored CheckTriggery date in place.
                if (chkTrigger.Checked)
                {
                    // Stores the date seven days before now. For example, saving on day 10 of a
                    // month stores day 3. The string uses ToShortDateString, so its format depends
                    // on the current culture.
                    var date = DateTime.Now.AddDays(-7);
                    subiekt2sklep.uProdukty.CheckTriggery = date.ToShortDateString();
                }

                subiekt2sklep.uProdukty.UsunGradacjeProdukt = this.chkUsunGradacje.Checked;

                subiekt2sklep.uProdukty.MaxQty = (int)this.nUDmaxQty.Value;
                subiekt2sklep.uProdukty.ReplaceMaxQty = (int)this.nUpDReplaceMaxQty.Value;

                subiekt2sklep.uProdukty.PackageLastDays = (int)this.nUDPackageLastDays.Value;
                subiekt2sklep.uProdukty.ProductReserve = (int)this.nUpDProductReserve.Value;
                subiekt2sklep.uProdukty.ProductReserveForComponents = (int)this.nUDReserveForComponents.Value;

                subiekt2sklep.uProdukty.PromoDays = (int)this.nUDPromoDays.Value;
                subiekt2sklep.uProdukty.IleSzybka = (int)this.nUpDPackProduct.Value;
                subiekt2sklep.uProdukty.CzasPostoju = (int)this.nUpDTimeStop.Value;
                // The value comes from a helper method rather than a direct cast of the control
                // value.
                subiekt2sklep.uProdukty.MaxRequestsPerMinute = this.MaxRequestsPerMinuteZKontrolki();
                subiekt2sklep.uProdukty.wysylajTylkozeSklepZamoCheckBox = this.chkTylkoZeSklepuZam.Checked;
                subiekt2sklep.uProdukty.PromocjaBezGlownej = this.chkPromoBezGlownej.Checked;
                subiekt2sklep.uProdukty.Dieta = this.chkDieta.Checked;
                subiekt2sklep.uProdukty.SetOrderOnlyInvoice = this.chkSetOrderOnlyInvoice.Checked;
                subiekt2sklep.uProdukty.DostawaZero = this.chkDostawaZero.Checked;


                subiekt2sklep.uProdukty.SklepNazwaProduktu = this.cbNazwaProduktu.SelectedValue == null ? string.Empty : cbNazwaProduktu.SelectedValue.ToString();
                #region KategoriaDomyslna
                // The variable number is reused for several combos below, so it must be reset to 0
                // before each parse. int.TryParse sets it to 0 when parsing fails, so a selected
                // value that is not numeric is stored as 0.
                int number;
                number = 0;
                if (cbKategoriaDomyslna.SelectedValue != null)
                {
                    int.TryParse(cbKategoriaDomyslna.SelectedValue.ToString(), out number);
                }
                // This null check repeats the one above. Either way, a null selection gives 0.
                subiekt2sklep.uProdukty.KategoriaDomyslna = cbKategoriaDomyslna.SelectedValue == null ? 0 : number;
                #endregion KategoriaDomyslna
                #region Pakuj Status
                // The reset to 0 is needed because number still holds the default category parsed
                // just above.
                number = 0;
                if (cbPackStatus.SelectedValue != null)
                {
                    int.TryParse(cbPackStatus.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.PackStatus = number;
                #endregion Pakuj Status
                #region Pol status 
                number = 0;
                if (cbChangeShopStatus.SelectedValue != null)
                {
                    int.TryParse(cbChangeShopStatus.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.ChangeShopStatus = number;

                // The reset is needed because number still holds the shop-status value from the
                // block above.
                number = 0;
                if (cbDefaultExportOrderChannel.SelectedValue != null)
                {
                    int.TryParse(cbDefaultExportOrderChannel.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.ExportDomyslnyKanalSprzedazy = number;
                #endregion Pol status 
                subiekt2sklep.uProdukty.SklepSymbolProduktu = this.cbSymbol.SelectedValue == null ? string.Empty : cbSymbol.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepSkroconyProduktu = this.cbKrotkiOpis.SelectedValue == null ? string.Empty : cbKrotkiOpis.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaDetal = this.cBcenaDetal.SelectedValue == null ? string.Empty : cBcenaDetal.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaHurt = this.cBcenaHurt.SelectedValue == null ? string.Empty : cBcenaHurt.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaSRP = this.cBcenaSRP.SelectedValue == null ? string.Empty : cBcenaSRP.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaPromo = this.cBcenaPromo.SelectedValue == null ? string.Empty : cBcenaPromo.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto3 = this.cBcenaNetto3.SelectedValue == null ? string.Empty : cBcenaNetto3.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto4 = this.cBcenaNetto4.SelectedValue == null ? string.Empty : cBcenaNetto4.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto5 = this.cBcenaNetto5.SelectedValue == null ? string.Empty : cBcenaNetto5.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto6 = this.cBcenaNetto6.SelectedValue == null ? string.Empty : cBcenaNetto6.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto7 = this.cBcenaNetto7.SelectedValue == null ? string.Empty : cBcenaNetto7.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto8 = this.cBcenaNetto8.SelectedValue == null ? string.Empty : cBcenaNetto8.SelectedValue.ToString();
                subiekt2sklep.uProdukty.SklepCenaNetto9 = this.cBcenaNetto9.SelectedValue == null ? string.Empty : cBcenaNetto9.SelectedValue.ToString();
                subiekt2sklep.uProdukty.wagaProduktu = this.cBWagaProd.SelectedValue == null ? string.Empty : cBWagaProd.SelectedValue.ToString();

                subiekt2sklep.uProdukty.NazwaProducenta = this.cbNazwaProducenta.SelectedValue == null ? string.Empty : cbNazwaProducenta.SelectedValue.ToString();
                subiekt2sklep.uProdukty.ProduktyLokalizacja = this.cbLokalizacja.SelectedValue == null ? string.Empty : cbLokalizacja.SelectedValue.ToString();
                subiekt2sklep.uProdukty.ProduktyPoleIdProduktu = this.cbPoleIdProduktu.SelectedValue == null ? string.Empty : cbPoleIdProduktu.SelectedValue.ToString();
                subiekt2sklep.uProdukty.ProduktyPoleNumerAukcji = this.cbPoleNumerAukcji.SelectedValue == null ? string.Empty : cbPoleNumerAukcji.SelectedValue.ToString();

                subiekt2sklep.uProdukty.ProduktyHeight = this.cbHeight.SelectedValue == null ? string.Empty : cbHeight.SelectedValue.ToString();
                subiekt2sklep.uProdukty.ProduktyWidth = this.cbWidth.SelectedValue == null ? string.Empty : cbWidth.SelectedValue.ToString();
                subiekt2sklep.uProdukty.ProduktyDepth = this.cbDepth.SelectedValue == null ? string.Empty : cbDepth.SelectedValue.ToString();

                subiekt2sklep.uProdukty.EmoStan = this.cbEmoStan.SelectedValue == null ? string.Empty : cbEmoStan.SelectedValue.ToString();
                subiekt2sklep.uProdukty.EmoDostawca = this.cbDostawcazPola.SelectedValue == null ? string.Empty : cbDostawcazPola.SelectedValue.ToString();
                subiekt2sklep.uProdukty.UseDefaultNotifyQtyField = this.cbUseDefaultNotifyField.SelectedValue == null ? string.Empty : cbUseDefaultNotifyField.SelectedValue.ToString();
                subiekt2sklep.uProdukty.VirtualField = cbVirtualField.SelectedValue == null ? string.Empty : cbVirtualField.SelectedValue.ToString();
                // The direct (int) cast needs SelectedValue to be a boxed int, otherwise it throws
                // and aborts the rest of the save. A null selection gives 0.
                subiekt2sklep.uProdukty.AvailType = cbTypeAvailibility.SelectedValue == null ? 0 : (int)cbTypeAvailibility.SelectedValue;

                subiekt2sklep.uProdukty.VirtualFieldOn = chkVirtualField.Checked;

                subiekt2sklep.uProdukty.SklepEksportBrutto = this.chkEksportBrutto.Checked;
                subiekt2sklep.uProdukty.IAIOrderReservation = this.chkIAIOrderReservation.Checked;
                subiekt2sklep.uProdukty.SklepEksportZdjecia = this.chkEksportZdjecia.Checked;
                subiekt2sklep.uProdukty.SklepTylkoStan = this.chkEksportTylkoStan.Checked;
                subiekt2sklep.uProdukty.SklepBezZestawu = this.chkBezZestawu.Checked;
                subiekt2sklep.uProdukty.SklepSymbolFK = this.chkSymbolFK.Checked;
                subiekt2sklep.uProdukty.SklepUpdateSameSKU = this.chkRedCartUpdateProductsSameSKU.Checked;
                subiekt2sklep.uProdukty.SklepBezPromocji = this.chkBezPromocji.Checked;

                subiekt2sklep.uProdukty.FiltrProducent = this.chkFiltrProducentow.Checked;
                subiekt2sklep.uProdukty.FiltrDostawca = this.chkFiltrDostawca.Checked;
                subiekt2sklep.uProdukty.FiltrGrupa = this.chkFiltrGrupa.Checked;
                subiekt2sklep.uProdukty.ProducentGrupa = this.chkProducentKategoria.Checked;
                subiekt2sklep.uProdukty.PoleKategoria = this.chkPoleKategoria.Checked;

                subiekt2sklep.uProdukty.NowyDetal = this.chkDetal.Checked;
                subiekt2sklep.uProdukty.EdycjaKontr = this.chkEdycjaKontr.Checked;
                subiekt2sklep.uProdukty.KontrahentNIPmail = this.chkKontrahentNIPmail.Checked;

                subiekt2sklep.uProdukty.KontrahentFirmaImieNazwisko = this.chkKontrahentFirmaImieNazwisko.Checked;
                subiekt2sklep.uProdukty.DostawcaOdbiorca = this.chkDostawcaOdbiorca.Checked;
                subiekt2sklep.uProdukty.CompanyShopId = this.chkCompaanyShopId.Checked;

                subiekt2sklep.uProdukty.SymbolAutoSubiekt = this.chkSymboAutoSubiekt.Checked;
                subiekt2sklep.uProdukty.KontrahentPoziom = this.chkPoziomKontrahenta.Checked;
                subiekt2sklep.uProdukty.KontrahentPlatnosc = this.chkPlatnoscKontrahent.Checked;
                subiekt2sklep.uProdukty.AktualizujTelefon = this.chkAktualizacjaTelefonu.Checked;
                subiekt2sklep.uProdukty.AktualizujTelefonZawszeJakoPodstawowy = this.chkAktualizacjaTelefonuZawszeJakoPodstawowy.Checked;

                subiekt2sklep.uProdukty.AllowChangeEmail = this.chkAllowChangeEmail.Checked;
                subiekt2sklep.uProdukty.AllowChangeEmailAsDefaultContact = this.chkAllowChangeEmailAsDefaultContact.Checked;
                subiekt2sklep.uProdukty.AddressWithOutAPI = this.chkAddressWithOutAPI.Checked;
                subiekt2sklep.uProdukty.AlwaysAddPerson = this.chkAlwaysAddPerson.Checked;
                subiekt2sklep.uProdukty.DiscountPriceLevel = this.chkDiscountPriceLevel.Checked;

                subiekt2sklep.uProdukty.AdresNoChange = this.chkAdresNoChange.Checked;
                subiekt2sklep.uProdukty.Adres2NoChange = this.chkAdres2NoChange.Checked;
                subiekt2sklep.uProdukty.Adres2NoChangeAddDelivery = this.chkAdres2NoChangeAddDelivery.Checked;
                subiekt2sklep.uProdukty.WithOutPhone = this.chkWithOutPhone.Checked;
                subiekt2sklep.uProdukty.UzyjMiejscaKontaktu = this.chkUzyjMiejscaKontaktu.Checked;
                subiekt2sklep.uProdukty.AlwaysAddNewDeliveryAddress = this.chkAddAlwaysDeliveryAddress.Checked;
                subiekt2sklep.uProdukty.TylkoAdresGlowny = this.chkKontrahentAdresGlowny.Checked;
                subiekt2sklep.uProdukty.RabatyLEO = this.chkRabatyLEO.Checked;
                subiekt2sklep.uProdukty.PaczkomatAdres = this.chkPaczkomatAdres.Checked;
                subiekt2sklep.uProdukty.KontrahentJednorazowy = this.chkJednorazowy.Checked;
                subiekt2sklep.uProdukty.NiedodawajProZam = this.chkNiedodawajProZam.Checked;
                subiekt2sklep.uProdukty.BlokujZamProdukt = this.chkBlokujProdukt.Checked;
                subiekt2sklep.uProdukty.MM = this.chkMM.Checked;
                subiekt2sklep.uProdukty.ZamSklepInternetowy = this.chkSklepInternetowy.Checked;
                subiekt2sklep.uProdukty.ZamZaliczka = this.chkZamZaliczka.Checked;
                subiekt2sklep.uProdukty.StanBezRezerwacji = this.chkStanBezRezerwacji.Checked;
                subiekt2sklep.uProdukty.ZeroPrice = this.chkZeroPrice.Checked;
                subiekt2sklep.uProdukty.CacheProduct = this.chkCacheProduct.Checked;
                subiekt2sklep.uProdukty.CacheVariantProduct = this.chkCacheVariantProduct.Checked;
                subiekt2sklep.uProdukty.RemoveNotExistsProducts = this.chkRemoveNotExistsProducts.Checked;
                subiekt2sklep.uProdukty.IncludeKosztZPartii = this.chkIncludeKosztZPartii.Checked;
                subiekt2sklep.uProdukty.CzyPorownanieCache = this.chkCzyPorownanieCache.Checked;
                subiekt2sklep.uProdukty.ProduktStanMinimalny = this.chkStanMinimalny.Checked;
                subiekt2sklep.uProdukty.AddOnlyNewProduct = this.chkAddOnlyNewProduct.Checked;
                subiekt2sklep.uProdukty.RozbijKompletNew = this.chkRozbijKompletNew.Checked;
                subiekt2sklep.uProdukty.OnlyOneConnection = this.chkOnlyOneConnection.Checked;
                subiekt2sklep.uProdukty.UOM2Option = this.chkUom2Option.Checked;
                subiekt2sklep.uProdukty.IsAnonymizer = this.chkIsAnonymizer.Checked;
                subiekt2sklep.uProdukty.IsInactiveVAT = this.chkIsInactiveVAT.Checked;

                subiekt2sklep.uProdukty.WithOutReplaceNumber = this.chkWithOutReplaceNumber.Checked;
                subiekt2sklep.uProdukty.RozbijSkladniki = this.chkRozbijSkladniki.Checked;
                subiekt2sklep.uProdukty.KompletMergeLines = this.chkKompletMergeLines.Checked;
                subiekt2sklep.uProdukty.SyliusChannelDefault = this.chkSyliusDefault.Checked;
                subiekt2sklep.uProdukty.GroupByMail = this.chkGroupByMail.Checked;
                subiekt2sklep.uProdukty.UpdateOrderWithoutPayments = this.chkUpdateOrdersWitoutPayments.Checked;
                subiekt2sklep.uProdukty.Name2Description = this.chkName2Description.Checked;
                subiekt2sklep.uProdukty.RabatWcennikuPromocja = this.chkRabatWcennikuPromocja.Checked;

                subiekt2sklep.uProdukty.BreakTheKitByPercentage = this.chkBreakTheKitSetByPercentage.Checked;
                subiekt2sklep.uProdukty.VATzZestawu = this.chkVATzZestawu.Checked;
                subiekt2sklep.uProdukty.szukajPoKodzieEAN = this.chkSzukajPoEAN.Checked;
                subiekt2sklep.uProdukty.KursSubiekt = this.chkKursSubiekt.Checked;
                subiekt2sklep.uProdukty.VATzSubiekt = this.chkVATzSubiekt.Checked;
                subiekt2sklep.uProdukty.JMzSubiekt = this.chkJednostkaSubiekt.Checked;

                subiekt2sklep.uProdukty.UslugaJednorazowaJezeliNieMa = this.chkUslugaJednorazowa.Checked;
                subiekt2sklep.uProdukty.ZestawJezeliNieMa = this.chkZestawJezeliNiema.Checked;

                subiekt2sklep.uProdukty.CheckERPNumber = this.chkCheckERPNumber.Checked;

                subiekt2sklep.uProdukty.TranslacjaJednostekMiar = this.chkTranslacjaJednostek.Checked;
                #region JednorazowaSymbolDoOpisu
                // Saves true only when the name radio is checked. Every other radio state in the
                // group is saved as false.
                subiekt2sklep.uProdukty.JednorazowaSymboldoOpisu = this.rbJednorazowaNazwa.Checked;
                #endregion  JednorazowaSymbolDoOpisu
                subiekt2sklep.uProdukty.ZamBezPlatnosci = this.chkZamBezPlatnosci.Checked;
                subiekt2sklep.uProdukty.AddOrderPayment = this.chkAddOrderPayment.Checked;
                subiekt2sklep.uProdukty.PodmienZamiennik = this.chkPodmienZamiennik.Checked;
                subiekt2sklep.uProdukty.ExceededSymbol = this.chkExceededSymbol.Checked;
                subiekt2sklep.uProdukty.PodmienMagazyn = this.chkPodmienMagazyn.Checked;
                subiekt2sklep.uProdukty.GroupOrders = this.chkGroupOrders.Checked;
                subiekt2sklep.uProdukty.OrderMultiWarehouse = this.chkOrderMultiWarehouse.Checked;
                subiekt2sklep.uProdukty.ZamLastId = this.chkZamLastId.Checked;
                subiekt2sklep.uProdukty.AdresDostawyzKontrahenta = this.chkAdresDostawydlaKontrahenta.Checked;
                subiekt2sklep.uProdukty.UwzglednijRezerwacjePrzyPodmianie = this.chkUwzglednijRezerwacjePrzyPodmianie.Checked;
                subiekt2sklep.uProdukty.BlokujFaktZamBezPDF = this.chkBlokujFaktZamBezPDF.Checked;
                subiekt2sklep.uProdukty.KrajDoAmazonPodWyroznikRedCart = this.chkKrajDoAmazonRedCart.Checked;

                #region SklepOpisProduktu
                subiekt2sklep.uProdukty.SklepOpisProduktu = this.cbOpis.SelectedValue == null ? string.Empty : cbOpis.SelectedValue.ToString();
                #endregion SklepOpisProduktu
                subiekt2sklep.uProdukty.SendQuantitySold = this.chkSendQuantitySold.Checked;
                subiekt2sklep.uProdukty.SendPurchasePrice = this.chkSendPurchasePrice.Checked;
                subiekt2sklep.uProdukty.MontazKompletow = this.chkMontazKompletow.Checked;
                subiekt2sklep.uProdukty.MMPrzezSfera = this.chkMMPrzezSfera.Checked;
                subiekt2sklep.uProdukty.MMOneToOne = this.chkMMOneToOne.Checked;
                subiekt2sklep.uProdukty.MMDoNotExplodeBundle = this.chkMMDoNotExplodeBundle.Checked;
                subiekt2sklep.uProdukty.MontazKompletowPodKonfig = this.chkMKompletowPodKonfig.Checked;
                subiekt2sklep.uProdukty.RozbijZamNaPodstawieZaawansRotacji = this.chkRozbicieRotacjaZam.Checked;
                subiekt2sklep.uProdukty.MontazKompletowSpozaZamowien = this.chkMKompletowSpozaZam.Checked;
                subiekt2sklep.uProdukty.WyslijOpcjeDoProduktowRedcart = this.chkWyslijOpcjeDoProduktowRedcart.Checked;
                subiekt2sklep.uProdukty.AtrybutWartoscSymbol = this.chkAtrybutWartoscSymbol.Checked;
                subiekt2sklep.uProdukty.NoPurchasePrice = this.chkNoPurchasePrice.Checked;
                subiekt2sklep.uProdukty.ReplaceSKUfromIDinShop = this.chkReplaceSKUfromID.Checked;
                subiekt2sklep.uProdukty.AddQuantityToAdditionalFields = this.chkAddQuantityToAdditionalFields.Checked;
                subiekt2sklep.uProdukty.MultiWarianty = this.chkMultiWariant.Checked;
                subiekt2sklep.uProdukty.MMOdlozonySkutekMagazynowy = this.chkMMzOdlozonymSkMag.Checked;
                subiekt2sklep.uProdukty.BezSymbolu = this.chkBezSymbolu.Checked;
                subiekt2sklep.uProdukty.AlwaysOrderId = this.chkAlwaysOrderId.Checked;
                subiekt2sklep.uProdukty.ValidateTAXNumber = this.chkValidateNIP.Checked;
                subiekt2sklep.uProdukty.OrdersOnlyUpdatePaid = this.chkUpdatedOnlyPaid.Checked;
                subiekt2sklep.uProdukty.OrdersOnlyUpdateStatus = this.chkUpdatedOnlyStatus.Checked;
                subiekt2sklep.uProdukty.OrderInsertPaid = this.chkOrderInsertPaid.Checked;
                subiekt2sklep.uProdukty.RozbijaSKU = this.chkRozbijaSKU.Checked;
                subiekt2sklep.uProdukty.PaidOrdersOnly = this.chkPaidOrdersOnly.Checked;
                subiekt2sklep.uProdukty.BezRabatu = this.chkBezRabatu.Checked;
                subiekt2sklep.uProdukty.MakeAlwaysInvoice = this.chkMakeAlwaysInvoice.Checked;
                subiekt2sklep.uProdukty.UsunWygenerowanePDFDok = this.chkUsunPDFDok.Checked;

                subiekt2sklep.uProdukty.SprawdzRezewacje = this.chkSprawdzRezerwacje.Checked;

                subiekt2sklep.uProdukty.SearchParametr = this.chkSearchParametr.Checked;
                subiekt2sklep.uProdukty.ProductsWithOutVerificationEAN = this.chkProductsWithoutEAN.Checked;
                subiekt2sklep.uProdukty.FormOnlyInvoice = this.chkFormOnlyInvoice.Checked;
                subiekt2sklep.uProdukty.FormOnlyInvoiceEmail = this.chkFormOnlyInvoiceEmail.Checked;
                subiekt2sklep.uProdukty.FormOnlyReceipt = this.chkFormOnlyReceipt.Checked;
                subiekt2sklep.uProdukty.NewShoperPromo = this.chkNewShoperPromo.Checked;
                subiekt2sklep.uProdukty.FormOnlyReceiptEmail = this.chkFormOnlyReceiptEmail.Checked;

                subiekt2sklep.uProdukty.ZamDataRealizacji = this.chkZamDateRealizacji.Checked;
                subiekt2sklep.uProdukty.Kompensata = this.chkKompensata.Checked;
                subiekt2sklep.uProdukty.FlagInputUpdateWithOut = this.chkFlagInputUpdatedWithout.Checked;
                subiekt2sklep.uProdukty.RemoveDuplicateProduct = this.chkRemoveDuplicateProduct.Checked;
                subiekt2sklep.uProdukty.GetPurchasePrice = this.chkGetOrderPurchasePrice.Checked;
                subiekt2sklep.uProdukty.SetPurchasePrice = this.chkSetOrderPurchasePrice.Checked;
                subiekt2sklep.uProdukty.ReplacePurchasePrice = this.chkReplacePurchasePrice.Checked;
                subiekt2sklep.uProdukty.UsunKategorie = this.chkUsunKategorie.Checked;
                subiekt2sklep.uProdukty.EnableUrlEncode = this.chkEnableUrlEncode.Checked;
                subiekt2sklep.uProdukty.SendReceipt2Invoice = this.chkSendReceipt2Invoice.Checked;
                subiekt2sklep.uProdukty.KompletPlus = this.chkKompletPlus.Checked;
                subiekt2sklep.uProdukty.KompletPlusBlock = this.chkKompletPlusBlock.Checked;
                subiekt2sklep.uProdukty.KompletGrosz = this.chkKompletGrosz.Checked;
                subiekt2sklep.uProdukty.KompletZaZero = this.chkKompletZaZero.Checked;

                subiekt2sklep.uProdukty.DocsMultipleEmail = this.chkDocsMultipleEmail.Checked;
                subiekt2sklep.uProdukty.Attribut2Description = this.chkAttribut2Description.Checked;
                subiekt2sklep.uProdukty.Attribut2Uwaga = this.chkAttribute2Uwaga.Checked;
                subiekt2sklep.uProdukty.DeliveryWithPayments = this.chkDeliveryWithPayments.Checked;

                subiekt2sklep.uProdukty.OrderAddShipnameToPaymentIfIsCOD = this.chkAddShipnameToPaymentIfISCod.Checked;
                subiekt2sklep.uProdukty.OrderPurchisePrice = this.chkOrderPurchisePrice.Checked;
                subiekt2sklep.uProdukty.BrakiZwrot = this.chkBrakiZwrot.Checked;
                subiekt2sklep.uProdukty.OrderSourceId = this.chkOrderSourceId.Checked;
                subiekt2sklep.uProdukty.UwagiWithoutNewLine = this.chkUwagiWithoutNewLine.Checked;
                subiekt2sklep.uProdukty.BaseLinkerQtySet = this.chkBaseLinkerQtySet.Checked;
                subiekt2sklep.uProdukty.SKUforSylius = this.chkSKUforSylius.Checked;
                subiekt2sklep.uProdukty.WithOutDeliveryCost = this.chkWithOutDeliveryCost.Checked;
                subiekt2sklep.uProdukty.OrderCurrencyPLN = this.chkOrderCurrencyPLN.Checked;
                subiekt2sklep.uProdukty.SendDocOnlyRelatedToOrders = this.chkSendDocOnlyRelatedToOrders.Checked;
                subiekt2sklep.uProdukty.GetAuctionAllegro = this.chkGetAllegroId.Checked;
                subiekt2sklep.uProdukty.OrderPaymentsHistory = this.chkGetOrderPaymentsHistory.Checked;
                subiekt2sklep.uProdukty.ReplaceLines = this.chkKompletReplaceLine.Checked;
                subiekt2sklep.uProdukty.ReplaceLinesWithRemove = this.chkKompletRemoveLine.Checked;
                subiekt2sklep.uProdukty.NoCheckOryginal = this.chkNoCheckOryginal.Checked;
                subiekt2sklep.uProdukty.NoCheckOryginals2s = this.chkNoCheckOryginals2s.Checked;
                subiekt2sklep.uProdukty.NumberZKField1 = this.chkNumberZKField1.Checked;
                subiekt2sklep.uProdukty.DropShippingEnable = this.chkDropShippingEnable.Checked;
                subiekt2sklep.uProdukty.DropShippingOne2One = this.chkDropShippingOne2One.Checked;
                subiekt2sklep.uProdukty.DropShippingPurchasePrice = this.chkDropShippingPurchasePrice.Checked;
                subiekt2sklep.uProdukty.SzukajPoKodzieKreskowymProdukty = this.chkSzukajPoKodzieKreskowym.Checked;
                subiekt2sklep.uProdukty.MultiplicationWarehouse = this.chkMultipliWarehouse.Checked;
                subiekt2sklep.uProdukty.FastWithOutVariants = this.chkFastWithOutVariants.Checked;
                subiekt2sklep.uProdukty.QtyfromFieldIfSet = this.chkQtyfromFieldIfSet.Checked;
                subiekt2sklep.uProdukty.UpdateWithOutAttribute = this.chkUpdateWithOutAttribute.Checked;
                #region PoleTypSkutkuMagazynowego 
                int number2;
                number2 = 0;
                if (cbSkutekMagazynowy.SelectedValue != null)
                {
                    int.TryParse(cbSkutekMagazynowy.SelectedValue.ToString(), out number2);
                }
                // A zero result is treated as "not chosen" and is saved as 1. This covers a null
                // selection, text that is not numeric, and a real value of 0, so 0 can never be
                // stored as the postpone effect.
                if (number2 == 0)
                {
                    number2 = 1;
                }
                subiekt2sklep.uProdukty.InvoicePostponeEffect = number2;
                #endregion CB typ skutek magazynowy
                #region CB jaki znak kompleta
                int number3;
                number3 = 0;
                // Unlike the stock-effect combos, 0 is a valid stored value here and is not
                // replaced.
                if (cbSposobLiczenieKompletow.SelectedValue != null)
                {
                    int.TryParse(cbSposobLiczenieKompletow.SelectedValue.ToString(), out number3);
                }
                subiekt2sklep.uProdukty.SposobLiczeniaKompletow = number3;
                #endregion
                #region CB OtherSKU
                // A null selection writes the literal "SGMTDG" rather than an empty string, unlike
                // most combos on this form.
                if (cbOtherSKU.SelectedValue != null)
                    subiekt2sklep.uProdukty.OtherSKU = this.cbOtherSKU.SelectedValue.ToString();
                else
                    subiekt2sklep.uProdukty.OtherSKU = "SGMTDG";
                #endregion

                #region CB OtherJM
                // A null selection writes the literal "SAT" as the default.
                if (cbOtherJM.SelectedValue != null)
                    subiekt2sklep.uProdukty.OtherJM = this.cbOtherJM.SelectedValue.ToString();
                else
                    subiekt2sklep.uProdukty.OtherJM = "SAT";
                #endregion

                #region PoleTypSkutkuMagazynowychParagon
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

                subiekt2sklep.uProdukty.ChangeSKU = chkChangeSKU.Checked;
                subiekt2sklep.uProdukty.PromoAlways = chkPromoAlways.Checked;
                subiekt2sklep.uProdukty.ChangeJM = chkChangeJM.Checked;

                subiekt2sklep.uProdukty.ReceiptPostponeEffect = number7;
                subiekt2sklep.uProdukty.InvoiceNetto = this.chkInvoiceNetto.Checked;
                subiekt2sklep.uProdukty.AddInvoice = this.chkAddInvoice.Checked;
                subiekt2sklep.uProdukty.ReceiptToInvoice = this.chkReceiptToInvoice.Checked;
                subiekt2sklep.uProdukty.InvoiceOnly = this.chkOnlyInvoice.Checked;
                subiekt2sklep.uProdukty.MMZeSkutkiemNaZrodlowym = this.chkMMzSkutkiemNaZrodl.Checked;

                #endregion

                subiekt2sklep.uProdukty.SymbolWymuszonegoKontrahenta = txtWymusSymbolKontrahenta.Text;
                // The prefix is trimmed, but the forced symbol above and the ZD symbol below are
                // stored untrimmed.
                subiekt2sklep.uProdukty.PrefiksSymboluKontrahenta = txtPrefiksSymboluKontrahenta.Text.Trim();
                subiekt2sklep.uProdukty.CzyNieZmieniacAdresuDlaWymuszonegoKontr = this.chkWymusNieAdresKontr.Checked;
                subiekt2sklep.uProdukty.CzyWymusicSymbolKontrahenta = this.chkWymusSymbolKontrahenta.Checked;
                subiekt2sklep.uProdukty.ReplaceMainAddress = this.chkReplaceMainAddress.Checked;
                subiekt2sklep.uProdukty.CzyWymusicSymbolBezNip = this.chkWymusbezNipu.Checked;
                subiekt2sklep.uProdukty.OnlyCompany = this.chkOnlyCompany.Checked;
                subiekt2sklep.uProdukty.InvoiceOrRecieptIfTaxNumberCompanyEmpty = this.chkCompanyTaxNumber.Checked;
                subiekt2sklep.uProdukty.GUSCheckNIP = this.chkGUS.Checked;
                subiekt2sklep.uProdukty.BreakTheKitByPrice = this.chkBreakTheKitSetByPrice.Checked;
                subiekt2sklep.uProdukty.TaxVIES = this.chkTaxVies.Checked;
                subiekt2sklep.uProdukty.OrderWithOutSortID = this.chkWithOutSortID.Checked;
                subiekt2sklep.uProdukty.AddDeliveryCostToLine = this.chkAddDeliveryCostToLine.Checked;
                subiekt2sklep.uProdukty.AddDeliveryCostToLineWDT = this.chkAddDeliveryCostToLineWDT.Checked;
                subiekt2sklep.uProdukty.VIESOffAndTrust = this.chkViesOffAndTrust.Checked;
                subiekt2sklep.uProdukty.ReprocessIncompleteOrders = this.chkReprocessIncompleteOrders.Checked;
                subiekt2sklep.uProdukty.AddPlatnik = this.chkAddPlatnik.Checked;
                // This combo uses -1, not 0, for no selection. The direct (int) cast still
                // requires SelectedValue to be a boxed int.
                subiekt2sklep.uProdukty.AddCustomerKSEF = this.cbAddCustomerKSEF.SelectedValue == null ? -1 : (int)cbAddCustomerKSEF.SelectedValue;

                subiekt2sklep.uProdukty.DaysZD = (int)nUDDaysZD.Value;
                subiekt2sklep.uProdukty.SaveZD = chkSaveZD.Checked;
                subiekt2sklep.uProdukty.SymbolKontrahentaZD = txtSymbolZD.Text;
                subiekt2sklep.uProdukty.PriceProductForShopNet = chkReplacePriceForNet.Checked;
                subiekt2sklep.uProdukty.VATDostawa = chkDostawaVAT.Checked;
                #region OPcje B2BL
                subiekt2sklep.uProdukty.B2BEnable = chkB2BEnable.Checked;
                subiekt2sklep.uProdukty.B2Bone2one = chkB2Bone2one.Checked;
                subiekt2sklep.uProdukty.B2BPurchasePrice = chkB2BPurchasePrice.Checked;
                subiekt2sklep.uProdukty.B2BDebug = chkB2BDebug.Checked;
                // The reset is needed because number still carries the export channel value parsed
                // earlier.
                number = 0;
                if (cbMagazynB2B.SelectedValue != null)
                {
                    int.TryParse(cbMagazynB2B.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.MagazynB2B = number;
                // A null selection leaves CennikB2B unchanged instead of clearing it, unlike the
                // other combos on this form.
                if (cbCennikB2B.SelectedValue != null)
                {
                    subiekt2sklep.uProdukty.CennikB2B = cbCennikB2B.SelectedValue.ToString();
                }
                number = 0;
                if (cbB2BPaymentReseller.SelectedValue != null)
                {
                    int.TryParse(cbB2BPaymentReseller.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.B2BPaymentReseller = number;
                number = 0;
                if (cbB2BPaymentCustomer.SelectedValue != null)
                {
                    int.TryParse(cbB2BPaymentCustomer.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.B2BPaymentCustomer = number;
                number = 0;
                if (cbB2BOutputDoc.SelectedValue != null)
                {
                    int.TryParse(cbB2BOutputDoc.SelectedValue.ToString(), out number);
                }
                subiekt2sklep.uProdukty.B2BOutputDocument = number;
                subiekt2sklep.uProdukty.B2BUser = txtB2BUser.Text;
                // The password is copied as plain text from the text box into the shared
                // configuration.
                subiekt2sklep.uProdukty.B2BPwd = txtB2BPassword.Text;
                subiekt2sklep.uProdukty.B2BCustomer = txtB2BCustomer.Text;
                subiekt2sklep.uProdukty.B2BReseller = txtB2BReseller.Text;
                subiekt2sklep.uProdukty.B2Bdb = txtB2Bdb.Text;
                #endregion B2B
                subiekt2sklep.uProdukty.DebugMode = chkDebugMode.Checked;
                subiekt2sklep.uProdukty.RemoveJS = chkRemoveJS.Checked;
                subiekt2sklep.uProdukty.NieWysylajZamowieniaJesliBrakTowaruNaMagazynie = chkBlockOrderOffStockWarehouse.Checked;
                subiekt2sklep.uProdukty.AlwaysItem = chkAlwaysItem.Checked;
                subiekt2sklep.uProdukty.AdditionalPaymentFields = chkZamowieniaDodatkowePlatnosci.Checked;
                subiekt2sklep.uProdukty.SendDocOnlyCurrentWarehouse = chkDocOnlyCurrentWarehouse.Checked;

                subiekt2sklep.uProdukty.WyszukajPoSymboluKontrahenta = chkWyszukajKontrahentaPoSymbolu.Checked;

                subiekt2sklep.uProdukty.IsReplaceMail = chkIsReplaceMail.Checked;
                subiekt2sklep.uProdukty.SearchAll = chkSearchAll.Checked;
                subiekt2sklep.uProdukty.SearchPhone = chkSearchPhone.Checked;
                #region replace mail
                subiekt2sklep.uProdukty.ReplaceMail = this.txtReplaceEmail.Text;
                #endregion the replace

                subiekt2sklep.uProdukty.NowaMetodaCzasyDostepnosci = chkNowaMetodaCzasyDostepnosci.Checked;
                subiekt2sklep.uProdukty.StanProduktuJakoLiczbaCalkowita = chkStanProduktuJakoLiczbaCalkowita.Checked;
                subiekt2sklep.uProdukty.SendShortDescriptionBaseLinker = chkWyslijOpisSkroconyBaseLinker.Checked;

                subiekt2sklep.uProdukty.SellyPersonalComment = chkSellyPersonalComment.Checked;
                subiekt2sklep.uProdukty.SellyStanDostawcyJakoNull = chkSellyStanDostawcyJakoNull.Checked;
                subiekt2sklep.uProdukty.ChangeItemProducer = chkChangeItemProducer.Checked;
                subiekt2sklep.uProdukty.OrderProductPurchasePrice = chkOrderProductPurchasePrice.Checked;
                subiekt2sklep.uProdukty.OrderTransactionData = chkOrderTransactionData.Checked;

                subiekt2sklep.uProdukty.WithOutTransfer = chkWithOutTransfer.Checked;
                subiekt2sklep.uProdukty.RecoveryOrders = chkRecoveryOrders.Checked;
                subiekt2sklep.uProdukty.AdditionalFeesToOrderLines = chkAdditionalFeesToOrderLines.Checked;

                subiekt2sklep.uProdukty.SklepPlatnosciPobierzTylkoNiewyslane = chkSklepPlatnosciPobierzTylkoNiewyslane.Checked;
                // The numeric value is cast to int, which drops any fraction, exactly as with the
                // other numeric boxes.
                subiekt2sklep.uProdukty.SklepPlatnosciPobierzDniWstecz = (int)(nUPSklepPlatnosciPobierzDniWstecz.Value);
                subiekt2sklep.uProdukty.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow.Checked;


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
