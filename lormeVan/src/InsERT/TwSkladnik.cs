/*
 * COM interop view of one component of a product, returned by TwSkladniki.Wczytaj; calls go by
 * DispId, and DispId 0 makes TowarId the value read from the object itself.
 */
using System.Runtime.CompilerServices;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [Guid("660183A7-52D6-468F-8288-F781AED951D4")]
    [DefaultMember("TowarId")]
    [TypeIdentifier]
    public interface TwSkladnik : _GTA
    {
        [DispId(0)]
        int TowarId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// Typed as decimal, so unlike the VARIANT properties on Towar no cast is needed.
        /// </summary>
        [DispId(100)]
        decimal Ilosc
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            set;
        }
    }
}
