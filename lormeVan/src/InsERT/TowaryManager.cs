/*
 * Declares a COM interface that opens a TowaryKolekcja, loads one object by id, or creates new
 * objects returned as Towar.
 */
using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [Guid("96B9E19D-6BC9-4715-9D2A-A2D01B6458CF")]
    [TypeIdentifier]
    public interface TowaryManager : _GTA
    {
        /// <summary>
        /// Both arguments are optional VARIANTs; a C# caller that omits them passes Type.Missing
        /// for each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TowaryKolekcja OtworzKolekcje([In][MarshalAs(UnmanagedType.Struct)] [Optional] object vFiltr, [In][MarshalAs(UnmanagedType.Struct)] [Optional] object vSortowanie);

        /// <summary>
        /// Unlike Towary.Wczytaj, this returns an untyped IDispatch object, so the caller must cast
        /// it to the interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61437)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Wczytaj([In][MarshalAs(UnmanagedType.Struct)] object Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)][return: MarshalAs(UnmanagedType.Interface)]
        Towar DodajTowar();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)][return: MarshalAs(UnmanagedType.Interface)]
        Towar DodajUsluge();
    }
}
