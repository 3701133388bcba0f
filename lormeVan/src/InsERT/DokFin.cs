/*
 * Declares the COM view of a bank-operation document: amount, currency and rate, date, title,
 * description, one linked object, and Zapisz/Zamknij. FinManager.DodajOperacjeBankowa hands out
 * instances unsaved. The in-memory class gives each one an identifier and a number on its first
 * Zapisz.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Finance document (bank operation).</summary>
    [ComImport()]
    [Guid("4AEA5CA9-4A1F-4CC7-B31F-D1810BC390B4")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier]
    public interface DokFin : _Obiekt
    {
        /// <summary>
        /// Links one object by identifier; the in-memory class refuses an unknown contractor.
        /// </summary>
        [DispId(101)]
        void ObiektPowiazanyWstaw([In] DokFinObiektTypEnum Typ, [In][MarshalAs(UnmanagedType.Struct)] object Id);
        [DispId(102)]
        decimal WartoscPoczatkowaWaluta { get; set; }
        [DispId(103)]
        string Waluta { get; set; }
        [DispId(104)]
        WalutaRodzajKursuEnum WalutaRodzajKursu { get; set; }
        [DispId(105)]
        object WalutaDataKursu { get; set; }
        [DispId(106)]
        decimal WalutaKurs { get; set; }
        [DispId(107)]
        object Data { get; set; }
        [DispId(108)]
        string Tytulem { get; set; }
        [DispId(109)]
        string Opis { get; set; }
        [DispId(110)]
        string NumerPelny { get; }
        [DispId(61438)]
        void Zapisz();
        [DispId(111)]
        void Zamknij();
    }
}
