using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Lines of a document; Dodaj adds a line for the product with that id.</summary>
    [ComImport()]
    [Guid("A3994F98-EDB9-4729-867D-A654FCF9FB4E")]
    [DefaultMember("Element")]
    [TypeIdentifier]
    public interface SuPozycje : _GTA
    {
        [DispId(61439)]
        int Liczba { get; }
        [DispId(61438)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuPozycja Dodaj([In][MarshalAs(UnmanagedType.Struct)] object TowarId);
    }
}
