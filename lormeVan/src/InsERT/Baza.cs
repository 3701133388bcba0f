/*
 * Gives access to the database the application has open; its name is the only member here.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Database the application is working on.</summary>
    [ComImport()]
    [Guid("7357ADC5-5C3D-42F4-8751-A9076FAD7C2D")]
    [TypeIdentifier]
    public interface Baza : _GTA
    {
        [DispId(1)]
        string Nazwa { get; }
    }
}
