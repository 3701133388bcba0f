/*
 * Keeps the product-sync settings checkboxes on this form consistent with each other. Each handler
 * reads the checkbox that raised the event, then enables, disables, checks or clears related
 * controls. This stops exclusive options from being on together and lets dependent options be
 * edited only while their parent option is on. Before setting a partner checkbox whose own handler
 * would react back, a handler detaches that handler from CheckStateChanged and attaches it again
 * afterwards, so the pair cannot bounce off each other. Three handlers run inside try blocks and
 * write any exception, with its stack trace, to evLog when that field is set.
 */
using bralaVik.Helpers.New;
using emoToolKit;
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki;

public partial class sklep_ustawienia : RadForm
{
    /// <summary>
    /// Checking this box disables chkUslugaJednorazowa and chkZestawJezeliNiema but leaves their
    /// checked state alone. Unchecking enables both again and clears chkUslugaJednorazowa.
    /// </summary>
    private void chkUslugaJednorazowaZawsze_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox control = (RadCheckBox)sender;
        // Changes made while this box is disabled are ignored, so the two dependent boxes are left
        // as they were.
        if (control.Enabled)
        {
            chkUslugaJednorazowa.Enabled = !control.Checked;
            chkZestawJezeliNiema.Enabled = !control.Checked;
            if (!control.Checked)
                chkUslugaJednorazowa.Checked = false;
        }
    }

    /// <summary>
    /// Makes invoice-only and invoice-email options exclusive. Checking this box clears and locks
    /// both email variants. Unchecking only unlocks them and does not restore their previous
    /// values.
    /// </summary>
    private void chkFormOnlyInvoice_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        // Detaching the email handler means clearing the email box below does not run
        // chkFormOnlyInvoiceEmail_CheckedChanged. That handler would otherwise change
        // chkFormOnlyInvoice and chkFormOnlyReceipt while this handler is still setting them.
        chkFormOnlyInvoiceEmail.CheckStateChanged -= chkFormOnlyInvoiceEmail_CheckedChanged;
        if (radCheckBox.Checked)
        {
            chkFormOnlyInvoiceEmail.Checked = false;
            chkFormOnlyInvoiceEmail.Enabled = false;
            chkFormOnlyReceiptEmail.Checked = false;
            chkFormOnlyReceiptEmail.Enabled = false;
        }
        else
        {
            chkFormOnlyInvoiceEmail.Enabled = true;
            chkFormOnlyReceiptEmail.Enabled = true;
        }
        chkFormOnlyInvoiceEmail.CheckStateChanged += chkFormOnlyInvoiceEmail_CheckedChanged;
    }

    /// <summary>
    /// Mirror image of chkFormOnlyInvoice_CheckedChanged: checking the email variant clears and
    /// locks chkFormOnlyInvoice and chkFormOnlyReceipt. Unchecking unlocks them.
    /// </summary>
    private void chkFormOnlyInvoiceEmail_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        // Detaching for the same reason as in chkFormOnlyInvoice_CheckedChanged, with the roles
        // swapped.
        chkFormOnlyInvoice.CheckStateChanged -= chkFormOnlyInvoice_CheckedChanged;
        if (radCheckBox.Checked)
        {
            chkFormOnlyInvoice.Checked = false;
            chkFormOnlyInvoice.Enabled = false;
            chkFormOnlyReceipt.Checked = false;
            chkFormOnlyReceipt.Enabled = false;
        }
        else
        {
            chkFormOnlyInvoice.Enabled = true;
            chkFormOnlyReceipt.Enabled = true;
        }
        chkFormOnlyInvoice.CheckStateChanged += chkFormOnlyInvoice_CheckedChanged;
    }

    /// <summary>
    /// Checking kit splitting unlocks the kit-split options and the exclusions text box. It also
    /// forces chkZamBrutto on and locks it, and clears and locks chkMontazKompletow, so splitting
    /// and assembling kits cannot both be on. Unchecking clears and locks every split option and
    /// empties the exclusions text. It unlocks chkZamBrutto without clearing it, so that box stays
    /// checked until the user changes it.
    /// </summary>
    private void chkRozbijSkladniki_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox control = (RadCheckBox)sender;
        // Clearing chkMontazKompletow below must not run its handler while this one is still
        // setting the kit controls.
        chkMontazKompletow.CheckStateChanged -= chkMontazKompletow_CheckedChanged;
        if (control.Checked)
        {
            chkKompletMergeLines.Enabled = true;
            chkBreakTheKitSetByPrice.Enabled = true;
            chkKompletPlus.Enabled = true;
            chkVATzZestawu.Enabled = true;
            chkBreakTheKitSetByPercentage.Enabled = true;
            chkVATzZestawu.Enabled = true;
            chkZamBrutto.Enabled = false;
            chkZamBrutto.Checked = true;
            txtWykluczeniaSkladnikow.ReadOnly = false;
            chkMontazKompletow.Checked = false;
            chkMontazKompletow.Enabled = false;
        }
        else
        {
            chkKompletMergeLines.Enabled = false;
            chkKompletMergeLines.Checked = false;
            chkBreakTheKitSetByPrice.Enabled = false;
            chkBreakTheKitSetByPrice.Checked = false;
            chkKompletPlus.Enabled = false;
            chkKompletPlus.Checked = false;
            chkVATzZestawu.Enabled = false;
            chkVATzZestawu.Checked = false;
            chkBreakTheKitSetByPercentage.Enabled = false;
            chkBreakTheKitSetByPercentage.Checked = false;
            chkVATzZestawu.Enabled = false;
            chkVATzZestawu.Checked = false;
            chkZamBrutto.Enabled = true;
            chkMontazKompletow.Enabled = true;
            txtWykluczeniaSkladnikow.ReadOnly = true;
            txtWykluczeniaSkladnikow.Text = string.Empty;
        }
        chkMontazKompletow.CheckStateChanged += chkMontazKompletow_CheckedChanged;
    }

    /// <summary>
    /// chkSymbolToId and chkProduktEAN exclude each other. Clearing the partner runs its handler,
    /// but that handler acts only on a checked box, so the chain stops after one step.
    /// </summary>
    private void chkSymbolToId_CheckedChanged(object sender, EventArgs e)
    {
        if (((RadCheckBox)sender).Checked)
            chkProduktEAN.Checked = false;
    }

    /// <summary>
    /// Mirror of chkSymbolToId_CheckedChanged.
    /// </summary>
    private void chkProduktEAN_CheckedChanged(object sender, EventArgs e)
    {
        if (((RadCheckBox)sender).Checked)
            chkSymbolToId.Checked = false;
    }

    /// <summary>
    /// Checking forces chkZamBrutto on and locks it. Unchecking unlocks and clears it.
    /// chkRozbijSkladniki_CheckedChanged also writes chkZamBrutto, so its state is whatever the
    /// later of the two handlers set.
    /// </summary>
    private void chkVATzSubiekt_CheckedChanged(object sender, EventArgs e)
    {
        if (((RadCheckBox)sender).Checked)
        {
            chkZamBrutto.Enabled = false;
            chkZamBrutto.Checked = true;
        }
        else
        {
            chkZamBrutto.Enabled = true;
            chkZamBrutto.Checked = false;
        }
    }

    /// <summary>
    /// chkProduktRoznica, chkTylkoZaktualizowane and chkNiezaktualizowane behave like a radio
    /// group. Checking one clears the other two, and unchecking does nothing here.
    /// </summary>
    private void chkProduktRoznica_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        if (!radCheckBox.Checked)
            return;
        // Both partner handlers are detached so clearing them cannot come back and clear this box.
        chkNiezaktualizowane.CheckStateChanged -= chkNiezaktualizowane_CheckedChanged;
        chkTylkoZaktualizowane.CheckStateChanged -= chkTylkoZaktualizowane_CheckedChanged;
        // After the early return the sender is always checked, so both partners are set to false
        // here.
        chkTylkoZaktualizowane.Checked = !radCheckBox.Checked;
        chkNiezaktualizowane.Checked = !radCheckBox.Checked;
        chkNiezaktualizowane.CheckStateChanged += chkNiezaktualizowane_CheckedChanged;
        chkTylkoZaktualizowane.CheckStateChanged += chkTylkoZaktualizowane_CheckedChanged;
    }

    /// <summary>
    /// Checking "only updated" clears the other two filter boxes, clears and locks chkTrigger and
    /// chkNiezaktualizowane, then calls UsunProduktyZmiana. Unchecking unlocks chkTrigger,
    /// chkNiezaktualizowane and chkProduktRoznica but leaves them unchecked.
    /// </summary>
    private void chkTylkoZaktualizowane_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        if (radCheckBox.Checked)
        {
            chkNiezaktualizowane.CheckStateChanged -= chkNiezaktualizowane_CheckedChanged;
            chkProduktRoznica.CheckStateChanged -= chkProduktRoznica_CheckedChanged;
            chkProduktRoznica.Checked = !radCheckBox.Checked;
            chkNiezaktualizowane.Checked = !radCheckBox.Checked;
            chkTrigger.Checked = false;
            chkTrigger.Enabled = false;
            chkNiezaktualizowane.Enabled = false;
            chkProduktRoznica.Checked = false;
            // UsunProduktyZmiana is called while both partner handlers are still detached. They
            // are attached again only after it returns.
            UsunProduktyZmiana();
            chkNiezaktualizowane.CheckStateChanged += chkNiezaktualizowane_CheckedChanged;
            chkProduktRoznica.CheckStateChanged += chkProduktRoznica_CheckedChanged;
        }
        else
        {
            chkTrigger.Enabled = true;
            chkNiezaktualizowane.Enabled = true;
            chkProduktRoznica.Enabled = true;
        }
    }

    /// <summary>
    /// Mirror of chkProduktRoznica_CheckedChanged for the "not updated" filter: checking it clears
    /// the other two, and unchecking does nothing.
    /// </summary>
    private void chkNiezaktualizowane_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        if (!radCheckBox.Checked)
            return;
        chkProduktRoznica.CheckStateChanged -= chkProduktRoznica_CheckedChanged;
        chkTylkoZaktualizowane.CheckStateChanged -= chkTylkoZaktualizowane_CheckedChanged;
        chkTylkoZaktualizowane.Checked = !radCheckBox.Checked;
        chkProduktRoznica.Checked = !radCheckBox.Checked;
        chkProduktRoznica.CheckStateChanged += chkProduktRoznica_CheckedChanged;
        chkTylkoZaktualizowane.CheckStateChanged += chkTylkoZaktualizowane_CheckedChanged;
    }

    /// <summary>
    /// Attribute fields and the warehouse/weight attribute options exclude each other. Checking
    /// enables the fields grid, then disables and clears chkAtrybutyWaga and chkAtrybutyMagazyn.
    /// Unchecking disables the grid and unlocks both boxes.
    /// </summary>
    private void chkAtrybutyPola_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox control = (RadCheckBox)sender;
        dGVAtrybutyPola.Enabled = control.Checked;
        // Clearing chkAtrybutyMagazyn must not run its handler, which would set chkAtrybutyPola
        // again while this handler is running.
        chkAtrybutyMagazyn.CheckStateChanged -= chkAtrybutyMagazyn_CheckedChanged;
        chkAtrybutyWaga.Enabled = !control.Checked;
        chkAtrybutyMagazyn.Enabled = !control.Checked;
        if (control.Checked)
        {
            chkAtrybutyWaga.Checked = false;
            chkAtrybutyMagazyn.Checked = false;
        }
        chkAtrybutyMagazyn.CheckStateChanged += chkAtrybutyMagazyn_CheckedChanged;
    }

    /// <summary>
    /// chkAtrybutyWaga can only be used while the warehouse option is on. Checking the warehouse
    /// option unlocks chkAtrybutyWaga, then clears and locks chkAtrybutyPola. Unchecking locks and
    /// clears chkAtrybutyWaga and unlocks chkAtrybutyPola.
    /// </summary>
    private void chkAtrybutyMagazyn_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        chkAtrybutyWaga.Enabled = radCheckBox.Checked;
        // Clearing chkAtrybutyPola in the else branch would otherwise run
        // chkAtrybutyPola_CheckedChanged and change the warehouse box that raised this event.
        chkAtrybutyPola.CheckStateChanged -= chkAtrybutyPola_CheckedChanged;
        chkAtrybutyPola.Enabled = !radCheckBox.Checked;
        if (!radCheckBox.Checked)
            chkAtrybutyWaga.Checked = false;
        else
            chkAtrybutyPola.Checked = false;
        chkAtrybutyPola.CheckStateChanged += chkAtrybutyPola_CheckedChanged;
    }

    /// <summary>
    /// Master switch for attributes. It sets only Enabled on the sub-options, so their checked
    /// values and text are kept while they are disabled. It sets the same Enabled flags that
    /// chkAtrybutyPola_CheckedChanged and chkAtrybutyMagazyn_CheckedChanged also set, so the last
    /// handler to run decides them.
    /// </summary>
    private void chkAtrybuty_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        chkAtrybutyPola.Enabled = radCheckBox.Checked;
        txtSepAtrybutu.Enabled = radCheckBox.Checked;
        chkAtrybutyMagazyn.Enabled = radCheckBox.Checked;
        chkUsunAtrybuty.Enabled = radCheckBox.Checked;
    }

    /// <summary>
    /// Enables the list of per-database stock entries only while the multi-database stock option is
    /// checked.
    /// </summary>
    private void chkStanWieleBaz_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        lVStanyWieleBaz.Enabled = radCheckBox.Checked;
    }

    /// <summary>
    /// Checking unlocks chkBlokujProdukt. It also empties and locks the product prefix, and clears
    /// and locks chkExceededSymbol, chkUslugaJednorazowa and chkZestawJezeliNiema. Unchecking
    /// clears and locks chkBlokujProdukt and unlocks the rest, leaving the prefix empty.
    /// </summary>
    private void chkNiedodawajProZam_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            RadCheckBox control = (RadCheckBox)sender;
            chkBlokujProdukt.Enabled = control.Checked;
            chkUslugaJednorazowa.Enabled = !control.Checked;
            chkZestawJezeliNiema.Enabled = !control.Checked;
            chkExceededSymbol.Enabled = !control.Checked;
            txtPrefixProdukt.ReadOnly = control.Checked;
            if (control.Checked)
            {
                txtPrefixProdukt.Text = string.Empty;
                chkExceededSymbol.Checked = false;
                chkUslugaJednorazowa.Checked = false;
                chkZestawJezeliNiema.Checked = false;
            }
            else
            {
                chkBlokujProdukt.Checked = false;
            }
        }
        catch (Exception ex)
        {
            // With no evLog the exception is dropped without any trace. Otherwise the message and
            // stack trace are logged as an error.
            if (evLog == null)
                return;

            evLog.WriteEntry(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace), EventType.Error);
        }
    }
    /// <summary>
    /// Clears the "Tylko" options when the box that raised the event changes.
    /// chkTylkoWage_CheckedChanged detaches this handler from chkCenaIF, chkPW and chkProduktIF.
    /// Each box below is cleared unless the sender's Name equals the string in its test. If the
    /// sender is chkPW, for example, no test matches and all thirteen boxes are cleared, whether
    /// the sender was checked or unchecked.
    /// </summary>
    private void chkProduktIF_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Ten of the "Tylko" boxes are detached from their shared handler so that clearing
            // them here does not run chkTylkoWage_CheckedChanged. That handler would clear the IF
            // boxes, including the sender.
            chkTylkoKategorie.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoObrazki.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpis.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoWage.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoNazwa.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpisSkrocony.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoEAN.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoURL.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkDodajTylkoCene.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoModel.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            RadCheckBox checkBox = (RadCheckBox)sender;
            if (checkBox.Name != "chkTylkoNazwa")
                chkTylkoKategorie.Checked = false;
            if (checkBox.Name != "chkTylkoKategorie")
                chkTylkoObrazki.Checked = false;
            if (checkBox.Name != "chkTylkoObrazki")
                chkTylkoOpis.Checked = false;
            if (checkBox.Name != "chkTylkoOpis")
                chkTylkoWage.Checked = false;
            if (checkBox.Name != "chkTylkoWage")
                chkTylkoNazwa.Checked = false;
            if (checkBox.Name != "chkTylkoNazwa")
                chkTylkoOpisSkrocony.Checked = false;
            if (checkBox.Name != "chkTylkoOpisSkrocony")
                chkTylkoEAN.Checked = false;
            if (checkBox.Name != "chkTylkoEAN")
                chkDodajTylkoCene.Checked = false;
            if (checkBox.Name != "chkTylkoDodajTylkoCene")
                chkTylkoURL.Checked = false;
            if (checkBox.Name != "chkTylkoURL")
                chkTylkoLokalizacja.Checked = false;
            if (checkBox.Name != "chkTylkoLokalizacja")
                chkTylkoIdProduktu.Checked = false;
            if (checkBox.Name != "chkTylkoIdProduktu")
                chkTylkoNumerAukcji.Checked = false;
            if (checkBox.Name != "chkTylkoModel")
                chkTylkoModel.Checked = false;
            chkTylkoNazwa.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoKategorie.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoObrazki.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpis.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoWage.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpisSkrocony.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoEAN.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoURL.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkDodajTylkoCene.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoModel.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
        }
        catch (Exception ex)
        {
            if (evLog == null)
                return;

            evLog.WriteEntry(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace), EventType.Error);
        }
    }

    /// <summary>
    /// Shared handler that makes the "Tylko" boxes a single-choice group that also excludes chkPW,
    /// chkProduktIF and chkCenaIF. For example, checking chkTylkoEAN clears the three IF boxes and
    /// every other "Tylko" box, then sets chkTylkoEAN back to checked. Unchecking a box clears the
    /// same set, and the sender stays unchecked.
    /// </summary>
    private void chkTylkoWage_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            chkTylkoKategorie.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoObrazki.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpis.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoWage.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            // chkProduktIF_CheckedChanged is detached from the three IF boxes as well, because
            // clearing them below would run it and clear the "Tylko" box the user just set.
            chkCenaIF.CheckStateChanged -= new EventHandler(chkProduktIF_CheckedChanged);
            chkPW.CheckStateChanged -= new EventHandler(chkProduktIF_CheckedChanged);
            chkProduktIF.CheckStateChanged -= new EventHandler(chkProduktIF_CheckedChanged);
            chkTylkoNazwa.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpisSkrocony.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoEAN.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoURL.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkDodajTylkoCene.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoModel.CheckStateChanged -= new EventHandler(chkTylkoWage_CheckedChanged);
            chkPW.Checked = false;
            chkProduktIF.Checked = false;
            chkCenaIF.Checked = false;
            RadCheckBox radCheckBox = (RadCheckBox)sender;
            // The sender's state is saved here and set again after the clearing chain below, which
            // skips the sender.
            bool isChecked = radCheckBox.Checked;
            // The Control cast reads Name. Comparing that Name against each box's own name skips
            // only the sender, so the sender is never cleared by its own event.
            if (((Control)radCheckBox).Name != "chkTylkoKategorie")
                chkTylkoKategorie.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoObrazki")
                chkTylkoObrazki.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoOpis")
                chkTylkoOpis.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoWage")
                chkTylkoWage.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoNazwa")
                chkTylkoNazwa.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoOpisSkrocony")
                chkTylkoOpisSkrocony.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoEAN")
                chkTylkoEAN.Checked = false;
            if (((Control)radCheckBox).Name != "chkDodajTylkoCene")
                chkDodajTylkoCene.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoModel")
                chkTylkoModel.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoURL")
                chkTylkoURL.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoLokalizacja")
                chkTylkoLokalizacja.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoIdProduktu")
                chkTylkoIdProduktu.Checked = false;
            if (((Control)radCheckBox).Name != "chkTylkoNumerAukcji")
                chkTylkoNumerAukcji.Checked = false;
            radCheckBox.Checked = isChecked;
            chkTylkoNazwa.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoKategorie.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoObrazki.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoOpis.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoWage.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkCenaIF.CheckStateChanged += new EventHandler(chkProduktIF_CheckedChanged);
            chkPW.CheckStateChanged += new EventHandler(chkProduktIF_CheckedChanged);
            chkProduktIF.CheckStateChanged += new EventHandler(chkProduktIF_CheckedChanged);
            chkTylkoOpisSkrocony.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoEAN.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoURL.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkDodajTylkoCene.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
            chkTylkoModel.CheckStateChanged += new EventHandler(chkTylkoWage_CheckedChanged);
        }
        catch (Exception ex)
        {
            if (evLog == null)
                return;

            evLog.WriteEntry(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace), EventType.Error);
        }
    }

    /// <summary>
    /// Lets the database name be edited only while the multi-database option is checked.
    /// </summary>
    private void chkWieleBaz_CheckedChanged(object sender, EventArgs e)
    {
        if (((RadCheckBox)sender).Checked)
        {
            txtDBname.Enabled = true;
        }
        else
        {
            txtDBname.Enabled = false;
        }
    }

    /// <summary>
    /// Enables the shop attribute text box only while the multi-shop option is checked.
    /// </summary>
    private void chkWieleSklepow_CheckedChanged(object sender, EventArgs e)
    {
        RadCheckBox radCheckBox = (RadCheckBox)sender;
        txtSklepCecha.Enabled = radCheckBox.Checked;
    }
}
