/*
 * Lists four start modes: automatic, delayed automatic, manual and disabled.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace subiekt2sklep.Helpers
{
    public enum StartMode
    {
        Automatic,
        AutomaticDelayed,
        Manual,
        Disabled
    }
}
