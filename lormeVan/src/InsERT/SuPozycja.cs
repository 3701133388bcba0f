/*
 * Declares the COM interface of one document line: VatId, IloscJm, Jm, RabatProcent and the
 * pre-discount prices can be set, while CenaNettoPoRabacie and WartoscBruttoPrzedRabatem have only
 * getters and are read back from the line.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>One line of a document.</summary>
    [ComImport()]
    [Guid("04B6CF1D-C200-4CF6-A6BE-D328453E1BE5")]
    [TypeIdentifier]
    public interface SuPozycja : _GTA
    {
        [DispId(101)]
        object VatId { get; set; }
        [DispId(102)]
        decimal IloscJm { get; set; }
        [DispId(103)]
        object Jm { get; set; }
        [DispId(104)]
        decimal RabatProcent { get; set; }
        [DispId(105)]
        decimal CenaNettoPrzedRabatem { get; set; }
        [DispId(106)]
        decimal CenaBruttoPrzedRabatem { get; set; }
        [DispId(107)]
        decimal CenaNettoPoRabacie { get; }
        [DispId(108)]
        decimal WartoscBruttoPrzedRabatem { get; }
    }
}
