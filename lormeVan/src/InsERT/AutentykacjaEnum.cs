/*
 * Zaloguj takes one value for the server login and one for the Sfera login.
 */
using System;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Kind of login to SQL Server</summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.AutentykacjaEnum")]
    public enum AutentykacjaEnum
    {
        gtaAutentykacjaWindows = 0,
        gtaAutentykacjaMieszana = 1,
    }
}
