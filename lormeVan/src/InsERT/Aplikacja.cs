using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Application object returned by Uruchom; the caller casts it to the product it started.</summary>
    [ComImport()]
    [Guid("EA6067A9-F82A-40BE-9B69-C7573C3BA300")]
    [TypeIdentifier]
    public interface Aplikacja : _GTA
    {
        [DispId(1)]
        string Wersja { get; }
        [DispId(2)]
        Baza Baza { get; }
        [DispId(3)]
        Okno Okno { get; }
        [DispId(4)]
        object MagazynId { get; set; }
        [DispId(5)]
        void Zakoncz();
    }
}
