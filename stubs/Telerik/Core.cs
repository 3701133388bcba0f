// Stands in for Telerik UI for WinForms (Telerik.WinControls core): the element tree objects, property keys,
// message box and theme service that parts 003 and 010 call, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum GradientStyles { Solid, Linear }

    public enum RadDropDownStyle { DropDown, DropDownList }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    public enum BorderBoxStyle { SingleBorder, FourBorders, OuterInnerBorders }

    [Flags]
    public enum ValueResetFlags { None = 0, Local = 1 }

    /// <summary>Key of a value an element stores; ResetValue drops the local value under this key.</summary>
    public class RadProperty
    {
        public RadProperty(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        internal object DefaultValue { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A node of a control's element tree. Values are kept per property key, so ResetValue can undo what a
    /// formatting handler set; elements owned by a control pass their values on to it (see OnValueChanged).
    /// </summary>
    public class RadElement
    {
        internal static readonly RadProperty VisibilityProperty = new RadProperty("Visibility", ElementVisibility.Visible);

        private readonly Dictionary<RadProperty, object> values = new Dictionary<RadProperty, object>();
        private readonly RadElementCollection children;

        public RadElement()
        {
            children = new RadElementCollection(this);
        }

        public RadElement Parent { get; internal set; }

        public RadElementCollection Children
        {
            get { return children; }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public ElementVisibility Visibility
        {
            get { return (ElementVisibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public RadElement GetChildAt(int index)
        {
            return children[index];
        }

        public object GetValue(RadProperty property)
        {
            object value;
            return values.TryGetValue(property, out value) ? value : property.DefaultValue;
        }

        public void SetValue(RadProperty property, object value)
        {
            values[property] = value;
            OnValueChanged(property, value);
        }

        internal bool HasLocalValue(RadProperty property)
        {
            return values.ContainsKey(property);
        }

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if ((flags & ValueResetFlags.Local) != 0 && values.Remove(property))
                OnValueChanged(property, property.DefaultValue);
        }

        /// <summary>Called after a value changes; elements that mirror a control apply it there.</summary>
        protected virtual void OnValueChanged(RadProperty property, object value)
        {
            if (Changed != null)
                Changed(property);
        }

        /// <summary>Set by the control that shows this element, to apply a changed value to itself.</summary>
        internal Action<RadProperty> Changed;
    }

    public class RadElementCollection : Collection<RadElement>
    {
        private readonly RadElement owner;

        internal RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadElement item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, RadElement item)
        {
            item.Parent = owner;
            base.SetItem(index, item);
        }
    }

    public class RadItem : RadElement
    {
        internal static readonly RadProperty TextProperty = new RadProperty("Text", string.Empty);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value ?? string.Empty); }
        }
    }

    public class RadItemCollection : Collection<RadItem>
    {
        public void AddRange(params RadItem[] items)
        {
            foreach (RadItem item in items)
                Add(item);
        }
    }

    /// <summary>Element with the colour and font values a control shows.</summary>
    public class VisualElement : RadItem
    {
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor", Color.Empty);
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor", Color.Empty);
        public static readonly RadProperty FontProperty = new RadProperty("Font", null);

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        public Color ForeColor
        {
            get { return (Color)GetValue(ForeColorProperty); }
            set { SetValue(ForeColorProperty, value); }
        }

        public Font Font
        {
            get { return (Font)GetValue(FontProperty); }
            set { SetValue(FontProperty, value); }
        }
    }

    /// <summary>Shape of a button's outline; the stand-in keeps the corner radius.</summary>
    public class ElementShape
    {
    }

    public class RoundRectShape : ElementShape
    {
        public RoundRectShape(int radius)
        {
            Radius = radius;
        }

        internal int Radius { get; private set; }
    }

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(ToolTip toolTip, string toolTipText)
        {
            ToolTip = toolTip;
            ToolTipText = toolTipText;
        }

        public ToolTip ToolTip { get; private set; }

        public string ToolTipText { get; set; }
    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    /// <summary>Behaviour of a control's element tree: holds the tool tip the control shows.</summary>
    public class ComponentBehavior
    {
        internal ComponentBehavior(ToolTip toolTip)
        {
            ToolTip = toolTip;
        }

        public ToolTip ToolTip { get; private set; }
    }

    public class ComponentTreeHandler
    {
        internal ComponentTreeHandler(ComponentBehavior behavior)
        {
            Behavior = behavior;
        }

        public ComponentBehavior Behavior { get; private set; }
    }

    /// <summary>The element tree of a control: hit testing by point and the tool tip behaviour.</summary>
    public class RadElementTree
    {
        private readonly Func<Point, RadElement> hitTest;

        internal RadElementTree(Func<Point, RadElement> hitTest, ToolTip toolTip)
        {
            this.hitTest = hitTest;
            ComponentTreeHandler = new ComponentTreeHandler(new ComponentBehavior(toolTip));
        }

        public ComponentTreeHandler ComponentTreeHandler { get; private set; }

        public RadElement GetElementAtPoint(Point point)
        {
            return hitTest(point);
        }
    }

    /// <summary>Application-wide theme name; the stand-in draws every control with the system look.</summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
    }

    /// <summary>Message box with the Telerik icon set, shown through System.Windows.Forms.MessageBox.</summary>
    public static class RadMessageBox
    {
        private static string themeName;

        public static void SetThemeName(string name)
        {
            themeName = name;
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, ToIcon(icon));
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, ToIcon(icon));
        }

        private static MessageBoxIcon ToIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Info: return MessageBoxIcon.Information;
                case RadMessageIcon.Question: return MessageBoxIcon.Question;
                case RadMessageIcon.Exclamation: return MessageBoxIcon.Exclamation;
                case RadMessageIcon.Error: return MessageBoxIcon.Error;
                default: return MessageBoxIcon.None;
            }
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }

    public enum WaitingBarStyles { Custom, Dash, Dots, DotsRing, DotsSpinner, DotsSpinningCircle, LinearProgress, SegmentedRing }
}
