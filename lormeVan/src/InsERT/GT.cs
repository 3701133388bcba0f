using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Start-up object; new GT() creates its class.</summary>
    [ComImport()]
    [Guid("A16179D7-4266-4AED-B05E-DFEDF6E97E31")]
    [CoClass(typeof(GTKlasa))]
    public interface GT : _GT
    {
    }
}
