/*
 * Extends Subiekt with a login call, so one object carries the login step plus every Subiekt
 * manager and Aplikacja member it inherits.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Navireo application; created directly and logged in with Zaloguj, or returned by GT.Uruchom.</summary>
    [ComImport()]
    [Guid("3D0BF9C9-5726-40BA-8CE6-E4A6B32A9412")]
    [CoClass(typeof(NavireoKlasa))]
    public interface Navireo : Subiekt
    {
        /// <summary>
        /// Takes server login, database, Sfera login and operator credentials in one call; the
        /// server and Sfera each get their own login kind, user and password.
        /// </summary>
        [DispId(201)]
        void Zaloguj([In][MarshalAs(UnmanagedType.BStr)] string Serwer, [In] AutentykacjaEnum Autentykacja, [In][MarshalAs(UnmanagedType.BStr)] string Uzytkownik, [In][MarshalAs(UnmanagedType.BStr)] string UzytkownikHaslo, [In][MarshalAs(UnmanagedType.BStr)] string Baza, [In][MarshalAs(UnmanagedType.BStr)] string UzytkownikSfera, [In][MarshalAs(UnmanagedType.BStr)] string UzytkownikSferaHaslo, [In] AutentykacjaEnum AutentykacjaSfera, [In] int OperatorId, [In][MarshalAs(UnmanagedType.BStr)] string OperatorHaslo);
    }
}
