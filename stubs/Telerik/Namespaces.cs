// Stands in for Telerik UI for WinForms: namespaces of the library that parts 003 and 010 name in using directives but
// take no type from. Each holds one internal marker so that those directives resolve; nothing else lives here.

namespace Telerik.Data.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.GridView
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Keyboard
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Layouts
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.RenderingHelpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.RichTextEditor.UI
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Styles
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Themes.Windows11
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.Tooltips
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Cells
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>
    /// In the library this namespace holds the docking controls such as RadDock, and this stub
    /// declares none of them.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Export
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Export.ExportRenderer
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Export.GridViewExcelML
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Export.ImageExport
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Scroll
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.SpreadsheetUIFileExchange.Xlsx.XlsxFormat
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.TaskDialog
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Tooltips
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.Tooltips.CustomTooltipPopup
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.TreeView
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.WinControls.UI.UI_Theme_Designer
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Documents.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Html
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    internal static class NamespaceMarker
    {
    }
}
