using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Kind of object linked to a finance document</summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.DokFinObiektTypEnum")]
    public enum DokFinObiektTypEnum
    {
        gtaDokFinObiektKontrahent = 1,
    }
}
