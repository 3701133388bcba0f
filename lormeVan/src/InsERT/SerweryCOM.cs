// Stand-in for the Subiekt GT / Navireo COM servers (the classes behind GT, Navireo and the objects they hand out).
// Those servers can't be had here and Mono has no COM: Type.GetTypeFromCLSID gives System.__ComObject, which
// Activator.CreateInstance can't create (TargetInvocationException), and Marshal.GetTypeFromCLSID throws
// PlatformNotSupportedException; the callers' catch blocks report that. `new GT()` and `new Navireo()` reach the
// managed classes below through the CoClass attribute of the interfaces.
// The database is kept in memory for the process, one per server and database name; nothing is in it until
// it is laid (BazaGT.DodajOperatora and friends) or saved through these objects. Logins are checked against
// the operators of that database: a wrong or unknown operator or password is refused.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

// The tests lay operators and starting data into the in-memory database (BazaGT) through its internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

namespace InsERT
{
    /// <summary>One in-memory Subiekt GT / Navireo database.</summary>
    internal sealed class BazaGT
    {
        /// <summary>
        /// Keys are "server|database" compared without regard to case, so "SRV|Firma" and
        /// "srv|FIRMA" share one database.
        /// </summary>
        private static readonly Dictionary<string, BazaGT> bazy = new Dictionary<string, BazaGT>(StringComparer.OrdinalIgnoreCase);

        internal string Nazwa;
        /// <summary>
        /// Each entry is (operator id, name, password). Uruchom matches by name and Zaloguj by id,
        /// both taking the first match, so a duplicate added later is never reached.
        /// </summary>
        internal readonly List<Tuple<int, string, string>> Operatorzy = new List<Tuple<int, string, string>>();
        /// <summary>
        /// Maps a VAT rate id to a percent, e.g. 23 for 23%. SuPozycjaKlasa.Stawka throws when a
        /// line's VatId has no entry.
        /// </summary>
        internal readonly Dictionary<int, decimal> StawkiVat = new Dictionary<int, decimal>();
        /// <summary>
        /// Holds only saved goods; document lines can be added only for goods found here.
        /// </summary>
        internal readonly List<TowarKlasa> Towary = new List<TowarKlasa>();
        internal readonly List<KontrahentKlasa> Kontrahenci = new List<KontrahentKlasa>();
        /// <summary>
        /// Saved documents in save order; SuDokumentKlasa.Zapisz counts them per symbol and year to
        /// number new ones.
        /// </summary>
        internal readonly List<SuDokumentKlasa> Dokumenty = new List<SuDokumentKlasa>();
        internal readonly List<DokFinKlasa> DokumentyFin = new List<DokFinKlasa>();
        /// <summary>
        /// One counter for goods, documents and finance documents of this database, so the
        /// identifiers NowyId hands out don't repeat across them, and 0 stays free to mean unsaved.
        /// </summary>
        private int ostatniId;

        /// <summary>
        /// Returns the database for the pair, creating an empty one on first request. An unknown
        /// name therefore yields a database with no operators, and every login to it is refused.
        /// Null names count as empty.
        /// </summary>
        internal static BazaGT Podaj(string serwer, string baza)
        {
            lock (bazy)
            {
                var klucz = (serwer ?? string.Empty) + "|" + (baza ?? string.Empty);
                if (!bazy.TryGetValue(klucz, out var b))
                    bazy[klucz] = b = new BazaGT { Nazwa = baza };
                return b;
            }
        }

        /// <summary>
        /// Appends without checking for an existing id or name.
        /// </summary>
        internal static void DodajOperatora(string serwer, string baza, int id, string nazwa, string haslo)
        {
            Podaj(serwer, baza).Operatorzy.Add(Tuple.Create(id, nazwa, haslo));
        }

        /// <summary>
        /// The first call returns 1. Every caller shown holds the lock on this database while
        /// calling.
        /// </summary>
        internal int NowyId() { return ++ostatniId; }

