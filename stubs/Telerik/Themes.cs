// Stands in for Telerik UI for WinForms (Telerik.WinControls.Themes): theme components a form drops on itself.
// The stand-in draws every control with the system look, so a theme only carries its name.
using System.ComponentModel;

namespace Telerik.WinControls.Themes
{
    public class Windows8Theme : Component
    {
        public string ThemeName
        {
            get { return "Windows8"; }
        }
    }

    public class Windows11Theme : Component
    {
    }

    public class Windows11DarkTheme : Component
    {
    }
}
