/*
 * Three named values, 0 to 2, matched by type identifier to the COM type library's enum.
 */
using System.Runtime.InteropServices;
namespace InsERT
{
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.TypPlikuEnum")]
    public enum TypPlikuEnum
    {
        gtaTypPlikuPDF = 0,
        gtaTypPlikuTekstowy = 1,
        gtaTypPlikuTekstowyZNumeracjaStron = 2,
    }
}
