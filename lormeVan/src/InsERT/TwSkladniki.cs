/*
 * Component list of a product, reached through Towar.Skladniki; Liczba gives the count, and
 * Wczytaj is redeclared with new to return a typed TwSkladnik.
 */
using System.Runtime.CompilerServices;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [DefaultMember("Element")]
    [Guid("D110FA3F-7038-4321-8D72-88AE7846E355")]
    [TypeIdentifier]
    public interface TwSkladniki : _Kolekcja
    {
        [DispId(61439)]
        int Liczba
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61439)]
            get;
        }

        /// <summary>
        /// The id is boxed and passed across as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61437)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new TwSkladnik Wczytaj([In][MarshalAs(UnmanagedType.Struct)] object Id);
    }
}
