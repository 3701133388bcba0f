/*
 * Declares the base COM collection interface that Towary and TowaryKolekcja extend, with an adding
 * method, a loading method by id, and IEnumerable for enumeration.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [Guid("61B8C53A-7E8C-4E54-B882-FFB233289F0F")]
    [DefaultMember("Element")]
    [TypeIdentifier]
    public interface _Kolekcja : _GTA, IEnumerable
    {
        /// <summary>
        /// Val is an optional VARIANT, and omitting it passes Type.Missing; the result is an
        /// untyped IDispatch object that needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61438)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Dodaj([In][MarshalAs(UnmanagedType.Struct)] [Optional] object Val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61437)][return: MarshalAs(UnmanagedType.IDispatch)]
        object Wczytaj([In][MarshalAs(UnmanagedType.Struct)] object Id);
    }
}
