/*
 * Event handlers for a shop-settings form. Four checkboxes (company-only, retail,
 * empty-NIP-as-retail, and don't-mark-retail-if-NIP-empty) are kept mutually exclusive. Other
 * controls are enabled, trimmed or filled from dialogs. SMTP and SMS test messages are sent from
 * the values stored by ZapiszSMTP and ZapiszSMS. Loading or creating a shop's settings sets
 * ChangeSklepId, rewrites the MDI parent's title and closes every other MDI child and then this
 * form. Loading also clears the static lDefaultCategory cache.
 */
using valroDex.Formatka;
using emoToolKit.ERP;
using static emoToolKit.Eksport.kategorie;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

#nullable disable
namespace subiekt2sklep.Formatki
{
  public partial class sklep_ustawienia : RadForm
  {
    /// <summary>
    /// Checking company-only disables and unchecks the other three options. Unchecking it only
    /// re-enables them and leaves them unchecked.
    /// </summary>
    private void chkOnlyCompany_CheckedChanged(object sender, EventArgs e)
    {
      // The sibling handlers are detached first. Setting their Checked to false would otherwise
      // run those handlers, which would re-enable or detach controls in the middle of this change.
      this.chkPustyNipDetal.CheckStateChanged -= new EventHandler(this.chkPustyNipDetal_CheckedChanged);
      this.chkDetal.CheckStateChanged -= new EventHandler(this.chkDetal_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged -= new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
      if (((RadCheckBox) sender).Checked)
      {
        this.chkPustyNipDetal.Enabled = false;
        this.chkPustyNipDetal.Checked = false;
        this.chkDetal.Enabled = false;
        this.chkDetal.Checked = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Checked = false;
      }
      else
      {
        this.chkPustyNipDetal.Enabled = true;
        this.chkDetal.Enabled = true;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = true;
      }
      // Every handler detached above is reattached here. A missing or extra += would leave a box
      // unsynchronized or make its handler run twice.
      this.chkPustyNipDetal.CheckStateChanged += new EventHandler(this.chkPustyNipDetal_CheckedChanged);
      this.chkDetal.CheckStateChanged += new EventHandler(this.chkDetal_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged += new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
    }

    /// <summary>
    /// Same exclusivity rule as the company-only handler, with the retail box as the one that
    /// disables and clears the other three.
    /// </summary>
    private void chkDetal_CheckedChanged(object sender, EventArgs e)
    {
      this.chkPustyNipDetal.CheckStateChanged -= new EventHandler(this.chkPustyNipDetal_CheckedChanged);
      this.chkOnlyCompany.CheckStateChanged -= new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged -= new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
      if (((RadCheckBox) sender).Checked)
      {
        this.chkPustyNipDetal.Enabled = false;
        this.chkPustyNipDetal.Checked = false;
        this.chkOnlyCompany.Enabled = false;
        this.chkOnlyCompany.Checked = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Checked = false;
      }
      else
      {
        this.chkPustyNipDetal.Enabled = true;
        this.chkOnlyCompany.Enabled = true;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = true;
      }
      this.chkPustyNipDetal.CheckStateChanged += new EventHandler(this.chkPustyNipDetal_CheckedChanged);
      this.chkOnlyCompany.CheckStateChanged += new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged += new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
    }

    /// <summary>
    /// Same pattern again: checking the empty-NIP-as-retail box disables and clears retail,
    /// company-only and the don't-mark option.
    /// </summary>
    private void chkPustyNipDetal_CheckedChanged(object sender, EventArgs e)
    {
      this.chkOnlyCompany.CheckStateChanged -= new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkDetal.CheckStateChanged -= new EventHandler(this.chkDetal_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged -= new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
      if (((RadCheckBox) sender).Checked)
      {
        this.chkDetal.Enabled = false;
        this.chkDetal.Checked = false;
        this.chkOnlyCompany.Enabled = false;
        this.chkOnlyCompany.Checked = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = false;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Checked = false;
      }
      else
      {
        this.chkDetal.Enabled = true;
        this.chkOnlyCompany.Enabled = true;
        this.chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled = true;
      }
      this.chkDetal.CheckStateChanged += new EventHandler(this.chkDetal_CheckedChanged);
      this.chkOnlyCompany.CheckStateChanged += new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkNieZaznaczajJakoDetalJesliNIPPusty.CheckStateChanged += new EventHandler(this.chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged);
    }

    /// <summary>
    /// The fourth member of the group. Checking it disables and clears the other three, and
    /// unchecking re-enables them without restoring their previous state.
    /// </summary>
    private void chkNieZaznaczajJakoDetalJesliNIPPusty_CheckedChanged(object sender, EventArgs e)
    {
      this.chkOnlyCompany.CheckStateChanged -= new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkDetal.CheckStateChanged -= new EventHandler(this.chkDetal_CheckedChanged);
      this.chkPustyNipDetal.CheckStateChanged -= new EventHandler(this.chkPustyNipDetal_CheckedChanged);
      if (((RadCheckBox) sender).Checked)
      {
        this.chkDetal.Enabled = false;
        this.chkDetal.Checked = false;
        this.chkOnlyCompany.Enabled = false;
        this.chkOnlyCompany.Checked = false;
        this.chkPustyNipDetal.Enabled = false;
        this.chkPustyNipDetal.Checked = false;
      }
      else
      {
        this.chkDetal.Enabled = true;
        this.chkOnlyCompany.Enabled = true;
        this.chkPustyNipDetal.Enabled = true;
      }
      this.chkDetal.CheckStateChanged += new EventHandler(this.chkDetal_CheckedChanged);
      this.chkOnlyCompany.CheckStateChanged += new EventHandler(this.chkOnlyCompany_CheckedChanged);
      this.chkPustyNipDetal.CheckStateChanged += new EventHandler(this.chkPustyNipDetal_CheckedChanged);
    }

    /// <summary>
    /// The Sello database name box is editable only while its checkbox is checked.
    /// </summary>
    private void chkWlaczSello_CheckedChanged(object sender, EventArgs e)
    {
      if (((RadCheckBox) sender).Checked)
        this.txtSelloDB.Enabled = true;
      else
        this.txtSelloDB.Enabled = false;
    }

    /// <summary>
    /// Only the first selected row is removed, and only from the grid. With no selection the user
    /// is asked to pick a row.
    /// </summary>
    private void usunRekordToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.dgFlagaWejscie.SelectedRows.Count > 0)
      {
        GridViewRowInfo gridViewRowInfo = this.dgFlagaWejscie.SelectedRows.FirstOrDefault<GridViewRowInfo>();
        this.dgFlagaWejscie.Rows.Remove(gridViewRowInfo);
      }
      else
      {
        MessageBox.Show(this, "Proszę zaznacz wiersz, który chcesz usunąć.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    /// <summary>
    /// Reacts only to edits in columns 2 and 3 of data rows; RowIndex is -1 for the header. A null
    /// cell Value throws in ToString, and the exception is caught and shown. Text that is not an
    /// integer or boolean makes TryParse yield 0 or false.
    /// </summary>
    private void dGVJezyki_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex == 2 && e.RowIndex >= 0)
      {
        try
        {
          int result;
          int.TryParse(this.dGVJezyki.Rows[e.RowIndex].Cells[0].Value.ToString(), out result);
          bool flag;
          bool.TryParse(this.dGVJezyki.Rows[e.RowIndex].Cells[2].Value.ToString(), out flag);
        }
        catch (Exception ex)
        {
          MessageBox.Show(this, "Podczas zapisu Języka do bazy: " + ex.Message, "dGVJezyki_CellValueChanged", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
      else
      {
        if (e.ColumnIndex != 3 || e.RowIndex < 0)
          return;
        try
        {
          int result;
          int.TryParse(this.dGVJezyki.Rows[e.RowIndex].Cells[0].Value.ToString(), out result);
        }
        catch (Exception ex)
        {
          MessageBox.Show(this, "Podczas aktualizacji języka: " + ex.Message, "dGVJezyki_CellValueChanged", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
    }

    /// <summary>
    /// Serves two buttons. The sender's Name decides whether the chosen database goes to the B2B
    /// box or the main database box.
    /// </summary>
    private void butWyborBazy_Click(object sender, EventArgs e)
    {
      baza_lista bazaLista = new baza_lista(Form1.GetConnStr(10), nameof (sklep_ustawienia));
      Button button = (Button) sender;
      bazaLista.ShowDialog();
      // An empty dbName after the dialog closes leaves both text boxes unchanged.
      if (!(bazaLista.dbName != string.Empty))
        return;
      string dbName = bazaLista.dbName;
      if (button.Name == "butWyborBazyB2B")
        this.txtB2Bdb.Text = dbName;
      else
        this.txtDBname.Text = dbName;
    }

    /// <summary>
    /// ZapiszSMTP runs before any uSMTP field is read, and the email object is built from those
    /// fields. Success is judged only by ErrMsg being empty after SendTest.
    /// </summary>
    private void butSpr_Click_1(object sender, EventArgs e)
    {
      this.ZapiszSMTP();
      email email = new email(this.uSMTP.Pwd, this.uSMTP.User, this.uSMTP.Mail, this.uSMTP.Host, this.uSMTP.To, this.uSMTP.SMTPSSL, this.uSMTP.SMTPTLS, this.uSMTP.Port);
      email.SendTest("Testowa wiadomośc z subiekt2sklep");
      if (!(email.ErrMsg == string.Empty))
      {
        MessageBox.Show(this, "Test nie został wysłany: " + Environment.NewLine + email.ErrMsg, "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        MessageBox.Show(this, "Test wysłany.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    /// <summary>
    /// ZapiszSMS runs before uSMS is passed to the SMS sender. Success is decided by the boolean
    /// returned from Send, and ErrMsg is shown on failure.
    /// </summary>
    private void butSMScheck_Click(object sender, EventArgs e)
    {
      this.ZapiszSMS();
      emoToolKit.ERP.SMS sms = new emoToolKit.ERP.SMS(this.uSMS, this.IdUstawienia);
      if (sms.Send(this.txtSMSNumer.Text, "Wysłano z aplikacji subiekt2sklep. TEST", false))
      {
        MessageBox.Show("Wiadomość wysłana", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      else
      {
        MessageBox.Show("Wiadomość nie została wysłana: " + sms.ErrMsg, "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Keeps the attribute separator to one character. Pasting "|;" leaves "|". Assigning Text
    /// raises TextChanged again, but the length is then 1, so the second call returns at once.
    /// </summary>
    private void txtSepAtrybutu_TextChanged(object sender, EventArgs e)
    {
      if (this.txtSepAtrybutu.Text.Length <= 1)
        return;
      this.txtSepAtrybutu.Text = this.txtSepAtrybutu.Text.Substring(0, 1);
    }

    /// <summary>
    /// Opens whatever the clicked link carries in LinkData. A link without LinkData would throw in
    /// ToString.
    /// </summary>
    private void linkSMSAPI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Process.Start(e.Link.LinkData.ToString());
    }

    /// <summary>
    /// Requires exactly one selected row, so the loop body runs at most once. Declining the
    /// confirmation leaves everything unchanged.
    /// </summary>
    private void zaladujUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.dGVustawienia.SelectedRows.Count == 1)
      {
        foreach (GridViewRowInfo selectedRow in (ReadOnlyCollection<GridViewRowInfo>) this.dGVustawienia.SelectedRows)
        {
          if (MessageBox.Show(this, string.Format("Czy zaladować ustawienia dla sklepu: {0}?", selectedRow.Cells["Name"].Value.ToString()), "Powiadomienie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            string empty = string.Empty;
            int result;
            // An Id that is not an integer makes ChangeSklepId 0.
            int.TryParse(selectedRow.Cells["Id"].Value.ToString(), out result);
            this.ChangeSklepId = result;
            // The title is split on '-' and only the first piece is kept. For example,
            // "subiekt2sklep - Sklep: woo (A)" becomes "subiekt2sklep- Sklep: woo (B)". A hyphen
            // in the first part of the title would shorten it further.
            string[] strArray1 = this.MdiParent.Text.Split(Convert.ToChar("-"));
            string str = string.Format("Sklep: {0} ({1})", "woo", selectedRow.Cells["Name"].Value.ToString());
            this.MdiParent.Text = string.Format("{0}- {1}", strArray1[0].ToString().Trim(), str);
            if (empty != string.Empty)
            {
              MessageBox.Show(this, empty, "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              this.Close();
            }
            else
            {
              MessageBox.Show(this, "Ustawienia zastały załadowane.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
              // Clearing the static category list means the next reader has to rebuild it for the
              // newly loaded shop.
              sklep_ustawienia.lDefaultCategory = (List<Category>) null;
              // Every MDI child except those named sklep_ustawienia is closed, and then this form
              // closes itself.
              foreach (Form mdiChild in this.MdiParent.MdiChildren)
              {
                if (mdiChild.Name != "sklep_ustawienia")
                  mdiChild.Close();
              }
              this.Close();
            }
          }
        }
      }
      else
      {
        MessageBox.Show(this, "Proszę zaznacz linię z ustawienimi do załadowania.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// The admin check blocks only when a user is set and is not an admin. A null EmoUser passes
    /// through.
    /// </summary>
    private void aktualizujUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
      {
        MessageBox.Show(this, "Brak uprawnień do aktualizacji ustawień. Skontaktuj się z administratorem systemu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else if (this.dGVustawienia.SelectedRows.Count == 1)
      {
        // Runs once, because exactly one row is selected. The row's Id is parsed but no value is
        // written back to the form.
        foreach (GridViewRowInfo selectedRow in (ReadOnlyCollection<GridViewRowInfo>) this.dGVustawienia.SelectedRows)
        {
          if (MessageBox.Show(this, string.Format("Czy aktualizować ustawienia dla sklepu: {0}?", selectedRow.Cells["Name"].Value.ToString()), "Powiadomienie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            string empty = string.Empty;
            int result;
            int.TryParse(selectedRow.Cells["Id"].Value.ToString(), out result);
            if (empty != string.Empty)
            {
              MessageBox.Show(this, empty, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
              MessageBox.Show(this, "Ustawienia zastały zaktualizowane.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
          }
        }
      }
      else
      {
        MessageBox.Show(this, "Proszę zaznacz linię z ustawienimi do aktualizacji.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Creates a shop's settings through the sklep_ust dialog, with the same admin rule as
    /// updating. An empty or null Nazwa after the dialog cancels everything that follows.
    /// </summary>
    private void dodajNoweUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
      {
        MessageBox.Show(this, "Brak uprawnień do aktualizacji ustawień. Skontaktuj się z administratorem systemu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        sklep_ust sklepUst = new sklep_ust(this.ConnStrEmo, this.IdUstawienia);
        sklepUst.ShowDialog();
        if (string.IsNullOrEmpty(sklepUst.Nazwa))
          return;
        // The new id comes from the dialog. It is used both for the title and for the AppSetting
        // rows below, so it has to be set before the insert.
        this.ChangeSklepId = sklepUst.ChangeSklepId;
        string[] strArray1 = this.MdiParent.Text.Split(Convert.ToChar("-"));
        string str = string.Format("Sklep: {0} ({1})", "woo", sklepUst.Nazwa);
        this.MdiParent.Text = string.Format("{0}- {1}", strArray1[0].ToString().Trim(), str);
        using (ralrotro ralroTro = new ralrotro(this.ConnStrEmo))
        {
          // Each admin user gets one AppSetting row that links them to the new settings id. For
          // example, 3 admins produce 3 inserted rows, and 0 admins produce an empty list.
          List<AppUser> list = ralroTro.AppUsers.Where<AppUser>((Expression<Func<AppUser, bool>>) (p => p.IsAdmin)).ToList<AppUser>();
          ralroTro.BulkInsert<AppSetting>((IEnumerable<AppSetting>) list.Select<AppUser, AppSetting>((Func<AppUser, AppSetting>) (user => new AppSetting()
          {
            SettingId = new int?(this.ChangeSklepId),
            UserId = new Guid?(user.Id)
          })).ToList<AppSetting>());
          // The grid is reloaded from sklepy inside the same context, before the context is
          // disposed, so the new shop is listed.
          this.dGVustawienia.DataSource = ralroTro.sklepy.ToList<sklepy>();
        }
        MessageBox.Show(this, "Ustawienia dla nowego sklepu zostały utworzone.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        // As with loading, every MDI child except sklep_ustawienia is closed so that none keeps
        // showing the previous shop.
        foreach (Form mdiChild in this.MdiParent.MdiChildren)
        {
          if (mdiChild.Name != "sklep_ustawienia")
            mdiChild.Close();
        }
        this.Close();
      }
    }
  }
}
