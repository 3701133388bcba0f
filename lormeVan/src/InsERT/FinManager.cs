using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Finance manager; DodajOperacjeBankowa returns an unsaved bank operation on the given account.</summary>
    [ComImport()]
    [Guid("8AF88418-6067-479C-A4EA-5A14CE40211A")]
    [TypeIdentifier]
    public interface FinManager : _GTA
    {
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DokFin DodajOperacjeBankowa([In] DokFinTypEnum Typ, [In][MarshalAs(UnmanagedType.Struct)] object RachunekBankowy);
    }
}
