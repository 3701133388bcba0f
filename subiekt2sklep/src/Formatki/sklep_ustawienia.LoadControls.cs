/*
 * Prepares the settings window for the current connection by removing tab pages and by locking,
 * hiding, checking or unchecking option controls. MarketPlaceId, the web-service type in
 * uWebserwis.typWebserwisu, the module switches and IdProgramu decide every change. LoadControls
 * first prunes pages for marketplace mode and for the service type. It then runs one if/else chain
 * that adjusts the product-update checkboxes and, for some types, forces stored flags in
 * uProdukty. It calls uProdukty.Save() once, then sets the invoice option, removes module pages
 * and toggles the department controls, the unit-translation box and the tag combo boxes.
 */
using emoToolKit;
using emoToolKit.Eksport;
using valroDex;
using bralaVik;
using lormeVan;
using subiekt2sklep;
using subiekt2sklep.Helpers;
using System.Collections.Generic;
using System.Web.Services;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using AllegroDescriptionEditor;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Keyboard;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI.Localization;

namespace subiekt2sklep.Formatki
{   
    public partial class sklep_ustawienia : RadForm
	{
        /// <summary>
        /// Reads MarketPlaceId, uWebserwis.typWebserwisu, EnableBSW, EnableModuleInvoice, EnableB2B
        /// and IdProgramu, so these should hold their final values before it is called. Pages
        /// removed here are never added back by this method, so calling it a second time cannot
        /// restore tabs that the first call took away.
        /// </summary>
        public void LoadControls()
        {
            ZaladujCzyAktualizowac();

            // Only a strictly positive MarketPlaceId switches to marketplace mode. A value of 0 or
            // below skips the whole block, and the later, type-driven removals still apply.
            if (MarketPlaceId > 0)
            {
                // string.Format fills the placeholder with MarketPlaceName. A null name is
                // formatted as an empty string, which leaves an empty pair of brackets in the
                // caption.
                this.Text = string.Format("Konfiguracja marketplace ({0})", MarketPlaceName);
                // Marketplace mode strips ten top-level pages from tabUstawienia, so only the
                // pages left in it stay reachable.
                tabUstawienia.Controls.Remove(tab2Sklep);
                tabUstawienia.Controls.Remove(tabBSW);
                tabUstawienia.Controls.Remove(tabSello);
                tabUstawienia.Controls.Remove(tabDropShipping);
                tabUstawienia.Controls.Remove(tabSMS);
                tabUstawienia.Controls.Remove(tabSMTP);
                tabUstawienia.Controls.Remove(tabWieleBaz);
                tabUstawienia.Controls.Remove(tabUser);
                tabUstawienia.Controls.Remove(tabCechy);
                tabUstawienia.Controls.Remove(tPustawienia);

                // Six sub-pages of tabSklep go in this mode, among them tabJezyki, which is also
                // removed for every mode just after this block.
                tabSklep.Controls.Remove(tabDostepnosc);
                tabSklep.Controls.Remove(tabZamowienia);
                tabSklep.Controls.Remove(tabFiltr);
                tabSklep.Controls.Remove(tabJezyki);
                tabSklep.Controls.Remove(tabWzorceWydrukow);
                tabSklep.Controls.Remove(tabDocs);

                // Most sub-pages of tabSubSubiekt are removed here. tabAvailbility, removed in
                // this list, is also subject to the service-type test after the block.
                tabSubSubiekt.Controls.Remove(tabSubProdukt);
                tabSubSubiekt.Controls.Remove(tabAvailbility);
                tabSubSubiekt.Controls.Remove(tabUnit);
                tabSubSubiekt.Controls.Remove(tabKursWalut);
                tabSubSubiekt.Controls.Remove(tabKomunikaty);
                tabSubSubiekt.Controls.Remove(tabUwagi);
                tabSubSubiekt.Controls.Remove(tabPayments);
                tabSubSubiekt.Controls.Remove(tabDeliveries);
                tabSubSubiekt.Controls.Remove(tabDeliveries);
                tabSubSubiekt.Controls.Remove(tabPaymentMap);
                tabSubSubiekt.Controls.Remove(tabRotacja);
                tabSubSubiekt.Controls.Remove(tabLoginAllegro);
                tabSubSubiekt.Controls.Remove(tabPrzydzial);
                tabSubSubiekt.Controls.Remove(tabMapaStatusow);
                tabSubSubiekt.Controls.Remove(tabMapaVAT);
                tabSubSubiekt.Controls.Remove(tabMapaMagazynow);
                tabSubSubiekt.Controls.Remove(tabSource);
                tabSubSubiekt.Controls.Remove(tabMapsDocs);
                tabSubSubiekt.Controls.Remove(tabAdditionalFields);
                tabSubSubiekt.Controls.Remove(tabEvents);
                tabSubSubiekt.Controls.Remove(tabDropShipping);

                // Two flag pages in tabFlagiDalej are dropped as well, completing the marketplace
                // pruning.
                tabFlagiDalej.Controls.Remove(tabFlagStart);
                tabFlagiDalej.Controls.Remove(tabFlagStatus);
            }
            // tabJezyki is taken out of tabSklep for every configuration, not only in marketplace
            // mode.
            tabSklep.Controls.Remove(tabJezyki);

            // IsChoiceUpdated receives the service type. When it returns false, the update-options
            // sub-page is removed from tabOpcjeProdukty.
            if (!IsChoiceUpdated(uWebserwis.typWebserwisu))
            {
                tabOpcjeProdukty.Controls.Remove(tabOpcjeAktualizacji);
            }

            // tabAvailbility stays only for the seven service types listed in this condition. For
            // any other type the negated test is true and the page is removed from tabSubSubiekt.
            if (!((uWebserwis.typWebserwisu == TypeWebService.LinkItApi) || (uWebserwis.typWebserwisu == TypeWebService.OneBox) || (uWebserwis.typWebserwisu == TypeWebService.MultiSell) || (uWebserwis.typWebserwisu == TypeWebService.BSSeller) || (uWebserwis.typWebserwisu == TypeWebService.NokautApi) || (uWebserwis.typWebserwisu == TypeWebService.iZiTommaApi) || (uWebserwis.typWebserwisu == TypeWebService.SmartyApi)))
            {
                tabSubSubiekt.Controls.Remove(tabAvailbility);
            }

            // One if/else-if chain tests the service type, so at most one branch runs. A type that
            // matches none keeps the checkbox states and stored flags it already had. Branches act
            // on two layers: the uProdukty.Czy* properties, which are passed to uProdukty.Save()
            // after the chain, and the Enabled, Checked or Visible state of the chk* controls.
            // This method does not copy those control states back into uProdukty.
            if (uWebserwis.typWebserwisu == TypeWebService.AmazonMWS)
            {
                // For this type, dimensions, quick status, availability, recommended and
                // priorities are forced off in the stored flags. Their checkboxes are then locked
                // so the user cannot turn them back on here.
                uProdukty.CzyWymiary = false;
                uProdukty.CzyStatusSzybka = false;
                uProdukty.CzyDostepnosc = false;
                uProdukty.CzyPolecany = false;
                uProdukty.CzyPriorytety = false;
     
                chkCzyStatusSzybka.Enabled = false;
                chkCzyDostepnosci.Enabled = false;
                // The stored quick-VAT flag is set true, yet chkCzyVATSzybka is then shown
                // unchecked and locked. Code reading uProdukty.CzyVATSzybka sees true whatever the
                // box displays, while the full VAT box stays editable.
                uProdukty.CzyVATSzybka = true;
                chkCzyVAT.Enabled = true;
                chkCzyVATSzybka.Checked = false;
                chkCzyVATSzybka.Enabled = false;
                chkCzyPolecany.Enabled = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyWymiary.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
            }
            #region LinkItAPI
            else if (uWebserwis.typWebserwisu == TypeWebService.LinkItApi)
            {
                // This branch only changes Enabled states and writes no uProdukty flag, so saved
                // choices stay as they were, even for boxes it locks. Of the quick options, only
                // price, stock and chkCzyCenaSzybkaAtr remain editable. Most full-update boxes
                // stay editable; short description, chkCzyCenaSRP, availability, availability time
                // and priorities are locked.
                chkCzyVATSzybka.Enabled = false;
                chkCzyCenaSzybka.Enabled = true;
                chkCzySRPSzybka.Enabled = false;
                chkCzyStanSzybka.Enabled = true;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyPolecany.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyCenaSzybkaAtr.Enabled = true;
                chkCzyNazwa.Enabled = true;
                chkCzyOpis.Enabled = true;
                chkCzyKrotkiOpis.Enabled = false;
                chkCzySEO.Enabled = true;
                chkCzyProducent.Enabled = true;
                chkCzyKategoria.Enabled = true;
                chkCzyVAT.Enabled = true;
                chkCzyJM.Enabled = true;
                chkCzyCena.Enabled = true;
                chkCzyCenaSRP.Enabled = false;
                chkCzyStan.Enabled = true;
                chkCzyWaga.Enabled = true;
                chkCzyEAN.Enabled = true;
                chkCzyWidok.Enabled = true;
                chkCzyDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyWymiary.Enabled = true;
            }
            #endregion LinkItAPI
            #region Nokaut
            else if (uWebserwis.typWebserwisu == TypeWebService.NokautApi)
            {
                // Stored flags are forced before the controls are touched. Unit, quick status,
                // availability, quick SRP, recommended, priorities, quick view, quick VAT, short
                // description and visibility are set off, and VAT is set on.
                uProdukty.CzyJM = false;
                uProdukty.CzyVAT = true;
                uProdukty.CzyStatusSzybka = false;
                uProdukty.CzyDostepnosc = false;

                uProdukty.CzySRPSzybka = false;

                uProdukty.CzyPolecany = false;
                uProdukty.CzyPriorytety = false;

                uProdukty.CzyWidokSzybka = false;
                uProdukty.CzyStatusSzybka = false;

                uProdukty.CzyVATSzybka = false;
                uProdukty.CzyKrotkiOpis = false;
                uProdukty.CzyWidocznosc = false;
                uProdukty.CzyDostepnosc = false;


                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyWidok.Enabled = false;

                chkCzyKrotkiOpis.Enabled = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyDostepnosci.Enabled = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyWidokSzybka.Enabled = false;

                chkCzyJM.Enabled = false;
                // Full VAT is pinned on: checked and disabled, so the user cannot clear it. The
                // quick-VAT box is likewise shown checked and locked, although
                // uProdukty.CzyVATSzybka was set false above.
                chkCzyVAT.Checked = true;
                chkCzyVAT.Enabled = false;
                chkCzyVATSzybka.Checked = true;

                chkCzyVATSzybka.Enabled = false;

                chkCzyPolecany.Enabled = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyWymiary.Enabled = true;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;

                chkCzySRPSzybka.Enabled = false;
            }
            #endregion Nokaut
            #region iZiTommaApi
            else if (uWebserwis.typWebserwisu == TypeWebService.iZiTommaApi)
            {
                // The two time-related stored flags, CzyCzasSzybka and CzyCzasDostepnosci, are
                // forced on and the other listed flags off. Because their checkboxes are disabled
                // further down, this form offers no way to change them.
                uProdukty.CzyVATSzybka = false;
                uProdukty.CzyCenaSRP = false;
                uProdukty.CzyWidokSzybka = false;
                uProdukty.CzyStatusSzybka = false;

                uProdukty.CzyCzasSzybka = true;

                uProdukty.CzySRPSzybka = false;

                uProdukty.CzyPolecany = false;
                uProdukty.CzyJM = false;
                uProdukty.CzyDodatkoweOpcjeProduktu = false;

                uProdukty.CzyCenaSRP = false;
                uProdukty.CzyDostepnosc = false;
                uProdukty.CzyCzasDostepnosci = true;
                uProdukty.CzyPriorytety = false;
                uProdukty.CzyWymiary = false;


                // Nearly every full-update box is locked without changing its Checked value, so
                // the boxes keep showing whatever was loaded.
                chkCzyCenaSRP.Enabled = false;
                chkCzyNazwa.Enabled = false;
                chkCzyWidok.Enabled = false;
                chkCzySEO.Enabled = false;
                chkCzyKategoria.Enabled = false;
                chkCzyStan.Enabled = false;
                chkCzyVAT.Enabled = false;
                chkCzyOpis.Enabled = false;
                chkCzyKrotkiOpis.Enabled = false;
                chkCzyProducent.Enabled = false;
                chkCzyEAN.Enabled = false;
                chkCzyWaga.Enabled = false;
                chkCzyCena.Enabled = false;
                chkCzyWymiary.Enabled = false;

                chkCzyVATSzybka.Enabled = false;
                chkCzySRPSzybka.Enabled = false;
                // Quick view and quick status are the only boxes this branch enables, even though
                // their stored flags were forced off just above.
                chkCzyWidokSzybka.Enabled = true;
                chkCzyStatusSzybka.Enabled = true;
                chkCzyCzasSzybka.Enabled = false;

                chkCzyPolecany.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyJM.Enabled = false;
                chkCzyCenaSRP.Enabled = false;
                chkCzyDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Enabled = false;

                chkCzyPriorytety.Enabled = false;
                chkCzyWymiary.Enabled = false;

            }
            #endregion iZiTommaApi
            #region SmartyApi
            else if (uWebserwis.typWebserwisu == TypeWebService.SmartyApi)
            {
                // The stored flags match the preceding branch, except that CzySRPSzybka is not
                // written. Unlike that branch, every quick-option box listed here is locked, and
                // the full-update boxes such as name, description and category keep their current
                // state.
                uProdukty.CzyVATSzybka = false;
                uProdukty.CzyCenaSRP = false;
                uProdukty.CzyWidokSzybka = false;
                uProdukty.CzyStatusSzybka = false;

                uProdukty.CzyCzasSzybka = true;

                uProdukty.CzyPolecany = false;
                uProdukty.CzyJM = false;
                uProdukty.CzyDodatkoweOpcjeProduktu = false;

                uProdukty.CzyCenaSRP = false;
                uProdukty.CzyDostepnosc = false;
                uProdukty.CzyCzasDostepnosci = true;
                uProdukty.CzyPriorytety = false;
                uProdukty.CzyWymiary = false;

               
                chkCzyVATSzybka.Enabled = false;
                chkCzySRPSzybka.Enabled = false;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyCzasSzybka.Enabled = false;

                chkCzyPolecany.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyJM.Enabled = false;
                chkCzyCenaSRP.Enabled = false;
                chkCzyDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Enabled = false;

                chkCzyPriorytety.Enabled = false;
                chkCzyWymiary.Enabled = false;

            }
            #endregion SmartyApi
            #region Aleo
            else if (uWebserwis.typWebserwisu == TypeWebService.AleoApi)
            {
                // This branch hides six boxes with Visible = false instead of disabling them.
                // Their Checked values and stored flags are left exactly as they were.
                chkCzySEO.Visible = false;
                chkCzyCenaSRP.Visible = false;
                chkCzyDostepnosci.Visible = false;
                chkCzyCzasDostepnosci.Visible = false;
                chkCzyPriorytety.Visible = false;
                chkCzyDodatkoweOpcjeProduktu.Visible = false;
            }
            #endregion Aleo
            #region KaupApi
            else if (uWebserwis.typWebserwisu == TypeWebService.KaupApi)   
            {
                // The whole gBCzyDokladna container is disabled, and Windows Forms makes the
                // children of a disabled parent unusable too. The quick-option boxes are then
                // locked one by one.
                gBCzyDokladna.Enabled = false;
                chkCzyVATSzybka.Enabled = false;
                chkCzyWidokSzybka.Enabled = false;
                chkCzySRPSzybka.Enabled = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyPolecany.Enabled = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
            }
            #endregion KaupApi
            #region CDiscount
            else if (uWebserwis.typWebserwisu == TypeWebService.CDiscount)
            {
                // Only Enabled is changed here: most optional boxes are locked, while full view
                // and quick view are explicitly enabled.
                chkCzyCenaSRP.Enabled = false;
                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyJM.Enabled = false;
                chkCzyWymiary.Enabled = false;
                chkCzyWidok.Enabled = true;
                chkCzySEO.Enabled = false;
                chkCzyPolecany.Enabled = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyDostepnosci.Enabled = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyVATSzybka.Enabled = false;
                chkCzySRPSzybka.Enabled = false;
                chkCzyWidokSzybka.Enabled = true;
            }
            #endregion CDiscount
            #region Fnac
            else if (uWebserwis.typWebserwisu == TypeWebService.FNAC)
            {
                // Each locked box is also unchecked, so no disabled option can stay selected.
                // Availability, quick status and quick time remain editable.
                chkCzyCenaSRP.Enabled = false;
                chkCzyCenaSRP.Checked = false;

                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;

                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;

                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;

                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;

                chkCzyDostepnosci.Enabled = true;
                chkCzyStatusSzybka.Enabled = true;

                chkCzyJM.Enabled = false;
                chkCzyJM.Checked = false;

                chkCzySRPSzybka.Checked = false;
                chkCzySRPSzybka.Enabled = false;

                chkCzyPolecany.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyWidokSzybka.Checked = false;
                chkCzyVATSzybka.Enabled = false;
                chkCzyVATSzybka.Checked = false;
                chkCzyCzasSzybka.Enabled = true;

                // Only these five stored flags are written. The other boxes unchecked above get no
                // matching uProdukty change in this branch.
                uProdukty.CzyPolecany = false;
                uProdukty.CzyVATSzybka = false;
                uProdukty.CzySRPSzybka = false;
                uProdukty.CzyWidokSzybka = false;
                uProdukty.CzyDodatkoweOpcjeProduktu = false;
            }
            #endregion Fnac
            #region Aukcyjny
            else if (uWebserwis.typWebserwisu == TypeWebService.RedcartApi)
            {
                // This branch starts like the preceding one, locking and unchecking the same
                // options, but it writes no uProdukty flag.
                chkCzyCenaSRP.Enabled = false;
                chkCzyCenaSRP.Checked = false;

                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;

                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;

                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;

                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;

                chkCzyDostepnosci.Enabled = true;
                chkCzyStatusSzybka.Enabled = true;

                chkCzyJM.Enabled = false;
                chkCzyJM.Checked = false;

                chkCzySRPSzybka.Checked = false;
                chkCzySRPSzybka.Enabled = false;

                // chkCzyPolecany was disabled and unchecked a few lines earlier; this later
                // assignment wins. Trace: Enabled goes false, then true, while Checked stays
                // false, so the box ends editable but unchecked.
                chkCzyPolecany.Enabled = true;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyCzasSzybka.Checked = false;
            }
            #endregion Aukcyjny
            #region Gieda
            else if (uWebserwis.typWebserwisu == TypeWebService.GIEDAHURT || uWebserwis.typWebserwisu == TypeWebService.GIEDAHURTDETAL || uWebserwis.typWebserwisu == TypeWebService.MartimexApi)
            {
                // Three service types share this branch. It enables nearly every box and locks the
                // full and quick SRP, recommended, additional options and priorities boxes, each
                // also unchecked, so those features start off.
                chkCzyVATSzybka.Enabled = true;
                chkCzyCenaSzybka.Enabled = true;
                chkCzySRPSzybka.Enabled = false;
                chkCzySRPSzybka.Checked = false;
                chkCzyStanSzybka.Enabled = true;
                chkCzyWidokSzybka.Enabled = true;
                chkCzyStatusSzybka.Enabled = true;
                chkCzyCzasSzybka.Enabled = true;

                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;

                chkCzyNazwa.Enabled = true;
                chkCzyOpis.Enabled = true;
                chkCzyKrotkiOpis.Enabled = true;
                chkCzySEO.Enabled = true;
                chkCzyProducent.Enabled = true;
                chkCzyKategoria.Enabled = true;
                chkCzyVAT.Enabled = true;
                chkCzyJM.Enabled = true;
                chkCzyCena.Enabled = true;

                chkCzyCenaSRP.Enabled = false;
                chkCzyCenaSRP.Checked = false;

                chkCzyStan.Enabled = true;
                chkCzyWaga.Enabled = true;
                chkCzyEAN.Enabled = true;
                chkCzyWidok.Enabled = true;
                chkCzyDostepnosci.Enabled = true;
                chkCzyCzasDostepnosci.Enabled = true;
                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;
                chkCzyWymiary.Enabled = true;
            }
            #endregion Gieda
            #region Eveo
            else if (uWebserwis.typWebserwisu == TypeWebService.EveoApi)
            {
                // The caption of chkEksportBrutto is replaced for this type, so the same control
                // presents a different option; its Checked value is not changed here.
                // gBCzyDokladna is enabled, and availability, availability time, view, SRP and the
                // quick view, status, time and SRP boxes are locked unchecked.
                chkEksportBrutto.Text = "Czas dostawy zgodnie z datami wysylki produktow";
                gBCzyDokladna.Enabled = true;
                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;
                chkCzyDostepnosci.Enabled = false;
                chkCzyDostepnosci.Checked = false;
                chkCzyWidok.Enabled = false;
                chkCzyWidok.Checked = false;

                chkCzyCenaSRP.Enabled = false;
                chkCzyCenaSRP.Checked = false;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyWidokSzybka.Checked = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyStatusSzybka.Checked = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyCzasSzybka.Checked = false;
                chkCzySRPSzybka.Enabled = false;
                chkCzySRPSzybka.Checked = false;
            }
            #endregion Eveo
            #region ePaka
            else if (uWebserwis.typWebserwisu == TypeWebService.HewlettPackardRetailerApi || uWebserwis.typWebserwisu == TypeWebService.SiemensApi)
            {
                // Two service types share this branch. Price, stock, VAT, view, SEO and producer
                // are pinned checked and disabled, so they are always selected and cannot be
                // cleared in this form.
                chkCzyCena.Enabled = false;
                chkCzyCena.Checked = true;

                chkCzyStan.Enabled = false;
                chkCzyStan.Checked = true;

                chkCzyVAT.Enabled = false;
                chkCzyVAT.Checked = true;

                chkCzyWidok.Enabled = false;
                chkCzyWidok.Checked = true;

                chkCzySEO.Enabled = false;
                chkCzySEO.Checked = true;

                chkCzyProducent.Enabled = false;
                chkCzyProducent.Checked = true;

                chkCzyCenaSRP.Checked = false;
                chkCzyCenaSRP.Enabled = false;

                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;

                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;

                // Dimensions are also pinned checked, whereas the SRP, availability-time and
                // priorities boxes above are pinned unchecked.
                chkCzyWymiary.Enabled = false;
                chkCzyWymiary.Checked = true;

                chkCzyNazwa.Enabled = true;
                chkCzyEAN.Enabled = true;
                chkCzyWaga.Enabled = true;
                chkCzyKrotkiOpis.Enabled = true;
                chkCzyOpis.Enabled = true;
                chkCzyKategoria.Enabled = true;
                chkCzyJM.Enabled = true;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyWidokSzybka.Checked = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyStatusSzybka.Checked = false;
                chkCzySRPSzybka.Enabled = false;
                chkCzySRPSzybka.Checked = false;
                chkCzyStanSzybka.Enabled = true;
                chkCzyCenaSzybka.Enabled = true;
                chkCzyVATSzybka.Enabled = true;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyCzasSzybka.Checked = false;
                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
            }
            #endregion ePaka
            #region Piixel
            else if (uWebserwis.typWebserwisu == TypeWebService.PiixelExportApi)
            {
                // All quick options except status and time stay editable, including quick SRP.
                // SEO, availability, availability time, priorities, recommended and additional
                // options are locked unchecked.
                chkCzyVATSzybka.Enabled = true;
                chkCzyCenaSzybka.Enabled = true;
                chkCzySRPSzybka.Enabled = true;
                chkCzyStanSzybka.Enabled = true;
                chkCzyWidokSzybka.Enabled = true;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyStatusSzybka.Checked = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyCzasSzybka.Checked = false;
                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyNazwa.Enabled = true;
                chkCzyOpis.Enabled = true;
                chkCzyKrotkiOpis.Enabled = true;
                chkCzySEO.Enabled = false;
                chkCzySEO.Checked = false;
                chkCzyProducent.Enabled = true;
                chkCzyKategoria.Enabled = true;
                chkCzyVAT.Enabled = true;
                chkCzyJM.Enabled = true;
                chkCzyCena.Enabled = true;
                chkCzyCenaSRP.Enabled = true;
                chkCzyStan.Enabled = true;
                chkCzyWaga.Enabled = true;
                chkCzyEAN.Enabled = true;
                chkCzyWidok.Enabled = true;
                chkCzyDostepnosci.Enabled = false;
                chkCzyDostepnosci.Checked = false;
                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;
                chkCzyWymiary.Enabled = true;
            }
            #endregion Piixel
            #region Drukomat PL
            else if (uWebserwis.typWebserwisu == TypeWebService.DrukomatPLApi)
            {
                // This branch differs from the preceding one mainly in four boxes. Quick view and
                // short description are locked unchecked, SEO stays enabled, and
                // chkCzyCenaSzybkaAtr is enabled.
                chkCzyVATSzybka.Enabled = true;
                chkCzyCenaSzybka.Enabled = true;
                chkCzySRPSzybka.Enabled = true;
                chkCzyStanSzybka.Enabled = true;
                chkCzyWidokSzybka.Enabled = false;
                chkCzyWidokSzybka.Checked = false;
                chkCzyStatusSzybka.Enabled = false;
                chkCzyStatusSzybka.Checked = false;
                chkCzyCzasSzybka.Enabled = false;
                chkCzyCzasSzybka.Checked = false;
                chkCzyPolecany.Enabled = false;
                chkCzyPolecany.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Checked = false;
                chkCzyDodatkoweOpcjeProduktu.Enabled = false;
                chkCzyCenaSzybkaAtr.Enabled = true;
                chkCzyNazwa.Enabled = true;
                chkCzyOpis.Enabled = true;
                chkCzyKrotkiOpis.Enabled = false;
                chkCzyKrotkiOpis.Checked = false;
                chkCzySEO.Enabled = true;
                chkCzyProducent.Enabled = true;
                chkCzyKategoria.Enabled = true;
                chkCzyVAT.Enabled = true;
                chkCzyJM.Enabled = true;
                chkCzyCena.Enabled = true;
                chkCzyCenaSRP.Enabled = true;
                chkCzyStan.Enabled = true;
                chkCzyWaga.Enabled = true;
                chkCzyEAN.Enabled = true;
                chkCzyWidok.Enabled = true;
                chkCzyDostepnosci.Enabled = false;
                chkCzyDostepnosci.Checked = false;
                chkCzyCzasDostepnosci.Enabled = false;
                chkCzyCzasDostepnosci.Checked = false;
                chkCzyPriorytety.Enabled = false;
                chkCzyPriorytety.Checked = false;
                chkCzyWymiary.Enabled = true;
            }
            #endregion Drukomat PL
            // Runs after the chain for every type, including types no branch handled. Placing it
            // here means the flags forced by whichever branch ran all reach this single call.
            uProdukty.Save();

            // zamowienia.IsAddInvoice decides per service type whether adding an invoice is
            // offered. When it returns false, the box is both unchecked and locked so the option
            // cannot stay on.
            if (!emoToolKit.Eksport.zamowienia.IsAddInvoice(uWebserwis.typWebserwisu))
            {
                chkAddInvoice.Enabled = false;
                chkAddInvoice.Checked = false;
            }
            else
            {
                // When adding an invoice is offered, the box is only enabled and its Checked value
                // is left as loaded.
                chkAddInvoice.Enabled = true;
            }

            // Module switches remove whole pages through TabPages. In marketplace mode, tabBSW was
            // already taken out of tabUstawienia above.
            if (!EnableBSW)
            {
                tabUstawienia.TabPages.Remove(tabBSW);
            }

            // EnableModuleInvoice governs both this invoice page and, in the next check, the
            // receipt page, so switching the module off removes both.
            if (!EnableModuleInvoice)
            {
                tabSubSubiekt.TabPages.Remove(tabInvoice);
            }

            if (!EnableModuleInvoice)
            {
                tabSubSubiekt.TabPages.Remove(tabReceipt);
            }

            // Without the B2B switch, its page is removed from tabSubSubiekt.
            if (!EnableB2B)
            {
                tabSubSubiekt.TabPages.Remove(tabB2B);
            }

            // Only IdProgramu values 2 and 7 keep these controls. For any other value, for example
            // 1, the condition is true and the three labels, the cbOddzial, cbInvoiceDepartment
            // and cbReceiptDepartment combos and chkAdresDostawydlaKontrahenta are hidden.
            if (IdProgramu != 2 && IdProgramu != 7)
            {
                // The chained assignment sets all three labels to false in one statement.
                lbParagonOddzial.Visible = lbInvoiceOddzial.Visible = label66.Visible = false;
                cbOddzial.Visible = false;
                cbInvoiceDepartment.Visible = false;
                cbReceiptDepartment.Visible = false;
                chkAdresDostawydlaKontrahenta.Visible = false;
            }

            // chkTranslacjaJednostek stays usable only for the five types listed, and every other
            // type locks it. Nothing here enables it, so for the listed types its Enabled state is
            // whatever it already was.
            if (uWebserwis.typWebserwisu != TypeWebService.CustomerWebApi &&
                uWebserwis.typWebserwisu != TypeWebService.BaseLinker && 
                uWebserwis.typWebserwisu != TypeWebService.BSSeller &&
                uWebserwis.typWebserwisu != TypeWebService.HewlettPackardRetailerApi && 
                uWebserwis.typWebserwisu != TypeWebService.MultiSell)
            {
                chkTranslacjaJednostek.Enabled = false;
            }

            // The three tag combo boxes are shown only for the type handled by the first branch of
            // the chain above. The else branch hides them explicitly, so their visibility never
            // depends on earlier state.
            if (uWebserwis.typWebserwisu == TypeWebService.AmazonMWS)
            {
                cBTagPoczatkowy.Visible = true;
                cbTagUniewaznienia.Visible = true;
                cbTagZakonczenia.Visible = true;
            }
            else
            {
                cBTagPoczatkowy.Visible = false;
                cbTagUniewaznienia.Visible = false;
                cbTagZakonczenia.Visible =false;
            }


        }
    }
}