        /// <summary>
        /// Null gives 0, which matches no saved object. A number or numeric string converts, e.g.
        /// "7" to 7. Anything Convert.ToInt32 can't handle throws its usual exception.
        /// </summary>
        internal static int Id(object id)
        {
            return id == null ? 0 : Convert.ToInt32(id);
        }
    }

    /// <summary>Class of GT: holds the start-up properties; Uruchom logs the operator in.</summary>
    [Guid("F8605331-7454-4A45-98DB-A69EBB3D2947")]
    public class GTKlasa : GT
    {
        public ProduktEnum Produkt { get; set; }
        public string Serwer { get; set; }
        public string Baza { get; set; }
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }
        public AutentykacjaEnum Autentykacja { get; set; }

        /// <summary>
        /// Finds the operator by exact, case-sensitive name and compares the password, with a null
        /// password counting as empty. On success it returns an application already bound to the
        /// database, so no Zaloguj call is needed.
        /// </summary>
        public Aplikacja Uruchom(int TypDopasowania = 0, int TypUruchomienia = 0)
        {
            var baza = BazaGT.Podaj(Serwer, Baza);
            var op = baza.Operatorzy.FirstOrDefault(o => o.Item2 == Operator);
            if (op == null || op.Item3 != (OperatorHaslo ?? string.Empty))
                throw new COMException("Nieprawidłowa nazwa operatora lub hasło.");
            return new NavireoKlasa { baza = baza };
        }
    }

    /// <summary>The running application (Subiekt or Navireo) with its managers.</summary>
    [Guid("02A5FA83-938F-4AB2-87CE-BAB5A0B3DC57")]
    public class NavireoKlasa : Navireo
    {
        /// <summary>
        /// Null until Uruchom or Zaloguj binds a database, and null again after Zakoncz.
        /// </summary>
        internal BazaGT baza;

        /// <summary>
        /// Every manager property and Baza read through this, so before a login or after Zakoncz
        /// they throw a COMException.
        /// </summary>
        private BazaGT Baza_ { get { if (baza == null) throw new COMException("Aplikacja nie jest zalogowana."); return baza; } }

        /// <summary>
        /// Unlike Uruchom, this finds the operator by OperatorId, not by name. The database is
        /// bound only after the check passes, so a failed call leaves an earlier login in place.
        /// </summary>
        public void Zaloguj(string Serwer, AutentykacjaEnum Autentykacja, string Uzytkownik, string UzytkownikHaslo, string Baza, string UzytkownikSfera, string UzytkownikSferaHaslo, AutentykacjaEnum AutentykacjaSfera, int OperatorId, string OperatorHaslo)
        {
            var b = BazaGT.Podaj(Serwer, Baza);
            var op = b.Operatorzy.FirstOrDefault(o => o.Item1 == OperatorId);
            if (op == null || op.Item3 != (OperatorHaslo ?? string.Empty))
                throw new COMException("Nieprawidłowy operator lub hasło.");
            baza = b;
        }

        /// <summary>
        /// Reports the version of the assembly that holds these classes.
        /// </summary>
        public string Wersja { get { return typeof(NavireoKlasa).Assembly.GetName().Version.ToString(); } }
        public Baza Baza { get { return new BazaKlasa { Nazwa = Baza_.Nazwa }; } }
        /// <summary>
        /// One window object for the life of the application, so Widoczne keeps its value between
        /// reads.
        /// </summary>
        public Okno Okno { get; } = new OknoKlasa();
        public object MagazynId { get; set; }
        /// <summary>
        /// Only unbinds this application. Managers and objects handed out earlier keep their own
        /// reference and go on working on the same database.
        /// </summary>
        public void Zakoncz() { baza = null; }
        /// <summary>
        /// Each read builds a fresh manager. Passing the application lets new documents take
        /// MagazynId as it stands when they are created.
        /// </summary>
        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManagerKlasa { baza = Baza_, app = this }; } }
        public KontrahenciManager KontrahenciManager { get { return new KontrahenciManagerKlasa { baza = Baza_ }; } }
        public TowaryManager TowaryManager { get { return new TowaryManagerKlasa { baza = Baza_ }; } }
        public Towary Towary { get { return new TowaryKlasa { baza = Baza_ }; } }
        public FinManager FinManager { get { return new FinManagerKlasa { baza = Baza_ }; } }
    }

    internal class BazaKlasa : Baza { public string Nazwa { get; set; } }

    /// <summary>The application window; there is none here, so it only remembers whether it was shown.</summary>
    internal class OknoKlasa : Okno { public bool Widoczne { get; set; } }

    internal class SuDokumentyManagerKlasa : SuDokumentyManager
    {
        internal BazaGT baza;
        internal NavireoKlasa app;

        /// <summary>
        /// MagazynId is copied once here, so a later change on the application doesn't reach
        /// documents already created.
        /// </summary>
        private SuDokument Nowy(string symbol) { return new SuDokumentKlasa(baza, symbol) { MagazynId = app.MagazynId }; }
        public SuDokument DodajFS() { return Nowy("FS"); }
        public SuDokument DodajFZ() { return Nowy("FZ"); }
        public SuDokument DodajPZ() { return Nowy("PZ"); }
        /// <summary>
        /// Uses the PZ symbol, so these documents draw numbers from the same series as DodajPZ.
        /// </summary>
        public SuDokument DodajPZv() { return Nowy("PZ"); }
        public SuDokument DodajWZ() { return Nowy("WZ"); }
        public SuDokument DodajMM() { return Nowy("MM"); }
        public SuDokument DodajRW() { return Nowy("RW"); }
        public SuDokument DodajPW() { return Nowy("PW"); }
        public SuDokument DodajPA() { return Nowy("PA"); }

        /// <summary>Takes a full number ("FS 3/2024") or an identifier.</summary>
        public SuDokument Wczytaj(object Id)
        {
            // A string is matched against NumerPelny exactly, so "5" is not read as identifier 5.
            // Any other value goes through BazaGT.Id. Only saved documents are searched.
            var d = Id is string s ? baza.Dokumenty.FirstOrDefault(x => x.NumerPelny == s) : baza.Dokumenty.FirstOrDefault(x => x.id == BazaGT.Id(Id));
            if (d == null)
                throw new COMException("Nie znaleziono dokumentu " + Id + ".");
            return d;
        }

        /// <summary>
        /// Converts first, so a numeric string such as "5" is looked up as identifier 5, unlike
        /// Wczytaj.
        /// </summary>
        public SuDokument WczytajDokument(object Id) { return Wczytaj(BazaGT.Id(Id)); }
    }

    internal class SuDokumentKlasa : SuDokument
    {
        private readonly BazaGT baza;
        private readonly string symbol;
        internal int id;
        internal object MagazynId;
        /// <summary>
        /// Lines in insertion order. SuPozycjeKlasa adds to this list, and Przelicz and Zapisz read
        /// it.
        /// </summary>
        internal readonly List<SuPozycjaKlasa> pozycje = new List<SuPozycjaKlasa>();

        internal SuDokumentKlasa(BazaGT baza, string symbol)
        {
            this.baza = baza;
            this.symbol = symbol;
            Pozycje = new SuPozycjeKlasa(this);
            // New documents start in PLN at rate 1.
            WalutaSymbol = "PLN";
            WalutaKurs = 1;
        }

        public int Identyfikator { get { return id; } }
        public SuPozycje Pozycje { get; }
        public SubiektDokumentStatusEnum StatusDokumentu { get; set; }
        public string Uwagi { get; set; }
        public string WalutaSymbol { get; set; }
        public decimal WalutaKurs { get; set; }
        public DateTime DataWystawienia { get; set; }
        public DateTime DataOtrzymania { get; set; }
        public DateTime DataMagazynowa { get; set; }
        public DateTime TerminRealizacji { get; set; }
        /// <summary>
        /// Set by the first Zapisz that succeeds; null until then.
        /// </summary>
        public string NumerPelny { get; private set; }
        public string NumerOryginalny { get; set; }
        public bool LiczonyOdCenNetto { get; set; }
        public bool LiczonyOdCenBrutto { get; set; }
        public string Tytul { get; set; }
        public string Podtytul { get; set; }
        public object PoziomCenyId { get; set; }
        public object KontrahentId { get; set; }
        public object OdbiorcaId { get; set; }
        public KontrolaRezerwacjiTowaruEnum KontrolaRezerwacjiTowaru { get; set; }
        public object KategoriaId { get; set; }
        public object MagazynNadawczyId { get; set; }
        public object MagazynOdbiorczyId { get; set; }
        public string MiejsceWystawienia { get; set; }
        public string Wystawil { get; set; }
        public string Odebral { get; set; }
        public decimal PlatnoscGotowkaKwota { get; set; }
        public decimal PlatnoscPrzelewKwota { get; set; }
        public object PlatnoscKartaId { get; set; }
        public decimal PlatnoscKartaKwota { get; set; }
        public object PlatnoscKredytId { get; set; }
        public decimal PlatnoscKredytKwota { get; set; }
        public object PlatnoscRatyId { get; set; }
        public decimal PlatnoscRatyKwota { get; set; }

        /// <summary>Line values come from the prices set on the lines and the VAT rates of the database.</summary>
        public void Przelicz()
        {
            foreach (var p in pozycje)
            {
                // The rate is looked up before either branch, so a line with an unknown VatId
                // throws and stops the whole recalculation.
                var stawka = p.Stawka();
                // The gross price drives only when the document is set to gross, not to net, and
                // the line has a gross price; otherwise net drives. At 23%, net 100 gives gross
                // 123.00, and gross 123 gives net 100.00. Math.Round on decimal rounds halves to
                // even, so 0.125 becomes 0.12.
                if (LiczonyOdCenBrutto && !LiczonyOdCenNetto && p.CenaBruttoPrzedRabatem != 0)
                    p.CenaNettoPrzedRabatem = Math.Round(p.CenaBruttoPrzedRabatem / (1 + stawka / 100), 2);
                else
                    p.CenaBruttoPrzedRabatem = Math.Round(p.CenaNettoPrzedRabatem * (1 + stawka / 100), 2);
            }
        }

        /// <summary>No exchange-rate table is kept here: a foreign currency gets no rate by the parameters.</summary>
        public void PobierzKursWalutyWgParametrow()
        {
            // The comparison is exact and case-sensitive, so "pln" is refused too.
            if (WalutaSymbol != "PLN")
                throw new COMException("Brak kursu waluty " + WalutaSymbol + " w tabelach kursów.");
            WalutaKurs = 1;
        }

        public void Zapisz()
        {
            // MM documents may be saved without lines; every other symbol needs at least one.
            if (pozycje.Count == 0 && symbol != "MM")
                throw new COMException("Dokument nie zawiera pozycji.");
            // Runs on every save, so prices are brought in line before the document is stored, and
            // an unknown VAT rate fails the save before a number is given.
            Przelicz();
            lock (baza)
            {
                // Only the first save assigns an identifier and a number and adds the document;
                // later saves only recalculate.
                if (id == 0)
                {
                    id = baza.NowyId();
                    // An unset issue date falls back to the current year.
                    var rok = (DataWystawienia == default(DateTime) ? DateTime.Now : DataWystawienia).Year;
                    // Counts the saved documents with this symbol whose number ends in that year.
                    // With two FS documents of a year already stored, the next one is FS 3 of that
                    // year.
                    var nr = baza.Dokumenty.Count(d => d.symbol == symbol && d.NumerPelny.EndsWith("/" + rok)) + 1;
                    NumerPelny = string.Format("{0} {1}/{2}", symbol, nr, rok);
                    baza.Dokumenty.Add(this);
                }
            }
        }

        public void Zamknij() { }

        /// <summary>The program's printouts can't be had here: nothing is printed.</summary>
        public void DrukujDoPliku(string NazwaPliku, TypPlikuEnum TypPliku)
        {
            throw new COMException("Wydruk dokumentu " + NumerPelny + " jest niedostępny: brak silnika wydruków.");
        }

        public void Usun(bool PotwierdzUsuniecie)
        {
            lock (baza)
                baza.Dokumenty.Remove(this);
        }

        /// <summary>
        /// Lets the lines view and its lines reach this database's goods and VAT rates.
        /// </summary>
        internal BazaGT Baza { get { return baza; } }
    }

    internal class SuPozycjeKlasa : SuPozycje
    {
        private readonly SuDokumentKlasa dok;
        internal SuPozycjeKlasa(SuDokumentKlasa dok) { this.dok = dok; }
        public int Liczba { get { return dok.pozycje.Count; } }

        public SuPozycja Dodaj(object TowarId)
        {
            // Only saved goods are found, because Towary holds nothing until TowarKlasa.Zapisz.
            var towar = dok.Baza.Towary.FirstOrDefault(t => t.id == BazaGT.Id(TowarId));
            if (towar == null)
                throw new COMException("Nie znaleziono towaru o identyfikatorze " + TowarId + ".");
            // A new line copies the goods' sales VAT rate, unit and list price as its net price.
            // Its quantity starts at 0, and its gross price stays 0 until Przelicz.
            var p = new SuPozycjaKlasa(dok.Baza) { VatId = towar.SprzedazVatId, Jm = towar.SprzedazJm, CenaNettoPrzedRabatem = towar.CenaKartotekowa };
            dok.pozycje.Add(p);
            return p;
        }
    }

    internal class SuPozycjaKlasa : SuPozycja
    {
        private readonly BazaGT baza;
        internal SuPozycjaKlasa(BazaGT baza) { this.baza = baza; }
        public object VatId { get; set; }
        public decimal IloscJm { get; set; }
        public object Jm { get; set; }
        public decimal RabatProcent { get; set; }
        public decimal CenaNettoPrzedRabatem { get; set; }
        public decimal CenaBruttoPrzedRabatem { get; set; }
        /// <summary>
        /// Net 100 with RabatProcent 10 gives 90.00. The discount is applied on each read and never
        /// stored in the price.
        /// </summary>
        public decimal CenaNettoPoRabacie { get { return Math.Round(CenaNettoPrzedRabatem * (1 - RabatProcent / 100), 2); } }
        /// <summary>
        /// Gross price times quantity, e.g. 123.00 × 2 gives 246.00. It is 0 until Przelicz sets
        /// the gross price.
        /// </summary>
        public decimal WartoscBruttoPrzedRabatem { get { return Math.Round(CenaBruttoPrzedRabatem * IloscJm, 2); } }

        internal decimal Stawka()
        {
            // Rates are percentages keyed by BazaGT.Id(VatId), so a null VatId searches for id 0.
            if (!baza.StawkiVat.TryGetValue(BazaGT.Id(VatId), out var s))
                throw new COMException("Nieznana stawka VAT o identyfikatorze " + VatId + ".");
            return s;
        }
    }

    internal class KontrahenciManagerKlasa : KontrahenciManager
    {
        internal BazaGT baza;

        public KontrahenciKolekcja OtworzKolekcje(object vFiltr = null, object vSortowanie = null)
        {
            // Copies the list, so contractors added later don't appear in a collection already
            // opened. Insertion order is kept.
            return new KontrahenciKolekcjaKlasa { lista = baza.Kontrahenci.ToList() };
        }

        public Kontrahent WczytajKontrahentaWg(object Wartosc, KontrahentParamWyszukEnum Parametr)
        {
            // Convert.ToString turns null into an empty string, which matches only a contractor
            // whose NIP or symbol is an empty string.
            var w = Convert.ToString(Wartosc);
            // Identifiers are compared as text, so "007" does not find contractor 7. A Parametr
            // other than the three named kinds accepts a match on any key, and the first
            // contractor in list order wins.
            var k = baza.Kontrahenci.FirstOrDefault(x =>
                Parametr == KontrahentParamWyszukEnum.gtaKontrahentWgNip ? x.Nip == w
                : Parametr == KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu ? x.Symbol == w
                : Parametr == KontrahentParamWyszukEnum.gtaKontrahentWgIdentyfikatora ? x.id.ToString() == w
                : x.Nip == w || x.Symbol == w || x.id.ToString() == w);
            if (k == null)
                throw new COMException("Nie znaleziono kontrahenta " + w + ".");
            return k;
        }
    }

    internal class KontrahentKlasa : Kontrahent
    {
        internal int id;
        /// <summary>
        /// Compared with plain, case-sensitive equality by WczytajKontrahentaWg.
        /// </summary>
        internal string Symbol;
        internal string Nip;
        public int Identyfikator { get { return id; } }
    }

    internal class KontrahenciKolekcjaKlasa : KontrahenciKolekcja
    {
        internal List<KontrahentKlasa> lista;
        public int Liczba { get { return lista.Count; } }
        public IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        public object Dodaj(object Val) { throw new COMException("Kolekcja tylko do odczytu."); }
        /// <summary>
        /// Returns null for an unknown identifier, whereas the manager's lookup throws.
        /// </summary>
        public object Wczytaj(object Id) { return lista.FirstOrDefault(k => k.id == BazaGT.Id(Id)); }
    }

    internal class TowaryManagerKlasa : TowaryManager
    {
        internal BazaGT baza;

        /// <summary>The filter takes the form column='value' (tw_Symbol, tw_Nazwa); the sort column tw_Id or none.</summary>
        public TowaryKolekcja OtworzKolekcje(object vFiltr = null, object vSortowanie = null)
        {
            IEnumerable<TowarKlasa> lista = baza.Towary;
            // A non-string filter, null or an empty string means no filtering.
            var filtr = vFiltr as string;
            if (!string.IsNullOrEmpty(filtr))
            {
                // Only the first '=' splits the text, so a value may contain '=' but a column name
                // can't.
                var i = filtr.IndexOf('=');
                // The quote must follow '=' directly and the text must end with a quote. A space
                // after '=' is therefore refused, while one before it is trimmed away.
                if (i < 0 || !filtr.EndsWith("'") || filtr[i + 1] != '\'')
                    throw new COMException("Nieobsługiwany filtr: " + filtr);
                var kolumna = filtr.Substring(0, i).Trim();
                // Takes the text between the quotes and undoes SQL-style doubled quotes:
                // tw_Symbol='AB''C' gives column tw_Symbol and value AB'C.
                var wartosc = filtr.Substring(i + 2, filtr.Length - i - 3).Replace("''", "'");
                // The match is exact and case-sensitive.
                if (kolumna == "tw_Symbol") lista = lista.Where(t => Convert.ToString(t.Symbol) == wartosc);
                else if (kolumna == "tw_Nazwa") lista = lista.Where(t => Convert.ToString(t.Nazwa) == wartosc);
                else throw new COMException("Nieznana kolumna filtru: " + kolumna);
            }
            // Returns a copy of the matches ordered by identifier.
            return new TowaryKolekcjaKlasa { lista = lista.OrderBy(t => t.id).ToList() };
        }

        /// <summary>
        /// Goes through TowaryKlasa.Wczytaj, so an unknown identifier throws a COMException.
        /// </summary>
        public object Wczytaj(object Id) { return new TowaryKlasa { baza = baza }.Wczytaj(Id); }
        /// <summary>
        /// New goods stay outside the database until their Zapisz. Rodzaj 1 marks goods and 2 marks
        /// a service.
        /// </summary>
        public Towar DodajTowar() { return new TowarKlasa(baza) { Rodzaj = 1 }; }
        public Towar DodajUsluge() { return new TowarKlasa(baza) { Rodzaj = 2 }; }
    }

    internal class TowaryKlasa : Towary
    {
        internal BazaGT baza;
        public object Dodaj(object Val) { return new TowarKlasa(baza) { Rodzaj = 1 }; }
        /// <summary>
        /// The untyped member defers to the typed lookup, so both throw on a missing identifier.
        /// </summary>
        object _Kolekcja.Wczytaj(object Id) { return Wczytaj(Id); }

        public Towar Wczytaj(object Id)
        {
            var t = baza.Towary.FirstOrDefault(x => x.id == BazaGT.Id(Id));
            if (t == null)
                throw new COMException("Nie znaleziono towaru o identyfikatorze " + Id + ".");
            return t;
        }

        /// <summary>
        /// Enumerates a copy, so saving goods during a loop doesn't invalidate the enumerator.
        /// </summary>
        public IEnumerator GetEnumerator() { return baza.Towary.ToList().GetEnumerator(); }
    }

    internal class TowaryKolekcjaKlasa : TowaryKolekcja
    {
        internal List<TowarKlasa> lista;
        public int Liczba { get { return lista.Count; } }
        public IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        public object Dodaj(object Val) { throw new COMException("Kolekcja tylko do odczytu."); }
        /// <summary>
        /// Returns null when absent, like the contractor collection.
        /// </summary>
        public object Wczytaj(object Id) { return lista.FirstOrDefault(k => k.id == BazaGT.Id(Id)); }
    }

    internal class TowarKlasa : Towar
    {
        private readonly BazaGT baza;
        internal int id;
        /// <summary>
        /// Goods start active with an empty component list.
        /// </summary>
        internal TowarKlasa(BazaGT baza) { this.baza = baza; Aktywny = true; Skladniki = new TwSkladnikiKlasa(baza); }
        public int Identyfikator { get { return id; } }
        public object Symbol { get; set; }
        public int Rodzaj { get; internal set; }
        public object Nazwa { get; set; }
        public object Opis { get; set; }
        public decimal CenaKartotekowa { get; set; }
        public object DoSklepuInternetowego { get; set; }
        public bool Aktywny { get; set; }
        public object SprzedazVatId { get; set; }
        public object SprzedazJm { get; set; }
        public object ZakupJm { get; set; }
        public TwSkladniki Skladniki { get; }

        public void Zapisz()
        {
            // Convert.ToString makes a null symbol empty, and an empty symbol is refused.
            var symbol = Convert.ToString(Symbol);
            if (string.IsNullOrEmpty(symbol))
                throw new COMException("Symbol towaru jest wymagany.");
            lock (baza)
            {
                // The symbol must be unique among saved goods, compared case-sensitively. The
                // object itself is skipped, so saving it again passes.
                if (baza.Towary.Any(t => t != this && Convert.ToString(t.Symbol) == symbol))
                    throw new COMException("Towar o symbolu " + symbol + " już istnieje.");
                // On the first save only, takes the next identifier and joins the database; later
                // saves just re-check the symbol.
                if (id == 0)
                {
                    id = baza.NowyId();
                    baza.Towary.Add(this);
                }
            }
        }
    }

    internal class TwSkladnikiKlasa : TwSkladniki
    {
        private readonly BazaGT baza;
        private readonly List<TwSkladnikKlasa> lista = new List<TwSkladnikKlasa>();
        internal TwSkladnikiKlasa(BazaGT baza) { this.baza = baza; }
        public int Liczba { get { return lista.Count; } }

        public object Dodaj(object Val)
        {
            // Val is read as the component's goods identifier through BazaGT.Id and is not checked
            // against the database. The quantity starts at 1.
            var s = new TwSkladnikKlasa { TowarId = BazaGT.Id(Val), Ilosc = 1m };
            lista.Add(s);
            return s;
        }

        /// <summary>Positions count from 1.</summary>
        public TwSkladnik Wczytaj(object Id) { return lista[BazaGT.Id(Id) - 1]; }
        /// <summary>
        /// Goes through the 1-based typed lookup, so 0 or a position above Liczba ends in the
        /// list's ArgumentOutOfRangeException.
        /// </summary>
        object _Kolekcja.Wczytaj(object Id) { return Wczytaj(Id); }
        public IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
    }

    internal class TwSkladnikKlasa : TwSkladnik
    {
        public int TowarId { get; internal set; }
        public decimal Ilosc { get; set; }
    }

    internal class FinManagerKlasa : FinManager
    {
        internal BazaGT baza;
        /// <summary>
        /// Returns a new unsaved operation on each call and keeps the account object as given.
        /// </summary>
        public DokFin DodajOperacjeBankowa(DokFinTypEnum Typ, object RachunekBankowy) { return new DokFinKlasa(baza, Typ, RachunekBankowy); }
    }

    internal class DokFinKlasa : DokFin
    {
        private readonly BazaGT baza;
        private readonly DokFinTypEnum typ;
        internal readonly object Rachunek;
        internal int id;
        internal DokFinObiektTypEnum ObiektTyp;
        internal object ObiektId;

        /// <summary>
        /// Operations start in PLN at rate 1.
        /// </summary>
        internal DokFinKlasa(BazaGT baza, DokFinTypEnum typ, object rachunek) { this.baza = baza; this.typ = typ; Rachunek = rachunek; Waluta = "PLN"; WalutaKurs = 1; }
        public int Identyfikator { get { return id; } }

        public void ObiektPowiazanyWstaw(DokFinObiektTypEnum Typ, object Id)
        {
            // Only a contractor link is checked, against saved contractors by identifier. The raw
            // Id is stored as passed.
            if (Typ == DokFinObiektTypEnum.gtaDokFinObiektKontrahent && !baza.Kontrahenci.Any(k => k.id == BazaGT.Id(Id)))
                throw new COMException("Nie znaleziono kontrahenta o identyfikatorze " + Id + ".");
            ObiektTyp = Typ;
            ObiektId = Id;
        }

        public decimal WartoscPoczatkowaWaluta { get; set; }
        public string Waluta { get; set; }
        public WalutaRodzajKursuEnum WalutaRodzajKursu { get; set; }
        public object WalutaDataKursu { get; set; }
        public decimal WalutaKurs { get; set; }
        public object Data { get; set; }
        public string Tytulem { get; set; }
        public string Opis { get; set; }
        public string NumerPelny { get; private set; }

        public void Zapisz()
        {
            // Zero and negative amounts are refused before anything is locked or numbered.
            if (WartoscPoczatkowaWaluta <= 0)
                throw new COMException("Kwota operacji musi być większa od zera.");
            lock (baza)
            {
                if (id == 0)
                {
                    id = baza.NowyId();
                    // Only a boxed DateTime in Data gives the year. Any other value, including
                    // null or a date given as text, uses the current year.
                    var rok = (Data is DateTime d ? d : DateTime.Now).Year;
                    // BP gets its short symbol; any other type would show its enum name.
                    var symbol = typ == DokFinTypEnum.gtaDokFinTypBP ? "BP" : typ.ToString();
                    // Counts every saved operation of the same type, whatever its year. With two
                    // BP operations stored, the next one is BP 3 of its year.
                    NumerPelny = string.Format("{0} {1}/{2}", symbol, baza.DokumentyFin.Count(x => x.typ == typ) + 1, rok);
                    baza.DokumentyFin.Add(this);
                }
            }
        }

        public void Zamknij() { }
    }
}
