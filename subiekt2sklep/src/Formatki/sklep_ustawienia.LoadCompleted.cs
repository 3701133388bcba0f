/*
 * Fills the settings form once the background load has completed, using lists, settings and
 * DataSet tables that earlier code stored in the form's fields. Saved values come from uProdukty,
 * and each control is bound to its data and pre-selected. Most combo boxes are described as
 * ListaDanych entries in one list. A single loop then binds each entry from either a DSA table
 * view or an in-memory list, and the binding step depends on the control's type. After that, grids
 * are bound, tabs are hidden depending on the user and the data, and a series of Zaladuj loaders
 * runs. Last, the waiting indicator is stopped and the tab control is enabled. Change events are
 * detached during binding and attached afterwards, so programmatic selections do not run their
 * handlers.
 */
using bralaVik.Helpers;
using emoToolKit.ExtensionMethods;
using Newtonsoft.Json;
using static Protection.HiddenString;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Services;
using System.Web.Services.Description;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Runs everything in two separate try blocks. Any exception in the first block skips every
        /// later step of that block, including stopping rWBMain and enabling tabUstawienia, and
        /// only the message is logged. The column auto-sizing in the second block still runs
        /// afterwards. The method reads many shared fields (lDeliveries, lAPIs, lPriceList, lFlaga,
        /// DSA and others), so those must already be filled when the load completes.
        /// </summary>
        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The delivery-mapping tab is removed only when both conditions hold. Example:
                // MarketPlaceId 0 with an empty lDeliveries removes it, while MarketPlaceId 0 with
                // one delivery, or any non-zero MarketPlaceId, keeps it.
                if (MarketPlaceId == 0 && lDeliveries.Count == 0)
                {
                    tabUstawienia.Controls.Remove(tabDeliveryMap);
                }
                // The VIES key and identifier text boxes show the saved settings from uProdukty.
                txtViesKey.Text = uProdukty.ViesKey;
                txtViesIdentifier.Text = uProdukty.ViesIdentifier;
                var dgCmbApi = rGVWebAPI.Columns[Tu("icZ8")] as GridViewComboBoxColumn;
                dgCmbApi.DataSource = lAppAPI;
                dgCmbApi.DisplayMember = Tu("cbE7");
                dgCmbApi.ValueMember = Tu("cbFA");
                // A BindingSource with a null DataMember binds the grid to the lAPIs list itself.
                rGVWebAPI.DataSource = new BindingSource(lAPIs, null);
                // These three status calls run one after another on this handler's thread before
                // the rest of the form is filled.
                EnsureStatusUi();
                RefreshServiceStatusCache();
                UpdateAdminStatusUiAPI();
                // Started without awaiting, so the handler carries on at once. An exception inside
                // the task stays in the returned Task and is not seen by this method's catch.
                Task.Run(() => CheckWebsiteAvailabilityAsync());
                LoadControls();
                LoadTags();
                var cbData = new List<ListaDanych>();
                // DataTable is set to string.Empty, so the loop binds lRecord (lKSEFOrder) and not
                // a DSA table. Entries in this form are chosen by list, not by table.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbKSEFOrder,
                    DataTable = string.Empty,
                    lRecord = lKSEFOrder,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.RodzajZamowieniaKsef
                });
                if (IdProgramu == 1)
                {
                    lAddCustomerKSEF.Insert(1, new lormeVan.Get.Ustawienia.Record()
                    { Id = -2, Name = "Generuj kod GTU na podstawie \"SIAID\"" });
                }
                // The deliveries are projected into Record objects, which gives a new list with
                // the Id/Name shape the other entries use. Example: a delivery with delivery_Id 3
                // and delivery_Name "Courier" becomes Record { Id = 3, Name = "Courier" }.
                // lDeliveries itself is not bound.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFullPayExcludeDeliveries,
                    DataTable = string.Empty,
                    lRecord = lDeliveries.Select(xx => new lormeVan.Get.Ustawienia.Record()
                    { Id = xx.delivery_Id, Name = xx.delivery_Name }).ToList(),
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.FullPayFlagExcludeDeliveries
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbAddCustomerKSEF,
                    DataTable = string.Empty,
                    lRecord = lAddCustomerKSEF,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.AddCustomerKSEF
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cmbSendToKsefPack,
                    DataTable = string.Empty,
                    lRecord = lSendToKsefPack,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SendToKsefPack
                });
                // cbKSEF and cbInvoicePrintTypes both use the lKSEF list. The loop wraps lRecord
                // in a new BindingSource for each entry, so the two controls keep independent
                // current positions and selections even though they share the data.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbKSEF,
                    DataTable = string.Empty,
                    lRecord = lKSEF,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.RodzajFakturyKsef
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoicePrintTypes,
                    DataTable = string.Empty,
                    lRecord = lKSEF,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.InvoicePrintTypes
                });
                // Default product group combo, bound to lGrupaTw with the saved
                // DefaultProductGroup selected.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDefaultProductGroup,
                    DataTable = string.Empty,
                    lRecord = lGrupaTw,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.DefaultProductGroup
                });
                // This entry and the next ones up to cBcenaSRP all share lPriceList and differ
                // only in the uProdukty price property they pre-select. Each gets its own
                // BindingSource in the loop, so choosing a price in one does not move the others.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaDetal,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaDetal
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaHurt,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaHurt
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto3,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto3
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto4,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto4
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto5,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto5
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto6,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto6
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto7,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto7
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto8,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto8
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaNetto9,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaNetto9
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaPromo,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaPromo
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBcenaSRP,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = "Name",
                    ValueMember = "Id",
                    SelectedValue = uProdukty.SklepCenaSRP
                });
                // A non-empty DataTable sends this entry to the DSA-table branch. If ExistsTable
                // returns false for that name, neither branch of the loop applies, and the combo
                // is left unbound without any log entry.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbNazwaProduktu,
                    DataTable = Tu("igW1"),
                    DisplayMember = Tu("icI2"),
                    ValueMember = Tu("icN3"),
                    SelectedValue = uProdukty.SklepNazwaProduktu
                });
                // This is the only entry here that sets sort. The loop assigns it to the
                // BindingSource over the table's DefaultView, so the rows are ordered before the
                // saved KategoriaDomyslna is selected.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbKategoriaDomyslna,
                    DataTable = Tu("ici0"),
                    DisplayMember = Tu("icT4"),
                    ValueMember = Tu("icY5"),
                    SelectedValue = uProdukty.KategoriaDomyslna,
                    sort = Tu("icJ6")
                });
                // Receipt and invoice category combos both draw from lCategoryDoc, each with its
                // own BindingSource, and pre-select ReceiptCategory and InvoiceCategory
                // respectively.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbCategoryReceipt,
                    DataTable = string.Empty,
                    lRecord = lCategoryDoc,
                    DisplayMember = Tu("icw5"),
                    ValueMember = Tu("icp6"),
                    SelectedValue = uProdukty.ReceiptCategory
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceCategory,
                    DataTable = string.Empty,
                    lRecord = lCategoryDoc,
                    DisplayMember = Tu("icA7"),
                    ValueMember = Tu("icZ8"),
                    SelectedValue = uProdukty.InvoiceCategory
                });
                // Short-description source combo, bound from a DSA table when it exists.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbKrotkiOpis,
                    DataTable = Tu("icl9"),
                    DisplayMember = Tu("icu0"),
                    ValueMember = Tu("icj1"),
                    SelectedValue = uProdukty.SklepSkroconyProduktu
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbSymbol,
                    DataTable = Tu("icj1"),
                    DisplayMember = Tu("icF2"),
                    ValueMember = Tu("icK3"),
                    SelectedValue = uProdukty.SklepSymbolProduktu
                });
                // lFieldDodatkowe feeds many field-choice combos from here on (the Pw… settings,
                // Pole1–4, product id, auction number, forwarder, negotiation). Each control
                // receives its own binding over that same list.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwPromocja,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icw5"),
                    ValueMember = Tu("icq5"),
                    SelectedValue = uProdukty.PwPromocja
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwNowosc,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icA7"),
                    ValueMember = Tu("ict5"),
                    SelectedValue = uProdukty.PwNowosc
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwStart,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icR6"),
                    ValueMember = Tu("icO1"),
                    SelectedValue = uProdukty.PwStart
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwWiazanieKrzyzowe,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icH8"),
                    ValueMember = Tu("icC9"),
                    SelectedValue = uProdukty.PwWiazanieKrzyzowe
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwBestseller,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("idj3"),
                    ValueMember = Tu("idq4"),
                    SelectedValue = uProdukty.PwBestseller
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwZapowiedz,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("idq4"),
                    ValueMember = Tu("idl4"),
                    SelectedValue = uProdukty.PwZapowiedz
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwDostawa,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icm7"),
                    ValueMember = Tu("ict5"),
                    SelectedValue = uProdukty.PwDostawa
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbpwGabaryt,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("ich8"),
                    ValueMember = Tu("idy6"),
                    SelectedValue = uProdukty.PwGabaryt
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwWyprzedaz,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("ids5"),
                    ValueMember = Tu("icJ6"),
                    SelectedValue = uProdukty.PwWyprzedaz
                });
                // The four generic field combos CBpwPole1–4 select PwPole1–PwPole4 from the shared
                // lFieldDodatkowe list.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = CBpwPole1,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icd4"),
                    ValueMember = Tu("idw2"),
                    SelectedValue = uProdukty.PwPole1
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = CBpwPole2,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("id04"),
                    ValueMember = Tu("idA3"),
                    SelectedValue = uProdukty.PwPole2
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = CBpwPole3,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icd4"),
                    ValueMember = Tu("ici0"),
                    SelectedValue = uProdukty.PwPole3
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = CBpwPole4,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("ida4"),
                    ValueMember = Tu("icU9"),
                    SelectedValue = uProdukty.PwPole4
                });
                // Location, width, height, depth, stock and virtual-field combos below are
                // table-based. Each one stays empty when its DSA table does not exist.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbLokalizacja,
                    DataTable = Tu("idx5"),
                    DisplayMember = Tu("idw1"),
                    ValueMember = Tu("icd4"),
                    SelectedValue = uProdukty.ProduktyLokalizacja
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPoleIdProduktu,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icx6"),
                    ValueMember = Tu("idC0"),
                    SelectedValue = uProdukty.ProduktyPoleIdProduktu
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPoleNumerAukcji,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("ibV9"),
                    ValueMember = Tu("idK7"),
                    SelectedValue = uProdukty.ProduktyPoleNumerAukcji
                });
                // Width, height and depth each take their options from a separate DSA table, which
                // is checked independently in the loop.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbWidth,
                    DataTable = Tu("idS8"),
                    DisplayMember = Tu("icq5"),
                    ValueMember = Tu("ibV9"),
                    SelectedValue = uProdukty.ProduktyWidth
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbHeight,
                    DataTable = Tu("idp0"),
                    DisplayMember = Tu("ict5"),
                    ValueMember = Tu("ibV9"),
                    SelectedValue = uProdukty.ProduktyHeight
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDepth,
                    DataTable = Tu("idb3"),
                    DisplayMember = Tu("idN2"),
                    ValueMember = Tu("icf6"),
                    SelectedValue = uProdukty.ProduktyDepth
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbEmoStan,
                    DataTable = Tu("ibl9"),
                    DisplayMember = Tu("idD0"),
                    ValueMember = Tu("icX6"),
                    SelectedValue = uProdukty.EmoStan
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbVirtualField,
                    DataTable = Tu("ibq2"),
                    DisplayMember = Tu("icj1"),
                    ValueMember = Tu("ibM6"),
                    SelectedValue = uProdukty.VirtualField
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDostawcazPola,
                    DataTable = Tu("idf6"),
                    DisplayMember = Tu("icw5"),
                    ValueMember = Tu("ida4"),
                    SelectedValue = uProdukty.EmoDostawca
                });
                // Uses the lDostepne list for the default notify-quantity field setting.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbUseDefaultNotifyField,
                    DataTable = string.Empty,
                    lRecord = lDostepne,
                    DisplayMember = Tu("icJ6"),
                    ValueMember = Tu("ico7"),
                    SelectedValue = uProdukty.UseDefaultNotifyQtyField
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwSpedytor,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("ida4"),
                    ValueMember = Tu("ibY1"),
                    SelectedValue = uProdukty.PwSpedytor
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBpwNegocjacja,
                    DataTable = string.Empty,
                    lRecord = lFieldDodatkowe,
                    DisplayMember = Tu("icA7"),
                    ValueMember = Tu("icx6"),
                    SelectedValue = uProdukty.PwNegocjacja
                });
                // The LEO price list and the customer price list reuse lPriceList, like the price
                // combos above.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBCennikLeo,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = Tu("idF4"),
                    ValueMember = Tu("ict5"),
                    SelectedValue = uProdukty.CennikLEO
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBCennikKontrahent,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = Tu("icQ5"),
                    ValueMember = Tu("ide1"),
                    SelectedValue = uProdukty.CennikKontrahenta
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPoziomCenowy,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = Tu("iaI3"),
                    ValueMember = Tu("icj1"),
                    SelectedValue = uProdukty.PoziomCenowy
                });
                // Order category combo, bound to lCategoryOrder.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbZamKat,
                    DataTable = string.Empty,
                    lRecord = lCategoryOrder,
                    DisplayMember = Tu("icM1"),
                    ValueMember = Tu("icf6"),
                    SelectedValue = uProdukty.ZamKategoria
                });
                // Salesperson, payment, B2B payment, default invoice/receipt payment, weight and
                // manufacturer combos are all table-based. Each is bound only when its DSA table
                // exists.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBhandlowiec,
                    DataTable = Tu("ici0"),
                    DisplayMember = Tu("icT4"),
                    ValueMember = Tu("icN3"),
                    SelectedValue = uProdukty.Pracownik
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPlatnosc,
                    DataTable = Tu("ida4"),
                    DisplayMember = Tu("icF2"),
                    ValueMember = Tu("icx6"),
                    SelectedValue = uProdukty.SubPlatnosc
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbB2BPaymentCustomer,
                    DataTable = Tu("ibw0"),
                    DisplayMember = Tu("icp6"),
                    ValueMember = Tu("icZ8"),
                    SelectedValue = uProdukty.B2BPaymentCustomer
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDefaultInvoicePayment,
                    DataTable = Tu("idx5"),
                    DisplayMember = Tu("idf6"),
                    ValueMember = Tu("idj3"),
                    SelectedValue = uProdukty.InvoiceDefaultPayment
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDefaultReceiptPayment,
                    DataTable = Tu("icf6"),
                    DisplayMember = Tu("idX1"),
                    ValueMember = Tu("ico7"),
                    SelectedValue = uProdukty.ReceiptDefaultPayment
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBWagaProd,
                    DataTable = Tu("idj3"),
                    DisplayMember = Tu("ibl9"),
                    ValueMember = Tu("ibo7"),
                    SelectedValue = uProdukty.wagaProduktu
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbNazwaProducenta,
                    DataTable = Tu("ici0"),
                    DisplayMember = Tu("ibK4"),
                    ValueMember = Tu("ibT3"),
                    SelectedValue = uProdukty.NazwaProducenta
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFlagVies,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("iby4"),
                    ValueMember = Tu("idd5"),
                    SelectedValue = uProdukty.VIESFlag
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFlagaBraki,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("icA7"),
                    ValueMember = Tu("icN3"),
                    SelectedValue = uProdukty.FlagaBraki
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPayFlagChange,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("icZ8"),
                    ValueMember = Tu("icN3"),
                    SelectedValue = uProdukty.PayFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFullPayFlagChange,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("ibV9"),
                    ValueMember = Tu("ibX0"),
                    SelectedValue = uProdukty.FullPayFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFullPayExcludedFlagChange,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("icf6"),
                    ValueMember = Tu("ibw0"),
                    SelectedValue = uProdukty.FullPayExcludedFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFCashOnDeliveryFlagChange,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("idi3"),
                    ValueMember = Tu("idU9"),
                    SelectedValue = uProdukty.CashOnDeliveryFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbNotPaidFlagChange,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("icR6"),
                    ValueMember = Tu("icB8"),
                    SelectedValue = uProdukty.NotPaidFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbFlagaPacked,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("idv1"),
                    ValueMember = Tu("icQ5"),
                    SelectedValue = uProdukty.PackedFlagChange
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPayFlagCurrent,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("ibK4"),
                    ValueMember = Tu("ibR2"),
                    SelectedValue = uProdukty.PayFlagCurrent
                });
                // Availability source combo, bound from a DSA table.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBDostepnosc,
                    DataTable = Tu("ibC0"),
                    DisplayMember = Tu("idi3"),
                    ValueMember = Tu("idX1"),
                    SelectedValue = uProdukty.DostepnoscCechaPoleBaza
                });
                // The main, drop-shipping, invoice and receipt warehouse combos all share
                // lWarehouses, each pre-selecting its own saved warehouse.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbMagazyn,
                    DataTable = string.Empty,
                    lRecord = lWarehouses,
                    DisplayMember = Tu("ibk5"),
                    ValueMember = Tu("ibO3"),
                    SelectedValue = uProdukty.SubMagazyn
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDropShippingMagazyn,
                    DataTable = string.Empty,
                    lRecord = lWarehouses,
                    DisplayMember = Tu("ibM6"),
                    ValueMember = Tu("icF2"),
                    SelectedValue = uProdukty.DropShippingMagazyn
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceWarehouse,
                    DataTable = string.Empty,
                    lRecord = lWarehouses,
                    DisplayMember = Tu("ico7"),
                    ValueMember = Tu("idi3"),
                    SelectedValue = uProdukty.InvoiceWarehouse
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptWarehouse,
                    DataTable = string.Empty,
                    lRecord = lWarehouses,
                    DisplayMember = Tu("ibR2"),
                    ValueMember = Tu("icx6"),
                    SelectedValue = uProdukty.ReceiptWarehouse
                });
                // Customer group combo, bound to lCustomerGroup.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbGrupaKontrahenta,
                    DataTable = string.Empty,
                    lRecord = lCustomerGroup,
                    DisplayMember = Tu("iaA7"),
                    ValueMember = Tu("icF2"),
                    SelectedValue = uProdukty.GrupaKontrahenta
                });
                // eBay nick, default currency, default report, eBay origin and description combos
                // are table-based.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBebayNick,
                    DataTable = Tu("idk3"),
                    DisplayMember = Tu("ibK4"),
                    ValueMember = Tu("icT4"),
                    SelectedValue = uProdukty.ebayNick
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBDefaultCurrency,
                    DataTable = Tu("icF2"),
                    DisplayMember = Tu("icj1"),
                    ValueMember = Tu("ibE8"),
                    SelectedValue = uProdukty.DefualtCurrency
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBDefaultReport,
                    DataTable = Tu("icd4"),
                    DisplayMember = Tu("icB8"),
                    ValueMember = Tu("idy6"),
                    SelectedValue = uProdukty.DefaultReport
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBebayPochodzenie,
                    DataTable = Tu("idE8"),
                    DisplayMember = Tu("icQ5"),
                    ValueMember = Tu("ibJ3"),
                    SelectedValue = uProdukty.ebayPochodzenie
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbOpis,
                    DataTable = Tu("ibK4"),
                    DisplayMember = Tu("icQ5"),
                    ValueMember = Tu("ibF9"),
                    SelectedValue = uProdukty.SklepOpisProduktu
                });
                // Default export sales channel combo, bound to lChannels.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbDefaultExportOrderChannel,
                    DataTable = string.Empty,
                    lRecord = lChannels,
                    DisplayMember = Tu("icd4"),
                    ValueMember = Tu("idx5"),
                    SelectedValue = uProdukty.ExportDomyslnyKanalSprzedazy
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceOrderStatus,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("idj3"),
                    ValueMember = Tu("ida4"),
                    SelectedValue = uProdukty.InvoiceErpStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptOrderStatus,
                    DataTable = string.Empty,
                    lRecord = lFlaga,
                    DisplayMember = Tu("icD0"),
                    ValueMember = Tu("ibC0"),
                    SelectedValue = uProdukty.ReceiptErpStatus
                });
                // Each package-related combo (number, date, forwarder, payment, for orders and
                // then for invoices) has its own field list and its own saved Pole… setting.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageNumberOrder,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageNumber,
                    DisplayMember = Tu("icC9"),
                    ValueMember = Tu("idj3"),
                    SelectedValue = uProdukty.PolePaczki
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageDateOrder,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageDate,
                    DisplayMember = Tu("idC0"),
                    ValueMember = Tu("ici0"),
                    SelectedValue = uProdukty.PoleData
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageSpedytorOrder,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageSpedytor,
                    DisplayMember = Tu("icQ5"),
                    ValueMember = Tu("idx5"),
                    SelectedValue = uProdukty.PoleSpedytor
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackagePaymentOrder,
                    DataTable = string.Empty,
                    lRecord = lFieldPackagePayment,
                    DisplayMember = Tu("icD0"),
                    ValueMember = Tu("ibZ2"),
                    SelectedValue = uProdukty.PolePlatnosc
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageNumberInvoice,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageNumberInv,
                    DisplayMember = Tu("ics3"),
                    ValueMember = Tu("icM1"),
                    SelectedValue = uProdukty.PolePaczkiFakt
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageDateInvoice,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageDateInv,
                    DisplayMember = Tu("icA7"),
                    ValueMember = Tu("idG5"),
                    SelectedValue = uProdukty.PoleDataFakt
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackageSpedytorInvoice,
                    DataTable = string.Empty,
                    lRecord = lFieldPackageSpedytorInv,
                    DisplayMember = Tu("icj1"),
                    ValueMember = Tu("ify6"),
                    SelectedValue = uProdukty.PoleSpedytorFakt
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackagePaymentInvoice,
                    DataTable = string.Empty,
                    lRecord = lFieldPackagePaymentInv,
                    DisplayMember = Tu("ibV9"),
                    ValueMember = Tu("ibp1"),
                    SelectedValue = uProdukty.PolePlatnoscFakt
                });
                // MM order-id field combo, bound to lFieldMM.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbMMFieldOrderID,
                    DataTable = string.Empty,
                    lRecord = lFieldMM,
                    DisplayMember = Tu("ibG1"),
                    ValueMember = Tu("ibC0"),
                    SelectedValue = uProdukty.MMPoleOrderId
                });
                // User document, reservation type and RW issue method combos each use a dedicated
                // list.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbUserDocument,
                    DataTable = string.Empty,
                    lRecord = lUserDocuments,
                    DisplayMember = Tu("ibO3"),
                    ValueMember = Tu("ibp1"),
                    SelectedValue = uProdukty.OrderUserDocument
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReservationType,
                    DataTable = string.Empty,
                    lRecord = lReservationType,
                    DisplayMember = Tu("icD0"),
                    ValueMember = Tu("ics3"),
                    SelectedValue = uProdukty.ReservationType
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbRWIssueMethod,
                    DataTable = string.Empty,
                    lRecord = lRWIssueMethod,
                    DisplayMember = Tu("ibK4"),
                    ValueMember = Tu("icx6"),
                    SelectedValue = uProdukty.RWIssueMethod
                });
                // cbL is lConfigureShop without entries whose Id is 5, renamed to the Id/Name
                // shape. Example: entries with Ids 1, 5 and 7 give a cbL holding 1 and 7. The one
                // cbL list is then shared by every status combo from here through
                // cBStatusPrzyjecia.
                var cbL = lConfigureShop.Where(xx => xx.Id != 5).Select(xx => new lormeVan.Get.Ustawienia.Record() { Id = xx.Id, Name = xx.Nazwa }).ToList();
                // Status combos on cbL: each gets a separate BindingSource in the loop, so setting
                // one status does not change another.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceCorrectingStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibp1"),
                    ValueMember = Tu("ibG1"),
                    SelectedValue = uProdukty.InvoiceCorrectingStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceChangeStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("icD0"),
                    ValueMember = Tu("iax7"),
                    SelectedValue = uProdukty.InvoiceChangeStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptChangeStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("icN3"),
                    ValueMember = Tu("idl4"),
                    SelectedValue = uProdukty.ReceiptChangeStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbPackStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("id25"),
                    ValueMember = Tu("idS8"),
                    SelectedValue = uProdukty.PackStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbChangeShopStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibk5"),
                    ValueMember = Tu("icE9"),
                    SelectedValue = uProdukty.ChangeShopStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbStatusRemove,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("icx6"),
                    ValueMember = Tu("icM1"),
                    SelectedValue = uProdukty.StatusRemove
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbStatusRW,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("idN2"),
                    ValueMember = Tu("ibV9"),
                    SelectedValue = uProdukty.StatusRW
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBStatusZakonczenia,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ide1"),
                    ValueMember = Tu("ibp1"),
                    SelectedValue = uProdukty.StatusZakonczenia
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBStatusUniewaznienia,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibv9"),
                    ValueMember = Tu("icT4"),
                    SelectedValue = uProdukty.StatusUniewaznienia
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibC0"),
                    ValueMember = Tu("icZ8"),
                    SelectedValue = uProdukty.ReceiptStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("idk3"),
                    ValueMember = Tu("icD0"),
                    SelectedValue = uProdukty.InvoiceStatus
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBStatusDownload,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("icC9"),
                    ValueMember = Tu("ici0"),
                    SelectedValue = uProdukty.StatusPobrania
                });
                // radCheckedUpdateChangeStatus also takes cbL. The loop decides how to apply
                // StatusAktualizacji from the control's runtime type. A RadCheckedDropDownList has
                // items checked from a list value, not a single SelectedValue.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = radCheckedUpdateChangeStatus,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibR2"),
                    ValueMember = Tu("icK3"),
                    SelectedValue = uProdukty.StatusAktualizacji
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cBStatusPrzyjecia,
                    DataTable = string.Empty,
                    lRecord = cbL,
                    DisplayMember = Tu("ibO3"),
                    ValueMember = Tu("ibJ3"),
                    SelectedValue = uProdukty.StatusPrzyjecia
                });
                // The price ids are turned into strings to use as selected values. Example:
                // ReceiptPriceId 2 gives "2". For IdProgramu 1 both ids are put into format
                // strings instead, so the selected value is the formatted text and not the bare
                // number.
                string priceRId, priceIId;
                priceRId = uProdukty.ReceiptPriceId.ToString();
                priceIId = uProdukty.InvoicePriceId.ToString();
                if (IdProgramu == 1)
                {
                    priceRId = string.Format(Tu("idf6"), uProdukty.ReceiptPriceId.ToString());
                    priceIId = string.Format(Tu("ibG1"), uProdukty.InvoicePriceId.ToString());
                }
                // Receipt and invoice price combos use lPriceList with the string values built
                // above as their selection.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptPriceId,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = Tu("ibO3"),
                    ValueMember = Tu("ibC0"),
                    SelectedValue = priceRId,
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoicePriceId,
                    DataTable = string.Empty,
                    lRecord = lPriceList,
                    DisplayMember = Tu("iax7"),
                    ValueMember = Tu("idj3"),
                    SelectedValue = priceIId
                });
                // These two entries leave DataTable unset. They reach the lRecord branch only
                // while its default is null or empty, because the loop tests it with
                // IsNullOrEmpty. Both fiscal-device combos share lFiskalne.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbReceiptUrzadzenieFiskalne,
                    lRecord = lFiskalne,
                    DisplayMember = Tu("ibQ9"),
                    ValueMember = Tu("icz8"),
                    SelectedValue = uProdukty.ReceiptUrzadzenieFiskalne
                });
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceDeviceFiscal,
                    lRecord = lFiskalne,
                    DisplayMember = Tu("icQ5"),
                    ValueMember = Tu("ibW0"),
                    SelectedValue = uProdukty.InvoiceUrzadzenieFiskalne
                });
                // Reservation-control combo for invoices, bound from a DSA table.
                cbData.Add(new ListaDanych
                {
                    Kontrolka = cbInvoiceKontrolaRezerwacji,
                    DataTable = Tu("idT2"),
                    DisplayMember = Tu("ibV9"),
                    ValueMember = Tu("icj1"),
                    SelectedValue = uProdukty.InvoiceKontrolaRezerwacji
                });
                // Branch and department combos are added only for IdProgramu 2 or 7. For any other
                // value these three controls are not bound by this method.
                if (IdProgramu == 2 || 7 == IdProgramu)
                {
                    cbData.Add(new ListaDanych
                    {
                        Kontrolka = cbOddzial,
                        DataTable = Tu("ibL7"),
                        DisplayMember = Tu("iba3"),
                        ValueMember = Tu("icj1"),
                        SelectedValue = uProdukty.SubOddzial
                    });
                    cbData.Add(new ListaDanych
                    {
                        Kontrolka = cbInvoiceDepartment,
                        DataTable = Tu("idE8"),
                        DisplayMember = Tu("ibG1"),
                        ValueMember = Tu("ibF9"),
                        SelectedValue = uProdukty.InvoiceDepartament
                    });
                    cbData.Add(new ListaDanych
                    {
                        Kontrolka = cbReceiptDepartment,
                        DataTable = Tu("ibV9"),
                        DisplayMember = Tu("ibO3"),
                        ValueMember = Tu("ibK4"),
                        SelectedValue = uProdukty.ReceiptDepartament
                    });
                }
                // For each entry, an existing named DSA table is bound first. Otherwise, if
                // DataTable is empty and lRecord is set, the list is bound. Any other case is
                // skipped. Within a branch, ComboBox, RadCheckedDropDownList and RadDropDownList
                // are handled, and other control types are ignored. The checked list is tested
                // before RadDropDownList because it derives from it and needs item checking, not
                // SelectedValue.
                foreach (ListaDanych combo in cbData)
                {
                    // The per-entry try lets one failing control be logged while the remaining
                    // entries are still bound.
                    try
                    {
                        if (!string.IsNullOrEmpty(combo.DataTable) && ExistsTable(combo.DataTable))
                        {
                            if (combo.Kontrolka is ComboBox)
                            {
                                var cbK = combo.Kontrolka as ComboBox;
                                // A new BindingSource over the table's DefaultView is created for
                                // each control. Two controls on the same table therefore keep
                                // separate positions, and a sort on one does not reorder the
                                // other.
                                var bs = new BindingSource(DSA.Tables[combo.DataTable].DefaultView, null);
                                if (!string.IsNullOrEmpty(combo.sort))
                                {
                                    bs.Sort = combo.sort;
                                }

                                // DataSource and ValueMember are set before SelectedValue. The
                                // selection is matched against the ValueMember column, so
                                // assigning it earlier could not find the row.
                                cbK.DataSource = bs;
                                cbK.ValueMember = combo.ValueMember;
                                cbK.DisplayMember = combo.DisplayMember;
                                // The saved value is checked through its ToString(). An empty
                                // string means no selection is made, and the combo keeps the
                                // position binding gave it.
                                if (!string.IsNullOrEmpty(combo.SelectedValue.ToString()))
                                {
                                    cbK.SelectedValue = combo.SelectedValue;
                                }
                            }
                            else if (combo.Kontrolka is RadCheckedDropDownList)
                            {
                                // Checked drop-downs bind the same way, but the saved value is
                                // applied by checking items, not by selecting one row.
                                var cbK = combo.Kontrolka as RadCheckedDropDownList;
                                var bs = new BindingSource(DSA.Tables[combo.DataTable].DefaultView, null);
                                if (!string.IsNullOrEmpty(combo.sort))
                                {
                                    bs.Sort = combo.sort;
                                }

                                cbK.DataSource = bs;
                                cbK.DisplayMember = combo.DisplayMember;
                                cbK.ValueMember = combo.ValueMember;
                                // The saved value may be a List<int> matched against item values
                                // or a List<string> matched against item text. Any other type
                                // leaves every item unchecked.
                                if (combo.SelectedValue != null)
                                {
                                    if (combo.SelectedValue is List<int>)
                                    {
                                        var sv = combo.SelectedValue as List<int>;
                                        // Items are copied with ToList and walked one by one. An
                                        // item whose value parses to s is checked only when s
                                        // appears exactly once in the saved list. Example: saved
                                        // {3, 5, 5} checks item 3 but not item 5. An item with a
                                        // null value is skipped, and a non-numeric value parses to
                                        // 0.
                                        foreach (RadCheckedListDataItem items in cbK.Items.ToList())
                                        {
                                            int s = 0;
                                            if (items.Value != null)
                                            {
                                                int.TryParse(items.Value.ToString(), out s);
                                                if (sv.Where(x => x == s).Count() == 1)
                                                {
                                                    items.Checked = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (combo.SelectedValue is List<string>)
                                    {
                                        var sv = combo.SelectedValue as List<string>;
                                        foreach (RadCheckedListDataItem it in cbK.Items.ToList())   
                                        {
                                            // String lists are compared with the item's displayed
                                            // Text, not its Value. Example: saved {"A", "B"}
                                            // checks the items whose text is exactly "A" or "B",
                                            // each matching only if it appears once in the list.
                                            if (sv.Where(x => x == it.Text).Count() == 1)
                                            {
                                                it.Checked = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (combo.Kontrolka is RadDropDownList)
                            {
                                // Plain Telerik drop-downs get a single SelectedValue. Here only
                                // null is skipped, while the ComboBox path above skips empty
                                // strings.
                                var cbK = combo.Kontrolka as RadDropDownList;
                                var bs = new BindingSource(DSA.Tables[combo.DataTable].DefaultView, null);
                                if (!string.IsNullOrEmpty(combo.sort))
                                {
                                    bs.Sort = combo.sort;
                                }

                                cbK.DataSource = bs;
                                cbK.DisplayMember = combo.DisplayMember;
                                cbK.ValueMember = combo.ValueMember;
                                if (combo.SelectedValue != null)
                                {
                                    cbK.SelectedValue = combo.SelectedValue;
                                }
                            }
                        }
                        else if (string.IsNullOrEmpty(combo.DataTable) && combo.lRecord != null)
                        {
                            // The in-memory list path wraps lRecord in a new BindingSource for
                            // each control. ComboBox and RadDropDownList ignore sort in this
                            // branch, and only the checked drop-down applies it.
                            if (combo.Kontrolka is ComboBox)
                            {
                                var cb = combo.Kontrolka as ComboBox;
                                cb.DataSource = new BindingSource(combo.lRecord, null);
                                cb.ValueMember = combo.ValueMember;
                                cb.DisplayMember = combo.DisplayMember;
                                // As in the table path, an empty saved value leaves the ComboBox
                                // selection as binding set it.
                                if (!string.IsNullOrEmpty(combo.SelectedValue.ToString()))
                                {
                                    cb.SelectedValue = combo.SelectedValue;
                                }
                            }
                            else if (combo.Kontrolka is RadCheckedDropDownList)
                            {
                                // The checked drop-down bound to a list follows the same checking
                                // rules as the table version above.
                                var cbK = combo.Kontrolka as RadCheckedDropDownList;
                                var bs = new BindingSource(combo.lRecord, null);
                                if (!string.IsNullOrEmpty(combo.sort))
                                {
                                    bs.Sort = combo.sort;
                                }

                                cbK.DataSource = bs;
                                cbK.DisplayMember = combo.DisplayMember;
                                cbK.ValueMember = combo.ValueMember;
                                if (combo.SelectedValue != null)
                                {
                                    if (combo.SelectedValue is List<int>)
                                    {
                                        var sv = combo.SelectedValue as List<int>;
                                        foreach (RadCheckedListDataItem items in cbK.Items.ToList())
                                        {
                                            int s = 0;
                                            if (items.Value != null)
                                            {
                                                int.TryParse(items.Value.ToString(), out s);
                                                if (sv.Where(x => x == s).Count() == 1)
                                                {
                                                    items.Checked = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (combo.SelectedValue is List<string>)
                                    {
                                        var sv = combo.SelectedValue as List<string>;
                                        foreach (RadCheckedListDataItem it in cbK.Items.ToList())
                                        {
                                            if (sv.Where(x => x == it.Text).Count() == 1)
                                            {
                                                it.Checked = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (combo.Kontrolka is RadDropDownList)
                            {
                                // RadDropDownList bound to a list, selecting the saved value
                                // unless it is null.
                                var cbK = combo.Kontrolka as RadDropDownList;
                                cbK.DataSource = new BindingSource(combo.lRecord, null);
                                cbK.DisplayMember = combo.DisplayMember;
                                cbK.ValueMember = combo.ValueMember;
                                if (combo.SelectedValue != null)
                                {
                                    cbK.SelectedValue = combo.SelectedValue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // errMsg is overwritten by each failing entry, so after the loop it holds
                        // the message of the last failure only. The event log entry adds the table
                        // name and the control name to the message.
                        errMsg = ex.Message;
                        evLog?.WriteEntry(Tu("ibQ9") + combo.DataTable + Tu("idz5") + (combo.Kontrolka as Control).Name + Tu("ibK4") + ex.Message, global::bralaVik.Helpers.New.EventType.Error);
                    }
                }
                // Availability and application-user grids bind directly to their lists.
                rGVAvailbility.DataSource = lAvailability;
                dgAppUsers.DataSource = lAppUsers;
                // When any application user exists, EnableUsers is forced on and saved at once.
                // The checkbox is then checked and locked. The CheckStateChanging handler is
                // detached first, so setting Checked in code does not run it.
                if (lAppUsers.Count > 0)
                {
                    chkEnableUsers.CheckStateChanging -= chkEnableUsers_CheckStateChanging;
                    uProdukty.EnableUsers = true;
                    // Save persists the setting immediately during loading, before the user saves
                    // the form.
                    uProdukty.Save();
                    chkEnableUsers.Checked = true;
                    chkEnableUsers.Enabled = false;
                    chkEnableUsers.CheckStateChanging -= chkEnableUsers_CheckStateChanging;
                }
                // Only a known non-admin user loses the user tab and, when present, the BSW and
                // 2Sklep tabs. If EmoUser is null, all tabs stay.
                if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
                {
                    tabUstawienia.Controls.Remove(tabUser);
                    if (tabUstawienia.Controls.Contains(tabBSW))
                    {
                        tabUstawienia.Controls.Remove(tabBSW);
                    }
                    if (tabUstawienia.Controls.Contains(tab2Sklep))
                    {
                        tabUstawienia.Controls.Remove(tab2Sklep);
                    }
                }
                // Units grid binds to lUnits.
                rGVUnits.DataSource = lUnits;
                // DropDownList style limits the availability-time combos to the bound entries,
                // with no free text.
                cbProdDostCzas.DataSource = lAvailabilityCB;
                cbProdDostCzas.DisplayMember = Tu("ibK4");
                cbProdDostCzas.ValueMember = Tu("icZ8");
                cbProdDostCzas.DropDownStyle = ComboBoxStyle.DropDownList;
                cbProdNieCzas.DataSource = lAvailabilityCB2;
                cbProdNieCzas.DisplayMember = Tu("idQ7");
                cbProdNieCzas.ValueMember = Tu("idk3");
                cbProdNieCzas.DropDownStyle = ComboBoxStyle.DropDownList;
                cbTypeAvailibility.DataSource = lAvailType;
                cbTypeAvailibility.DisplayMember = Tu("idM5");
                cbTypeAvailibility.ValueMember = Tu("idR2");
                cbTypeAvailibility.SelectedValue = uProdukty.AvailType;
                // The saved times are strings, so they are parsed before being used as selected
                // values. Example: "12" selects 12, while "abc" or an empty value makes TryParse
                // set asd to 0. Reusing asd is harmless because TryParse always overwrites its out
                // value.
                int asd = 0;
                int.TryParse(uProdukty.cbProdDostCzas, out asd);
                cbProdDostCzas.SelectedValue = asd;
                int.TryParse(uProdukty.cbProdNieCzas, out asd);
                cbProdNieCzas.SelectedValue = asd;
                // The alternative SKU label, checkbox and combo are made visible and bound only
                // when lOtherSKU has entries. Otherwise their visibility is not changed here.
                if (lOtherSKU.Count > 0)
                {
                    lbOtherSKU.Visible = true;
                    chkChangeSKU.Visible = true;
                    cbOtherSKU.Visible = true;
                    cbOtherSKU.DataSource = lOtherSKU;
                    cbOtherSKU.DisplayMember = Tu("ibC0");
                    cbOtherSKU.ValueMember = Tu("ibj2");
                    cbOtherSKU.SelectedValue = uProdukty.OtherSKU;
                }
                // The same rule applies to the alternative unit-of-measure controls and lOtherJM.
                if (lOtherJM.Count > 0)
                {
                    lbOtherJM.Visible = true;
                    chkChangeJM.Visible = true;
                    cbOtherJM.Visible = true;
                    cbOtherJM.DataSource = lOtherJM;
                    cbOtherJM.DisplayMember = Tu("id04");
                    cbOtherJM.ValueMember = Tu("icN3");
                    cbOtherJM.SelectedValue = uProdukty.OtherJM;
                }
                // The manufacturer filter grid binds to a table view. The one editable column is
                // fixed at 150 pixels, and every other column is read-only at 400 pixels.
                if (ExistsTable(Tu("icR6")))
                {
                    dGVfiltrProducentow.DataSource = DSA.Tables[Tu("idQ7")].DefaultView;

                    foreach (var item in dGVfiltrProducentow.Columns)
                    {
                        if (item.Name == Tu("icp6"))
                        {
                            item.ReadOnly = false;
                            item.MinWidth = 150;
                            item.MaxWidth = 150;
                        }
                        else
                        {
                            item.ReadOnly = true;
                            item.MinWidth = 400;
                            item.MaxWidth = 400;
                        }
                    }
                }
                // In the supplier filter grid only the matching column stays editable, and all
                // others are read-only.
                if (ExistsTable(Tu("ibL7")))
                {
                    dGVfiltrDostawcy.DataSource = DSA.Tables[Tu("ibt4")].DefaultView;

                    foreach (var item in dGVfiltrDostawcy.Columns)
                    {
                        if (item.Name == Tu("ias8"))
                        {
                            item.ReadOnly = false;
                        }
                        else
                        {
                            item.ReadOnly = true;
                        }
                    }
                }
                // In the group filter grid only the matching column stays editable, and all others
                // are read-only.
                if (ExistsTable(Tu("ibQ1")))
                {
                    dGVfiltrGrupa.DataSource = DSA.Tables[Tu("id25")].DefaultView;

                    foreach (var item in dGVfiltrGrupa.Columns)
                    {
                        if (item.Name == Tu("ico7"))
                        {
                            item.ReadOnly = false;
                        }
                        else
                        {
                            item.ReadOnly = true;
                        }
                    }
                }
                // The remarks column's options come from lDicUwagi and are set before the grid's
                // rows are bound from lUwagi.
                var comboUwagi = dGVuwagi.Columns[Tu("icw5")] as GridViewComboBoxColumn;
                comboUwagi.DataSource = lDicUwagi;
                comboUwagi.DisplayMember = Tu("icA7");
                comboUwagi.ValueMember = Tu("icx6");
                dGVuwagi.DataSource = lUwagi;
                // Each printer combo receives its own result from GetPrinters. When no printer is
                // saved, the selection falls back to a fixed value.
                cbInvoicePrinter.DataSource = global::bralaVik.Helpers.Printers.GetPrinters();
                cbInvoicePrinter.DisplayMember = Tu("icY5");
                cbInvoicePrinter.ValueMember = Tu("ici0");
                cbInvoicePrinter.SelectedValue = !string.IsNullOrEmpty(uProdukty.InvoicePrinter) ? uProdukty.InvoicePrinter : Tu("ib81");
                cbReceiptPrinter.DataSource = global::bralaVik.Helpers.Printers.GetPrinters();
                cbReceiptPrinter.DisplayMember = Tu("ibC0");
                cbReceiptPrinter.ValueMember = Tu("ici0");
                cbReceiptPrinter.SelectedValue = !string.IsNullOrEmpty(uProdukty.ReceiptPrinter) ? uProdukty.ReceiptPrinter : Tu("ibq2");
                // The remaining tabs are filled by these loaders in sequence, several of them for
                // the current IdUstawienia.
                ZaladujWieleStanow(IdUstawienia);
                Zaladuj();
                ZaladujSubiekt();
                ZaladujSklep();
                ZaladujModul2Sklep();
                ZaladujSMTP();
                ZaladujKomuniakty(IdUstawienia);
                ZaladujJezyki(IdUstawienia);
                ZaladujCzasDostepnosci();
                ZaladujGridaZdarzen();
                // These grids load only when the DSA tables they need exist. The payment grid
                // needs two tables, and the rotation grid needs one of them.
                if (ExistsTable(Tu("idP7")) && ExistsTable(Tu("icI2")))
                {
                    ZaladujGridaPlatnosci();
                }
                if (ExistsTable(Tu("idP7")))
                {
                    ZaladujGridaRotacji();
                }
                if (ExistsTable(Tu("ids5")) && ExistsTable(Tu("ibH0")))
                {
                    ZaladujGridaWzorcowWydrukow();
                }
                if (ExistsTable(Tu("icf6")))
                {
                    ZaladujGridaMapaVAT();
                }
                // These grids load without any table check.
                ZaladujGridaKursow();
                ZaladujGridaMapaDystrybutorow();
                ZaladujGridaShopStateMap();
                ZaladujGridaMapaMagazynow();
                ZaladujPrzydzial();
                ZaladujGridaSources();
                ZaladujGridaMapyRezerwy();
                ZaladujGridaMapaDocs();
                ZaladujGridaExportDocs();
                // Rows are cleared before newFields is bound. The field combo column is then given
                // lFieldDodatkowe only when both the column and the list are present.
                rgvAdditionalFields.Rows.Clear();
                rgvAdditionalFields.DataSource = newFields;
                var pFCombo = rgvAdditionalFields.Columns[Tu("idr9")] as GridViewComboBoxColumn;
                if (pFCombo != null && lFieldDodatkowe != null)
                {
                    pFCombo.DataSource = lFieldDodatkowe;
                    pFCombo.DisplayMember = Tu("icx6");
                    pFCombo.ValueMember = Tu("ibO3");
                }
                // Loads the grid filled by ZaladujJednorazowych.
                ZaladujJednorazowych();
                dGVustawienia.RowsChanged -= dGVustawienia_RowsChanged;
                dGVustawienia.DataSource = lAllShops;
                // OrderBy(...).ToList() builds a separate list sorted by s_Nazwa for each combo,
                // so the two controls do not share one list instance.
                cb2SklepSource.DataSource = lShops.OrderBy(ss => ss.s_Nazwa).ToList();
                cb2SklepSource.DisplayMember = Tu("idw7");
                cb2SklepSource.ValueMember = Tu("icD0");
                cb2SklepSource.SelectedValue = uProdukty.Sklep_Source;
                cbForeignKey.DataSource = lShops.OrderBy(ss => ss.s_Nazwa).ToList();
                cbForeignKey.DisplayMember = Tu("ibl9");
                cbForeignKey.ValueMember = Tu("icb7");
                // A foreign-key item is checked when its numeric value appears exactly once in
                // uProdukty.ForeignKey_ID. Example: IDs {4, 9} check the items 4 and 9. Items with
                // a null value are skipped.
                foreach (RadCheckedListDataItem items in cbForeignKey.Items)
                {
                    int s = 0;
                    if (items.Value != null)
                    {
                        int.TryParse(items.Value.ToString(), out s);
                        if (uProdukty.ForeignKey_ID.Where(x => x == s).Count() == 1)
                        {
                            items.Checked = true;
                        }
                    }
                }
                dGVustawienia.RowsChanged += dGVustawienia_RowsChanged;
                // Stopping the waiting indicator and enabling the tabs happens only when every
                // step above has succeeded.
                rWBMain.StopWaiting();
                rWBMain.Visible = false;
                tabUstawienia.Enabled = true;
                // The handler is attached only after DataSource and members are set, so binding
                // the API list does not run cbAppAPI_SelectedValueChanged.
                cbAppAPI.DataSource = lAppAPI;
                cbAppAPI.DisplayMember = Tu("idO3");
                cbAppAPI.ValueMember = Tu("idM5");
                cbAppAPI.SelectedValueChanged += cbAppAPI_SelectedValueChanged;
            }
            catch (Exception ex)
            {
                // Any failure in the main block is logged with its message only, and the form is
                // left in whatever state it had reached.
                evLog?.WriteEntry(Tu("icp6") + ex.Message, global::bralaVik.Helpers.New.EventType.Error);
            }
            // Auto-sizing runs even after a failure above. Errors here are swallowed by the empty
            // catch, so a grid that cannot be sized stops the sizing of the grids after it.
            try
            {
                dgKomuniakty.AutoSizeGridColumns(30);
                rGVPracownicy.AutoSizeGridColumns(30);
                radGVMapaStatusow.AutoSizeGridColumns(30);
                rGVMapaVAT.AutoSizeGridColumns(30);
                rGVMapaMagazynow.AutoSizeGridColumns(30);
                rGVSource.AutoSizeGridColumns(30);
                rGVMapsDocs.AutoSizeGridColumns(30);
                rgvAdditionalFields.AutoSizeGridColumns(30);
                RGVPayment.AutoSizeGridColumns(30);
                RGVDeliveries.AutoSizeGridColumns(30);
                rGVEvents.AutoSizeGridColumns(30);
                dgvPlatnosciSubiekta.AutoSizeGridColumns(30);
            }
            catch { }
        }
    }
}
