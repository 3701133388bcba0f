// Stand-in for the session part of the nexo .NET SDK (InsERT.Moria.Sfera): connection data, the connection manager and the
// session handle (Uchwyt) that hands out the managers. The nexo database itself is BazaDanych, one per server and database
// name, kept in a file; it holds only what was saved into it or laid by the caller.
// Operators are checked against that database: an unknown operator or a wrong password is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using InsERT.Mox.Product;

namespace InsERT.Moria.Sfera
{
    /// <summary>Where to connect: server, database and the SQL Server login.</summary>
    public class DanePolaczenia
    {
        internal string Serwer;
        internal string Baza;
        internal bool AutentykacjaWindows;
        internal string Uzytkownik;
        internal string Haslo;

        private DanePolaczenia() { }

        public static DanePolaczenia Jawne(string serwer, string baza, bool autentykacjaWindows, string uzytkownik = null, string haslo = null,
            bool szyfrowanie = false, string parametr1 = null, string parametr2 = null, string parametr3 = null, string parametr4 = null, string parametr5 = null, string parametr6 = null)
        {
            if (string.IsNullOrEmpty(serwer)) throw new ArgumentException("Nie podano serwera.", nameof(serwer));
            if (string.IsNullOrEmpty(baza)) throw new ArgumentException("Nie podano bazy danych.", nameof(baza));
            if (!autentykacjaWindows && string.IsNullOrEmpty(uzytkownik)) throw new ArgumentException("Nie podano użytkownika serwera SQL.", nameof(uzytkownik));
            return new DanePolaczenia { Serwer = serwer, Baza = baza, AutentykacjaWindows = autentykacjaWindows, Uzytkownik = uzytkownik, Haslo = haslo };
        }
    }

    /// <summary>Opens sessions on a database.</summary>
    public class MenedzerPolaczen
    {
        public bool DostepDoUI { get; set; }

        public Uchwyt Polacz(DanePolaczenia dane, ProductId produkt, object parametr1 = null, object parametr2 = null, object parametr3 = null, object parametr4 = null, object parametr5 = null)
        {
            if (dane == null) throw new ArgumentNullException(nameof(dane));
            return new Uchwyt(BazaDanych.Podaj(dane.Serwer, dane.Baza), produkt, dane);
        }

        /// <summary>Checks an operator's password without opening a session.</summary>
        public bool SprawdzHaslo(DanePolaczenia dane, string operatorNazwa, string haslo)
        {
            if (dane == null) throw new ArgumentNullException(nameof(dane));
            return BazaDanych.Podaj(dane.Serwer, dane.Baza).SprawdzOperatora(operatorNazwa, haslo);
        }
    }

    /// <summary>A session on one database; the managers it hands out work on that database.</summary>
    public class Uchwyt : IDisposable
    {
        internal readonly BazaDanych Baza;
        internal readonly ProductId Produkt;
        private readonly DanePolaczenia dane;
        internal string Operator;
        private bool zamkniety;

        internal Uchwyt(BazaDanych baza, ProductId produkt, DanePolaczenia dane)
        {
            Baza = baza;
            Produkt = produkt;
            this.dane = dane;
        }

        /// <summary>Connection string of the SQL Server database the session was opened on.</summary>
        internal string ParametryPolaczenia(bool pula)
        {
            var b = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = dane.Serwer, InitialCatalog = dane.Baza, IntegratedSecurity = dane.AutentykacjaWindows, Pooling = pula };
            if (!dane.AutentykacjaWindows)
            {
                b.UserID = dane.Uzytkownik;
                b.Password = dane.Haslo ?? string.Empty;
            }
            return b.ConnectionString;
        }

        public bool ZalogujOperatora(string nazwa, string haslo)
        {
            if (zamkniety) throw new ObjectDisposedException(nameof(Uchwyt));
            if (!Baza.SprawdzOperatora(nazwa, haslo))
                return false;
            Operator = nazwa;
            return true;
        }

        internal void SprawdzOtwarty()
        {
            if (zamkniety) throw new ObjectDisposedException(nameof(Uchwyt));
            if (Operator == null) throw new InvalidOperationException("Nie zalogowano operatora.");
        }

        /// <summary>Gives the manager of the asked kind for this session.</summary>
        public T PodajObiektTypu<T>() where T : class
        {
            SprawdzOtwarty();
            var typ = typeof(Uchwyt).Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && !t.IsInterface && typeof(T).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(Uchwyt) }, null) != null);
            if (typ == null)
                throw new NotSupportedException("Obiekt typu " + typeof(T).FullName + " nie jest dostępny.");
            return (T)Activator.CreateInstance(typ, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { this }, null);
        }

        public void Dispose()
        {
            zamkniety = true;
            Operator = null;
        }
    }
}
