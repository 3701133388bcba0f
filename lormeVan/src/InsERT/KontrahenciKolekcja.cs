/*
 * Declares the COM view of a contractor collection: its count and an enumerator marshalled to
 * IEnumVARIANT, so COM and .NET callers can both walk it with foreach.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Contractors opened by OtworzKolekcje.</summary>
    [ComImport()]
    [Guid("1436CEE3-C7F3-4D4C-873B-D4DDE777E98E")]
    [DefaultMember("Element")]
    [TypeIdentifier]
    public interface KontrahenciKolekcja : _Kolekcja
    {
        [DispId(61439)]
        int Liczba { get; }
        /// <summary>
        /// DispId -4 is the standard COM DISPID_NEWENUM.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
