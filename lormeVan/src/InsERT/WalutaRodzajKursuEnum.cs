/*
 * Three named integer values, 0 to 2, matched by type identifier to the same-named COM library
 * enum.
 */
using System.Runtime.InteropServices;
namespace InsERT
{
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.WalutaRodzajKursuEnum")]
    public enum WalutaRodzajKursuEnum
    {
        gtaWalutaKursZakup = 0,
        gtaWalutaKursSredni = 1,
        gtaWalutaKursSprzedaz = 2,
    }
}
