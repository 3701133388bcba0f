/*
 * Moves settings in both directions between the settings objects uProdukty, uSMTP, uSMS and uDB
 * and the controls of the settings window. Zaladuj copies stored values into controls, sends each
 * UstDok row with a positive ID through the SaveUstDok stored procedure, and cuts out-of-range
 * numbers down to their control's Maximum, saving them back at once. Saving starts in
 * butZapisz_Click, which only shows a wait indicator and starts the bwZapisz background worker.
 * ZapiszWszystko runs the Zapisz steps, which copy control state into the settings objects, and
 * then persists all four objects with their Save calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using bralaVik;
using subiekt2sklep;
using System.Data.Common;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {

        /// <summary>
        /// Loads every setting from uProdukty into the window's controls and, as a side effect,
        /// writes each numbered UstDok row to the database through SaveUstDok, when a UstDok table
        /// is loaded (no loader here fills it, see README). Errors in the
        /// database part are shown in a message box and skip all assignments inside the try, but
        /// the radio buttons and numeric fields below are still filled.
        /// </summary>
        private void Zaladuj()
        {

            try
            {
                // ZaladujFlagi runs before the connection opens, so an exception from it also goes
                // to the catch and leaves every control set inside this try untouched by this
                // method.
                ZaladujFlagi(IdUstawienia);


                // The connection string comes from Form1.GetConnStr(10); the using block disposes
                // the connection even when a statement below throws.
                using (SqlConnection tempcon = new SqlConnection(Form1.GetConnStr(10)))
                {

                    tempcon.Open();
                    // Open either succeeds or throws into the catch, so this check is the normal
                    // path; if it were false, nothing in the block would run, including the long
                    // list of checkbox assignments.
                    if (tempcon.State == System.Data.ConnectionState.Open)
                    {
                        // Remembers the database the connection string chose, so it can be
                        // restored once the stored-procedure work is done.
                        string _sqlDB = tempcon.Database;
                        // SaveUstDok is looked up in the program's database, not in the ERP's one
                        // the connection string opens.
                        tempcon.ChangeDatabase(Form1.ralrotroBD);
                        // The command is built and prepared once and then reused for every row,
                        // with only its parameter values changed per row.
                        SqlCommand cmdt = new SqlCommand("SaveUstDok", tempcon);
                        cmdt.CommandType = CommandType.StoredProcedure;
                        cmdt.Parameters.Add("@id", System.Data.SqlDbType.Int);
                        cmdt.Parameters.Add("@nazwa", System.Data.SqlDbType.NVarChar, 255);
                        cmdt.Parameters.Add("@wartosc", System.Data.SqlDbType.NVarChar, 255);
                        cmdt.Parameters.Add("@IdUstawienia", System.Data.SqlDbType.Int);
                        cmdt.Prepare();

                        // ExistsTable guards the loop, because the DSA.Tables indexer returns null
                        // for an absent name and reading Rows would then throw. With no table or
                        // no rows, no procedure call is made.
                        if (ExistsTable("UstDok"))
                        foreach (DataRow tmpr in DSA.Tables["UstDok"].Rows)
                        {
                            int _istmp = 0;
                            // An ID that is empty or not a number leaves _istmp at 0, and zero or
                            // negative IDs fail the check below, so such rows are skipped.
                            // Example: ID "7" sends one call with @id 7; ID "abc" sends nothing.
                            Int32.TryParse(tmpr["ID"].ToString(), out _istmp);
                            if (_istmp > 0)
                            {
                                cmdt.Parameters["@id"].Value = _istmp;
                                // ToString on a DBNull value gives an empty string, so a null
                                // nazwa or Wartosc is sent as empty text, not as SQL NULL.
                                cmdt.Parameters["@nazwa"].Value = tmpr["nazwa"].ToString();
                                cmdt.Parameters["@wartosc"].Value = tmpr["Wartosc"].ToString();
                                // Every row is written under the current IdUstawienia, whatever
                                // set the row came from.
                                cmdt.Parameters["@IdUstawienia"].Value = IdUstawienia;
                                // Each qualifying row is one round trip. An exception from any
                                // call ends the loop and jumps to the catch, so later rows are not
                                // sent and the control assignments below are skipped.
                                cmdt.ExecuteNonQuery();
                            }

                        }
                        // The sales reps LadowanieHandlowcowS2S loads: only the e-mail and phone
                        // columns, which dGVHandlowcy_CellValidated saves, stay editable.
                        dGVHandlowcy.DataSource = DSA.Tables["pracownicy_handlowcy_s2s"].DefaultView;
                        // If the pracownicy_handlowcy_s2s table is absent, the indexer above
                        // returns null and reading DefaultView throws, sending control to the
                        // catch before any checkbox is set. Every column other than the two named
                        // here is made read-only, whatever the bound table contains.
                        foreach (DataGridViewColumn dc in dGVHandlowcy.Columns)
                        {
                            if (dc.Name == "dgvI_han_Email" || dc.Name == "dgvI_han_Telefon")
                            {
                                dc.ReadOnly = false;
                            }
                            else
                            {
                                dc.ReadOnly = true;
                            }
                        }


                        // Switches the connection back to the database recorded in _sqlDB before
                        // it is closed and disposed.
                        tempcon.ChangeDatabase(_sqlDB);
                        cmdt = null;


                        // From here on, each control takes one stored value unchanged. None of
                        // these lines depends on the database work above, but they sit after it
                        // and are skipped whenever it throws.
                        chkNowaMetodaCzasyDostepnosci.Checked = uProdukty.NowaMetodaCzasyDostepnosci;
                        // lProductParametr is bound directly, while the attributes grid uses the
                        // atrybuty table's DefaultView. That line throws into the catch in the
                        // same way if the table is absent.
                        dGVparametry.DataSource = lProductParametr;
                        dGVAtrybutyPola.DataSource = DSA.Tables["atrybuty"].DefaultView;
                        chkPolaZamWlacz.Checked = uProdukty.PoleObsluga;
                        chkPolaZamWlaczUwagi.Checked = uProdukty.UwagiObsluga;
                        chkPackageOnlySettings.Checked = uProdukty.PackageOnlySettings;
                        chkNotSentOrders.Checked = uProdukty.NotSentOrders;
                        // Text boxes take the stored strings unchanged, with no trimming or
                        // validation.
                        txtFieldPackageSeparator.Text = uProdukty.PoleSeparator;
                        chkPolaFaktWlacz.Checked = uProdukty.PoleObslugaFakt;
                        chkNiezaktualizowane.Checked = uProdukty.Niezaktualizowane;
                        chkZamUpdate.Checked = uProdukty.ZamUpdate;
                        chkWithoutLines.Checked = uProdukty.ZamUpdateWithOutRemoveLines;
                        txtWyroznik.Text = uProdukty.ZamWyroznik;
                        txtAllegroKonto.Text = uProdukty.AllegroKonto;
                        txtServiceTension.Text = uProdukty.ServiceTension;
                        chkProduktIF.Checked = uProdukty.SubProduktUpdate;
                        chkCenaIF.Checked = uProdukty.SubCenaUpdate;
                        chkPromocjaCecha.Checked = uProdukty.CechaPromocja;
                        chkWyprzedazCecha.Checked = uProdukty.CechaWyprzedaz;
                        chkWiazanieKrzyzowe.Checked = uProdukty.CzyWiazanieKrzyzowe;
                        chkNowainstalacja.Checked = uProdukty.NowaInstalacja;
                        chkUpdateSoft.Checked = uProdukty.UpdateSoft;
                        chkGroupByMailAndDeliveryTime.Checked = uProdukty.GroupByMailAndDeliveryTime;
                        chkPresentmentCurrency.Checked = uProdukty.PresentmentCurrency;
                        chkAddDescDeliveryAndProducer.Checked = uProdukty.AddDescDeliveryAndProducer;
                        chkEnableUsers.Checked = uProdukty.EnableUsers;
                        chkStatusUsun.Checked = uProdukty.DeleteStatus;
                        chkZamBrutto.Checked = uProdukty.SubZamBrutto;
                        chkRabatKontrahenta.Checked = uProdukty.SubRabatKlienta;
                        chkExpPola.Checked = uProdukty.ExpParPola;
                        chkExpCech.Checked = uProdukty.ExpParCecha;
                        noweWyslijParametryCheckBox.Checked = uProdukty.NowaMetodaEksportuParametrow;
                        chkExpNormal.Checked = uProdukty.ExpParNormal;
                        chkGabarytParametr.Checked = uProdukty.GabarytParametr;
                        chkParametrTextValue.Checked = uProdukty.ParametrTextValue;
                        chkDeleteParmsWhenUpdating.Checked = uProdukty.ParameterDeleteOnUpdate;
                        chkStockParametr.Checked = uProdukty.StockParametr;
                        txtSepAtrybutu.Text = uProdukty.SeparatorAtrybutu;
                        chkAtrybuty.Checked = uProdukty.ExpAtrybut;
                        chkDisableModel.Checked = uProdukty.DisableModel;
                        chkUpdateVariantsPriceByMainProduct.Checked = uProdukty.UpdateVariantsPriceByMainProduct;
                        chkAtrybutyPola.Checked = uProdukty.ExpAtrybutPola;
                        chkAtrybutyWaga.Checked = uProdukty.ExpAtrybutWaga;
                        chkAtrybutyMagazyn.Checked = uProdukty.ExpAtrybutMagazyn;
                        chkUsunAtrybuty.Checked = uProdukty.UsunAtrybutyBaza;
                        chkMail.Checked = uProdukty.SendMail;
                        chkNewKategoria.Checked = uProdukty.NowaKategoria;
                        chkOstatniaKategoria.Checked = uProdukty.OstatniaKategoria;
                        chkPowiazaneNavi.Checked = uProdukty.PowiazanyNavi;
                        chkPromocjaSubiekt.Checked = uProdukty.PromocjaSubiekt;
                        chkBoxPromoHurt.Checked = uProdukty.PromocjaHurt;
                        chkUsunFaktury.Checked = uProdukty.UsunFaktury;
                        chkKategoriaOff.Checked = uProdukty.KategoriaOff;
                        chkQtyProductDecimal.Checked = uProdukty.QtyProductDecimal;
                        chkReplaceDostawaTekst.Checked = uProdukty.ReplaceDostawaTekst;
                        chkTrigger.Checked = uProdukty.WylaczTriggery;
                        chkUsunGradacje.Checked = uProdukty.UsunGradacjeProdukt;
                        chkGrupyOff.Checked = uProdukty.GrupyOff;
                        chkFiltrProducentow.Checked = uProdukty.FiltrProducent;
                        chkFiltrDostawca.Checked = uProdukty.FiltrDostawca;
                        chkFiltrGrupa.Checked = uProdukty.FiltrGrupa;
                        chkProducentKategoria.Checked = uProdukty.ProducentGrupa;
                        chkPoleKategoria.Checked = uProdukty.PoleKategoria;
                        chkStanBezRezerwacji.Checked = uProdukty.StanBezRezerwacji;
                        chkZeroPrice.Checked = uProdukty.ZeroPrice;
                        chkCacheProduct.Checked = uProdukty.CacheProduct;
                        chkCacheVariantProduct.Checked = uProdukty.CacheVariantProduct;
                        chkRemoveNotExistsProducts.Checked = uProdukty.RemoveNotExistsProducts;
                        chkIncludeKosztZPartii.Checked = uProdukty.IncludeKosztZPartii;
                        chkCzyPorownanieCache.Checked = uProdukty.CzyPorownanieCache;
                        chkStanMinimalny.Checked = uProdukty.ProduktStanMinimalny;
                        chkAddOnlyNewProduct.Checked = uProdukty.AddOnlyNewProduct;
                        chkTylkoZeSklepuZam.Checked = uProdukty.wysylajTylkozeSklepZamoCheckBox;
                        chkPromoBezGlownej.Checked = uProdukty.PromocjaBezGlownej;
                        chkDieta.Checked = uProdukty.Dieta;
                        chkSetOrderOnlyInvoice.Checked = uProdukty.SetOrderOnlyInvoice;
                        chkDostawaZero.Checked = uProdukty.DostawaZero;
                        chkEksportBrutto.Checked = uProdukty.SklepEksportBrutto;
                        chkIAIOrderReservation.Checked = uProdukty.IAIOrderReservation;
                        chkEksportZdjecia.Checked = uProdukty.SklepEksportZdjecia;
                        chkEksportTylkoStan.Checked = uProdukty.SklepTylkoStan;
                        chkBezZestawu.Checked = uProdukty.SklepBezZestawu;
                        chkSymbolFK.Checked = uProdukty.SklepSymbolFK;
                        chkRedCartUpdateProductsSameSKU.Checked = uProdukty.SklepUpdateSameSKU;
                        chkVirtualField.Checked = uProdukty.VirtualFieldOn;
                        chkBezPromocji.Checked = uProdukty.SklepBezPromocji;
                        chkBlokujFaktZamBezPDF.Checked = uProdukty.BlokujFaktZamBezPDF;
                        chkKrajDoAmazonRedCart.Checked = uProdukty.KrajDoAmazonPodWyroznikRedCart;
                        chkSendPurchasePrice.Checked = uProdukty.SendPurchasePrice;
                        chkSendQuantitySold.Checked = uProdukty.SendQuantitySold;
                        chkWyslijOpcjeDoProduktowRedcart.Checked = uProdukty.WyslijOpcjeDoProduktowRedcart;
                        chkUsunPDFDok.Checked = uProdukty.UsunWygenerowanePDFDok;
                        chkSzukajPoKodzieKreskowym.Checked = uProdukty.SzukajPoKodzieKreskowymProdukty;
                        chkMultipliWarehouse.Checked = uProdukty.MultiplicationWarehouse;
                        chkFastWithOutVariants.Checked = uProdukty.FastWithOutVariants;
                        chkQtyfromFieldIfSet.Checked = uProdukty.QtyfromFieldIfSet;
                        chkUpdateWithOutAttribute.Checked = uProdukty.UpdateWithOutAttribute;
                        chkSprawdzRezerwacje.Checked = uProdukty.SprawdzRezewacje;
                        chkSearchParametr.Checked = uProdukty.SearchParametr;
                        chkProductsWithoutEAN.Checked = uProdukty.ProductsWithOutVerificationEAN;
                        chkFormOnlyInvoice.Checked = uProdukty.FormOnlyInvoice;
                        chkFormOnlyInvoiceEmail.Checked = uProdukty.FormOnlyInvoiceEmail;
                        chkFormOnlyReceiptEmail.Checked = uProdukty.FormOnlyReceiptEmail;
                        chkNewShoperPromo.Checked = uProdukty.NewShoperPromo;
                        chkZamDateRealizacji.Checked = uProdukty.ZamDataRealizacji;
                        chkKompensata.Checked = uProdukty.Kompensata;
                        chkFlagInputUpdatedWithout.Checked = uProdukty.FlagInputUpdateWithOut;
                        chkRemoveDuplicateProduct.Checked = uProdukty.RemoveDuplicateProduct;
                        chkGetOrderPurchasePrice.Checked = uProdukty.GetPurchasePrice;
                        chkSetOrderPurchasePrice.Checked = uProdukty.SetPurchasePrice;
                        chkReplacePurchasePrice.Checked = uProdukty.ReplacePurchasePrice;
                        chkUsunKategorie.Checked = uProdukty.UsunKategorie;
                        chkEnableUrlEncode.Checked = uProdukty.EnableUrlEncode;
                        chkSendReceipt2Invoice.Checked = uProdukty.SendReceipt2Invoice;
                        chkKompletPlus.Checked = uProdukty.KompletPlus;
                        chkKompletPlusBlock.Checked = uProdukty.KompletPlusBlock;
                        chkKompletGrosz.Checked = uProdukty.KompletGrosz;
                        chkKompletZaZero.Checked = uProdukty.KompletZaZero;
                        chkDocsMultipleEmail.Checked = uProdukty.DocsMultipleEmail;
                        chkAttribut2Description.Checked = uProdukty.Attribut2Description;
                        chkAttribute2Uwaga.Checked = uProdukty.Attribut2Uwaga;
                        chkDeliveryWithPayments.Checked = uProdukty.DeliveryWithPayments;
                        chkAddShipnameToPaymentIfISCod.Checked = uProdukty.OrderAddShipnameToPaymentIfIsCOD;
                        chkOrderPurchisePrice.Checked = uProdukty.OrderPurchisePrice;
                        chkBrakiZwrot.Checked = uProdukty.BrakiZwrot;
                        chkOrderSourceId.Checked = uProdukty.OrderSourceId;
                        chkUwagiWithoutNewLine.Checked = uProdukty.UwagiWithoutNewLine;
                        chkBaseLinkerQtySet.Checked = uProdukty.BaseLinkerQtySet;
                        chkSKUforSylius.Checked = uProdukty.SKUforSylius;
                        chkWithOutDeliveryCost.Checked = uProdukty.WithOutDeliveryCost;
                        chkOrderCurrencyPLN.Checked = uProdukty.OrderCurrencyPLN;
                        chkSendDocOnlyRelatedToOrders.Checked = uProdukty.SendDocOnlyRelatedToOrders;
                        chkGetAllegroId.Checked = uProdukty.GetAuctionAllegro;
                        chkFormOnlyReceipt.Checked = uProdukty.FormOnlyReceipt;
                        chkGetOrderPaymentsHistory.Checked = uProdukty.OrderPaymentsHistory;
                        chkKompletReplaceLine.Checked = uProdukty.ReplaceLines;
                        chkKompletRemoveLine.Checked = uProdukty.ReplaceLinesWithRemove;
                        chkNoCheckOryginal.Checked = uProdukty.NoCheckOryginal;
                        chkNoCheckOryginals2s.Checked = uProdukty.NoCheckOryginals2s;
                        chkNumberZKField1.Checked = uProdukty.NumberZKField1;

                        chkDropShippingPurchasePrice.Checked = uProdukty.DropShippingPurchasePrice;
                        chkDropShippingEnable.Checked = uProdukty.DropShippingEnable;
                        chkDropShippingOne2One.Checked = uProdukty.DropShippingOne2One;
                        chkB2BEnable.Checked = uProdukty.B2BEnable;
                        chkB2Bone2one.Checked = uProdukty.B2Bone2one;
                        chkB2BPurchasePrice.Checked = uProdukty.B2BPurchasePrice;
                        chkB2BDebug.Checked = uProdukty.B2BDebug;
                        // The B2B connection values are copied one to one into their text boxes.
                        txtB2Bdb.Text = uProdukty.B2Bdb;
                        txtB2BPassword.Text = uProdukty.B2BPwd;
                        txtB2BCustomer.Text = uProdukty.B2BCustomer;
                        txtB2BReseller.Text = uProdukty.B2BReseller;
                        txtB2BUser.Text = uProdukty.B2BUser;
                        chkDebugMode.Checked = uProdukty.DebugMode;
                        chkRemoveJS.Checked = uProdukty.RemoveJS;
                        chkWyszukajKontrahentaPoSymbolu.Checked = uProdukty.WyszukajPoSymboluKontrahenta;
                        chkIsReplaceMail.Checked = uProdukty.IsReplaceMail;
                        chkSearchAll.Checked = uProdukty.SearchAll;
                        chkSearchPhone.Checked = uProdukty.SearchPhone;
                        txtReplaceEmail.Text = uProdukty.ReplaceMail;
                        chkStanProduktuJakoLiczbaCalkowita.Checked = uProdukty.StanProduktuJakoLiczbaCalkowita;
                        chkSellyPersonalComment.Checked = uProdukty.SellyPersonalComment;
                        chkSellyStanDostawcyJakoNull.Checked = uProdukty.SellyStanDostawcyJakoNull;
                        chkChangeItemProducer.Checked = uProdukty.ChangeItemProducer;
                        chkOrderProductPurchasePrice.Checked = uProdukty.OrderProductPurchasePrice;
                        chkOrderTransactionData.Checked = uProdukty.OrderTransactionData;
                        chkWithOutTransfer.Checked = uProdukty.WithOutTransfer;

                        // Closes the connection explicitly before the using block ends; disposal
                        // would close it as well.
                        tempcon.Close();
                    }

                }

            }
            catch (Exception ee)
            {
                // Shows only the exception message, with this window as owner. The method then
                // carries on with the code below instead of returning.
                MessageBox.Show(this, ee.Message, "Ustawienia", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }


            // All three update-mode radios are cleared first so that exactly one is checked after
            // the branch below. Aktualizacja 2 selects rBszybka and 3 selects rBprzyrost; any
            // other value, including 0 or 1, falls back to rBdokladna.
            rBdokladna.Checked = false;
            rBszybka.Checked = false;
            rBprzyrost.Checked = false;

            if (uProdukty.Aktualizacja == 2)
            {
                rBszybka.Checked = true;
            }
            else if (uProdukty.Aktualizacja == 3)
            {
                rBprzyrost.Checked = true;
            }
            else
            {
                rBdokladna.Checked = true;
            }

            // WyborZnacznika 1 picks the mobile-sales marker and 2 the auction marker; every other
            // value picks the online-shop marker. Unlike the group above, these radios are not
            // cleared first.
            if (uProdukty.WyborZnacznika == 1)
            {
                rbPozycjaDoSprzedazyMobilnej.Checked = true;
            }
            else if (uProdukty.WyborZnacznika == 2)
            {
                rbPozycjaDoSprzedazyAukcji.Checked = true;
            }
            else
            {
                rbPozycjaDoSklepuInternetowego.Checked = true;
            }

            // ProduktyRoznicaCzas and TimeReceipt are shown as stored, with no default and no
            // clamping.
            nUDroznica.Value = (decimal)uProdukty.ProduktyRoznicaCzas;
            // A stored 0 is shown as a default: 3 for orders, 14 for invoices back, and 3 for
            // invoice and receipt downloads. Example: InvoicesFromBefore 0 shows 14, and 30 shows
            // 30. The default goes only into the control; uProdukty keeps 0 here.
            nUpDoZamowieniaZPrzed.Value = (decimal)(uProdukty.ZamowieniaZPrzed == 0 ? 3 : uProdukty.ZamowieniaZPrzed);
            nUpDInvoicesFromBefore.Value = (decimal)(uProdukty.InvoicesFromBefore == 0 ? 14 : uProdukty.InvoicesFromBefore);
            nUpDoInvoiceDownload.Value = (decimal)(uProdukty.InvoiceDownload == 0 ? 3 : uProdukty.InvoiceDownload);
            nUpDoReceiptDownload.Value = (decimal)(uProdukty.ReceiptDownload == 0 ? 3 : uProdukty.ReceiptDownload);
            nUpDTimeReceipt.Value = (decimal)uProdukty.TimeReceipt;


            cbRoznicaJednostka.SelectedItem = uProdukty.ProduktyRoznicaJednostka;
            chkUkryjProdukty.Checked = uProdukty.UkryjProdukty;
            chkTylkoZaktualizowane.Checked = uProdukty.TylkoZaktualizowane;
            chkProduktRoznica.Checked = uProdukty.ProduktyRoznicaAktualizacji;


            chkSendStany.Checked = uProdukty.StanyProdukty;

            // Set when a stored value is cut down to its control's Maximum, so the corrected
            // settings are written back once at the end instead of after each field.
            bool _uzapisz = false;

            // Each of these blocks checks only the upper bound. A value above the control's
            // Maximum is replaced in uProdukty by that Maximum before the control is set. Example:
            // with a Maximum of 100 and IleSzybka 250, IleSzybka becomes 100, the control shows
            // 100 and _uzapisz turns true.
            if ((decimal)uProdukty.IleSzybka > nUpDPackProduct.Maximum)
            {
                uProdukty.IleSzybka = (int)nUpDPackProduct.Maximum;
                _uzapisz = true;
            }
            nUpDPackProduct.Value = (decimal)uProdukty.IleSzybka;

            if ((decimal)uProdukty.CzasPostoju > nUpDTimeStop.Maximum)
            {
                uProdukty.CzasPostoju = (int)nUpDTimeStop.Maximum;
                _uzapisz = true;
            }
            nUpDTimeStop.Value = (decimal)uProdukty.CzasPostoju;
            // MaxRequestsPerMinute goes through UstawMaxRequestsPerMinute instead of the
            // clamp-and-flag pattern used around it.
            UstawMaxRequestsPerMinute(uProdukty.MaxRequestsPerMinute);

            if ((decimal)uProdukty.MaxQty > nUDmaxQty.Maximum)
            {
                uProdukty.MaxQty = (int)nUDmaxQty.Maximum;
                _uzapisz = true;
            }
            nUDmaxQty.Value = (decimal)uProdukty.MaxQty;

            if ((decimal)uProdukty.ReplaceMaxQty > nUpDReplaceMaxQty.Maximum)
            {
                uProdukty.ReplaceMaxQty = (int)nUpDReplaceMaxQty.Maximum;
                _uzapisz = true;
            }
            nUpDReplaceMaxQty.Value = (decimal)uProdukty.ReplaceMaxQty;

            if ((decimal)uProdukty.PackageLastDays > nUDPackageLastDays.Maximum)
            {
                uProdukty.PackageLastDays = (int)nUDPackageLastDays.Maximum;
                _uzapisz = true;
            }
            // After the clamp, values below 1 are shown as 3. The clamped value can be saved, but
            // the 3 is display only. Example: PackageLastDays 0 stays 0 in uProdukty while the
            // control shows 3.
            nUDPackageLastDays.Value = (decimal)(uProdukty.PackageLastDays < 1 ? 3 : uProdukty.PackageLastDays);

            if ((decimal)uProdukty.ProductReserve > nUpDProductReserve.Maximum)
            {
                uProdukty.ProductReserve = (int)nUpDProductReserve.Maximum;
                _uzapisz = true;
            }
            nUpDProductReserve.Value = (decimal)uProdukty.ProductReserve;

            if ((decimal)uProdukty.ProductReserveForComponents > nUDReserveForComponents.Maximum)
            {
                uProdukty.ProductReserveForComponents = (int)nUDReserveForComponents.Maximum;
                _uzapisz = true;
            }
            nUDReserveForComponents.Value = (decimal)uProdukty.ProductReserveForComponents;

            if ((decimal)uProdukty.PromoDays > nUDPromoDays.Maximum)
            {
                uProdukty.PromoDays = (int)nUDPromoDays.Maximum;
                _uzapisz = true;
            }
            // After the same upper-bound clamp, a PromoDays of 0 is shown as 3; every other value
            // passes through.
            nUDPromoDays.Value = (decimal)(uProdukty.PromoDays == 0 ? 3 : uProdukty.PromoDays);

            // Saves uProdukty only if a clamp changed something, so opening the window with
            // in-range values writes nothing through this path.
            if (_uzapisz)
                uProdukty.Save();

            // ZapiszError writes the err and report flags back. The two mTxt fields, AlwaysItem,
            // AdditionalPaymentFields and SendDocOnlyCurrentWarehouse are not among its
            // assignments.
            chkerrSystem.Checked = uProdukty.errSystem;
            chkerrDB.Checked = uProdukty.errDB;
            mTxtProdDostIle.Text = uProdukty.mTxtProdDostIle;
            mTxtProdNieIle.Text = uProdukty.mTxtProdNieIle;
            chkRapZam.Checked = uProdukty.WylaczRaportZamowien;
            chkRapDokFakt.Checked = uProdukty.WylaczRaportDokumentowFaktur;
            chkRapUsun3Dni.Checked = uProdukty.RaportUsunPo3Dni;
            chkSendIvoiceReport.Checked = uProdukty.SendIvoiceReport;
            chkSendErrorReport.Checked = uProdukty.SendOrdersErrorReport;
            chkErrorLogCmd.Checked = uProdukty.ErrorLogCmd;
            chkSendOrdersReport.Checked = uProdukty.SendOrdersReport;
            chkSendReceiptReport.Checked = uProdukty.SendReceiptReport;
            chkAlwaysItem.Checked = uProdukty.AlwaysItem;
            chkZamowieniaDodatkowePlatnosci.Checked = uProdukty.AdditionalPaymentFields;
            chkDocOnlyCurrentWarehouse.Checked = uProdukty.SendDocOnlyCurrentWarehouse;
            chkSendRaportAktualizacjaProduktow.Checked = uProdukty.SendMailRaport;

            chkAdditionalFeesToOrderLines.Checked = uProdukty.AdditionalFeesToOrderLines;
            chkSklepPlatnosciPobierzTylkoNiewyslane.Checked = uProdukty.SklepPlatnosciPobierzTylkoNiewyslane;
            // A stored 0 is shown as 60 days back; any other value is shown as it is.
            nUPSklepPlatnosciPobierzDniWstecz.Value = (decimal)(uProdukty.SklepPlatnosciPobierzDniWstecz == 0 ? 60 : uProdukty.SklepPlatnosciPobierzDniWstecz);
        }

        /// <summary>
        /// Fills the 2sklep module controls from the Sklep_ settings. The source, status-change and
        /// COD combo boxes that ZapiszModul2Sklep reads are not set here.
        /// </summary>
        private void ZaladujModul2Sklep()
        {
            chk2sklepOnlyOrder.Checked = uProdukty.Sklep_OnlyOrder;
            chkSklep_WithOutState.Checked = uProdukty.Sklep_WithOutState;
            txt2sklepOrderSuffix.Text = uProdukty.Sklep_OrderSuffix;
            chk2sklepUpdateOrder.Checked = uProdukty.Sklep_UpdateOrder;
            chk2sklepPaymentAsPaymentWithDeliveryMethod.Checked = uProdukty.Sklep_PaymentAsPaymentWithDeliveryMethod;
        }

        /// <summary>
        /// Copies the stored SMTP settings into the mail controls; the integer port is shown as
        /// text.
        /// </summary>
        private void ZaladujSMTP()
        {
            txtHost.Text = uSMTP.Host;
            txtUser.Text = uSMTP.User;
            txtPwd.Text = uSMTP.Pwd;
            txtMail.Text = uSMTP.Mail;
            txtTo.Text = uSMTP.To;
            txtSignature.Text = uSMTP.Signature;
            txtPort.Text = uSMTP.Port.ToString();
            chkHandlowiec.Checked = uSMTP.Handlowiec;
            chkSMTPSSL.Checked = uSMTP.SMTPSSL;
            chkSMTPTLS.Checked = uSMTP.SMTPTLS;
            chkSMTPInnyPriorWysylkiEmail.Checked = uSMTP.InnyPriorytetWysylkiEmail;
        }

        /// <summary>
        /// Shows the waiting indicator over panelMain and hands the save to the bwZapisz background
        /// worker, so the window stays responsive. RunWorkerAsync throws InvalidOperationException
        /// if the worker is still busy from an earlier click.
        /// </summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            rWBMain.Visible = true;
            rWBMain.AssociatedControl = panelMain;
            rWBMain.StartWaiting();
            bwZapisz.RunWorkerAsync();


        }

        /// <summary>
        /// The Zapisz steps shown here only assign control values to uSMS, uProdukty, uSMTP or uDB.
        /// The four Save calls at the end are what persist them, so they must stay after every
        /// copying step, or stale values would be written.
        /// </summary>
        private void ZapiszWszystko()
        {
            Zapisz();
            ZapiszSubiekt();
            ZapiszSklep();
            ZapiszSMTP();
            ZapiszError();
            ZapiszDBName();
            ZapiszSMS();
            ZapiszSello();
            ZapiszPolaWlasne();
            ZapiszWieleBazStany();
            ZapiszCzyAktualizowac();
            ZapiszModul2Sklep();
            uSMS.Save();
            uProdukty.Save();
            uSMTP.Save();
            uDB.Save();
        }

        /// <summary>
        /// Only stores the semicolon-joined warehouse list in uProdukty; nothing is persisted here.
        /// </summary>
        private void ZapiszRejestryWielBazStany(string _mag)
        {
            uProdukty.StanWieleBaz = _mag;
        }

        /// <summary>
        /// Joins the second-column text of every checked item with semicolons and drops the
        /// trailing one. Example: checked items showing MAG1 and MAG2 build "MAG1;MAG2;", which is
        /// stored as "MAG1;MAG2"; no checked items store an empty string. Every checked item needs
        /// a second column, or SubItems[1] throws.
        /// </summary>
        private void ZapiszWieleBazStany()
        {
            string tMagazyny = string.Empty;
            foreach (ListViewItem li in lVStanyWieleBaz.Items)
            {
                if (li.Checked)
                {
                    tMagazyny += string.Format("{0};", li.SubItems[1].Text);
                }
            }
            if (tMagazyny != string.Empty)
            {
                ZapiszRejestryWielBazStany(tMagazyny.Substring(0, tMagazyny.Length - 1));
            }
            else
            {
                ZapiszRejestryWielBazStany(string.Empty);
            }
        }

        /// <summary>
        /// Multi-database mode is kept only when the box is checked and the name is non-blank.
        /// Checked with "   " or an empty name stores false and an empty name, and unchecked clears
        /// the name too.
        /// </summary>
        private void ZapiszDBName()
        {
            uDB.dbMultiple = chkWieleBaz.Checked;
            if (chkWieleBaz.Checked && !string.IsNullOrWhiteSpace(txtDBname.Text))
            {
                uDB.dbName = txtDBname.Text;
            }
            else
            {
                uDB.dbMultiple = false;
                uDB.dbName = string.Empty;
            }
        }

        /// <summary>
        /// Copies the SMS options into uSMS; they reach storage only through uSMS.Save in
        /// ZapiszWszystko.
        /// </summary>
        private void ZapiszSMS()
        {
            uSMS.Eco = chkSMSeco.Checked;
            uSMS.On = chkSMSon.Checked;
            uSMS.Login = txtSMSlogin.Text;
            uSMS.Name = txtSMSName.Text;
            uSMS.Numer = txtSMSNumer.Text;
        }

        /// <summary>
        /// SelectedValue is unboxed with (int), so the source and status-change combos must hold
        /// int values; an empty selection stores 0.
        /// </summary>
        private void ZapiszModul2Sklep() 
        {
            uProdukty.Sklep_OnlyOrder = chk2sklepOnlyOrder.Checked;
            uProdukty.Sklep_WithOutState = chkSklep_WithOutState.Checked;
            uProdukty.Sklep_UpdateOrder = chk2sklepUpdateOrder.Checked;
            uProdukty.Sklep_Source = (cb2SklepSource.SelectedValue != null ? (int)cb2SklepSource.SelectedValue : 0);
            uProdukty.Sklep_ChangeStatus = (cb2sklepChangeStatus.SelectedValue != null ? (int)cb2sklepChangeStatus.SelectedValue : 0);
            uProdukty.Sklep_OrderSuffix = txt2sklepOrderSuffix.Text;
            uProdukty.Sklep_PaymentAsPaymentWithDeliveryMethod = chk2sklepPaymentAsPaymentWithDeliveryMethod.Checked;
            // The COD combo may yield either a Payment object or a plain int id. A Payment is
            // mapped to its payment_Id, an int is taken as it is, and no selection stores 0.
            if (cb2SklepCOD.SelectedValue != null) 
            {
                if (cb2SklepCOD.SelectedValue is model.Payment)
                {
                    uProdukty.Sklep_COD = ((model.Payment)cb2SklepCOD.SelectedValue).payment_Id;
                }
                else
                {
                    uProdukty.Sklep_COD = (int)cb2SklepCOD.SelectedValue;
                }
            }
            else
            {
                uProdukty.Sklep_COD = 0;
            }    
        }

        /// <summary>
        /// Writes back the error and report flags that Zaladuj loads near its end; persisting
        /// happens in ZapiszWszystko.
        /// </summary>
        private void ZapiszError()
        {
            uProdukty.errSystem = chkerrSystem.Checked;
            uProdukty.errDB = chkerrDB.Checked;
            uProdukty.WylaczRaportZamowien = chkRapZam.Checked;
            uProdukty.WylaczRaportDokumentowFaktur = chkRapDokFakt.Checked;
            uProdukty.RaportUsunPo3Dni = chkRapUsun3Dni.Checked;
            uProdukty.SendIvoiceReport = chkSendIvoiceReport.Checked;
            uProdukty.SendOrdersErrorReport = chkSendErrorReport.Checked;
            uProdukty.ErrorLogCmd = chkErrorLogCmd.Checked;
            uProdukty.SendOrdersReport = chkSendOrdersReport.Checked;
            uProdukty.SendReceiptReport = chkSendReceiptReport.Checked;
            uProdukty.SendMailRaport = chkSendRaportAktualizacjaProduktow.Checked;
        }
    }
}
