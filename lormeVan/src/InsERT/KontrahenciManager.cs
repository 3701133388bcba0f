/*
 * Declares the COM view of the contractor manager: OtworzKolekcje returns a collection and
 * WczytajKontrahentaWg returns one contractor. The in-memory class copies its list for the
 * collection and throws a COMException when no contractor matches.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Contractor manager; WczytajKontrahentaWg finds one contractor by the chosen key.</summary>
    [ComImport()]
    [Guid("5384948C-F070-4B76-9ADA-44358DB75ED3")]
    [TypeIdentifier]
    public interface KontrahenciManager : _GTA
    {
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        KontrahenciKolekcja OtworzKolekcje([In][MarshalAs(UnmanagedType.Struct)][Optional] object vFiltr, [In][MarshalAs(UnmanagedType.Struct)][Optional] object vSortowanie);
        /// <summary>
        /// Wartosc is turned into text before comparing, so an identifier may come as a number or a
        /// string.
        /// </summary>
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Kontrahent WczytajKontrahentaWg([In][MarshalAs(UnmanagedType.Struct)] object Wartosc, [In] KontrahentParamWyszukEnum Parametr);
    }
}
