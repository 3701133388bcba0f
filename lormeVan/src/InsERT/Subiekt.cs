/*
 * Adds managers for documents, contractors, products and finance on top of the Aplikacja members;
 * callers reach each area through these getters.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Subiekt GT application: managers of documents, contractors, products and finance.</summary>
    [ComImport()]
    [Guid("1E9E2164-AAF6-4B63-82AC-BFCBADBC0226")]
    [TypeIdentifier]
    public interface Subiekt : Aplikacja
    {
        [DispId(101)]
        SuDokumentyManager SuDokumentyManager { get; }
        [DispId(102)]
        KontrahenciManager KontrahenciManager { get; }
        [DispId(103)]
        TowaryManager TowaryManager { get; }
        /// <summary>
        /// A product collection kept separate from TowaryManager, with its own dispatch id.
        /// </summary>
        [DispId(104)]
        Towary Towary { get; }
        [DispId(105)]
        FinManager FinManager { get; }
    }
}
