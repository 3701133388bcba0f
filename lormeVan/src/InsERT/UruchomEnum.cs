using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Start-up flags of Uruchom; they combine as bits</summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.UruchomEnum")]
    [Flags]
    public enum UruchomEnum
    {
        gtaUruchomNieZablokowany = 2,
        gtaUruchomWTle = 4,
    }
}
