/*
 * Declares a base COM interface whose only member, the DispId 0 Identyfikator, is also its default
 * member; Towar derives from it and redeclares the same property.
 */
using System.Runtime.CompilerServices;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    [ComImport()]
    [Guid("BA076A35-78AF-4343-8511-14AEEAB126F9")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier]
    public interface _Obiekt : _GTA
    {
        [DispId(0)]
        new int Identyfikator
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }
    }
}
