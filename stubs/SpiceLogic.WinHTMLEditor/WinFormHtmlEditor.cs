// Stand-in for the SpiceLogic WinHTMLEditor control (SpiceLogic.WinHTMLEditor.WinForm.WinFormHtmlEditor), written
// from its callers (subiekt2sklep s_opis and sklep_ustawienia, allegro_api a_opis): a WinForms control that holds
// the HTML document it is given and shows its body as editable HTML source, with the toolbars, buttons and
// options the designer code sets. The Save button raises ToolbarItemOverrider.SaveButtonClicked; New, Cut, Copy
// and Paste act on the text; the other buttons only stand in the toolbars.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SpiceLogic.HtmlEditorControl.Domain.BOs;
using SpiceLogic.HtmlEditorControl.Domain.BOs.UserOptions;

namespace SpiceLogic.WinHTMLEditor.WinForm
{
    /// <summary>Lets the hosting form take over toolbar buttons.</summary>
    public class ToolbarItemOverrider
    {
        /// <summary>Raised instead of the editor's own saving when the Save button is clicked.</summary>
        public event EventHandler<EventArgs> SaveButtonClicked;

        internal void OnSaveButtonClicked(object sender)
        {
            SaveButtonClicked?.Invoke(sender, EventArgs.Empty);
        }
    }

    /// <summary>Font name drop-down of the toolbar; AddSystemFonts fills it with the fonts installed here.</summary>
    public class FontNameComboBox : ToolStripComboBox
    {
        private bool addSystemFonts;

        public bool AddSystemFonts
        {
            get { return addSystemFonts; }
            set
            {
                addSystemFonts = value;
                Items.Clear();
                if (value)
                {
                    foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
                    {
                        Items.Add(family.Name);
                    }
                }
            }
        }
    }

