/*
 * Declares a COM interface with eight settable properties, six of them strings marshaled as BSTR
 * and two enum-typed, and one method, Uruchom, that returns an Aplikacja interface. Every member
 * is dispatched to the COM object by its DispId, and nothing in the interface itself imposes an
 * order between setting properties and calling Uruchom.
 */
using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [Guid("A60CB276-B0FB-498E-8885-33B01B4525E9")]
    [TypeIdentifier]
    public interface _GT
    {
        /// <summary>
        /// An enum property with no MarshalAs travels as the enum's underlying integer;
        /// Autentykacja works the same way.
        /// </summary>
        [DispId(3)]
        ProduktEnum Produkt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// BStr marshaling copies the string in each direction: a get returns a new managed string
        /// built from the BSTR, and a set sends the managed string as a BSTR, with null passed as a
        /// null BSTR.
        /// </summary>
        [DispId(4)]
        string Serwer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        string Baza
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Uzytkownik
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(7)]
        string UzytkownikHaslo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(8)]
        string Operator
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(9)]
        string OperatorHaslo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(11)]
        AutentykacjaEnum Autentykacja
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments are optional with DefaultParameterValue 0, so Uruchom() sends
        /// TypDopasowania 0 and TypUruchomienia 0, while Uruchom(1) sends 1 and 0. The result comes
        /// back as a COM interface pointer wrapped as Aplikacja.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Aplikacja Uruchom([In][Optional][DefaultParameterValue(0)] int TypDopasowania, [In][Optional][DefaultParameterValue(0)] int TypUruchomienia);
    }
}
