/*
 * Three named values, numbered 0 to 2, tied through the type identifier to the matching enum of
 * the COM type library.
 */
using System.Runtime.InteropServices;
namespace InsERT
{
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.TrybOczekiwaniaNaNrKSeFEnum")]
    public enum TrybOczekiwaniaNaNrKSeFEnum
    {
        gtaTrybOczekiwaniaNaNrKSeFWgParametrow = 0,
        gtaTrybOczekiwaniaNaNrKSeFCzekaj = 1,
        gtaTrybOczekiwaniaNaNrKSeFNieCzekaj = 2,
    }
}
