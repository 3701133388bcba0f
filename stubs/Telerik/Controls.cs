// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): forms, buttons, labels, check boxes, radio buttons,
// toggle switches, text boxes, spin editors, group boxes and panels, each built on the matching
// System.Windows.Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form, ISupportInitialize
    {
        /// <summary>
        /// ThemeName is only stored here and no theme is applied, unlike Telerik, where the name
        /// selects the theme the control is drawn with; the same holds for ThemeName on the other
        /// controls below.
        /// </summary>
        public string ThemeName { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>Root of a control's element tree; the stand-in keeps the layout values set on it.</summary>
    public class RootRadElement : VisualElement
    {
        public bool StretchVertically { get; set; }

        public Size MaxSize { get; set; }

        public Rectangle ControlBounds { get; set; }
    }

    /// <summary>The button's element: its text colour, fill and border are shown by the button.</summary>
    public class RadButtonElement : VisualElement
    {
        private readonly FillPrimitive fill = new FillPrimitive();
        private readonly BorderPrimitive border = new BorderPrimitive();

        internal RadButtonElement(Button owner)
        {
            Children.Add(fill);
            Children.Add(border);
            Changed = p =>
            {
                if (p == ForeColorProperty)
                    owner.ForeColor = ForeColor;
            };
            fill.Changed = p =>
            {
                if (p == BackColorProperty)
                    owner.BackColor = fill.BackColor;
            };
            border.Changed = p =>
            {
                owner.FlatStyle = FlatStyle.Flat;
                owner.FlatAppearance.BorderColor = border.ForeColor;
                owner.FlatAppearance.BorderSize = (int)Math.Round(border.Width);
            };
        }

        public FillPrimitive ButtonFillElement
        {
            get { return fill; }
        }

        public BorderPrimitive BorderElement
        {
            get { return border; }
        }

        /// <summary>
        /// Shape is only stored, so the button keeps its rectangular outline; in Telerik an element
        /// shape such as a rounded rectangle changes the outline the button is drawn and clipped
        /// to.
        /// </summary>
        public ElementShape Shape { get; set; }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private RadButtonElement buttonElement;

        public string ThemeName { get; set; }

        public RadButtonElement ButtonElement
        {
            get { return buttonElement ?? (buttonElement = new RadButtonElement(this)); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>The label's element: its text colour and tool tip are shown by the label.</summary>
    public class RadLabelElement : VisualElement
    {
        private readonly Label owner;
        private ToolTip toolTip;
        private string toolTipText;

        internal RadLabelElement(Label owner)
        {
            this.owner = owner;
            Changed = p =>
            {
                if (p == ForeColorProperty)
                    owner.ForeColor = ForeColor;
            };
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                if (toolTip == null)
                    toolTip = new ToolTip();
                toolTip.SetToolTip(owner, value);
            }
        }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        private RadLabelElement labelElement;

        public RadLabel()
        {
            AutoSize = true;
        }

        public string ThemeName { get; set; }

        public RadLabelElement LabelElement
        {
            get { return labelElement ?? (labelElement = new RadLabelElement(this)); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; private set; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class CheckStateChangingEventArgs : CancelEventArgs
    {
        public CheckStateChangingEventArgs(ToggleState oldValue, ToggleState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ToggleState OldValue { get; private set; }

        public ToggleState NewValue { get; private set; }
    }

    public delegate void CheckStateChangingEventHandler(object sender, CheckStateChangingEventArgs args);

    /// <summary>
    /// A button that stays pressed; base of the check box and the radio button. Every change of state, by the
    /// user or by code, first raises CheckStateChanging (which may cancel it), then CheckStateChanged and
    /// ToggleStateChanged.
    /// </summary>
    public class RadToggleButton : CheckBox, ISupportInitialize
    {
        public RadToggleButton()
        {
            Appearance = Appearance.Button;
        }

        public string ThemeName { get; set; }

        public event StateChangedEventHandler ToggleStateChanged;

        public event CheckStateChangingEventHandler CheckStateChanging;

        public ToggleState ToggleState
        {
            get { return ToToggle(base.CheckState); }
            set { CheckState = ToCheck(value); }
        }

        public new CheckState CheckState
        {
            get { return base.CheckState; }
            set
            {
                if (value != base.CheckState && AllowChange(value))
                    base.CheckState = value;
            }
        }

        public new bool Checked
        {
            get { return base.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public bool IsChecked
        {
            get { return base.Checked; }
            set { Checked = value; }
        }

        protected bool AllowChange(CheckState next)
        {
            CheckStateChangingEventHandler handler = CheckStateChanging;
            if (handler == null)
                return true;
            CheckStateChangingEventArgs args = new CheckStateChangingEventArgs(ToggleState, ToToggle(next));
            handler(this, args);
            return !args.Cancel;
        }

        protected override void OnClick(EventArgs e)
        {
            CheckState next = NextState();
            if (next == base.CheckState)
            {
                RaiseClickOnly(e);
                return;
            }
            if (!AllowChange(next))
            {
                RaiseClickOnly(e);
                return;
            }
            base.CheckState = next;
            RaiseClickOnly(e);
        }

        /// <summary>State a click leads to.</summary>
        protected virtual CheckState NextState()
        {
            switch (base.CheckState)
            {
                case CheckState.Unchecked:
                    return CheckState.Checked;
                case CheckState.Checked:
                    return ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
                default:
                    return CheckState.Unchecked;
            }
        }

        private void RaiseClickOnly(EventArgs e)
        {
            bool autoCheck = AutoCheck;
            AutoCheck = false;
            try
            {
                base.OnClick(e);
            }
            finally
            {
                AutoCheck = autoCheck;
            }
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            StateChangedEventHandler handler = ToggleStateChanged;
            if (handler != null)
                handler(this, new StateChangedEventArgs(ToggleState));
        }

        private static ToggleState ToToggle(CheckState state)
        {
            return state == CheckState.Checked ? ToggleState.On : state == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
        }

        private static CheckState ToCheck(ToggleState state)
        {
            return state == ToggleState.On ? CheckState.Checked : state == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadCheckBox : RadToggleButton
    {
        public RadCheckBox()
        {
            Appearance = Appearance.Normal;
        }
    }

    /// <summary>
    /// Radio button on the toggle button: a click only checks it, and checking it unchecks the other radio
    /// buttons of the same parent.
    /// </summary>
    public class RadRadioButton : RadToggleButton
    {
        public RadRadioButton()
        {
            Appearance = Appearance.Normal;
        }

        protected override CheckState NextState()
        {
            return CheckState.Checked;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (base.Checked && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    RadRadioButton other = sibling as RadRadioButton;
                    if (other != null && other != this && other.IsChecked)
                        other.Checked = false;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Color back = BackColor.A == 0 && Parent != null ? Parent.BackColor : BackColor;
            using (SolidBrush brush = new SolidBrush(back))
                g.FillRectangle(brush, ClientRectangle);
            Size glyph = new Size(13, 13);
            Point glyphAt = new Point(0, Math.Max(0, (Height - glyph.Height) / 2));
            RadioButtonState state = !Enabled
                ? (base.Checked ? RadioButtonState.CheckedDisabled : RadioButtonState.UncheckedDisabled)
                : (base.Checked ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal);
            RadioButtonRenderer.DrawRadioButton(g, glyphAt, state);
            Rectangle textBounds = new Rectangle(glyph.Width + 4, 0, Math.Max(0, Width - glyph.Width - 4), Height);
            TextRenderer.DrawText(g, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue, object oldValue)
        {
            NewValue = newValue;
            OldValue = oldValue;
        }

        public object NewValue { get; private set; }

        public object OldValue { get; private set; }
    }

    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    /// <summary>Element a toggle switch reports its value changes from.</summary>
    public class RadToggleSwitchElement : VisualElement
    {
    }

    /// <summary>On/off switch on a button-look check box; Value is the checked state.</summary>
    public class RadToggleSwitch : CheckBox, ISupportInitialize
    {
        public RadToggleSwitch()
        {
            Appearance = Appearance.Button;
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Text = OffText;
        }

        public string ThemeName { get; set; }

        public event EventHandler ValueChanged;

        /// <summary>Raised from the switch's element before a click changes the value; Cancel keeps the old value.</summary>
        public event ValueChangingEventHandler ValueChanging;

        public RadToggleSwitchElement ToggleSwitchElement { get; } = new RadToggleSwitchElement();

        protected override void OnClick(EventArgs e)
        {
            ValueChangingEventHandler handler = ValueChanging;
            if (handler != null)
            {
                ValueChangingEventArgs args = new ValueChangingEventArgs(!Checked, Checked);
                handler(ToggleSwitchElement, args);
                if (args.Cancel)
                    return;
            }
            base.OnClick(e);
        }

        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>
        /// The labels are fixed at ON and OFF here; in Telerik, OnText and OffText are public
        /// properties with these defaults that the caller can change.
        /// </summary>
        private string OnText
        {
            get { return "ON"; }
        }

        private string OffText
        {
            get { return "OFF"; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = Checked ? OnText : OffText;
            base.OnCheckedChanged(e);
            EventHandler handler = ValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string oldValue, string newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }

    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);

    /// <summary>
    /// Text box with a grey hint shown while it is empty (NullText) and a TextChanging event raised before a
    /// typed or pasted change, which can cancel it.
    /// </summary>
    public class RadTextBox : TextBox, ISupportInitialize
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_CHAR = 0x0102;
        private const int WM_PASTE = 0x0302;
        private RootRadElement rootElement;
        private string nullText;

        public string ThemeName { get; set; }

        public event TextChangingEventHandler TextChanging;

        public RootRadElement RootElement
        {
            get { return rootElement ?? (rootElement = new RootRadElement()); }
        }

        /// <summary>Scroll bars are shown when set, as far as a multi-line box can show them.</summary>
        public bool AutoScroll
        {
            get { return ScrollBars != ScrollBars.None; }
            set { ScrollBars = value ? ScrollBars.Both : ScrollBars.None; }
        }

        public string NullText
        {
            get { return nullText; }
            set
            {
                nullText = value;
                Invalidate();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) || e.KeyChar == '\b')
            {
                string next = PreviewText(e.KeyChar == '\b' ? null : e.KeyChar.ToString(), e.KeyChar == '\b');
                if (next != null && !AllowTextChange(next))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE && Clipboard.ContainsText())
            {
                string next = PreviewText(Clipboard.GetText(), false);
                if (!AllowTextChange(next))
                    return;
            }
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && !string.IsNullOrEmpty(nullText) && TextLength == 0 && !Focused)
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, nullText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.Top);
            }
        }

        /// <summary>Text the box would hold after inserting the given text (or a backspace) at the caret.</summary>
        private string PreviewText(string insert, bool backspace)
        {
            string text = Text;
            int start = SelectionStart;
            int length = SelectionLength;
            if (backspace)
            {
                if (length == 0)
                {
                    if (start == 0)
                        return null;
                    start--;
                    length = 1;
                }
                return text.Remove(start, length);
            }
            return text.Remove(start, length).Insert(start, insert);
        }

        private bool AllowTextChange(string next)
        {
            TextChangingEventHandler handler = TextChanging;
            if (handler == null)
                return true;
            TextChangingEventArgs args = new TextChangingEventArgs(Text, next);
            handler(this, args);
            return !args.Cancel;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class RadTextBoxControl : TextBox
    {
    }

    /// <summary>Text box that in the original carries buttons beside the text; the hint text is kept.</summary>
    public class RadButtonTextBox : RadTextBox
    {
    }

    public class RadSpinEditor : NumericUpDown
    {
        public string ThemeName { get; set; }
    }

    /// <summary>The group box's element; Content.Children[1] is the frame border the group box draws.</summary>
    public class RadGroupBoxElement : VisualElement
    {
        private readonly VisualElement content = new VisualElement();

        internal RadGroupBoxElement(Control owner)
        {
            BorderPrimitive frame = new BorderPrimitive();
            content.Children.Add(new FillPrimitive());
            content.Children.Add(frame);
            Children.Add(content);
            frame.Changed = p => owner.Invalidate();
        }

        public VisualElement Content
        {
            get { return content; }
        }

        internal BorderPrimitive Frame
        {
            get { return (BorderPrimitive)content.Children[1]; }
        }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        private RadGroupBoxElement groupBoxElement;

        public string ThemeName { get; set; }

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public RadGroupBoxElement GroupBoxElement
        {
            get { return groupBoxElement ?? (groupBoxElement = new RadGroupBoxElement(this)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (groupBoxElement == null)
                return;
            BorderPrimitive frame = groupBoxElement.Frame;
            if (frame.ForeColor.IsEmpty || frame.Width <= 0)
                return;
            int top = Font.Height / 2;
            using (Pen pen = new Pen(frame.ForeColor, frame.Width))
            {
                float inset = frame.Width / 2f;
                e.Graphics.DrawRectangle(pen, inset, top + inset, Width - frame.Width, Height - top - frame.Width);
                if (frame.BoxStyle == BorderBoxStyle.OuterInnerBorders)
                {
                    float inner = frame.Width * 2;
                    e.Graphics.DrawRectangle(pen, inner, top + inner, Width - 2 * inner - 1, Height - top - 2 * inner - 1);
                }
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(8, 0), ForeColor, BackColor);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>The panel's element: its fill is the panel's back colour, a collapsed border removes the frame.</summary>
    public class RadPanelElement : VisualElement
    {
        private readonly FillPrimitive panelFill = new FillPrimitive();
        private readonly BorderPrimitive panelBorder = new BorderPrimitive();

        internal RadPanelElement(Panel owner)
        {
            Children.Add(panelFill);
            Children.Add(panelBorder);
            panelFill.Changed = p =>
            {
                if (p == BackColorProperty)
                    owner.BackColor = panelFill.BackColor;
            };
            panelBorder.Changed = p =>
            {
                if (p == VisibilityProperty)
                    owner.BorderStyle = panelBorder.Visibility == ElementVisibility.Visible ? BorderStyle.FixedSingle : BorderStyle.None;
            };
        }

        public FillPrimitive PanelFill
        {
            get { return panelFill; }
        }

        public BorderPrimitive PanelBorder
        {
            get { return panelBorder; }
        }
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        private RadPanelElement panelElement;

        public RadPanel()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public string ThemeName { get; set; }

        public RadPanelElement PanelElement
        {
            get { return panelElement ?? (panelElement = new RadPanelElement(this)); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public enum ScrollState { AutoHide, AlwaysHide }

    /// <summary>Panel whose content sits in a scrolling inner panel (PanelContainer).</summary>
    public class RadScrollablePanel : Panel, ISupportInitialize
    {
        private readonly Panel panelContainer = new Panel();
        private ScrollState horizontalScrollBarState;

        public RadScrollablePanel()
        {
            panelContainer.Dock = DockStyle.Fill;
            panelContainer.AutoScroll = true;
            Controls.Add(panelContainer);
        }

        public string ThemeName { get; set; }

        public Panel PanelContainer
        {
            get { return panelContainer; }
        }

        public ScrollState HorizontalScrollBarState
        {
            get { return horizontalScrollBarState; }
            // Only AlwaysHide changes the inner panel; setting AutoHide only records the value,
            // whereas Telerik shows the horizontal bar whenever the content is wider than the
            // panel.
            set
            {
                horizontalScrollBarState = value;
                if (value == ScrollState.AlwaysHide)
                {
                    panelContainer.HorizontalScroll.Maximum = 0;
                    panelContainer.HorizontalScroll.Visible = false;
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
