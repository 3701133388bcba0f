/*
 * Declares a COM interface, matched to its type library by GUID, through which managed code reads
 * and writes twelve properties of one COM object and calls its single method, Zapisz. No member
 * has a managed body; each is reached through the dispatch ID on it. Seven properties are typed
 * object and travel as VARIANTs, so values read back need a cast. Towary and TowaryManager return
 * this interface.
 */
using System.Runtime.CompilerServices;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [DefaultMember("Identyfikator")]
    [Guid("C5499641-2D26-471A-9552-02888107DCB8")]
    [TypeIdentifier]
    public interface Towar : _Obiekt
    {
        /// <summary>
        /// Redeclares the DispId 0 member, which together with DefaultMember on the interface makes
        /// it the object's default value; it is get-only, so the id cannot be changed through this
        /// interface.
        /// </summary>
        [DispId(0)]
        new int Identyfikator
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// Takes nothing and returns nothing, so a failure reaches the caller only as a COM
        /// exception thrown from the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61438)]
        void Zapisz();

        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT in both directions. A set may pass a
        /// boxed string or number, and a get returns a boxed value: null for an empty VARIANT and
        /// DBNull.Value for a null one, so callers check before casting.
        /// </summary>
        [DispId(101)]
        object Symbol
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // With [In], the value is passed one way only, and nothing the COM side does to it is
            // copied back into the caller's variable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(102)]
        int Rodzaj
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }

        [DispId(103)]
        object Nazwa
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(104)]
        object Opis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// A decimal with no MarshalAs travels as a COM DECIMAL, so the price is read and set as a
        /// number with no cast.
        /// </summary>
        [DispId(108)]
        decimal CenaKartotekowa
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            set;
        }

        [DispId(111)]
        object DoSklepuInternetowego
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// On a COM interface, bool marshals by default as VARIANT_BOOL, so true and false map to
        /// -1 and 0 on the COM side.
        /// </summary>
        [DispId(115)]
        bool Aktywny
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In]
            set;
        }

        [DispId(117)]
        object SprzedazVatId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(121)]
        object SprzedazJm
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(130)]
        object ZakupJm
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Get-only, and it returns a COM interface pointer wrapped as TwSkladniki, so the set can
        /// be reached only through what that interface offers.
        /// </summary>
        [DispId(153)]
        TwSkladniki Skladniki
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
