/*
 * Lets a user edit the HTML description of one virtual product record and write it back to the
 * database. The caller sets opis (starting HTML) and Produkt (record id) before the form loads. On
 * Load the editor is filled from opis, and the editor's own Save toolbar button is wired to the
 * save handler. Saving copies the editor HTML into opis and updates the matching allegro_wirtualne
 * row through AllegroContext. The form closes only if the update succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using allegro_api.Models;
using bralaVik.Helpers;
using SpiceLogic.WinHTMLEditor.WinForm;

namespace allegro_api.Formatki
{
    /// <summary>
    /// Formatka z edytorem HTML (Opis produktu wirtualnego)
    /// </summary>
    public class a_opis : Form
    {
        #region Fields

        /// <summary>
        /// Optional; when null, save errors are shown only in a message box.
        /// </summary>
        public EventLogHelper eventLog { get; set; }

        /// <summary>
        /// Read into the editor on Load and overwritten with the editor content just before saving.
        /// </summary>
        public string opis;
        /// <summary>
        /// aw_Id of the allegro_wirtualne row that OpisSave updates.
        /// </summary>
        public int Produkt;

        private string ConnStrEmo = string.Empty;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// Konstruktor: wymaga dostępu do połączenia SQL z bazą danych lormeVan.
        /// </summary>
        /// <param name="connStrEmo">Tekst połączenia</param>
        public a_opis(string connStrEmo)
        {
            InitializeComponent();

            ConnStrEmo = connStrEmo;
        }
        #endregion

        #region Events

        private void a_opis_Load(object sender, EventArgs e)
        {
            htmlEditor1.Charset = "UTF-8";
            htmlEditor1.BodyHtml = opis;
            // The editor's built-in Save button triggers the database save instead of a file save.
            htmlEditor1.ToolbarItemOverrider.SaveButtonClicked += new EventHandler<System.EventArgs>(_factoryBtnSave_Click);
        }

        /// <summary>
        /// Zmiana opisu aukcji
        /// </summary>
        /// <returns></returns>
        private bool OpisSave()
        {
            try
            {

                using (var input = new AllegroContext(this.ConnStrEmo))
                {
                    // First throws if no row has this aw_Id; the catch below reports it and the
                    // form stays open.
                    allegro_wirtualne input_pl = input.allegro_wirtualne.Where(p => p.aw_Id == Produkt).Select(p => p).First();
                    // An empty description is stored as null rather than an empty string.
                    input_pl.aw_Opis = opis == string.Empty ? null : opis;
                    input.SingleUpdate(input_pl);
                }

                return true;

            }
            catch (Exception ex)
            {
                string log = string.Format("Nie udało się obsłużyć opisu aukcji. Opis: {0}", ex.Message);

                if (eventLog != null)
                {
                    eventLog.WriteEntry(log, EventLogEntryType.Error);
                }

                MessageBox.Show(log);
                return false;
            }
        }

        /// <summary>
        /// Zapisanie opisu aukcji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _factoryBtnSave_Click(object sender, EventArgs e)
        {
            // Must come before OpisSave, which reads opis and not the editor.
            opis = htmlEditor1.BodyHtml;

            // On failure the form stays open, so the edited text is not lost.
            if (OpisSave() == true)
                this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_opis));
            SpiceLogic.HtmlEditorControl.Domain.DesignTime.DictionaryFileInfo dictionaryFileInfo1 = new SpiceLogic.HtmlEditorControl.Domain.DesignTime.DictionaryFileInfo();
            htmlEditor1 = new SpiceLogic.WinHTMLEditor.WinForm.WinFormHtmlEditor();
            windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            htmlEditor1.Toolbar1.SuspendLayout();
            htmlEditor1.Toolbar2.SuspendLayout();
            htmlEditor1.SuspendLayout();
            SuspendLayout();
            htmlEditor1.AutoScrollMargin = new Size(0, 0);
            htmlEditor1.AutoScrollMinSize = new Size(0, 0);
            htmlEditor1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            htmlEditor1.BtnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnAlignCenter.Image = (Image)resources.GetObject("htmlEditor1.BtnAlignCenter.Image");
            htmlEditor1.BtnAlignCenter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnAlignCenter.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnAlignCenter.Name = "_factoryBtnAlignCenter";
            htmlEditor1.BtnAlignCenter.Size = new Size(26, 26);
            htmlEditor1.BtnAlignCenter.Text = "Align Centre";
            htmlEditor1.BtnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnAlignLeft.Image = (Image)resources.GetObject("htmlEditor1.BtnAlignLeft.Image");
            htmlEditor1.BtnAlignLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnAlignLeft.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnAlignLeft.Name = "_factoryBtnAlignLeft";
            htmlEditor1.BtnAlignLeft.Size = new Size(26, 26);
            htmlEditor1.BtnAlignLeft.Text = "Align Left";
            htmlEditor1.BtnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnAlignRight.Image = (Image)resources.GetObject("htmlEditor1.BtnAlignRight.Image");
            htmlEditor1.BtnAlignRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnAlignRight.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnAlignRight.Name = "_factoryBtnAlignRight";
            htmlEditor1.BtnAlignRight.Size = new Size(26, 26);
            htmlEditor1.BtnAlignRight.Text = "Align Right";
            htmlEditor1.BtnBodyStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnBodyStyle.Image = (Image)resources.GetObject("htmlEditor1.BtnBodyStyle.Image");
            htmlEditor1.BtnBodyStyle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnBodyStyle.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnBodyStyle.Name = "_factoryBtnBodyStyle";
            htmlEditor1.BtnBodyStyle.Size = new Size(27, 26);
            htmlEditor1.BtnBodyStyle.Text = "Document Style ";
            htmlEditor1.BtnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnBold.Image = (Image)resources.GetObject("htmlEditor1.BtnBold.Image");
            htmlEditor1.BtnBold.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnBold.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnBold.Name = "_factoryBtnBold";
            htmlEditor1.BtnBold.Size = new Size(23, 26);
            htmlEditor1.BtnBold.Text = "Bold";
            htmlEditor1.BtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnCopy.Image = (Image)resources.GetObject("htmlEditor1.BtnCopy.Image");
            htmlEditor1.BtnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnCopy.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnCopy.Name = "_factoryBtnCopy";
            htmlEditor1.BtnCopy.Size = new Size(23, 26);
            htmlEditor1.BtnCopy.Text = "Copy";
            htmlEditor1.BtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnCut.Image = (Image)resources.GetObject("htmlEditor1.BtnCut.Image");
            htmlEditor1.BtnCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnCut.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnCut.Name = "_factoryBtnCut";
            htmlEditor1.BtnCut.Size = new Size(23, 26);
            htmlEditor1.BtnCut.Text = "Cut";
            htmlEditor1.BtnFontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnFontColor.Image = (Image)resources.GetObject("htmlEditor1.BtnFontColor.Image");
            htmlEditor1.BtnFontColor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnFontColor.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnFontColor.Name = "_factoryBtnFontColor";
            htmlEditor1.BtnFontColor.Size = new Size(23, 26);
            htmlEditor1.BtnFontColor.Text = "Apply Font Color";
            htmlEditor1.BtnFormatRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnFormatRedo.Image = (Image)resources.GetObject("htmlEditor1.BtnFormatRedo.Image");
            htmlEditor1.BtnFormatRedo.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnFormatRedo.Name = "_factoryBtnRedo";
            htmlEditor1.BtnFormatRedo.Size = new Size(24, 26);
            htmlEditor1.BtnFormatRedo.Text = "Redo";
            htmlEditor1.BtnFormatReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnFormatReset.Image = (Image)resources.GetObject("htmlEditor1.BtnFormatReset.Image");
            htmlEditor1.BtnFormatReset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnFormatReset.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnFormatReset.Name = "_factoryBtnFormatReset";
            htmlEditor1.BtnFormatReset.Size = new Size(34, 26);
            htmlEditor1.BtnFormatReset.Text = "Remove Format";
            htmlEditor1.BtnFormatUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnFormatUndo.Image = (Image)resources.GetObject("htmlEditor1.BtnFormatUndo.Image");
            htmlEditor1.BtnFormatUndo.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnFormatUndo.Name = "_factoryBtnUndo";
            htmlEditor1.BtnFormatUndo.Size = new Size(24, 26);
            htmlEditor1.BtnFormatUndo.Text = "Undo";
            htmlEditor1.BtnHighlightColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnHighlightColor.Image = (Image)resources.GetObject("htmlEditor1.BtnHighlightColor.Image");
            htmlEditor1.BtnHighlightColor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnHighlightColor.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnHighlightColor.Name = "_factoryBtnHighlightColor";
            htmlEditor1.BtnHighlightColor.Size = new Size(27, 26);
            htmlEditor1.BtnHighlightColor.Text = "Apply Highlight Color";
            htmlEditor1.BtnHorizontalRule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnHorizontalRule.Image = (Image)resources.GetObject("htmlEditor1.BtnHorizontalRule.Image");
            htmlEditor1.BtnHorizontalRule.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnHorizontalRule.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnHorizontalRule.Name = "_factoryBtnHorizontalRule";
            htmlEditor1.BtnHorizontalRule.Size = new Size(24, 26);
            htmlEditor1.BtnHorizontalRule.Text = "Insert Horizontal Rule";
            htmlEditor1.BtnHyperlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnHyperlink.Image = (Image)resources.GetObject("htmlEditor1.BtnHyperlink.Image");
            htmlEditor1.BtnHyperlink.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnHyperlink.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnHyperlink.Name = "_factoryBtnHyperlink";
            htmlEditor1.BtnHyperlink.Size = new Size(23, 26);
            htmlEditor1.BtnHyperlink.Text = "Hyperlink";
            htmlEditor1.BtnImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnImage.Image = (Image)resources.GetObject("htmlEditor1.BtnImage.Image");
            htmlEditor1.BtnImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnImage.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnImage.Name = "_factoryBtnImage";
            htmlEditor1.BtnImage.Size = new Size(23, 26);
            htmlEditor1.BtnImage.Text = "Image";
            htmlEditor1.BtnIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnIndent.Image = (Image)resources.GetObject("htmlEditor1.BtnIndent.Image");
            htmlEditor1.BtnIndent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnIndent.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnIndent.Name = "_factoryBtnIndent";
            htmlEditor1.BtnIndent.Size = new Size(27, 26);
            htmlEditor1.BtnIndent.Text = "Indent";
            htmlEditor1.BtnInsertYouTubeVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnInsertYouTubeVideo.Image = (Image)resources.GetObject("htmlEditor1.BtnInsertYouTubeVideo.Image");
            htmlEditor1.BtnInsertYouTubeVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnInsertYouTubeVideo.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnInsertYouTubeVideo.Name = "_factoryBtnInsertYouTubeVideo";
            htmlEditor1.BtnInsertYouTubeVideo.Size = new Size(23, 26);
            htmlEditor1.BtnInsertYouTubeVideo.Text = "Insert YouTube Video";
            htmlEditor1.BtnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnItalic.Image = (Image)resources.GetObject("htmlEditor1.BtnItalic.Image");
            htmlEditor1.BtnItalic.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnItalic.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnItalic.Name = "_factoryBtnItalic";
            htmlEditor1.BtnItalic.Size = new Size(23, 26);
            htmlEditor1.BtnItalic.Text = "Italic";
            htmlEditor1.BtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnNew.Image = (Image)resources.GetObject("htmlEditor1.BtnNew.Image");
            htmlEditor1.BtnNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnNew.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnNew.Name = "_factoryBtnNew";
            htmlEditor1.BtnNew.Size = new Size(23, 26);
            htmlEditor1.BtnNew.Text = "New";
            htmlEditor1.BtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnOpen.Image = (Image)resources.GetObject("htmlEditor1.BtnOpen.Image");
            htmlEditor1.BtnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnOpen.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnOpen.Name = "_factoryBtnOpen";
            htmlEditor1.BtnOpen.Size = new Size(23, 26);
            htmlEditor1.BtnOpen.Text = "Open";
            htmlEditor1.BtnOrderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnOrderedList.Image = (Image)resources.GetObject("htmlEditor1.BtnOrderedList.Image");
            htmlEditor1.BtnOrderedList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnOrderedList.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnOrderedList.Name = "_factoryBtnOrderedList";
            htmlEditor1.BtnOrderedList.Size = new Size(24, 26);
            htmlEditor1.BtnOrderedList.Text = "Numbered List";
            htmlEditor1.BtnOutdent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnOutdent.Image = (Image)resources.GetObject("htmlEditor1.BtnOutdent.Image");
            htmlEditor1.BtnOutdent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnOutdent.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnOutdent.Name = "_factoryBtnOutdent";
            htmlEditor1.BtnOutdent.Size = new Size(27, 26);
            htmlEditor1.BtnOutdent.Text = "Outdent";
            htmlEditor1.BtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnPaste.Image = (Image)resources.GetObject("htmlEditor1.BtnPaste.Image");
            htmlEditor1.BtnPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnPaste.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnPaste.Name = "_factoryBtnPaste";
            htmlEditor1.BtnPaste.Size = new Size(23, 26);
            htmlEditor1.BtnPaste.Text = "Paste";
            htmlEditor1.BtnPasteFromMSWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnPasteFromMSWord.Image = (Image)resources.GetObject("htmlEditor1.BtnPasteFromMSWord.Image");
            htmlEditor1.BtnPasteFromMSWord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnPasteFromMSWord.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnPasteFromMSWord.Name = "_factoryBtnPasteFromMSWord";
            htmlEditor1.BtnPasteFromMSWord.Size = new Size(23, 26);
            htmlEditor1.BtnPasteFromMSWord.Text = "Paste the Content that you Copied from MS Word";
            htmlEditor1.BtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnPrint.Image = (Image)resources.GetObject("htmlEditor1.BtnPrint.Image");
            htmlEditor1.BtnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnPrint.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnPrint.Name = "_factoryBtnPrint";
            htmlEditor1.BtnPrint.Size = new Size(23, 26);
            htmlEditor1.BtnPrint.Text = "Print";
            htmlEditor1.BtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSave.Image = (Image)resources.GetObject("htmlEditor1.BtnSave.Image");
            htmlEditor1.BtnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSave.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSave.Name = "_factoryBtnSave";
            htmlEditor1.BtnSave.Size = new Size(23, 26);
            htmlEditor1.BtnSave.Text = "Save";
            htmlEditor1.BtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSearch.Image = (Image)resources.GetObject("htmlEditor1.BtnSearch.Image");
            htmlEditor1.BtnSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSearch.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSearch.Name = "_factoryBtnSearch";
            htmlEditor1.BtnSearch.Size = new Size(24, 26);
            htmlEditor1.BtnSearch.Text = "Search";
            htmlEditor1.BtnSpellCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSpellCheck.Image = (Image)resources.GetObject("htmlEditor1.BtnSpellCheck.Image");
            htmlEditor1.BtnSpellCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSpellCheck.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSpellCheck.Name = "_factoryBtnSpellCheck";
            htmlEditor1.BtnSpellCheck.Size = new Size(26, 26);
            htmlEditor1.BtnSpellCheck.Text = "Check Spelling";
            htmlEditor1.BtnStrikeThrough.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnStrikeThrough.Image = (Image)resources.GetObject("htmlEditor1.BtnStrikeThrough.Image");
            htmlEditor1.BtnStrikeThrough.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnStrikeThrough.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnStrikeThrough.Name = "_factoryBtnStrikeThrough";
            htmlEditor1.BtnStrikeThrough.Size = new Size(24, 26);
            htmlEditor1.BtnStrikeThrough.Text = "Strike Thru";
            htmlEditor1.BtnSubscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSubscript.Image = (Image)resources.GetObject("htmlEditor1.BtnSubscript.Image");
            htmlEditor1.BtnSubscript.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSubscript.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSubscript.Name = "_factoryBtnSubscript";
            htmlEditor1.BtnSubscript.Size = new Size(27, 26);
            htmlEditor1.BtnSubscript.Text = "Subscript";
            htmlEditor1.BtnSuperScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSuperScript.Image = (Image)resources.GetObject("htmlEditor1.BtnSuperScript.Image");
            htmlEditor1.BtnSuperScript.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSuperScript.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSuperScript.Name = "_factoryBtnSuperScript";
            htmlEditor1.BtnSuperScript.Size = new Size(27, 26);
            htmlEditor1.BtnSuperScript.Text = "Superscript";
            htmlEditor1.BtnSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnSymbol.Image = (Image)resources.GetObject("htmlEditor1.BtnSymbol.Image");
            htmlEditor1.BtnSymbol.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnSymbol.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnSymbol.Name = "_factoryBtnSymbol";
            htmlEditor1.BtnSymbol.Size = new Size(23, 26);
            htmlEditor1.BtnSymbol.Text = @"Insert Symbols";
            htmlEditor1.BtnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnTable.Image = (Image)resources.GetObject("htmlEditor1.BtnTable.Image");
            htmlEditor1.BtnTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnTable.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnTable.Name = "_factoryBtnTable";
            htmlEditor1.BtnTable.Size = new Size(24, 26);
            htmlEditor1.BtnTable.Text = "Table";
            htmlEditor1.BtnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnUnderline.Image = (Image)resources.GetObject("htmlEditor1.BtnUnderline.Image");
            htmlEditor1.BtnUnderline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnUnderline.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnUnderline.Name = "_factoryBtnUnderline";
            htmlEditor1.BtnUnderline.Size = new Size(23, 26);
            htmlEditor1.BtnUnderline.Text = "Underline";
            htmlEditor1.BtnUnOrderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            htmlEditor1.BtnUnOrderedList.Image = (Image)resources.GetObject("htmlEditor1.BtnUnOrderedList.Image");
            htmlEditor1.BtnUnOrderedList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            htmlEditor1.BtnUnOrderedList.ImageTransparentColor = Color.Magenta;
            htmlEditor1.BtnUnOrderedList.Name = "_factoryBtnUnOrderedList";
            htmlEditor1.BtnUnOrderedList.Size = new Size(24, 26);
            htmlEditor1.BtnUnOrderedList.Text = "Bullet List";
            htmlEditor1.CmbFontName.AddSystemFonts = true;
            htmlEditor1.CmbFontName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            htmlEditor1.CmbFontName.AutoCompleteSource = AutoCompleteSource.ListItems;
            htmlEditor1.CmbFontName.MaxDropDownItems = 17;
            htmlEditor1.CmbFontName.Name = "_factoryCmbFontName";
            htmlEditor1.CmbFontName.Size = new Size(165, 29);
            htmlEditor1.CmbFontName.Text = "Times New Roman";
            htmlEditor1.CmbFontSize.Name = "_factoryCmbFontSize";
            htmlEditor1.CmbFontSize.Size = new Size(99, 29);
            htmlEditor1.CmbFontSize.Text = "12pt";
            htmlEditor1.CmbTitleInsert.Name = "_factoryCmbTitleInsert";
            htmlEditor1.CmbTitleInsert.Size = new Size(132, 29);
            htmlEditor1.Dock = DockStyle.Fill;
            htmlEditor1.EditorContextMenuStrip = null;
            htmlEditor1.HeaderStyleContentElementID = "page_style";
            htmlEditor1.HorizontalScroll = null;
            htmlEditor1.Location = new Point(0, 0);
            htmlEditor1.Name = "htmlEditor1";
            htmlEditor1.Options.ConvertFileUrlsToLocalPaths = true;
            htmlEditor1.Options.CustomDOCTYPE = null;
            htmlEditor1.Options.FooterTagNavigatorFont = null;
            htmlEditor1.Options.FooterTagNavigatorTextColor = Color.Teal;
            htmlEditor1.Options.FTPSettingsForRemoteResources.ConnectionMode = SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions.FTPSettings.ConnectionModes.Active;
            htmlEditor1.Options.FTPSettingsForRemoteResources.Host = null;
            htmlEditor1.Options.FTPSettingsForRemoteResources.Password = null;
            htmlEditor1.Options.FTPSettingsForRemoteResources.Port = null;
            htmlEditor1.Options.FTPSettingsForRemoteResources.RemoteFolderPath = null;
            htmlEditor1.Options.FTPSettingsForRemoteResources.Timeout = 4000;
            htmlEditor1.Options.FTPSettingsForRemoteResources.UrlOfTheRemoteFolderPath = null;
            htmlEditor1.Options.FTPSettingsForRemoteResources.UserName = null;
            htmlEditor1.Options.PasteImageFromClipboardBehavior = SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions.UserOption.ImageStorage.CopyToFilesFolder;
            htmlEditor1.Size = new Size(728, 373);
            htmlEditor1.SpellCheckOptions.CurlyUnderlineImageFilePath = null;
            dictionaryFileInfo1.AffixFilePath = null;
            dictionaryFileInfo1.DictionaryFilePath = null;
            dictionaryFileInfo1.EnableUserDictionary = true;
            dictionaryFileInfo1.UserDictionaryFilePath = null;
            htmlEditor1.SpellCheckOptions.DictionaryFile = dictionaryFileInfo1;
            htmlEditor1.SpellCheckOptions.NHunspellDllFolderPath = null;
            htmlEditor1.SpellCheckOptions.WaitAlertMessage = "Searching next misspelled word..... (please wait)";
            htmlEditor1.TabIndex = 0;
            htmlEditor1.TlstrpSeparator1.Name = "_toolStripSeparator1";
            htmlEditor1.TlstrpSeparator1.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator2.Name = "_toolStripSeparator2";
            htmlEditor1.TlstrpSeparator2.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator3.Name = "_toolStripSeparator3";
            htmlEditor1.TlstrpSeparator3.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator4.Name = "_toolStripSeparator4";
            htmlEditor1.TlstrpSeparator4.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator5.Name = "_toolStripSeparator5";
            htmlEditor1.TlstrpSeparator5.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator6.Name = "_toolStripSeparator6";
            htmlEditor1.TlstrpSeparator6.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator7.Name = "_toolStripSeparator7";
            htmlEditor1.TlstrpSeparator7.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator8.Name = "_toolStripSeparator8";
            htmlEditor1.TlstrpSeparator8.Size = new Size(6, 29);
            htmlEditor1.TlstrpSeparator9.Name = "_toolStripSeparator9";
            htmlEditor1.TlstrpSeparator9.Size = new Size(6, 29);
            htmlEditor1.Toolbar1.ImageScalingSize = new Size(20, 20);
            htmlEditor1.Toolbar1.Items.AddRange(new ToolStripItem[] { htmlEditor1.BtnNew, htmlEditor1.BtnOpen, htmlEditor1.BtnSave, htmlEditor1.TlstrpSeparator1, htmlEditor1.CmbFontName, htmlEditor1.CmbFontSize, htmlEditor1.TlstrpSeparator2, htmlEditor1.BtnCut, htmlEditor1.BtnCopy, htmlEditor1.BtnPaste, htmlEditor1.BtnPasteFromMSWord, htmlEditor1.TlstrpSeparator3, htmlEditor1.BtnBold, htmlEditor1.BtnItalic, htmlEditor1.BtnUnderline, htmlEditor1.TlstrpSeparator4, htmlEditor1.BtnFormatReset, htmlEditor1.BtnFormatUndo, htmlEditor1.BtnFormatRedo, htmlEditor1.BtnPrint, htmlEditor1.BtnSpellCheck, htmlEditor1.BtnSearch });
            htmlEditor1.Toolbar1.Location = new Point(0, 0);
            htmlEditor1.Toolbar1.Name = "WinFormHtmlEditor_Toolbar1";
            htmlEditor1.Toolbar1.Size = new Size(728, 29);
            htmlEditor1.Toolbar1.TabIndex = 0;
            htmlEditor1.Toolbar2.ImageScalingSize = new Size(20, 20);
            htmlEditor1.Toolbar2.Items.AddRange(new ToolStripItem[] { htmlEditor1.CmbTitleInsert, htmlEditor1.BtnHighlightColor, htmlEditor1.BtnFontColor, htmlEditor1.TlstrpSeparator5, htmlEditor1.BtnHyperlink, htmlEditor1.BtnImage, htmlEditor1.BtnInsertYouTubeVideo, htmlEditor1.BtnTable, htmlEditor1.BtnSymbol, htmlEditor1.BtnHorizontalRule, htmlEditor1.TlstrpSeparator6, htmlEditor1.BtnOrderedList, htmlEditor1.BtnUnOrderedList, htmlEditor1.TlstrpSeparator7, htmlEditor1.BtnAlignLeft, htmlEditor1.BtnAlignCenter, htmlEditor1.BtnAlignRight, htmlEditor1.TlstrpSeparator8, htmlEditor1.BtnOutdent, htmlEditor1.BtnIndent, htmlEditor1.TlstrpSeparator9, htmlEditor1.BtnStrikeThrough, htmlEditor1.BtnSuperScript, htmlEditor1.BtnSubscript, htmlEditor1.BtnBodyStyle });
            htmlEditor1.Toolbar2.Location = new Point(0, 29);
            htmlEditor1.Toolbar2.Name = "WinFormHtmlEditor_Toolbar2";
            htmlEditor1.Toolbar2.Size = new Size(728, 29);
            htmlEditor1.Toolbar2.TabIndex = 0;
            htmlEditor1.ToolbarContextMenuStrip = null;
            htmlEditor1.ToolbarFooter.Dock = DockStyle.Bottom;
            htmlEditor1.ToolbarFooter.ImageScalingSize = new Size(20, 20);
            htmlEditor1.ToolbarFooter.Location = new Point(0, 346);
            htmlEditor1.ToolbarFooter.Name = "WinFormHtmlEditor_ToolbarFooter";
            htmlEditor1.ToolbarFooter.Size = new Size(728, 27);
            htmlEditor1.ToolbarFooter.TabIndex = 7;
            htmlEditor1.VerticalScroll = null;
            htmlEditor1.z__ignore = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(728, 373);
            Controls.Add(htmlEditor1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "a_opis";
            Text = "Opis produktu wirtualnego";
            Load += new EventHandler(a_opis_Load);
            htmlEditor1.Toolbar1.ResumeLayout(false);
            htmlEditor1.Toolbar1.PerformLayout();
            htmlEditor1.Toolbar2.ResumeLayout(false);
            htmlEditor1.Toolbar2.PerformLayout();
            htmlEditor1.ResumeLayout(false);
            htmlEditor1.PerformLayout();
            ResumeLayout(false);

        }

        private WinFormHtmlEditor htmlEditor1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
    }
}
