/*
 * Binds the settings form's combo boxes and grid combo columns to lookup lists the form already
 * holds, loads staff assignments and shop statuses from the database into the staff grid, and
 * starts a background status load from a button. ZaladujGridaPlatnosci gives each selector its
 * list, display member and value member, then preselects the value stored in uProdukty. For each
 * grid, it sets the combo columns' sources before the grid's own rows. ZaladujPrzydzial reads rows
 * for the shop IdUstawienia through a short-lived database context. Both loaders catch any
 * exception and log its message to evLog when that log is set, so a failure stops the remaining
 * bindings but not the form.
 */
using subiekt2sklep.model;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using HtmlAgilityPack;
using Telerik.WinControls.UI;
using System.IO.Packaging;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Localization;
using System.Diagnostics.Eventing.Reader;
using System.Web;
using System.Windows.Forms;
using Telerik.WinControls;
using System.ServiceProcess;
using System.Data.Entity;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// For each plain combo the order is source, then DisplayMember and ValueMember, then
        /// SelectedValue. The stored value is matched against the bound items through ValueMember,
        /// so setting it before the source and members are in place has nothing to match against.
        /// </summary>
        private void ZaladujGridaPlatnosci()
        {
            try
            {
                cbReceiptType.DataSource = lReceiptType;
                cbReceiptType.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((2139043742 - 543309741) ^ 1595731925);
                cbReceiptType.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533088128);
                cbReceiptType.SelectedValue = uProdukty.ReceiptType;

                // Only series whose DocumentType is 1745 are offered, copied into a new list, so
                // items added to lSeries later do not appear in this combo.
                cbInvoiceCorrectingSeries.DataSource =
                          lSeries.Where(e => e.DocumentType == 1745)?.ToList();
                cbInvoiceCorrectingSeries.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-65277589 ^ -65279665);
                cbInvoiceCorrectingSeries.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555213085);
                cbInvoiceCorrectingSeries.SelectedValue = uProdukty.InvoiceCorrectingSeries;

                // Uses the same filter as cbInvoiceFiltrSeria below, but each call builds its own
                // list, so the two combos do not share a current item.
                cbInvoiceSeries.DataSource = lSeries.Where(e => e.DocumentType == 1751)?.ToList();
                cbInvoiceSeries.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435072175);
                cbInvoiceSeries.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479277522);
                cbInvoiceSeries.SelectedValue = uProdukty.InvoiceSeries;

                cbInvoiceFiltrSeria.DataSource = lSeries.Where(e => e.DocumentType == 1751)?.ToList();
                cbInvoiceFiltrSeria.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~987773777 ^ -987767670);
                cbInvoiceFiltrSeria.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(653655217 >> 2 ^ 163409052);
                cbInvoiceFiltrSeria.SelectedValue = uProdukty.InvoiceFiltrSeries;

                // Offers only series with DocumentType 1746.
                cbReceiptFiltrSeria.DataSource = lSeries.Where(e => e.DocumentType == 1746)?.ToList();
                cbReceiptFiltrSeria.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559002431);
                cbReceiptFiltrSeria.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008657706);
                cbReceiptFiltrSeria.SelectedValue = uProdukty.ReceiptFiltrSeries;

                cbB2BOutputDoc.DataSource = lOutPutDouments;
                cbB2BOutputDoc.DisplayMember =  SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555215497);
                cbB2BOutputDoc.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1830681483 ^ -1830676539);
                // A stored value of zero or below falls back to 1: B2BOutputDocument 0 selects
                // value 1, while 5 selects 5.
                cbB2BOutputDoc.SelectedValue = uProdukty.B2BOutputDocument <= 0 ? 1 : uProdukty.B2BOutputDocument;
                cbSkutekMagazynowy.DataSource = lWarehouseEffect;
                cbSkutekMagazynowy.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2036327462 >> 6 ^ 31811508);
                cbSkutekMagazynowy.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1506646014 << 6 ^ -1936059600);
                // Same fallback to 1 as the output document combo: an InvoicePostponeEffect of -1
                // selects value 1.
                cbSkutekMagazynowy.SelectedValue = uProdukty.InvoicePostponeEffect <= 0 ? 1 : uProdukty.InvoicePostponeEffect;

                cbSposobLiczenieKompletow.DataSource = s_produkty.sposobLiczeniaKompletow;
                cbSposobLiczenieKompletow.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164536588);
                cbSposobLiczenieKompletow.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031830647);
                // Here the fallback is 0, not 1: a stored -2 selects 0 and 3 selects 3.
                cbSposobLiczenieKompletow.SelectedValue = uProdukty.SposobLiczeniaKompletow <= 0 ? 0 : uProdukty.SposobLiczeniaKompletow;

                // Reads lWarehouseEffect like the invoice effect combo, but through its own
                // BindingSource, so the two combos keep separate selections.
                cbSkutekMagazynowyReceipt.DataSource = new BindingSource(lWarehouseEffect, null);
                cbSkutekMagazynowyReceipt.DisplayMember =  SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1028414572 >> 1 ^ -514209298);
                cbSkutekMagazynowyReceipt.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461352718);
                cbSkutekMagazynowyReceipt.SelectedValue = uProdukty.ReceiptPostponeEffect <= 0 ? 1 : uProdukty.ReceiptPostponeEffect;
                // The column is fetched by name and cast with as. If it is missing or is not a
                // combo column, the next line throws NullReferenceException. The catch below logs
                // it, and every later binding in this method is skipped.
                GridViewComboBoxColumn ldr = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668793107)] as GridViewComboBoxColumn);
                // The grid column gets the payments sorted by payment_Name, while lPayments itself
                // keeps its order as the row source of RGVPayment further down.
                ldr.DataSource = lPayments.OrderBy(e => e.payment_Name);
                ldr.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -978978009);
                ldr.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022522929);
                GridViewComboBoxColumn rts = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -900853714)] as GridViewComboBoxColumn);
                // lDeliveries also becomes the row source of RGVDeliveries below. This column
                // shows the same items sorted by delivery_Name.
                rts.DataSource = lDeliveries.OrderBy(e => e.delivery_Name);
                rts.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(51277828 ^ 51028012);
                rts.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(295008399 ^ 294758601);
                GridViewComboBoxColumn pod = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164815246)] as GridViewComboBoxColumn);
                pod.DataSource = lPaymentType.OrderBy(e => e.paytype_Name);
                pod.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(378753358 ^ 379030002);
                pod.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 400021978);
                GridViewComboBoxColumn col = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638706020)] as GridViewComboBoxColumn);
                // ERP payments are offered sorted by Name.
                col.DataSource = PaymentsErp.OrderBy(e => e.Name);
                col.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(653655217 >> 2 ^ 163407624);
                col.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150230472);
                GridViewComboBoxColumn colBankAccount = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435350915)] as GridViewComboBoxColumn);
                colBankAccount.DataSource = lBankAccounts.OrderBy(e => e.Name);
                colBankAccount.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~958252065 ^ -958258182);
                colBankAccount.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008657706);
                GridViewComboBoxColumn colAssignmentOfContract = (dgvPlatnosciSubiekta.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995177595)] as GridViewComboBoxColumn);
                // Bound unsorted, so choices appear in the list's own order.
                colAssignmentOfContract.DataSource = lAssignmentOfContract;
                colAssignmentOfContract.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -16939002);
                colAssignmentOfContract.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1350026697);
                GridViewComboBoxColumn col2 = (RGVDeliveries.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349717787)] as GridViewComboBoxColumn);
                // Wraps the default view of a table in DSA, so the column reads the view's rows
                // rather than the DataTable directly.
                col2.DataSource = new BindingSource(DSA.Tables[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979165191)].DefaultView, null);
                col2.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-540666522 ^ -540618282);
                col2.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977604598);
                // Rows are bound only after all combo columns of this grid have their lookup
                // lists, so the lists are in place when the rows arrive.
                dgvPlatnosciSubiekta.DataSource = lMaps;
                RGVDeliveries.DataSource = lDeliveries;
                // RGVPayment's combo columns are set up before its rows are assigned further down,
                // the same order as the other grids.
                GridViewComboBoxColumn migk1 = (RGVPayment.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007260733)] as GridViewComboBoxColumn);
                migk1.DataSource = lOrderType;
                migk1.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371327107);
                migk1.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575459424);
                GridViewComboBoxColumn migk2 = (RGVPayment.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~987773777 ^ -988078838)] as GridViewComboBoxColumn);
                migk2.DataSource = lShopPays;
                migk2.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(216684636 ^ 216678520);
                migk2.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-409491343 >> 4 ^ -25597641);
                RGVPayment.DataSource = lPayments;
                // The login grid has no combo columns here and is bound directly.
                RGVLoginAllegro.DataSource = lLogin;
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller carries on with whatever bindings
                // were already made. With evLog null the error is dropped silently.
                if (evLog != null)
                    evLog.WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1150193470) + e.Message, EventLogEntryType.Error);
            }
        }

        private void ZaladujPrzydzial()
        {
            try
            {
                // The context is disposed when this block ends. Both queries call ToList inside
                // it, so they run while the connection is still usable.
                using (ralrotro db2 = new ralrotro(ConnStrEmo))
                {
                    // Keeps only staff rows for the current shop. Nullable database fields fall
                    // back to false or 0, and Name joins first name, a separator string and
                    // surname.
                    lPrzydzial = db2.handlowcy.Where(x => x.han_Sklep == IdUstawienia).Select(x => new sklep_ustawienia.Przydzial()
                    {
                        Enable = x.han_Enable??false,
                        Flaga = x.han_Flaga?? 0,
                        Id = x.han_Id,
                        Name = x.han_Imie + SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1340488004 ^ -1340512450) + x.han_Nazwisko,
                        Status = x.han_Status?? 0 ,
                        SklepId= x.han_Sklep,
                        Orders = x.han_Orders?? 0,
                        FlagaAlternative = x.han_FlagaAlternative?? 0
                    }).ToList();
                    // Statuses are filtered by the same shop. A null st_SklepId becomes Id 0, so
                    // several such rows would share that value in the lookup.
                    var lStatusy = db2.statusy.Where(x => x.st_Sklep == IdUstawienia).Select(x =>
                                         new emoToolKit.Eksport.Interface.Status.ShopStatus()
                    {
                        Id = x.st_SklepId??0,
                        Name = x.st_Nazwa
                    }).ToList();

                    // Same lookup-by-name pattern as the payment grid. A missing or non-combo
                    // column throws, and the exception lands in this method's catch.
                    var col = (rGVPracownicy.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1965716915 ^ -1965604167)] as GridViewComboBoxColumn);
                    col.DataSource = lStatusy;
                    col.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399710502);
                    col.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393581136);
                    var col2 = (rGVPracownicy.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1581932733 ^ -1581823392)] as GridViewComboBoxColumn);
                    // col2 and col3 both read lFlaga, each through its own BindingSource, so
                    // choosing a value in one column does not move the other column's current
                    // item.
                    col2.DataSource = new BindingSource(lFlaga, null);
                    col2.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149914846);
                    col2.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1200021013)) ^ 1200016805);
                    var col3 = (rGVPracownicy.Columns[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1506646014 << 6 ^ -1935746410)] as GridViewComboBoxColumn);
                    col3.DataSource = new BindingSource(lFlaga, null);
                    col3.DisplayMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-923388974 ^ -923390986);
                    col3.ValueMember = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581090327);

                    // Rows are bound last, after all three lookup columns have their sources.
                    rGVPracownicy.DataSource = lPrzydzial;
                }


            }
            catch (Exception e)
            {
                // Same logging as the payment loader. lPrzydzial keeps its previous contents if
                // the query failed.
                if (evLog != null)
                    evLog.WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062337082) + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Disabling the button blocks a second click from calling RunWorkerAsync while bWStatus is
        /// still busy. BackgroundWorker rejects that call with InvalidOperationException.
        /// </summary>
        private void butZaladujStatusy_Click(object sender, EventArgs e)
        {
            butZaladujStatusy.Enabled = false;
            rWBStatus.Visible = true;
            // The indicator is tied to panelStatusy before StartWaiting, so the waiting display
            // covers that panel while the worker runs.
            rWBStatus.AssociatedControl = panelStatusy;
            rWBStatus.StartWaiting();
            bWStatus.RunWorkerAsync();
        }
    }
}