    public class WinFormHtmlEditor : UserControl
    {
        private static readonly Regex Body = new Regex(@"^(?<head>.*?<body[^>]*>)(?<body>.*)(?<tail></body>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly TextBox editor;
        private string documentHead = "<html>\r\n<head>\r\n<title></title>\r\n</head>\r\n<body>";
        private string documentTail = "</body>\r\n</html>\r\n";

        public ToolStripButton BtnAlignCenter { get; } = new ToolStripButton { Name = "BtnAlignCenter", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnAlignLeft { get; } = new ToolStripButton { Name = "BtnAlignLeft", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnAlignRight { get; } = new ToolStripButton { Name = "BtnAlignRight", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnBodyStyle { get; } = new ToolStripButton { Name = "BtnBodyStyle", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnBold { get; } = new ToolStripButton { Name = "BtnBold", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnCopy { get; } = new ToolStripButton { Name = "BtnCopy", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnCut { get; } = new ToolStripButton { Name = "BtnCut", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnFontColor { get; } = new ToolStripButton { Name = "BtnFontColor", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnFormatRedo { get; } = new ToolStripButton { Name = "BtnFormatRedo", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnFormatReset { get; } = new ToolStripButton { Name = "BtnFormatReset", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnFormatUndo { get; } = new ToolStripButton { Name = "BtnFormatUndo", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnHighlightColor { get; } = new ToolStripButton { Name = "BtnHighlightColor", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnHorizontalRule { get; } = new ToolStripButton { Name = "BtnHorizontalRule", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnHyperlink { get; } = new ToolStripButton { Name = "BtnHyperlink", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnImage { get; } = new ToolStripButton { Name = "BtnImage", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnIndent { get; } = new ToolStripButton { Name = "BtnIndent", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnInsertYouTubeVideo { get; } = new ToolStripButton { Name = "BtnInsertYouTubeVideo", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnItalic { get; } = new ToolStripButton { Name = "BtnItalic", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnNew { get; } = new ToolStripButton { Name = "BtnNew", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnOpen { get; } = new ToolStripButton { Name = "BtnOpen", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnOrderedList { get; } = new ToolStripButton { Name = "BtnOrderedList", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnOutdent { get; } = new ToolStripButton { Name = "BtnOutdent", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnPaste { get; } = new ToolStripButton { Name = "BtnPaste", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnPasteFromMSWord { get; } = new ToolStripButton { Name = "BtnPasteFromMSWord", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnPrint { get; } = new ToolStripButton { Name = "BtnPrint", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSave { get; } = new ToolStripButton { Name = "BtnSave", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSearch { get; } = new ToolStripButton { Name = "BtnSearch", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSpellCheck { get; } = new ToolStripButton { Name = "BtnSpellCheck", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnStrikeThrough { get; } = new ToolStripButton { Name = "BtnStrikeThrough", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSubscript { get; } = new ToolStripButton { Name = "BtnSubscript", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSuperScript { get; } = new ToolStripButton { Name = "BtnSuperScript", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnSymbol { get; } = new ToolStripButton { Name = "BtnSymbol", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnTable { get; } = new ToolStripButton { Name = "BtnTable", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnUnOrderedList { get; } = new ToolStripButton { Name = "BtnUnOrderedList", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public ToolStripButton BtnUnderline { get; } = new ToolStripButton { Name = "BtnUnderline", DisplayStyle = ToolStripItemDisplayStyle.Image };
        public FontNameComboBox CmbFontName { get; } = new FontNameComboBox { Name = "CmbFontName" };
        public ToolStripComboBox CmbFontSize { get; } = new ToolStripComboBox { Name = "CmbFontSize" };
        public ToolStripComboBox CmbTitleInsert { get; } = new ToolStripComboBox { Name = "CmbTitleInsert" };
        public ToolStripSeparator TlstrpSeparator1 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator1" };
        public ToolStripSeparator TlstrpSeparator2 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator2" };
        public ToolStripSeparator TlstrpSeparator3 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator3" };
        public ToolStripSeparator TlstrpSeparator4 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator4" };
        public ToolStripSeparator TlstrpSeparator5 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator5" };
        public ToolStripSeparator TlstrpSeparator6 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator6" };
        public ToolStripSeparator TlstrpSeparator7 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator7" };
        public ToolStripSeparator TlstrpSeparator8 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator8" };
        public ToolStripSeparator TlstrpSeparator9 { get; } = new ToolStripSeparator { Name = "TlstrpSeparator9" };

        public WinFormHtmlEditor()
        {
            Toolbar1 = new ToolStrip { Name = "Toolbar1" };
            Toolbar2 = new ToolStrip { Name = "Toolbar2" };
            ToolbarFooter = new ToolStrip { Name = "ToolbarFooter", Dock = DockStyle.Bottom };
            Toolbar1.Items.AddRange(new ToolStripItem[] { BtnNew, BtnOpen, BtnSave, TlstrpSeparator1, CmbFontName, CmbFontSize, TlstrpSeparator2, BtnCut, BtnCopy, BtnPaste, BtnPasteFromMSWord, TlstrpSeparator3, BtnBold, BtnItalic, BtnUnderline, TlstrpSeparator4, BtnFormatReset, BtnFormatUndo, BtnFormatRedo, BtnPrint, BtnSpellCheck, BtnSearch });
            Toolbar2.Items.AddRange(new ToolStripItem[] { CmbTitleInsert, BtnHighlightColor, BtnFontColor, TlstrpSeparator5, BtnHyperlink, BtnImage, BtnInsertYouTubeVideo, BtnTable, BtnSymbol, BtnHorizontalRule, TlstrpSeparator6, BtnOrderedList, BtnUnOrderedList, TlstrpSeparator7, BtnAlignLeft, BtnAlignCenter, BtnAlignRight, TlstrpSeparator8, BtnOutdent, BtnIndent, TlstrpSeparator9, BtnStrikeThrough, BtnSuperScript, BtnSubscript, BtnBodyStyle });
            // The body is edited as raw HTML source in a plain text box, unlike the SpiceLogic
            // control, which edits the document visually in a browser-based editing surface.
            editor = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, AcceptsTab = true, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(editor);
            Controls.Add(Toolbar2);
            Controls.Add(Toolbar1);
            Controls.Add(ToolbarFooter);

            Options = new UserOption();
            SpellCheckOptions = new SpellCheckOptions();
            ToolbarItemOverrider = new ToolbarItemOverrider();
            Charset = "utf-8";
            HorizontalScroll = base.HorizontalScroll;
            VerticalScroll = base.VerticalScroll;

            // Only Save, New, Cut, Copy and Paste are wired here; Bold, Image, Table, Print, Spell
            // check and the other toolbar buttons do nothing when clicked, whereas in the
            // SpiceLogic control they format the selection or insert content into the document.
            BtnSave.Click += (s, e) => ToolbarItemOverrider.OnSaveButtonClicked(this);
            BtnNew.Click += (s, e) => editor.Clear();
            BtnCut.Click += (s, e) => editor.Cut();
            BtnCopy.Click += (s, e) => editor.Copy();
            BtnPaste.Click += (s, e) => editor.Paste();
        }

        public ToolStrip Toolbar1 { get; private set; }
        public ToolStrip Toolbar2 { get; private set; }
        public ToolStrip ToolbarFooter { get; private set; }
        public ToolbarItemOverrider ToolbarItemOverrider { get; private set; }
        public UserOption Options { get; private set; }
        public SpellCheckOptions SpellCheckOptions { get; private set; }

        /// <summary>Character set named in the document.</summary>
        public string Charset { get; set; }

        /// <summary>Id of the element that carries the header style.</summary>
        public string HeaderStyleContentElementID { get; set; }

        public bool z__ignore { get; set; }

        public new HScrollProperties HorizontalScroll { get; set; }

        public new VScrollProperties VerticalScroll { get; set; }

        public ContextMenuStrip EditorContextMenuStrip
        {
            get { return editor.ContextMenuStrip; }
            set { editor.ContextMenuStrip = value; }
        }

        public ContextMenuStrip ToolbarContextMenuStrip
        {
            get { return Toolbar1.ContextMenuStrip; }
            set
            {
                Toolbar1.ContextMenuStrip = value;
                Toolbar2.ContextMenuStrip = value;
            }
        }

        /// <summary>The HTML between the body tags.</summary>
        public string BodyHtml
        {
            get { return editor.Text; }
            set { editor.Text = value ?? string.Empty; }
        }

        /// <summary>The whole HTML document; text without a body element is taken as the body.</summary>
        public string DocumentHtml
        {
            get { return documentHead + editor.Text + documentTail; }
            set
            {
                Match m = Body.Match(value ?? string.Empty);
                if (m.Success)
                {
                    documentHead = m.Groups["head"].Value;
                    documentTail = m.Groups["tail"].Value;
                    editor.Text = m.Groups["body"].Value;
                }
                else
                {
                    editor.Text = value ?? string.Empty;
                }
            }
        }
    }
}
