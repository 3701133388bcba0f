// Stand-in for the document part of the nexo .NET SDK (InsERT.Moria.Dokumenty.Logistyka): document configurations and
// statuses, and the documents the code issues (orders, sales documents and corrections, issues and receipts, internal
// documents, offers, supplier orders), each created by its manager for a configuration and saved with Zapisz.
// Saving numbers the document within its configuration ("FS 1/2024") and keeps it with its lines and payments.
// Defaults (DaneDomyslne) are the saved configurations and statuses laid under the property's name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Dokumenty.Logistyka
{
    public enum TypDokumentu
    {
        Nieokreslony = 0,
        ZamowienieOdKlienta = 1,
        ZamowienieDoDostawcy = 2,
        DokumentSprzedazy = 3,
        WydanieZewnetrzne = 4,
        PrzyjecieZewnetrzne = 5,
        RozchodWewnetrzny = 6,
        PrzychodWewnetrzny = 7,
        PrzyjecieMiedzymagazynowe = 8,
        Oferta = 9,
        KorektaSprzedazy = 10,
    }

    /// <summary>Identifiers of the ways lines are recalculated.</summary>
    public static class OperacjePrzeliczaniaPozycji
    {
        public const int Netto_ID = 1;
        public const int Brutto_ID = 2;
    }

    // ---- configurations and statuses ----

    /// <summary>Default document configurations: the saved configuration laid under the property's name.</summary>
    public class KonfiguracjeDaneDomyslne
    {
        private readonly Uchwyt uchwyt;
        internal KonfiguracjeDaneDomyslne(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        private KonfiguracjaDokumentow Wg(string klucz) { return uchwyt.Baza.Domyslny<KonfiguracjaDokumentow>(klucz); }
        public KonfiguracjaDokumentow ZamowienieOdKlienta { get { return Wg(nameof(ZamowienieOdKlienta)); } }
        public KonfiguracjaDokumentow ZamowienieDoDostawcy { get { return Wg(nameof(ZamowienieDoDostawcy)); } }
        public KonfiguracjaDokumentow FakturaVAT { get { return Wg(nameof(FakturaVAT)); } }
        public KonfiguracjaDokumentow FakturaVATZaliczkowa { get { return Wg(nameof(FakturaVATZaliczkowa)); } }
        public KonfiguracjaDokumentow FakturaVATMarza { get { return Wg(nameof(FakturaVATMarza)); } }
        public KonfiguracjaDokumentow FakturaDetaliczna { get { return Wg(nameof(FakturaDetaliczna)); } }
        public KonfiguracjaDokumentow FakturaZakupuVAT { get { return Wg(nameof(FakturaZakupuVAT)); } }
        public KonfiguracjaDokumentow Paragon { get { return Wg(nameof(Paragon)); } }
        public KonfiguracjaDokumentow ParagonImienny { get { return Wg(nameof(ParagonImienny)); } }
        public KonfiguracjaDokumentow WydanieZewnetrzne { get { return Wg(nameof(WydanieZewnetrzne)); } }
        public KonfiguracjaDokumentow PrzyjecieZewnetrzne { get { return Wg(nameof(PrzyjecieZewnetrzne)); } }
        public KonfiguracjaDokumentow RozchodWewnetrzny { get { return Wg(nameof(RozchodWewnetrzny)); } }
        public KonfiguracjaDokumentow PrzychodWewnetrzny { get { return Wg(nameof(PrzychodWewnetrzny)); } }
        public KonfiguracjaDokumentow PrzyjecieMiedzymagazynowe { get { return Wg(nameof(PrzyjecieMiedzymagazynowe)); } }
    }

    public interface IKonfiguracjeDane : IDane<Konfiguracja>
    {
    }

    public interface IKonfiguracje : IObiektyBiznesowe<Konfiguracja, IKonfiguracjeDane>
    {
        KonfiguracjeDaneDomyslne DaneDomyslne { get; }
    }

    internal class KonfiguracjeDane : Dane<Konfiguracja>, IKonfiguracjeDane
    {
        internal KonfiguracjeDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class Konfiguracje : IKonfiguracje
    {
        private readonly Uchwyt uchwyt;
        internal Konfiguracje(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IKonfiguracjeDane Dane { get { return new KonfiguracjeDane(uchwyt); } }
        public KonfiguracjeDaneDomyslne DaneDomyslne { get { return new KonfiguracjeDaneDomyslne(uchwyt); } }
    }

    /// <summary>Default document statuses: the saved status laid under the property's name.</summary>
    public class StatusyDokumentowDaneDomyslne
    {
        private readonly Uchwyt uchwyt;
        internal StatusyDokumentowDaneDomyslne(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        private StatusDokumentu Wg(string klucz) { return uchwyt.Baza.Domyslny<StatusDokumentu>(klucz); }
        public StatusDokumentu Sprzedaz_BezWydania { get { return Wg(nameof(Sprzedaz_BezWydania)); } }
        public StatusDokumentu Sprzedaz_CzesciowaRezerwacjaDostawy { get { return Wg(nameof(Sprzedaz_CzesciowaRezerwacjaDostawy)); } }
        public StatusDokumentu Sprzedaz_OdlozoneWykonanie { get { return Wg(nameof(Sprzedaz_OdlozoneWykonanie)); } }
        public StatusDokumentu Sprzedaz_WydanoWykonano { get { return Wg(nameof(Sprzedaz_WydanoWykonano)); } }
        public StatusDokumentu Rozchod_CzesciowaRezerwacjaDostawy { get { return Wg(nameof(Rozchod_CzesciowaRezerwacjaDostawy)); } }
        public StatusDokumentu Rozchod_Odlozony { get { return Wg(nameof(Rozchod_Odlozony)); } }
        public StatusDokumentu Rozchod_WydanyTowar { get { return Wg(nameof(Rozchod_WydanyTowar)); } }
        public StatusDokumentu Przychod_Odlozony { get { return Wg(nameof(Przychod_Odlozony)); } }
        public StatusDokumentu Przychod_PrzyjetyTowar { get { return Wg(nameof(Przychod_PrzyjetyTowar)); } }
        public StatusDokumentu ZamowienieOdKlienta_Anulowane { get { return Wg(nameof(ZamowienieOdKlienta_Anulowane)); } }
        public StatusDokumentu ZamowienieOdKlienta_BezRezerwacji { get { return Wg(nameof(ZamowienieOdKlienta_BezRezerwacji)); } }
        public StatusDokumentu ZamowienieOdKlienta_CzesciowaRezerwacjaDostawy { get { return Wg(nameof(ZamowienieOdKlienta_CzesciowaRezerwacjaDostawy)); } }
        public StatusDokumentu ZamowienieOdKlienta_RezerwacjaDostawy { get { return Wg(nameof(ZamowienieOdKlienta_RezerwacjaDostawy)); } }
        public StatusDokumentu ZamowienieOdKlienta_RezerwacjaStanu { get { return Wg(nameof(ZamowienieOdKlienta_RezerwacjaStanu)); } }
    }

    public interface IStatusyDokumentow
    {
        StatusyDokumentowDaneDomyslne DaneDomyslne { get; }
    }

    internal class StatusyDokumentow : IStatusyDokumentow
    {
        private readonly Uchwyt uchwyt;
        internal StatusyDokumentow(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public StatusyDokumentowDaneDomyslne DaneDomyslne { get { return new StatusyDokumentowDaneDomyslne(uchwyt); } }
    }

    // ---- lines, payments and the common document object ----

    /// <summary>Lines of a document being edited.</summary>
    public class PozycjeDokumentu : Collection<PozycjaDokumentu>
    {
        private readonly Dokument dokument;
        private readonly bool zakup;

        internal PozycjeDokumentu(Dokument dokument, bool zakup) : base((IList<PozycjaDokumentu>)dokument.Pozycje)
        {
            this.dokument = dokument;
            this.zakup = zakup;
        }

        public PozycjaDokumentu Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka)
        {
            if (asortyment == null) throw new ArgumentNullException(nameof(asortyment));
            var p = new PozycjaDokumentu
            {
                Dokument = dokument,
                AsortymentAktualny = asortyment,
                RodzajAsortymentu = asortyment.Rodzaj,
                Ilosc = ilosc,
                JednostkaMiaryAsId = jednostka?.Id ?? 0,
                StawkaVat = zakup ? asortyment.StawkaVatKupno : asortyment.StawkaVatSprzedaz,
                CenaEwidencyjna = asortyment.CenaEwidencyjna,
            };
            Add(p);
            asortyment.PozycjeDokumentu.Add(p);
            return p;
        }

        /// <summary>A line for the product with the symbol; an unknown symbol is refused.</summary>
        public PozycjaDokumentu Dodaj(string symbol, string nazwa, decimal ilosc, JednostkaMiary jednostka, decimal cena, string opis, object parametry = null)
        {
            var a = dokument.Uchwyt.Baza.Wszystkie<Asortyment>().FirstOrDefault(x => x.Symbol == symbol);
            if (a == null) throw new InvalidOperationException("Nie znaleziono asortymentu o symbolu " + symbol + ".");
            var jm = a.JednostkiMiar.FirstOrDefault(j => j.JednostkaMiary == jednostka) ?? a.JednostkaSprzedazy;
            var p = Dodaj(a, ilosc, jm);
            p.Opis = opis;
            if (cena != 0) p.Cena.NettoPrzedRabatem = cena;
            return p;
        }

        /// <summary>A correcting line for a line of the corrected document.</summary>
        public PozycjaDokumentu Dodaj(PozycjaDokumentu korygowana, decimal ilosc)
        {
            var p = Dodaj(korygowana.AsortymentAktualny, ilosc, korygowana.AsortymentAktualny.JednostkiMiar.FirstOrDefault(j => j.Id == korygowana.JednostkaMiaryAsId));
            p.Cena.NettoPrzedRabatem = korygowana.Cena.NettoPrzedRabatem;
            p.Cena.BruttoPrzedRabatem = korygowana.Cena.BruttoPrzedRabatem;
            p.StawkaVat = korygowana.StawkaVat;
            p.Zrodlo.LiniaDokumentuZrodlowego = korygowana;
            return p;
        }

        /// <summary>The line and, for a set, the lines of its components.</summary>
        public IEnumerable<PozycjaDokumentu> DodajZPowiazanymi(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka)
        {
            var wynik = new List<PozycjaDokumentu> { Dodaj(asortyment, ilosc, jednostka) };
            foreach (var s in asortyment.SkladnikiKompletu)
                wynik.Add(Dodaj(s.Skladnik, s.Ilosc * ilosc, s.JednostkaMiaryAsortymentu ?? s.Skladnik.JednostkaSprzedazy));
            return wynik;
        }
    }

    /// <summary>Payments of a document being edited.</summary>
    public class PlatnosciDokumentu
    {
        private readonly Dokument dokument;
        internal PlatnosciDokumentu(Dokument dokument) { this.dokument = dokument; }

        private PlatnoscDokumentu Dodaj(FormaPlatnosci forma, decimal kwota, int rodzaj, int? terminDni)
        {
            var p = new PlatnoscDokumentu
            {
                Dokument = dokument,
                FormaPlatnosci = forma,
                KwotaDokumentu = kwota,
                KwotaPlatnosci = Math.Round(kwota * dokument.KursWalutyDokumentu.ZnormalizujKurs(), 2),
                RodzajPlatnosci = rodzaj,
                TerminDni = terminDni ?? forma?.TerminPlatnosci,
                Data = DateTime.Today,
            };
            dokument.PlatnosciDokumentow.Add(p);
            return p;
        }

        public PlatnoscDokumentu DodajPlatnoscNatychmiastowa(FormaPlatnosci forma, decimal kwota) { return Dodaj(forma, kwota, 1, null); }
        public ICollection<PlatnoscDokumentu> DodajPlatnoscOdroczona(FormaPlatnosci forma, decimal kwota) { return new List<PlatnoscDokumentu> { Dodaj(forma, kwota, 2, null) }; }
        public PlatnoscDokumentu DodajPlatnoscOdroczona(decimal kwota, int terminDni) { return Dodaj(null, kwota, 2, terminDni); }

        public PlatnoscDokumentu DodajPrzedplate(PozycjaHarmonogramuRozrachunku pozycja, decimal kwota)
        {
            var p = Dodaj(null, kwota, 3, null);
            p.PozycjaHarmonogramuRozrachunku = pozycja;
            return p;
        }

        public PlatnoscDokumentu DodajPrzedplate(PozycjaHarmonogramuRozrachunku pozycja)
        {
            return DodajPrzedplate(pozycja, pozycja.Kwota);
        }

        /// <summary>An immediate payment of what is still to pay, in the first payment form laid as default ("Gotowka").</summary>
        public PlatnoscDokumentu DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu()
        {
            var zaplacone = dokument.PlatnosciDokumentow.Sum(p => p.KwotaDokumentu);
            return Dodaj(dokument.Uchwyt.Baza.Domyslny<FormaPlatnosci>("Gotowka"), dokument.KwotaDoZaplaty - zaplacone, 1, null);
        }
    }

    public class PromocjeDokumentu
    {
        public bool WylaczAutoPromocje { get; set; }
    }

    /// <summary>Reservations of the ordered goods.</summary>
    public class ObslugaRezerwacjiDokumentu
    {
        public void ZwiekszRezerwacjeDoMaksimum(PozycjaDokumentu pozycja)
        {
            var stan = pozycja.AsortymentAktualny?.StanyMagazynowe.FirstOrDefault(s => s.Magazyn == pozycja.Magazyn) ?? pozycja.AsortymentAktualny?.StanyMagazynowe.FirstOrDefault();
            if (stan == null) return;
            var rezerwacja = Math.Min(pozycja.Ilosc - pozycja.Zarezerwowano, stan.IloscDostepna);
            if (rezerwacja <= 0) return;
            stan.IloscDostepna -= rezerwacja;
            stan.IloscZarezerwowanaIlosciowo += rezerwacja;
            pozycja.Zarezerwowano += rezerwacja;
            pozycja.StanRezerwacji = stan;
        }

        public void ZwolnijRezerwacje(PozycjaDokumentu pozycja)
        {
            var stan = pozycja.StanRezerwacji;
            if (stan == null) return;
            stan.IloscDostepna += pozycja.Zarezerwowano;
            stan.IloscZarezerwowanaIlosciowo -= pozycja.Zarezerwowano;
            pozycja.Zarezerwowano = 0;
            pozycja.StanRezerwacji = null;
        }
    }

    /// <summary>What the document objects the code edits have in common.</summary>
    public interface IObiektDokumentu<TEncja> : IObiektBiznesowy<TEncja> where TEncja : Dokument
    {
        TEncja Dokument { get; }
        PozycjeDokumentu Pozycje { get; }
        PlatnosciDokumentu Platnosci { get; }
        PromocjeDokumentu Promocje { get; }
        ObslugaRezerwacjiDokumentu ObslugaRezerwacji { get; }
        void Przelicz();
        void ZarezerwujNumer();
        bool Usun();
        void WypelnijNaPodstawieZK(IEnumerable<PozycjaDokumentu> pozycje, DokumentZK zamowienie, ParametryGrupowaniaDS parametry);
    }

    public interface IPrzelicz
    {
        void Przelicz();
    }

    /// <summary>How a document is filled from an order.</summary>
    public class ParametryGrupowaniaDS
    {
        public MetodaGrupowaniaPozycji MetodaGrupowaniaPozycji { get; set; }
        public MetodaPrzenoszeniaKategorii MetodaPrzenoszeniaKategorii { get; set; }
        public MetodaPrzenoszeniaWartosciPolaDokumentu MetodaPrzenoszeniaPolWlasnychDokumentu { get; set; }
        public MetodaPrzenoszeniaWartosciPolaPozycjiDokumentu MetodaPrzenoszeniaPolWlasnychPozycjiDokumentu { get; set; }
        public MetodaPrzenoszeniaUwag MetodaPrzenoszeniaUwag { get; set; }
        public MetodaPrzenoszeniaZalacznikow MetodaPrzenoszeniaZalacznikow { get; set; }
        public MetodaWyliczeniaCen MetodaWyliczeniaCen { get; set; }
        public AdresHistoria MiejsceDostawy { get; set; }
        public MiejsceDostawyTyp MiejsceDostawyTyp { get; set; }
        public Podmiot NabywcaSprzedawca { get; set; }
        public Podmiot OdbiorcaDostawca { get; set; }
        public int OperacjePrzeliczaniaDokumentu { get; set; }
        public PrzenoszeniePlatnosciNatychmiastowych PrzeniesNatychmiastowe { get; set; }
        public PrzenoszeniePrzedplat PrzeniesPrzedplaty { get; set; }
        public TransakcjaHandlowa TransakcjaHandlowa { get; set; }
    }

    public enum MetodaGrupowaniaPozycji { Brak, Normalnie, Niceneizmieniane, Produkty, ZDokumentu }
    public enum MetodaPrzenoszeniaKategorii { Nie, ZDokumentu }
    public enum MetodaPrzenoszeniaWartosciPolaDokumentu { Nie, ZDokumentu }
    public enum MetodaPrzenoszeniaWartosciPolaPozycjiDokumentu { Nie, ZDokumentu }
    public enum MetodaPrzenoszeniaUwag { Nie, ZDokumentu }
    public enum MetodaPrzenoszeniaZalacznikow { Nie, ZDokumentu }
    public enum MetodaWyliczeniaCen { WgCenPierwotnych, Netto, NettoBrutto, OKonsumencie, Cenyprzychodow }
    public enum MiejsceDostawyTyp { Nieokreslony, Niepodane, Wlasny, Dokument, NaDokumencie, Zewnętrzne }
    public enum DokumentMiejsceDostawyTyp : byte { MiejsceKlienta = 1, MiejsceZewnetrzne = 64 }
    public enum PrzenoszeniePlatnosciNatychmiastowych { Nieprzenos, Przenos, Przenies, Pelne, NaNowyDokument }
    public enum PrzenoszeniePrzedplat { Nieprzenos, Przenos, Zostaw, Pelne, NaNowyDokument }
    public enum SkutekMagazynowy { Ignoruj = 0, Rezerwacja = 1, REWE = 2, REWE2 = 3, WydaniePrzyjęcie = 4 }

    /// <summary>A document being edited: lines, payments, recalculation and saving with a number.</summary>
    internal class ObiektDokumentu<TEncja> : ObiektBiznesowy<TEncja>, IObiektDokumentu<TEncja>, IPrzelicz where TEncja : Dokument
    {
        internal ObiektDokumentu(Uchwyt uchwyt, TEncja dane, bool zakup = false) : base(uchwyt, dane)
        {
            dane.Uchwyt = uchwyt;
            Pozycje = new PozycjeDokumentu(dane, zakup);
            Platnosci = new PlatnosciDokumentu(dane);
        }

        public TEncja Dokument { get { return Dane; } }
        public PozycjeDokumentu Pozycje { get; }
        public PlatnosciDokumentu Platnosci { get; }
        public PromocjeDokumentu Promocje { get; } = new PromocjeDokumentu();
        public ObslugaRezerwacjiDokumentu ObslugaRezerwacji { get; } = new ObslugaRezerwacjiDokumentu();

        /// <summary>Prices after discount, gross prices from the VAT rate, and the document's sums.</summary>
        public void Przelicz()
        {
            foreach (var p in Dane.Pozycje)
            {
                var wsp = 1 + (p.StawkaVat?.Stawka ?? 0);
                if (p.Cena.NettoPrzedRabatem == 0 && p.Cena.BruttoPrzedRabatem != 0)
                    p.Cena.NettoPrzedRabatem = Math.Round(p.Cena.BruttoPrzedRabatem / wsp, 2);
                else
                    p.Cena.BruttoPrzedRabatem = Math.Round(p.Cena.NettoPrzedRabatem * wsp, 2);
                p.Cena.NettoPoRabacie = Math.Round(p.Cena.NettoPrzedRabatem * (1 - p.Rabat / 100), 2);
                p.Cena.BruttoPoRabacie = Math.Round(p.Cena.BruttoPrzedRabatem * (1 - p.Rabat / 100), 2);
            }
            Dane.WartoscNetto = Dane.Pozycje.Sum(p => Math.Round(p.Cena.NettoPoRabacie * p.Ilosc, 2));
            Dane.WartoscBrutto = Dane.Pozycje.Sum(p => Math.Round(p.Cena.BruttoPoRabacie * p.Ilosc, 2));
            Dane.KwotaDoZaplaty = Dane.WartoscBrutto;
        }

        /// <summary>Gives the document its number now instead of at saving; a number already set on it is kept.</summary>
        public void ZarezerwujNumer()
        {
            if (!string.IsNullOrEmpty(Dane.NumerWewnetrzny?.PelnaSygnatura)) return;
            var symbol = Dane.Konfiguracja?.Symbol ?? Dane.Symbol;
            var rok = Dane.DataWprowadzenia.Year;
            var nr = Dane.NumerWewnetrzny?.Numer ?? Uchwyt.Baza.Wszystkie<Dokument>().Count(d => d != Dane && d.Konfiguracja == Dane.Konfiguracja && d.NumerWewnetrzny?.Numer != null && d.DataWprowadzenia.Year == rok) + 1;
            Dane.NumerWewnetrzny = new Sygnatura { Numer = nr, SygnaturaPrzedNr = symbol, PelnaSygnatura = string.Format("{0} {1}/{2}", symbol, nr, rok) };
        }

        public bool Usun()
        {
            Uchwyt.SprawdzOtwarty();
            foreach (var p in Dane.Pozycje)
                p.AsortymentAktualny?.PozycjeDokumentu.Remove(p);
            Uchwyt.Baza.Usun(Dane);
            return true;
        }

        /// <summary>Copies the order's lines and parties into this document and links it to the order.</summary>
        public void WypelnijNaPodstawieZK(IEnumerable<PozycjaDokumentu> pozycje, DokumentZK zamowienie, ParametryGrupowaniaDS parametry)
        {
            foreach (var z in pozycje.ToList())
            {
                var p = Pozycje.Dodaj(z.AsortymentAktualny, z.Ilosc, z.AsortymentAktualny.JednostkiMiar.FirstOrDefault(j => j.Id == z.JednostkaMiaryAsId));
                p.Cena.NettoPrzedRabatem = z.Cena.NettoPrzedRabatem;
                p.Cena.BruttoPrzedRabatem = z.Cena.BruttoPrzedRabatem;
                p.Rabat = z.Rabat;
                p.StawkaVat = z.StawkaVat ?? p.StawkaVat;
                p.Magazyn = z.Magazyn;
                p.Opis = z.Opis;
                p.Zrodlo.LiniaDokumentuZrodlowego = z;
            }
            Dane.Waluta = zamowienie.Waluta;
            Dane.KursWalutyDokumentu = zamowienie.KursWalutyDokumentu;
            Dane.Magazyn = Dane.Magazyn ?? zamowienie.Magazyn;
            Dane.NabywcaSprzedawcaWybrany = parametry?.NabywcaSprzedawca ?? zamowienie.NabywcaSprzedawcaWybrany;
            Dane.OdbiorcaWybrany = parametry?.OdbiorcaDostawca ?? zamowienie.OdbiorcaWybrany;
            Dane.ZamowienieZrodlowe = zamowienie;
            Przelicz();
        }

        protected override void PrzedZapisem()
        {
            Przelicz();
        }

        protected override void Sprawdz()
        {
            if (Dane.Konfiguracja == null)
                Dane.DodajBladPola(nameof(Dokument.Konfiguracja), "Dokument nie ma konfiguracji.");
            foreach (var p in Dane.Pozycje.Where(p => p.Ilosc == 0))
                p.DodajBladPola(nameof(PozycjaDokumentu.Ilosc), "Ilość pozycji nie może być zerowa.");
        }

        public override bool Zapisz()
        {
            if (!base.Zapisz()) return false;
            ZarezerwujNumer();
            if (Dane.ZamowienieZrodlowe != null && !Dane.ZamowienieZrodlowe.DokumentyRealizujace.Contains(Dane))
                Dane.ZamowienieZrodlowe.DokumentyRealizujace.Add(Dane);
            Uchwyt.Baza.Zachowaj();
            return true;
        }
    }

    /// <summary>Base of the document managers: a document is created for a configuration.</summary>
    public interface IObiektyBiznesoweDokumentow<TObiekt, TEncja, TDane> : IObiektyBiznesowe<TEncja, TDane> where TDane : IDane<TEncja>
    {
        TObiekt Utworz(Konfiguracja konfiguracja);
        TObiekt Znajdz(TEncja dokument);
    }

    internal class MenedzerDokumentow<TObiekt, TEncja, TDane> : ObiektyBiznesowe<TObiekt, TEncja, TDane>, IObiektyBiznesoweDokumentow<TObiekt, TEncja, TDane>
        where TObiekt : class where TEncja : Dokument, new() where TDane : IDane<TEncja>
    {
        private readonly Func<Uchwyt, TEncja, TObiekt> obiekt;
        private readonly Func<Uchwyt, TDane> dane;
        private readonly TypDokumentu typ;

        internal MenedzerDokumentow(Uchwyt uchwyt, TypDokumentu typ, Func<Uchwyt, TEncja, TObiekt> obiekt, Func<Uchwyt, TDane> dane) : base(uchwyt)
        {
            this.typ = typ;
            this.obiekt = obiekt;
            this.dane = dane;
        }

        public override TDane Dane { get { return dane(Uchwyt); } }
        internal override TObiekt Obiekt(TEncja encja) { return obiekt(Uchwyt, encja); }

        public TObiekt Utworz(Konfiguracja konfiguracja)
        {
            Uchwyt.SprawdzOtwarty();
            if (konfiguracja == null) throw new ArgumentNullException(nameof(konfiguracja), "Nie podano konfiguracji dokumentu.");
            return Obiekt(new TEncja { Konfiguracja = konfiguracja, Symbol = konfiguracja.Symbol, Typ = typ, Waluta = Uchwyt.Baza.Wszystkie<Waluta>().FirstOrDefault(w => w.Symbol == "PLN") });
        }
    }

    internal class DaneDokumentow<TEncja> : Dane<TEncja> where TEncja : Dokument
    {
        internal DaneDokumentow(Uchwyt uchwyt) : base(uchwyt) { }
        public TEncja Pierwszy(Func<TEncja, bool> warunek) { return Wszystkie().FirstOrDefault(warunek); }
    }

    // ---- orders from customers ----

    public interface IZamowieniaOdKlientowDane : IDane<DokumentZK>
    {
        DokumentZK Pierwszy(Func<DokumentZK, bool> warunek);
    }

    public interface IZamowieniaOdKlientow : IObiektyBiznesoweDokumentow<IZamowienieOdKlienta, DokumentZK, IZamowieniaOdKlientowDane>
    {
    }

    public interface IZamowienieOdKlienta : IObiektDokumentu<DokumentZK>
    {
    }

    internal class ZamowieniaOdKlientowDane : DaneDokumentow<DokumentZK>, IZamowieniaOdKlientowDane
    {
        internal ZamowieniaOdKlientowDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class ZamowienieOdKlienta : ObiektDokumentu<DokumentZK>, IZamowienieOdKlienta
    {
        internal ZamowienieOdKlienta(Uchwyt uchwyt, DokumentZK dane) : base(uchwyt, dane) { }
    }

    internal class ZamowieniaOdKlientow : MenedzerDokumentow<IZamowienieOdKlienta, DokumentZK, IZamowieniaOdKlientowDane>, IZamowieniaOdKlientow
    {
        internal ZamowieniaOdKlientow(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.ZamowienieOdKlienta, (u, e) => new ZamowienieOdKlienta(u, e), u => new ZamowieniaOdKlientowDane(u)) { }
    }

    // ---- sales documents ----

    public interface IDokumentySprzedazyDane : IDane<DokumentDS>
    {
        DokumentDS Pierwszy(Func<DokumentDS, bool> warunek);
    }

    public interface IDokumentySprzedazy : IObiektyBiznesoweDokumentow<IDokumentSprzedazy, DokumentDS, IDokumentySprzedazyDane>
    {
    }

    public interface IDokumentSprzedazy : IObiektDokumentu<DokumentDS>
    {
        void WypelnijNaPodstawieDS(IEnumerable<PozycjaDokumentu> pozycje, DokumentDS dokument, ParametryGrupowaniaDS parametry);
        ObslugaDokumentuZaliczkowego ObslugaDokumentuZaliczkowego { get; }
    }

    /// <summary>Closing a document on the basis of an advance invoice.</summary>
    public interface IDokumentZaliczkowy
    {
        void ZamknijNaPodstawieZaliczkowej(DokumentHandlowy zaliczkowy);
    }

    public class ObslugaDokumentuZaliczkowego
    {
        private readonly IDokumentZaliczkowy dokument;
        internal ObslugaDokumentuZaliczkowego(IDokumentZaliczkowy dokument) { this.dokument = dokument; }
        public void ZamknijNaPodstawieZaliczkowej(DokumentHandlowy zaliczkowy) { dokument.ZamknijNaPodstawieZaliczkowej(zaliczkowy); }
    }

    internal class DokumentySprzedazyDane : DaneDokumentow<DokumentDS>, IDokumentySprzedazyDane
    {
        internal DokumentySprzedazyDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class DokumentSprzedazy : ObiektDokumentu<DokumentDS>, IDokumentSprzedazy, IDokumentZaliczkowy
    {
        internal DokumentSprzedazy(Uchwyt uchwyt, DokumentDS dane) : base(uchwyt, dane) { }

        public ObslugaDokumentuZaliczkowego ObslugaDokumentuZaliczkowego { get { return new ObslugaDokumentuZaliczkowego(this); } }

        /// <summary>Copies the lines of another sales document (e.g. a receipt turned into an invoice).</summary>
        public void WypelnijNaPodstawieDS(IEnumerable<PozycjaDokumentu> pozycje, DokumentDS dokument, ParametryGrupowaniaDS parametry)
        {
            foreach (var z in pozycje.ToList())
            {
                var p = Pozycje.Dodaj(z.AsortymentAktualny, z.Ilosc, z.AsortymentAktualny.JednostkiMiar.FirstOrDefault(j => j.Id == z.JednostkaMiaryAsId));
                p.Cena.NettoPrzedRabatem = z.Cena.NettoPrzedRabatem;
                p.Cena.BruttoPrzedRabatem = z.Cena.BruttoPrzedRabatem;
                p.Rabat = z.Rabat;
                p.StawkaVat = z.StawkaVat;
                p.Zrodlo.LiniaDokumentuZrodlowego = z;
            }
            Dane.Podmiot = dokument.Podmiot;
            Dane.Waluta = dokument.Waluta;
            Dane.KursWalutyDokumentu = dokument.KursWalutyDokumentu;
            Przelicz();
        }

        /// <summary>The advance invoice's value is taken off what is left to pay.</summary>
        public void ZamknijNaPodstawieZaliczkowej(DokumentHandlowy zaliczkowy)
        {
            if (zaliczkowy == null) throw new ArgumentNullException(nameof(zaliczkowy));
            if (!(zaliczkowy is DokumentDS ds) || !ds.Zaliczkowy()) throw new InvalidOperationException("Dokument nie jest fakturą zaliczkową.");
            Dane.DokumentZaliczkowy = ds;
            Dane.Koncowy = true;
        }

        public override bool Zapisz()
        {
            var zapisano = base.Zapisz();
            if (zapisano && Dane.DokumentZaliczkowy != null)
            {
                Dane.KwotaDoZaplaty = Dane.WartoscBrutto - Dane.DokumentZaliczkowy.WartoscBrutto;
                Uchwyt.Baza.Zachowaj();
            }
            return zapisano;
        }
    }

    internal class DokumentySprzedazy : MenedzerDokumentow<IDokumentSprzedazy, DokumentDS, IDokumentySprzedazyDane>, IDokumentySprzedazy
    {
        internal DokumentySprzedazy(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.DokumentSprzedazy, (u, e) => new DokumentSprzedazy(u, e), u => new DokumentySprzedazyDane(u)) { }
    }

    // ---- corrections of sales documents ----

    public interface IKorektyDokumentowSprzedazy : IObiektyBiznesoweDokumentow<IKorektaDokumentuSprzedazy, DokumentDS, IDokumentySprzedazyDane>
    {
    }

    public interface IKorektaDokumentuSprzedazy : IObiektDokumentu<DokumentDS>
    {
    }

    internal class KorektaDokumentuSprzedazy : ObiektDokumentu<DokumentDS>, IKorektaDokumentuSprzedazy
    {
        internal KorektaDokumentuSprzedazy(Uchwyt uchwyt, DokumentDS dane) : base(uchwyt, dane) { Dane.Korekta = true; }
    }

    internal class KorektyDokumentowSprzedazy : MenedzerDokumentow<IKorektaDokumentuSprzedazy, DokumentDS, IDokumentySprzedazyDane>, IKorektyDokumentowSprzedazy
    {
        internal KorektyDokumentowSprzedazy(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.KorektaSprzedazy, (u, e) => new KorektaDokumentuSprzedazy(u, e), u => new DokumentySprzedazyDane(u)) { }
    }

    // ---- external issues (WZ) ----

    public interface IWydaniaZewnetrzne : IObiektyBiznesoweDokumentow<IWydanieZewnetrzne, DokumentWZ, IDane<DokumentWZ>>
    {
    }

    public interface IWydanieZewnetrzne : IObiektDokumentu<DokumentWZ>
    {
    }

    internal class WydanieZewnetrzne : ObiektDokumentu<DokumentWZ>, IWydanieZewnetrzne
    {
        internal WydanieZewnetrzne(Uchwyt uchwyt, DokumentWZ dane) : base(uchwyt, dane) { }
    }

    internal class WydaniaZewnetrzne : MenedzerDokumentow<IWydanieZewnetrzne, DokumentWZ, IDane<DokumentWZ>>, IWydaniaZewnetrzne
    {
        internal WydaniaZewnetrzne(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.WydanieZewnetrzne, (u, e) => new WydanieZewnetrzne(u, e), u => new DaneDokumentow<DokumentWZ>(u)) { }
    }

    // ---- external receipts (PZ) ----

    public interface IPrzyjeciaZewnetrzne : IObiektyBiznesoweDokumentow<IPrzyjecieZewnetrzne, DokumentPZ, IDane<DokumentPZ>>
    {
    }

    public interface IPrzyjecieZewnetrzne : IObiektDokumentu<DokumentPZ>
    {
    }

    internal class PrzyjecieZewnetrzne : ObiektDokumentu<DokumentPZ>, IPrzyjecieZewnetrzne
    {
        internal PrzyjecieZewnetrzne(Uchwyt uchwyt, DokumentPZ dane) : base(uchwyt, dane, true) { }
    }

    internal class PrzyjeciaZewnetrzne : MenedzerDokumentow<IPrzyjecieZewnetrzne, DokumentPZ, IDane<DokumentPZ>>, IPrzyjeciaZewnetrzne
    {
        internal PrzyjeciaZewnetrzne(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.PrzyjecieZewnetrzne, (u, e) => new PrzyjecieZewnetrzne(u, e), u => new DaneDokumentow<DokumentPZ>(u)) { }
    }

    // ---- internal issues (RW) and receipts (PW) ----

    public interface IRozchodyWewnetrzneDane : IDane<DokumentRW>
    {
    }

    public interface IRozchodyWewnetrzne : IObiektyBiznesoweDokumentow<IRozchodWewnetrzny, DokumentRW, IRozchodyWewnetrzneDane>
    {
    }

    public interface IRozchodWewnetrzny : IObiektDokumentu<DokumentRW>
    {
    }

    internal class RozchodyWewnetrzneDane : DaneDokumentow<DokumentRW>, IRozchodyWewnetrzneDane
    {
        internal RozchodyWewnetrzneDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class RozchodWewnetrzny : ObiektDokumentu<DokumentRW>, IRozchodWewnetrzny
    {
        internal RozchodWewnetrzny(Uchwyt uchwyt, DokumentRW dane) : base(uchwyt, dane) { }
    }

    internal class RozchodyWewnetrzne : MenedzerDokumentow<IRozchodWewnetrzny, DokumentRW, IRozchodyWewnetrzneDane>, IRozchodyWewnetrzne
    {
        internal RozchodyWewnetrzne(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.RozchodWewnetrzny, (u, e) => new RozchodWewnetrzny(u, e), u => new RozchodyWewnetrzneDane(u)) { }
    }

    public interface IPrzychodyWewnetrzne : IObiektyBiznesoweDokumentow<IPrzychodWewnetrzny, DokumentPW, IDane<DokumentPW>>
    {
    }

    public interface IPrzychodWewnetrzny : IObiektDokumentu<DokumentPW>
    {
    }

    internal class PrzychodWewnetrzny : ObiektDokumentu<DokumentPW>, IPrzychodWewnetrzny
    {
        internal PrzychodWewnetrzny(Uchwyt uchwyt, DokumentPW dane) : base(uchwyt, dane, true) { }
    }

    internal class PrzychodyWewnetrzne : MenedzerDokumentow<IPrzychodWewnetrzny, DokumentPW, IDane<DokumentPW>>, IPrzychodyWewnetrzne
    {
        internal PrzychodyWewnetrzne(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.PrzychodWewnetrzny, (u, e) => new PrzychodWewnetrzny(u, e), u => new DaneDokumentow<DokumentPW>(u)) { }
    }

    // ---- inter-warehouse receipts (MM+) ----

    public interface IPrzyjeciaMiedzymagazynowe : IObiektyBiznesoweDokumentow<IPrzyjecieMiedzymagazynowe, DokumentMMP, IDane<DokumentMMP>>
    {
    }

    public interface IPrzyjecieMiedzymagazynowe : IObiektDokumentu<DokumentMMP>
    {
        void UtworzJakoPrzesuniecieJednokrokowe();
    }

    internal class PrzyjecieMiedzymagazynowe : ObiektDokumentu<DokumentMMP>, IPrzyjecieMiedzymagazynowe
    {
        internal PrzyjecieMiedzymagazynowe(Uchwyt uchwyt, DokumentMMP dane) : base(uchwyt, dane) { }

        /// <summary>The issue from the source warehouse (DokumentMMW) is made together with this receipt.</summary>
        public void UtworzJakoPrzesuniecieJednokrokowe()
        {
            if (Dane.DokumentMMW == null)
                Dane.DokumentMMW = new DokumentMMW { Konfiguracja = Dane.Konfiguracja, Symbol = Dane.Symbol, Typ = Dane.Typ };
        }

        protected override void Sprawdz()
        {
            base.Sprawdz();
            if (Dane.DokumentMMW != null && Dane.DokumentMMW.Magazyn != null && Dane.DokumentMMW.Magazyn == Dane.Magazyn)
                Dane.DodajBladPola(nameof(DokumentMMP.Magazyn), "Magazyn źródłowy i docelowy muszą być różne.");
        }
    }

    internal class PrzyjeciaMiedzymagazynowe : MenedzerDokumentow<IPrzyjecieMiedzymagazynowe, DokumentMMP, IDane<DokumentMMP>>, IPrzyjeciaMiedzymagazynowe
    {
        internal PrzyjeciaMiedzymagazynowe(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.PrzyjecieMiedzymagazynowe, (u, e) => new PrzyjecieMiedzymagazynowe(u, e), u => new DaneDokumentow<DokumentMMP>(u)) { }
    }

    // ---- offers ----

    public interface IOferty : IObiektyBiznesoweDokumentow<IOferta, DokumentOE, IDane<DokumentOE>>
    {
    }

    public interface IOferta : IObiektDokumentu<DokumentOE>
    {
        AspektWariantu DodajNowyWariant(string nazwa);
        PlatnoscDokumentu DodajSugerowanaPlatnoscNatychmiastowa(FormaPlatnosci forma, int wariant);
        PlatnoscDokumentu DodajSugerowanaPlatnoscOdroczona(FormaPlatnosci forma, int wariant, int terminDni);
    }

    /// <summary>Lines of an offer go into its variants.</summary>
    public interface IWariantyDokumentu
    {
        void DodajPozycjeDoWariantu(AspektWariantu wariant, PozycjaDokumentu pozycja);
    }

    internal class Oferta : ObiektDokumentu<DokumentOE>, IOferta, IWariantyDokumentu
    {
        internal Oferta(Uchwyt uchwyt, DokumentOE dane) : base(uchwyt, dane) { }

        public AspektWariantu DodajNowyWariant(string nazwa)
        {
            var w = new AspektWariantu { Nazwa = nazwa };
            Dane.Warianty.Add(w);
            return w;
        }

        public void DodajPozycjeDoWariantu(AspektWariantu wariant, PozycjaDokumentu pozycja)
        {
            if (!Dane.Warianty.Contains(wariant)) throw new InvalidOperationException("Wariant nie należy do dokumentu.");
            wariant.Pozycje.Add(pozycja);
        }

        /// <summary>Suggested payments belong to the variant with the given number (from 1).</summary>
        public PlatnoscDokumentu DodajSugerowanaPlatnoscNatychmiastowa(FormaPlatnosci forma, int wariant) { return Sugerowana(forma, wariant, 1, null); }
        public PlatnoscDokumentu DodajSugerowanaPlatnoscOdroczona(FormaPlatnosci forma, int wariant, int terminDni) { return Sugerowana(forma, wariant, 2, terminDni); }

        private PlatnoscDokumentu Sugerowana(FormaPlatnosci forma, int wariant, int rodzaj, int? terminDni)
        {
            if (wariant < 1 || wariant > Dane.Warianty.Count) throw new ArgumentOutOfRangeException(nameof(wariant));
            var w = Dane.Warianty[wariant - 1];
            var p = new PlatnoscDokumentu { Dokument = Dane, FormaPlatnosci = forma, RodzajPlatnosci = rodzaj, TerminDni = terminDni ?? forma?.TerminPlatnosci, KwotaDokumentu = w.KwotaDoZaplaty };
            Dane.PlatnosciDokumentow.Add(p);
            return p;
        }
    }

    internal class Oferty : MenedzerDokumentow<IOferta, DokumentOE, IDane<DokumentOE>>, IOferty
    {
        internal Oferty(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.Oferta, (u, e) => new Oferta(u, e), u => new DaneDokumentow<DokumentOE>(u)) { }
    }

    // ---- orders to suppliers ----

    public interface IZamowieniaDoDostawcow : IObiektyBiznesoweDokumentow<IZamowienieDoDostawcy, DokumentZD, IDane<DokumentZD>>
    {
    }

    public interface IZamowienieDoDostawcy : IObiektDokumentu<DokumentZD>
    {
    }

    internal class ZamowienieDoDostawcy : ObiektDokumentu<DokumentZD>, IZamowienieDoDostawcy
    {
        internal ZamowienieDoDostawcy(Uchwyt uchwyt, DokumentZD dane) : base(uchwyt, dane, true) { }
    }

    internal class ZamowieniaDoDostawcow : MenedzerDokumentow<IZamowienieDoDostawcy, DokumentZD, IDane<DokumentZD>>, IZamowieniaDoDostawcow
    {
        internal ZamowieniaDoDostawcow(Uchwyt uchwyt) : base(uchwyt, TypDokumentu.ZamowienieDoDostawcy, (u, e) => new ZamowienieDoDostawcy(u, e), u => new DaneDokumentow<DokumentZD>(u)) { }
    }

    // ---- delivery methods, document categories, trade transactions ----

    public interface ISposobyDostaw : IObiektyBiznesowe<SposobDostawy, IDane<SposobDostawy>>
    {
        ISposobDostawy Utworz();
        ISposobDostawy Znajdz(SposobDostawy sposob);
    }

    public interface ISposobDostawy : IObiektBiznesowy<SposobDostawy>
    {
    }

    internal class ObiektSposobuDostawy : ObiektBiznesowy<SposobDostawy>, ISposobDostawy
    {
        internal ObiektSposobuDostawy(Uchwyt uchwyt, SposobDostawy dane) : base(uchwyt, dane) { }

        protected override void Sprawdz() { Dane.Wymagane(nameof(SposobDostawy.Nazwa), Dane.Nazwa); }
    }

    internal class SposobyDostaw : ObiektyBiznesowe<ISposobDostawy, SposobDostawy, IDane<SposobDostawy>>, ISposobyDostaw
    {
        internal SposobyDostaw(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<SposobDostawy> Dane { get { return new Dane<SposobDostawy>(Uchwyt); } }
        internal override ISposobDostawy Obiekt(SposobDostawy encja) { return new ObiektSposobuDostawy(Uchwyt, encja); }
        public ISposobDostawy Utworz() { return Obiekt(new SposobDostawy()); }
    }

    public interface IKategorieDokumentow : IObiektyBiznesowe<KategoriaDokumentu, IDane<KategoriaDokumentu>>
    {
        IObiektBiznesowy<KategoriaDokumentu> Utworz();
    }

    internal class KategorieDokumentow : ObiektyBiznesowe<IObiektBiznesowy<KategoriaDokumentu>, KategoriaDokumentu, IDane<KategoriaDokumentu>>, IKategorieDokumentow
    {
        internal KategorieDokumentow(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<KategoriaDokumentu> Dane { get { return new Dane<KategoriaDokumentu>(Uchwyt); } }
        internal override IObiektBiznesowy<KategoriaDokumentu> Obiekt(KategoriaDokumentu encja) { return new ObiektBiznesowy<KategoriaDokumentu>(Uchwyt, encja); }
        public IObiektBiznesowy<KategoriaDokumentu> Utworz() { return Obiekt(new KategoriaDokumentu()); }
    }

    public interface ITransakcjeHandlowe : IObiektyBiznesowe<TransakcjaHandlowa, IDane<TransakcjaHandlowa>>
    {
    }

    internal class TransakcjeHandlowe : ITransakcjeHandlowe
    {
        private readonly Uchwyt uchwyt;
        internal TransakcjeHandlowe(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<TransakcjaHandlowa> Dane { get { return new Dane<TransakcjaHandlowa>(uchwyt); } }
    }
}
