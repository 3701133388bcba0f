/*
 * Fills the settings form's controls from stored configuration objects. uProdukty supplies most
 * options, uSMS the SMS fields, uDB the database name and uWebserwis the webservice type. Each
 * value is copied into a matching checkbox, text box, numeric spinner, radio button or combo box.
 * Each Zaladuj method covers one settings area and only reads its source, except ZaladujSubiekt,
 * which corrects and saves an out-of-range FlagsBeforeDays. After the plain copying, some methods
 * derive control state from the controls just filled: they enable dependent options, keep two
 * options mutually exclusive, or turn options off for certain webservice types. Values changed in
 * that derived step stay on the form only and are not written back to the settings objects here.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using subiekt2sklep.Formatki;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls;
using System.ServiceProcess;

namespace subiekt2sklep.Formatki
{
	public partial class sklep_ustawienia : RadForm
	{
		/// <summary>
		/// Loads the Subiekt tab: roughly two hundred one-to-one copies from uProdukty, with a few
		/// numeric values clamped or defaulted on the way, then a final block that sets Enabled and
		/// Checked on dependent checkboxes from the states just loaded.
		/// </summary>
		private void ZaladujSubiekt()
		{
			this.chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow.Checked = this.uProdukty.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow;
			this.chkRecoveryOrders.Checked = this.uProdukty.RecoveryOrders;
			this.chkVirtualHit.Checked = this.uProdukty.VirtualHit;
			this.chkWyslijOpisSkroconyBaseLinker.Checked = this.uProdukty.SendShortDescriptionBaseLinker;
			this.chkGetProductNameFromHTMLTitle.Checked = this.uProdukty.GetProductNameFromHTMLTitle;
			this.chkChangeOrdersDataToEnglishChars.Checked = this.uProdukty.ChangeOrdersDataToEnglishChars;
			this.chkDownloadAllPackage.Checked = this.uProdukty.DownloadAllPackage;
			this.chkNoInfiniteRequest.Checked = this.uProdukty.NoInfiniteRequest;
			this.chkBSWDebug.Checked = this.uProdukty.DebugBSW;
			this.chkBSWUpdateOrder.Checked = this.uProdukty.ZamUpdateBSW;
			this.chkBSWBlockOrder.Checked = this.uProdukty.BSWBlockOrder;
			this.chkBSWBlockReceipt.Checked = this.uProdukty.BSWBlockReceipt;
			this.chkBSWBlockState.Checked = this.uProdukty.BSWBlockState;
			this.chkBSWUpdateQueue.Checked = this.uProdukty.BSWUpdateQueue;
			this.chkBSWBlokInvoice.Checked = this.uProdukty.BSWBlockInvoice;
			this.chkBSWBlockOrderState.Checked = this.uProdukty.BSWBlockOrderState;
			// Only the lower bound is checked: a stored count below the spinner's Minimum is
			// raised to that Minimum, and any other stored value is assigned unchanged. The stored
			// setting itself is not corrected here.
			if (this.nUDBSWBlockToCount.Minimum > this.uProdukty.BSWBlockToCount) {
				this.nUDBSWBlockToCount.Value = this.nUDBSWBlockToCount.Minimum;
			}
			else {
				this.nUDBSWBlockToCount.Value = this.uProdukty.BSWBlockToCount;
			}
			// Same lower-bound rule as the block above, applied to the minimum queue size for the
			// BSW update option.
			if (this.nUDBSWUpdateQueue.Minimum > this.uProdukty.BSWUpdateToMinQueue) {
				this.nUDBSWUpdateQueue.Value = this.nUDBSWUpdateQueue.Minimum;
			}
			else {
				this.nUDBSWUpdateQueue.Value = this.uProdukty.BSWUpdateToMinQueue;
			}
			this.chkStanWieleBaz.Checked = this.uProdukty.CzyStanWieleBaz;
			this.chkWieleBazOrders.Checked = this.uProdukty.CzyOrdersWieleBaz;
			this.chkWieleBazMaster.Checked = this.uProdukty.CzyMasterWieleBaz;
			this.txtMiejsce.Text = this.uProdukty.SubMiejsce;
			this.chkPrefix.Checked = this.uProdukty.SubPrefix;
			this.chkEnableUnit.Checked = this.uProdukty.EnableUnit;
			this.chkDetal.Checked = this.uProdukty.NowyDetal;
			this.chkEdycjaKontr.Checked = this.uProdukty.EdycjaKontr;
			this.chkKontrahentNIPmail.Checked = this.uProdukty.KontrahentNIPmail;
			this.chkKontrahentFirmaImieNazwisko.Checked = this.uProdukty.KontrahentFirmaImieNazwisko;
			this.chkDostawcaOdbiorca.Checked = this.uProdukty.DostawcaOdbiorca;
			this.chkCompaanyShopId.Checked = this.uProdukty.CompanyShopId;
			this.chkSymboAutoSubiekt.Checked = this.uProdukty.SymbolAutoSubiekt;
			this.chkPoziomKontrahenta.Checked = this.uProdukty.KontrahentPoziom;
			this.chkPlatnoscKontrahent.Checked = this.uProdukty.KontrahentPlatnosc;
			this.chkAktualizacjaTelefonu.Checked = this.uProdukty.AktualizujTelefon;
			this.chkAktualizacjaTelefonuZawszeJakoPodstawowy.Checked = this.uProdukty.AktualizujTelefonZawszeJakoPodstawowy;
			this.chkAllowChangeEmail.Checked = this.uProdukty.AllowChangeEmail;
			this.chkAllowChangeEmailAsDefaultContact.Checked = this.uProdukty.AllowChangeEmailAsDefaultContact;
			this.chkAddressWithOutAPI.Checked = this.uProdukty.AddressWithOutAPI;
			this.chkAlwaysAddPerson.Checked = this.uProdukty.AlwaysAddPerson;
			this.chkDiscountPriceLevel.Checked = this.uProdukty.DiscountPriceLevel;
			this.chkAdresNoChange.Checked = this.uProdukty.AdresNoChange;
			this.chkAdres2NoChange.Checked = this.uProdukty.Adres2NoChange;
			this.chkAdres2NoChangeAddDelivery.Checked = this.uProdukty.Adres2NoChangeAddDelivery;
			this.chkWithOutPhone.Checked = this.uProdukty.WithOutPhone;
			this.chkUzyjMiejscaKontaktu.Checked = this.uProdukty.UzyjMiejscaKontaktu;
			this.chkAddAlwaysDeliveryAddress.Checked = this.uProdukty.AlwaysAddNewDeliveryAddress;
			this.chkKontrahentAdresGlowny.Checked = this.uProdukty.TylkoAdresGlowny;
			this.chkRabatyLEO.Checked = this.uProdukty.RabatyLEO;
			this.chkPaczkomatAdres.Checked = this.uProdukty.PaczkomatAdres;
			this.chkJednorazowy.Checked = this.uProdukty.KontrahentJednorazowy;
			this.chkNiedodawajProZam.Checked = this.uProdukty.NiedodawajProZam;
			this.chkBlokujProdukt.Checked = this.uProdukty.BlokujZamProdukt;
			this.chkMM.Checked = this.uProdukty.MM;
			this.chkSklepInternetowy.Checked = this.uProdukty.ZamSklepInternetowy;
			this.chkZamZaliczka.Checked = this.uProdukty.ZamZaliczka;
			this.chkRozbijKompletNew.Checked = this.uProdukty.RozbijKompletNew;
			this.chkOnlyOneConnection.Checked = this.uProdukty.OnlyOneConnection;
			this.chkUom2Option.Checked = this.uProdukty.UOM2Option;
			this.chkIsAnonymizer.Checked = this.uProdukty.IsAnonymizer;
			this.chkIsInactiveVAT.Checked = this.uProdukty.IsInactiveVAT;
			this.chkWithOutReplaceNumber.Checked = this.uProdukty.WithOutReplaceNumber;
			this.chkRozbijSkladniki.Checked = this.uProdukty.RozbijSkladniki;
			this.chkKompletMergeLines.Checked = this.uProdukty.KompletMergeLines;
			this.chkSyliusDefault.Checked = this.uProdukty.SyliusChannelDefault;
			this.chkGroupByMail.Checked = this.uProdukty.GroupByMail;
			this.chkUpdateOrdersWitoutPayments.Checked = this.uProdukty.UpdateOrderWithoutPayments;
			this.chkName2Description.Checked = this.uProdukty.Name2Description;
			this.chkRabatWcennikuPromocja.Checked = this.uProdukty.RabatWcennikuPromocja;
			this.chkBreakTheKitSetByPercentage.Checked = this.uProdukty.BreakTheKitByPercentage;
			this.chkVATzZestawu.Checked = this.uProdukty.VATzZestawu;
			this.chkSzukajPoEAN.Checked = this.uProdukty.szukajPoKodzieEAN;
			this.chkKursSubiekt.Checked = this.uProdukty.KursSubiekt;
			this.chkVATzSubiekt.Checked = this.uProdukty.VATzSubiekt;
			this.chkJednostkaSubiekt.Checked = this.uProdukty.JMzSubiekt;
			this.chkUslugaJednorazowa.Checked = this.uProdukty.UslugaJednorazowaJezeliNieMa;
			this.chkZestawJezeliNiema.Checked = this.uProdukty.ZestawJezeliNieMa;
			this.chkCheckERPNumber.Checked = this.uProdukty.CheckERPNumber;
			this.chkTranslacjaJednostek.Checked = this.uProdukty.TranslacjaJednostekMiar;
			// The chained assignment makes both radio buttons visible exactly when
			// UslugaJednorazowaJezeliNieMa is true, so the choice between symbol and name only
			// shows while that option is on.
			this.rbJednorazowaNazwa.Visible = (this.rbJednorazowaSymbol.Visible = this.uProdukty.UslugaJednorazowaJezeliNieMa);
			// Both radio buttons are set from the one flag with opposite values, so exactly one of
			// them is checked. For example, JednorazowaSymboldoOpisu = false checks
			// rbJednorazowaSymbol and unchecks rbJednorazowaNazwa.
			this.rbJednorazowaSymbol.Checked = !this.uProdukty.JednorazowaSymboldoOpisu;
			this.rbJednorazowaNazwa.Checked = this.uProdukty.JednorazowaSymboldoOpisu;
			this.chkZamBezPlatnosci.Checked = this.uProdukty.ZamBezPlatnosci;
			this.chkAddOrderPayment.Checked = this.uProdukty.AddOrderPayment;
			this.chkPodmienZamiennik.Checked = this.uProdukty.PodmienZamiennik;
			this.chkExceededSymbol.Checked = this.uProdukty.ExceededSymbol;
			this.chkPodmienMagazyn.Checked = this.uProdukty.PodmienMagazyn;
			this.chkGroupOrders.Checked = this.uProdukty.GroupOrders;
			this.chkOrderMultiWarehouse.Checked = this.uProdukty.OrderMultiWarehouse;
			this.chkZamLastId.Checked = this.uProdukty.ZamLastId;
			this.chkUwzglednijRezerwacjePrzyPodmianie.Checked = this.uProdukty.UwzglednijRezerwacjePrzyPodmianie;
			this.chkTylkoKategorie.Checked = this.uProdukty.tylkoKategorie;
			this.chkPW.Checked = this.uProdukty.dodajPW;
			this.chkNowyAlgorytmProdukty.Checked = this.uProdukty.NowyAlgorytmProdukty;
			this.chkProduktUsluga.Checked = this.uProdukty.ProduktJakoUsluga;
			this.chkProduktEAN.Checked = this.uProdukty.ProduktEAN;
			this.chkProduktEANFallbackSymbol.Checked = this.uProdukty.ProduktEANFallbackSymbol;
			this.chkTylkoWage.Checked = this.uProdukty.tylkoWage;
			this.chkTylkoNazwa.Checked = this.uProdukty.tylkoNazwa;
			this.chkDodajTylkoCene.Checked = this.uProdukty.tylkoCena;
			this.chkTylkoObrazki.Checked = this.uProdukty.tylkoZdjecia;
			this.chkTylkoOpis.Checked = this.uProdukty.tylkoOpis;
			this.chkTylkoOpisSkrocony.Checked = this.uProdukty.tylkoOpisSkrocony;
			this.chkTylkoEAN.Checked = this.uProdukty.tylkoEAN;
			this.chkTylkoURL.Checked = this.uProdukty.tylkoURL;
			this.chkTylkoLokalizacja.Checked = this.uProdukty.tylkoLokalizacja;
			this.chkTylkoIdProduktu.Checked = this.uProdukty.tylkoIdProduktu;
			this.chkTylkoNumerAukcji.Checked = this.uProdukty.tylkoNumerAukcji;
			this.chkSymbolToId.Checked = this.uProdukty.SymbolToId;
			this.txtPrefiks.Text = this.uProdukty.SubPrefixNazwa;
			this.txtWykluczeniaSkladnikow.Text = this.uProdukty.WykluczeniaSkladnikow;
			this.txtSelectedOrderSource.Text = this.uProdukty.SelectedOrderSource;
			this.txtPrefixProdukt.Text = this.uProdukty.PrefixProdukt;
			this.txtSymbolKosztowDstaw.Text = this.uProdukty.SymbolKosztowDostawy;
			this.chkPustyNipDetal.Checked = this.uProdukty.PustyNipDetal;
			this.chkNieZaznaczajJakoDetalJesliNIPPusty.Checked = this.uProdukty.NieZaznaczajJakoDetalJesliNIPPusty;
			this.chkBezStatusu.Checked = this.uProdukty.BezStatusu;
			this.chkEnableForeignKey.Checked = this.uProdukty.ForeignKey_Enable;
			this.chkStatusMagazyn.Checked = this.uProdukty.StatusMagazyn;
			this.chkMontazKompletow.Checked = this.uProdukty.MontazKompletow;
			this.chkMMPrzezSfera.Checked = this.uProdukty.MMPrzezSfera;
			this.chkMMOneToOne.Checked = this.uProdukty.MMOneToOne;
			this.chkMMDoNotExplodeBundle.Checked = this.uProdukty.MMDoNotExplodeBundle;
			this.chkMKompletowPodKonfig.Checked = this.uProdukty.MontazKompletowPodKonfig;
			this.chkRozbicieRotacjaZam.Checked = this.uProdukty.RozbijZamNaPodstawieZaawansRotacji;
			this.chkMKompletowSpozaZam.Checked = this.uProdukty.MontazKompletowSpozaZamowien;
			this.chkAtrybutWartoscSymbol.Checked = this.uProdukty.AtrybutWartoscSymbol;
			this.chkNoPurchasePrice.Checked = this.uProdukty.NoPurchasePrice;
			this.chkReplaceSKUfromID.Checked = this.uProdukty.ReplaceSKUfromIDinShop;
			this.chkAddQuantityToAdditionalFields.Checked = this.uProdukty.AddQuantityToAdditionalFields;
			this.chkMultiWariant.Checked = this.uProdukty.MultiWarianty;
			this.chkMMzOdlozonymSkMag.Checked = this.uProdukty.MMOdlozonySkutekMagazynowy;
			this.chkBezSymbolu.Checked = this.uProdukty.BezSymbolu;
			this.chkAlwaysOrderId.Checked = this.uProdukty.AlwaysOrderId;
			this.chkValidateNIP.Checked = this.uProdukty.ValidateTAXNumber;
			this.chkUpdatedOnlyPaid.Checked = this.uProdukty.OrdersOnlyUpdatePaid;
			this.chkUpdatedOnlyStatus.Checked = this.uProdukty.OrdersOnlyUpdateStatus;
			this.chkOrderInsertPaid.Checked = this.uProdukty.OrderInsertPaid;
			this.chkRozbijaSKU.Checked = this.uProdukty.RozbijaSKU;
			this.chkPaidOrdersOnly.Checked = this.uProdukty.PaidOrdersOnly;
			this.chkBezRabatu.Checked = this.uProdukty.BezRabatu;
			this.chkMakeAlwaysInvoice.Checked = this.uProdukty.MakeAlwaysInvoice;
			this.chkInvoiceNetto.Checked = this.uProdukty.InvoiceNetto;
			this.chkAddInvoice.Checked = this.uProdukty.AddInvoice;
			this.chkReceiptToInvoice.Checked = this.uProdukty.ReceiptToInvoice;
			this.chkInvoiceChangeField2.Checked = this.uProdukty.InvoiceChangeField2;
			this.chkAllInvoice.Checked = this.uProdukty.InvoiceAllInvoice;
			this.chkInvoicInERPOrder.Checked = this.uProdukty.InvoiceInERPOrder;
			this.chkInvoiceSendEmail.Checked = this.uProdukty.InvoiceSendMail;
			this.chkInvoiceWithOutDiffrent.Checked = this.uProdukty.InvoiceWithOutDiffrent;
			this.chkInvoiceOrderCategory.Checked = this.uProdukty.InvoiceOrderCategory;
			this.ckkInvoiceNoPrinterReceipt.Checked = this.uProdukty.InvoiceNoPrinterReceipt;
			this.chkOnlyInvoice.Checked = this.uProdukty.InvoiceOnly;
			this.chkReceiptOnlyPaid.Checked = this.uProdukty.ReceiptOnlyPaid;
			this.chkInvoiceOnlyPaid.Checked = this.uProdukty.InvoiceOnlyPaid;
			this.chkReceiptOnlyOrderExist.Checked = this.uProdukty.ReceiptOnlyOrderExist;
			this.chkReceiptChangeField2.Checked = this.uProdukty.ReceiptChangeField2;
			this.chkReceiptWithOutDiffrent.Checked = this.uProdukty.ReceiptWithOutDiffrent;
			this.chkReceiptsfromOrders.Checked = this.uProdukty.ReceiptsfromOrders;
			this.chkReceiptCurrencyFromOrder.Checked = this.uProdukty.ReceiptCurrencyFromOrder;
			this.chkReceiptInERPOrder.Checked = this.uProdukty.ReceiptInERPOrder;
			this.chkInvoiceOnlyOrderExist.Checked = this.uProdukty.InvoiceOnlyOrderExist;
			this.chkIsSendShopInvoice.Checked = this.uProdukty.IsSendShopInvoice;
			this.chkIsSendShopReceipt.Checked = this.uProdukty.IsSendShopReceipt;
			this.chkInvoiceSendState.Checked = this.uProdukty.InvoiceSendState;
			this.chkDownloadInvoicesFromOrders.Checked = this.uProdukty.DownloadInvoicesFromOrders;
			this.chkInvoiceOnlyFile.Checked = this.uProdukty.InvoiceOnlyFile;
			this.chkInvoiceWithCorrecting.Checked = this.uProdukty.InvoiceWithCorrecting;
			this.chkInvoiceMargin.Checked = this.uProdukty.InvoiceMargin;
			this.chkSendToKsef.Checked = this.uProdukty.SendToKsef;
			// A negative stored attempt count is shown as 3, while zero and positive values pass
			// through. For example, -1 shows 3 and 0 shows 0. Unlike FlagsBeforeDays below, the
			// replacement is not saved back.
			this.nUDMaxSendAttempsToKsef.Value = this.uProdukty.MaxSendAttemptstoKsef >= 0 ? this.uProdukty.MaxSendAttemptstoKsef : 3;
			this.chkRetailInvoice.Checked = this.uProdukty.RetailInvoice;
			this.chkFlagazProduktu.Checked = this.uProdukty.FlagazProduktu;
			this.chkDoNotChangeFlagIfItIsSet.Checked = this.uProdukty.DoNotChangeFlagIfItIsSet;
			this.chkDoNotChangeFlagOrdersCompletely.Checked = this.uProdukty.DoNotChangeFlagOrdersCompletely;
			// The stored day count is compared with the spinner's Minimum as a decimal. Anything
			// below it is replaced by 7 in both the control and uProdukty, and Save() persists the
			// change. Merely opening this tab can therefore rewrite the stored configuration.
			if ((decimal)this.uProdukty.FlagsBeforeDays < this.nUDFlagsBeforeDays.Minimum)
			{
				this.nUDFlagsBeforeDays.Value = 7m;
				this.uProdukty.FlagsBeforeDays = 7;
				this.uProdukty.Save();
			}
			else
			{
				// Values at or above Minimum are assigned without an upper-bound check.
				this.nUDFlagsBeforeDays.Value = this.uProdukty.FlagsBeforeDays;
			}
			this.chkMMzSkutkiemNaZrodl.Checked = this.uProdukty.MMZeSkutkiemNaZrodlowym;
			this.chkWymusSymbolKontrahenta.Checked = this.uProdukty.CzyWymusicSymbolKontrahenta;
			this.chkReplaceMainAddress.Checked = this.uProdukty.ReplaceMainAddress;
			this.chkWymusbezNipu.Checked = this.uProdukty.CzyWymusicSymbolBezNip;
			this.chkOnlyCompany.Checked = this.uProdukty.OnlyCompany;
			this.chkWymusNieAdresKontr.Checked = this.uProdukty.CzyNieZmieniacAdresuDlaWymuszonegoKontr;
			this.txtWymusSymbolKontrahenta.Text = this.uProdukty.SymbolWymuszonegoKontrahenta;
			this.txtPrefiksSymboluKontrahenta.Text = this.uProdukty.PrefiksSymboluKontrahenta;
			this.chkAdresDostawydlaKontrahenta.Checked = this.uProdukty.AdresDostawyzKontrahenta;
			this.chkCompanyTaxNumber.Checked = this.uProdukty.InvoiceOrRecieptIfTaxNumberCompanyEmpty;
			this.chkGUS.Checked = this.uProdukty.GUSCheckNIP;
			this.chkBreakTheKitSetByPrice.Checked = this.uProdukty.BreakTheKitByPrice;
			this.chkTaxVies.Checked = this.uProdukty.TaxVIES;
			this.chkWithOutSortID.Checked = this.uProdukty.OrderWithOutSortID;
			this.chkAddDeliveryCostToLine.Checked = this.uProdukty.AddDeliveryCostToLine;
			this.chkAddDeliveryCostToLineWDT.Checked = this.uProdukty.AddDeliveryCostToLineWDT;
			this.chkViesOffAndTrust.Checked = this.uProdukty.VIESOffAndTrust;
			this.chkReprocessIncompleteOrders.Checked = this.uProdukty.ReprocessIncompleteOrders;
			this.chkAddPlatnik.Checked = this.uProdukty.AddPlatnik;
			this.chkSaveZD.Checked = this.uProdukty.SaveZD;
			this.txtSymbolZD.Text = this.uProdukty.SymbolKontrahentaZD;
			// Zero and negative stored day counts fall back to 5. This test uses > 0, while the
			// KSeF attempts above use >= 0, so a stored 0 becomes 5 here but stays 0 there.
			this.nUDDaysZD.Value = (this.uProdukty.DaysZD > 0 ? this.uProdukty.DaysZD : 5);
			this.chkReplacePriceForNet.Checked = this.uProdukty.PriceProductForShopNet;
			this.chkDostawaVAT.Checked = this.uProdukty.VATDostawa;
			this.chkZamienWariantyJakoProste.Checked = this.uProdukty.ZamienWariantyJakoProduktyProste;
			this.chkReplaceItemToSet.Checked = this.uProdukty.ReplaceItemToSet;
			this.chkTylkoModel.Checked = this.uProdukty.AddOnlyModel;
			// Selection is by value rather than by index, so the group is matched through the
			// combo box's value member.
			this.cbDefaultProductGroup.SelectedValue = this.uProdukty.DefaultProductGroup;
			this.chkPobierzProduktyPodczasAktualizacjiDoSklepu.Checked = this.uProdukty.PobierzWszystkieProduktyPrzedAktualizacja;
			this.chkBlockOrderOffStockWarehouse.Checked = this.uProdukty.NieWysylajZamowieniaJesliBrakTowaruNaMagazynie;
			this.chkChangeSKU.Checked = this.uProdukty.ChangeSKU;
			this.chkPromoAlways.Checked = this.uProdukty.PromoAlways;
			this.chkChangeJM.Checked = this.uProdukty.ChangeJM;
			// From here on the code reads the controls' Checked states, not uProdukty. These lines
			// must therefore stay after all the copies above, or they would act on stale control
			// values. The intermediate warehouse transfer option through Sfera is only editable
			// while the MM option is checked.
			if (this.chkMM.Checked)
			{
				this.chkMMPrzezSfera.Enabled = true;
			}
			else
			{
				this.chkMMPrzezSfera.Enabled = false;
			}
			// Both kit-assembly sub-options are only editable while kit assembly itself is
			// checked. Their Checked values are left as loaded.
			if (this.chkMontazKompletow.Checked)
			{
				this.chkMKompletowPodKonfig.Enabled = true;
				this.chkMKompletowSpozaZam.Enabled = true;
			}
			else
			{
				this.chkMKompletowPodKonfig.Enabled = false;
				this.chkMKompletowSpozaZam.Enabled = false;
			}
			// The deferred-stock-effect option and the effect-on-source option are kept mutually
			// exclusive. When the deferred one is checked, the other is forced off and locked,
			// which only changes the form. If both were stored as true, the deferred option wins.
			if (this.chkMMzOdlozonymSkMag.Checked)
			{
				this.chkMMzSkutkiemNaZrodl.Checked = false;
				this.chkMMzSkutkiemNaZrodl.Enabled = false;
			}
			else
			{
				this.chkMMzSkutkiemNaZrodl.Enabled = true;
			}
			// This runs after the block above, so it sees the possibly forced-off state. If the
			// source-effect option is still checked, the deferred one was not checked, and it is
			// unchecked and locked.
			if (this.chkMMzSkutkiemNaZrodl.Checked)
			{
				this.chkMMzOdlozonymSkMag.Checked = false;
				this.chkMMzOdlozonymSkMag.Enabled = false;
				// Returning early keeps the line below from re-enabling the deferred option that
				// was just locked. When neither option is checked, both end up enabled.
				return;
			}
			this.chkMMzOdlozonymSkMag.Enabled = true;
		}

		/// <summary>
		/// Copies the SMS account fields and the on and eco flags from uSMS into the SMS tab. No
		/// derived state is computed.
		/// </summary>
		private void ZaladujSMS()
		{
			this.txtSMSName.Text = this.uSMS.Name;
			this.txtSMSNumer.Text = this.uSMS.Numer;
			this.txtSMSlogin.Text = this.uSMS.Login;
			this.chkSMSon.Checked = this.uSMS.On;
			this.chkSMSeco.Checked = this.uSMS.Eco;
		}

		/// <summary>
		/// Loads the shop attribute text and the multi-shop flag. Both come from uProdukty, not
		/// from a separate shop settings object.
		/// </summary>
		private void ZaladujSklep()
		{
			this.txtSklepCecha.Text = this.uProdukty.SklepCecha;
			this.chkWieleSklepow.Checked = this.uProdukty.SklepObsluga;
		}

		/// <summary>
		/// Reads the multiple-database flag and database name from uDB. These two lines are the
		/// only place in this file where uDB is read.
		/// </summary>
		private void ZaladujDBName()
		{
			this.chkWieleBaz.Checked = this.uDB.dbMultiple;
			this.txtDBname.Text = this.uDB.dbName;
		}

		/// <summary>
		/// Copies the Sello database name and the Sello on/off flag from uProdukty.
		/// </summary>
		private void ZaladujSello()
		{
			this.txtSelloDB.Text = this.uProdukty.SelloDB;
			this.chkWlaczSello.Checked = this.uProdukty.Sello;
		}

		/// <summary>
		/// Loads which product fields are updated in the shop: the full-update flags and the
		/// quick-update ones ending in Szybka. It then picks one radio button in each of two
		/// three-way groups and finally disables options for some webservice types.
		/// </summary>
		private void ZaladujCzyAktualizowac()
		{
			this.chkCzyCena.Checked = this.uProdukty.CzyCena;
			this.chkCzyCenaSRP.Checked = this.uProdukty.CzyCenaSRP;
			this.chkCzyCzasDostepnosci.Checked = this.uProdukty.CzyCzasDostepnosci;
			this.chkCzyDostepnosci.Checked = this.uProdukty.CzyDostepnosc;
			this.chkCzyEAN.Checked = this.uProdukty.CzyEAN;
			this.chkCzyJM.Checked = this.uProdukty.CzyJM;
			this.chkCzyKategoria.Checked = this.uProdukty.CzyKategoria;
			this.chkCzyKrotkiOpis.Checked = this.uProdukty.CzyKrotkiOpis;
			this.chkCzyNazwa.Checked = this.uProdukty.CzyNazwa;
			this.chkCzyOpis.Checked = this.uProdukty.CzyOpis;
			this.chkCzyProducent.Checked = this.uProdukty.CzyProducent;
			this.chkCzySEO.Checked = this.uProdukty.CzySEO;
			this.chkCzyStan.Checked = this.uProdukty.CzyStan;
			this.chkCzyWaga.Checked = this.uProdukty.CzyWaga;
			this.chkPrzeliczMaseNaKg.Checked = this.uProdukty.PrzeliczMaseNaKg;
			this.chkCzyWidok.Checked = this.uProdukty.CzyWidocznosc;
			this.chkCzyVAT.Checked = this.uProdukty.CzyVAT;
			this.chkCzyPriorytety.Checked = this.uProdukty.CzyPriorytety;
			this.chkCzyWymiary.Checked = this.uProdukty.CzyWymiary;
			this.chkCzyDodatkoweOpcjeProduktu.Checked = this.uProdukty.CzyDodatkoweOpcjeProduktu;
			this.chkCzyVATSzybka.Checked = this.uProdukty.CzyVATSzybka;
			this.chkCzyCenaSzybka.Checked = this.uProdukty.CzyCenaSzybka;
			this.chkCzySRPSzybka.Checked = this.uProdukty.CzySRPSzybka;
			this.chkCzyStanSzybka.Checked = this.uProdukty.CzyStanSzybka;
			this.chkCzyWidokSzybka.Checked = this.uProdukty.CzyWidokSzybka;
			this.chkCzyStatusSzybka.Checked = this.uProdukty.CzyStatusSzybka;
			this.chkCzyCzasSzybka.Checked = this.uProdukty.CzyCzasSzybka;
			this.chkCzyCenaSzybkaAtr.Checked = this.uProdukty.CzyCenaSzybkaAtr;
			this.chkCzyPolecany.Checked = this.uProdukty.CzyPolecany;
			// Two booleans map onto three radio buttons. When CzyDomyslnaWartoscWidocznosc is
			// false the off button is chosen, whatever DomyslnaWartoscWidocznosc holds. Otherwise
			// that second flag picks visible or hidden. For example, true and false check
			// radWidokNiewidoczny.
			if (this.uProdukty.CzyDomyslnaWartoscWidocznosc)
			{
				if (this.uProdukty.DomyslnaWartoscWidocznosc)
				{
					this.radWidokWidoczny.Checked = true;
				}
				else
				{
					this.radWidokNiewidoczny.Checked = true;
				}
			}
			else
			{
				this.radWidokWylacz.Checked = true;
			}
			// Same three-way mapping for SEO: CzySEOERP false selects radSEOWylacz. If it is true,
			// SEOERP chooses between taking SEO from the ERP (radSEOERP) and leaving it empty
			// (radSEOPuste).
			if (this.uProdukty.CzySEOERP)
			{
				if (this.uProdukty.SEOERP)
				{
					this.radSEOERP.Checked = true;
				}
				else
				{
					this.radSEOPuste.Checked = true;
				}
			}
			else
			{
				this.radSEOWylacz.Checked = true;
			}
			// If the webservice type matches any of the three values returned by tE1kD1vbB, five
			// options are forced off and locked. They are the quick SRP price, recommended, extra
			// product options, SRP price and priorities. This block must stay after the copies
			// above because it overrides what they loaded, and uProdukty keeps the stored values.
			if (this.uWebserwis.typWebserwisu == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-128517176 - 580827904 ^ -709043516) || this.uWebserwis.typWebserwisu == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(653655217 >> 2 ^ 163177728) || this.uWebserwis.typWebserwisu == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273361779))
			{
				this.chkCzySRPSzybka.Enabled = false;
				this.chkCzySRPSzybka.Checked = false;
				this.chkCzyPolecany.Enabled = false;
				this.chkCzyPolecany.Checked = false;
				this.chkCzyDodatkoweOpcjeProduktu.Checked = false;
				this.chkCzyDodatkoweOpcjeProduktu.Enabled = false;
				this.chkCzyCenaSRP.Enabled = false;
				this.chkCzyCenaSRP.Checked = false;
				this.chkCzyPriorytety.Enabled = false;
				this.chkCzyPriorytety.Checked = false;
			}
		}
	}
}
