/*
 * Declares the COM interface that yields ERP documents: each Dodaj* method returns a new
 * SuDokument of one kind, and Wczytaj or WczytajDokument return one that already exists. Whatever
 * comes back is then edited through SuDokument and stored with its Zapisz.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Document manager: Dodaj* returns an unsaved document of that kind; Wczytaj takes an id or a full number.</summary>
    [ComImport()]
    [Guid("4356E36E-F4D5-4C3B-A4FB-A33DFBB9B4FD")]
    [TypeIdentifier]
    public interface SuDokumentyManager : _GTA
    {
        /// <summary>
        /// Each result is marshalled as an interface pointer, so the caller holds the server's live
        /// document object.
        /// </summary>
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajFS();
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajFZ();
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajPZ();
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajPZv();
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajWZ();
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajMM();
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajRW();
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajPW();
        [DispId(109)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument DodajPA();
        /// <summary>
        /// UnmanagedType.Struct sends the id as a VARIANT, which lets one parameter carry either a
        /// numeric id or a number string.
        /// </summary>
        [DispId(61437)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument Wczytaj([In][MarshalAs(UnmanagedType.Struct)] object Id);
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SuDokument WczytajDokument([In][MarshalAs(UnmanagedType.Struct)] object Id);
    }
}
