/*
 * Declares two COM collection interfaces over _Kolekcja. One narrows the loading method's result
 * to Towar; the other adds a count and a typed enumerator so foreach works.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [DefaultMember("Element")]
    [Guid("8582E392-014D-407E-92A8-559819BFFE72")]
    [TypeIdentifier]
    public interface Towary : _Kolekcja
    {
        /// <summary>
        /// Uses the same DispId, 61437, as _Kolekcja.Wczytaj, but new hides the base method and
        /// returns Towar directly instead of an untyped IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61437)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Towar Wczytaj([In][MarshalAs(UnmanagedType.Struct)] object Id);
    }

    [ComImport()][Guid("ACC4EF67-14C3-4B56-92F5-55B896E94C00")][DefaultMember("Element")]
    [TypeIdentifier]
    public interface TowaryKolekcja : _Kolekcja
    {

        [DispId(61439)]
        int Liczba
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61439)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard COM enumerator ID, and the custom marshaler wraps the COM
        /// enumerator as an IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
