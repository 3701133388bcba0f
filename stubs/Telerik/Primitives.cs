// Stands in for Telerik UI for WinForms (Telerik.WinControls.Primitives): fill and border primitives whose values
// the owning stand-in control shows.
using System.Drawing;

namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : VisualElement
    {
        internal static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle", GradientStyles.Linear);
        internal static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", 2);

        public GradientStyles GradientStyle
        {
            get { return (GradientStyles)GetValue(GradientStyleProperty); }
            set { SetValue(GradientStyleProperty, value); }
        }

        public int NumberOfColors
        {
            get { return (int)GetValue(NumberOfColorsProperty); }
            set { SetValue(NumberOfColorsProperty, value); }
        }
    }

    public class FillPrimitive : BasePrimitive
    {
        internal static readonly RadProperty BackColor2Property = new RadProperty("BackColor2", Color.Empty);

        public Color BackColor2
        {
            get { return (Color)GetValue(BackColor2Property); }
            set { SetValue(BackColor2Property, value); }
        }
    }

    public class BorderPrimitive : BasePrimitive
    {
        internal static readonly RadProperty BoxStyleProperty = new RadProperty("BoxStyle", BorderBoxStyle.SingleBorder);
        internal static readonly RadProperty WidthProperty = new RadProperty("Width", 1f);

        public BorderBoxStyle BoxStyle
        {
            get { return (BorderBoxStyle)GetValue(BoxStyleProperty); }
            set { SetValue(BoxStyleProperty, value); }
        }

        public float Width
        {
            get { return (float)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
    }
}
