// Stand-in for the data model of the nexo .NET SDK (InsERT.Moria.ModelDanych): the entities the code reads and fills.
// Plain classes: what a caller reads back is what was put in; Id is given when an entity is first saved.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;
using InsERT.Mox.DataAccess.EntityFramework;

namespace InsERT.Moria.ModelDanych
{
    /// <summary>Default address kinds: the saved kinds laid under the keys "Glowny" and "DoWysylki".</summary>
    public interface ITypyAdresowDaneDomyslne
    {
        TypAdresu Glowny { get; }
        TypAdresu DoWysylki { get; }
    }

    /// <summary>Full number or symbol of a document, contractor or model.</summary>
    public class Sygnatura
    {
        public string PelnaSygnatura { get; set; }
        public string SygnaturaPrzedNr { get; set; }
        public int? Numer { get; set; }
    }

    /// <summary>Kind of product: a fixed dictionary of the program, the same in every database.</summary>
    public class RodzajAsortymentu : EntityDataObjectBase
    {
        public static readonly RodzajAsortymentu Towar = new RodzajAsortymentu { Id = 1, Nazwa = "Towar" };
        public static readonly RodzajAsortymentu Usluga = new RodzajAsortymentu { Id = 2, Nazwa = "Usługa" };
        public static readonly RodzajAsortymentu Komplet = new RodzajAsortymentu { Id = 3, Nazwa = "Komplet" };

        public string Nazwa { get; private set; }
    }

    public static class RodzajeAsortymentowExtensions
    {
        public static bool CzyUsluga(this RodzajAsortymentu rodzaj) { return rodzaj == RodzajAsortymentu.Usluga; }
    }

    public class Asortyment : EntityDataObjectBase
    {
        public string Opis { get; set; }
        public string PelnaCharakterystyka { get; set; }
        public string StronaWWW { get; set; }
        public bool SklepInternetowy { get; set; }
        public int SposobRozbiciaNaPartie { get; set; }
        public bool Aktywny { get; set; } = true;
        public Model Model { get; set; }
        public ICollection<WlasciwoscAsortymentu> WlasciwosciAsortymentu { get; } = new List<WlasciwoscAsortymentu>();
        internal readonly List<MediaDokument> media = new List<MediaDokument>();
        internal MediaDokument ZdjecieGlowne;
        public Podmiot Producent { get; set; }
        public ICollection<PozycjaCennika> PozycjeCennika { get; } = new List<PozycjaCennika>();
        internal readonly List<DaneAsortymentuDlaPodmiotu> dostawcy = new List<DaneAsortymentuDlaPodmiotu>();

        public IEnumerable<DaneAsortymentuDlaPodmiotu> Dostawcy() { return dostawcy; }

        public DaneAsortymentuDlaPodmiotu DaneAsortymentuDostawcyPodstawowego { get; set; }
        public FlagaWlasna FlagaWlasna { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public RodzajAsortymentu Rodzaj { get; set; }
        public GrupaAsortymentu Grupa { get; set; }
        public Guid? GrupaZamiennikow { get; set; }
        public decimal CenaEwidencyjna { get; set; }
        public Waluta WalutaCenyEwidencyjnej { get; set; }
        public StawkaVat StawkaVatSprzedaz { get; set; }
        public StawkaVat StawkaVatKupno { get; set; }
        public JednostkaMiaryAsortymentu JednostkaSprzedazy { get; set; }
        public JednostkaMiaryAsortymentu PodstawowaJednostkaMiaryAsortymentu { get; set; }
        public ICollection<JednostkaMiaryAsortymentu> JednostkiMiar { get; } = new List<JednostkaMiaryAsortymentu>();
        public ICollection<CechaAsortymentu> Cechy { get; } = new List<CechaAsortymentu>();
        public ICollection<StanMagazynowy> StanyMagazynowe { get; } = new List<StanMagazynowy>();
        public ICollection<PozycjaDokumentu> PozycjeDokumentu { get; } = new List<PozycjaDokumentu>();
        public ICollection<SkladnikKompletu> SkladnikiKompletu { get; } = new List<SkladnikKompletu>();
        public ICollection<SkladnikKompletu> Materialy { get; } = new List<SkladnikKompletu>();
        public PolaWlasneAsortymentu PolaWlasne { get; set; } = new PolaWlasneAsortymentu();

        internal override void Sprawdz(BazaDanych baza)
        {
            Wymagane(nameof(Symbol), Symbol);
            if (!string.IsNullOrEmpty(Symbol) && baza.Wszystkie<Asortyment>().Any(a => a != this && a.Symbol == Symbol))
                DodajBladPola(nameof(Symbol), "Asortyment o symbolu " + Symbol + " już istnieje.");
        }

        internal override IEnumerable<EntityDataObjectBase> ZapisywaneZNia()
        {
            return JednostkiMiar.Cast<EntityDataObjectBase>().Concat(SkladnikiKompletu).Concat(Materialy).Concat(dostawcy).Concat(media).Concat(WlasciwosciAsortymentu);
        }
    }

    /// <summary>Custom fields of a product.</summary>
    public class PolaWlasneAsortymentu
    {
        public string PoleWlasne2 { get; set; }
        public string PoleWlasne3 { get; set; }
        public string PoleWlasne4 { get; set; }
        public string PoleWlasne5 { get; set; }
        public string PoleWlasne6 { get; set; }
        public string PoleWlasne7 { get; set; }
        public string PoleWlasne8 { get; set; }
        public string PoleWlasne1 { get; set; }
    }

    public class SkladnikKompletu : EntityDataObjectBase
    {
        public Asortyment Skladnik { get; set; }
        public JednostkaMiaryAsortymentu JednostkaMiaryAsortymentu { get; set; }
        public decimal Ilosc { get; set; }
    }

    public class GrupaAsortymentu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class CechaAsortymentu : EntityDataObjectBase
    {
        public ICollection<Wlasciwosc> Wlasciwosci { get; } = new List<Wlasciwosc>();
        public string Nazwa { get; set; }
        public ICollection<Asortyment> Asortymenty { get; } = new List<Asortyment>();
    }

    public class JednostkaMiary : EntityDataObjectBase
    {
        public string Uzycie { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }

        internal override void Sprawdz(BazaDanych baza)
        {
            Wymagane(nameof(Symbol), Symbol);
        }
    }

    public class JednostkaMiaryAsortymentu : EntityDataObjectBase
    {
        public JednostkaMiary JednostkaMiaryRozmiaru { get; set; }
        public decimal? RozmiarWysokosc { get; set; }
        public decimal? RozmiarSzerokosc { get; set; }
        public decimal? RozmiarDlugosc { get; set; }
        public JednostkaMiary JednostkaMiary { get; set; }
        public decimal? Masa { get; set; }
        public KodKreskowy PodstawowyKodKreskowy { get; set; }
        public ICollection<KodKreskowy> KodyKreskowe { get; } = new List<KodKreskowy>();
    }

    public class KodKreskowy : EntityDataObjectBase
    {
        public string Kod { get; set; }
    }

    public class StanMagazynowy : EntityDataObjectBase
    {
        public Asortyment Asortyment { get; set; }
        public Magazyn Magazyn { get; set; }
        public decimal IloscDostepna { get; set; }
        public decimal IloscZarezerwowanaIlosciowo { get; set; }
    }

    public class Magazyn : EntityDataObjectBase
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
    }

    public class StawkaVat : EntityDataObjectBase
    {
        /// <summary>This dictionary's entries are keyed by a Guid: the id given on saving, as a Guid.</summary>
        public new Guid Id { get { return EntityDataObjectBase.IdGuid(base.Id); } }
        public ICollection<StawkaVatPanstwa> DanePanstw { get; } = new List<StawkaVatPanstwa>();
        public bool Aktywna { get; set; } = true;

        public bool JestAktywna() { return Aktywna; }

        public string Symbol { get; set; }
        public decimal Stawka { get; set; }
        public int KolejnoscDlaSprzedazy { get; set; }
    }

    public class StawkaVatPanstwa : EntityDataObjectBase
    {
        public Panstwo KrajPelnejStawki { get; set; }
    }

    public class Waluta : EntityDataObjectBase
    {
        public string Symbol { get; set; }
        public int Precyzja { get; set; } = 2;
    }

    public class Panstwo : EntityDataObjectBase
    {
        public bool CzlonekUE { get; set; }
        public string Nazwa { get; set; }
        public string KodPanstwaUE { get; set; }
    }

    public class Wojewodztwo : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public Panstwo Panstwo { get; set; }
    }

    public class TypAdresu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class AdresSzczegoly
    {
        public AdresHistoria Adres { get; set; }
        public Wojewodztwo Wojewodztwo { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
    }

    public class AdresHistoria : EntityDataObjectBase
    {
        public string Linia3 { get; set; }
        public string Nazwa { get; set; }
        public string Linia1 { get; set; }
        public string Linia2 { get; set; }
        public Panstwo Panstwo { get; set; }
        public AdresSzczegoly Szczegoly { get; set; }
    }

    public class AdresPodmiotu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public string Linia1 { get; set; }
        public string Linia2 { get; set; }
        public Panstwo Panstwo { get; set; }
        public AdresSzczegoly Szczegoly { get; set; }
        public TypAdresu TypAdresu { get; set; }
        public int TypAdresu_Id { get { return TypAdresu?.Id ?? 0; } }
        public Podmiot PodmiotAdresuPodstawowego { get; set; }
        public AdresHistoria Aktualny { get; set; }
    }

    public class RodzajKontaktu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class MiejsceUzyciaKontaktu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class Kontakt : EntityDataObjectBase
    {
        public RodzajKontaktu Rodzaj { get; set; }
        public string Wartosc { get; set; }
        public bool Podstawowy { get; set; }
        public ICollection<MiejsceUzyciaKontaktu> MiejscaUzyciaKontaktu { get; } = new List<MiejsceUzyciaKontaktu>();
    }

    public class Osoba : EntityDataObjectBase
    {
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
    }

    public class Firma : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public ICollection<Przedstawiciel> Przedstawiciele { get; } = new List<Przedstawiciel>();
    }

    public class Przedstawiciel : EntityDataObjectBase
    {
        public Osoba Osoba { get; set; }
    }

    public class RabatPodmiotu
    {
        public bool Procentowy { get; set; }
        public decimal? Procent { get; set; }
    }

    public class Podmiot : EntityDataObjectBase
    {
        public Waluta DomyslnaWalutaSprzedazy { get; set; }
        public AdresPodmiotu DomyslnyAdresDostaw { get; set; }
        public bool MozliwoscNegocjacjiCeny { get; set; }
        public Panstwo PanstwoRejestracji { get; set; }
        public bool PodatnikUE { get; set; }
        public PoziomCen PoziomCen { get; set; }
        public string Telefon { get; set; }
        /// <summary>2 for a firm, 1 for a person.</summary>
        public int Typ { get { return Osoba != null ? 1 : 2; } }
        public Sygnatura Sygnatura { get; set; } = new Sygnatura();
        public string NazwaSkrocona { get; set; }
        public string NIP { get; set; }
        public string NIPUE { get; set; }
        public bool Aktywny { get; set; } = true;
        public bool ZezwalajNaKredytKupiecki { get; set; }
        public Firma Firma { get; set; }
        public Osoba Osoba { get; set; }
        public RabatPodmiotu Rabat { get; set; }
        public AdresPodmiotu AdresPodstawowy { get; set; }
        public ICollection<AdresPodmiotu> Adresy { get; } = new List<AdresPodmiotu>();
        public ICollection<Kontakt> Kontakty { get; } = new List<Kontakt>();
        public ICollection<OperacjePodmiotuDlaDokumentu> OperacjePodmiotuDlaDokumentu { get; } = new List<OperacjePodmiotuDlaDokumentu>();
        public ICollection<FormaPlatnosciPodmiotu> FormyPlatnosci { get; } = new List<FormaPlatnosciPodmiotu>();

        public bool JestOsoba() { return Osoba != null; }

        public FormaPlatnosciPodmiotu DomyslnaFormaOdroczona() { return FormyPlatnosci.FirstOrDefault(f => f.Domyslna && f.FormaPlatnosci?.TypPlatnosci?.Odroczony == true); }

        internal override void Sprawdz(BazaDanych baza)
        {
            // A firm needs its short name; a person is known by first and last name.
            if (Osoba == null) Wymagane(nameof(NazwaSkrocona), NazwaSkrocona);
            var symbol = Sygnatura?.PelnaSygnatura;
            if (!string.IsNullOrEmpty(symbol) && baza.Wszystkie<Podmiot>().Any(p => p != this && p.Sygnatura?.PelnaSygnatura == symbol))
                DodajBladPola(nameof(Sygnatura), "Podmiot o symbolu " + symbol + " już istnieje.");
        }

        internal override IEnumerable<EntityDataObjectBase> ZapisywaneZNia()
        {
            return Adresy.Cast<EntityDataObjectBase>().Concat(Kontakty).Concat(new EntityDataObjectBase[] { Firma, Osoba, AdresPodstawowy });
        }
    }

    public class FormaPlatnosciPodmiotu : EntityDataObjectBase
    {
        public FormaPlatnosci FormaPlatnosci { get; set; }
        public bool Domyslna { get; set; }
    }

    public class OperacjePodmiotuDlaDokumentu : EntityDataObjectBase
    {
        public Konfiguracja Konfiguracja { get; set; }
        public WzorzecWydruku WzorzecWydruku { get; set; }
    }

    public class WzorzecWydruku : EntityDataObjectBase
    {
        public bool Domyslny { get; set; }
        public string Nazwa { get; set; }
    }

    public class Konfiguracja : EntityDataObjectBase
    {
        /// <summary>This dictionary's entries are keyed by a Guid: the id given on saving, as a Guid.</summary>
        public new Guid Id { get { return EntityDataObjectBase.IdGuid(base.Id); } }
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
    }

    public class TypPlatnosci
    {
        public bool Odroczony { get; set; }
    }

    public class FormaPlatnosci : EntityDataObjectBase
    {
        public bool Aktywna { get; set; } = true;
        public Waluta Waluta { get; set; }
        public string Nazwa { get; set; }
        public TypPlatnosci TypPlatnosci { get; set; } = new TypPlatnosci();
        public int? TerminPlatnosci { get; set; }
        public bool? GenerujTylkoSplate { get; set; }
        public Podmiot PodmiotCesyjny { get; set; }
    }

    public class KategoriaDokumentu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class StatusDokumentu : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class PoziomCen : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class SposobDostawy : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public int WidocznyNumerPrzesylki { get; set; }
    }

    public class MiejsceSprzedazy : EntityDataObjectBase
    {
        public JednostkaOrganizacyjna JednostkaOrganizacyjna { get; set; }
        public string Nazwa { get; set; }
    }

    public class TransakcjaHandlowa : EntityDataObjectBase
    {
        /// <summary>This dictionary's entries are keyed by a Guid: the id given on saving, as a Guid.</summary>
        public new Guid Id { get { return EntityDataObjectBase.IdGuid(base.Id); } }
        public string Nazwa { get; set; }
    }

    public class FlagaWlasna : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class Wlasciwosc : EntityDataObjectBase
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
    }

    public class WlasciwoscAsortymentu : EntityDataObjectBase
    {
        public Wlasciwosc Wlasciwosc { get; set; }
        public int? LP { get; set; }
        public bool Unikalna { get; set; }
        public bool Wymagana { get; set; }
        public ICollection<CechaAsortymentu> CechyAsortymentu { get; } = new List<CechaAsortymentu>();
    }

    public class WlasciwoscModelu : EntityDataObjectBase
    {
        public Wlasciwosc Wlasciwosc { get; set; }
        public int? LP { get; set; }
        public bool Unikalna { get; set; }
        public bool Wymagana { get; set; }
    }

    public class Model : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public Sygnatura Sygnatura { get; set; } = new Sygnatura();
        public ICollection<WlasciwoscModelu> WlasciwosciModelu { get; } = new List<WlasciwoscModelu>();
    }

    public class DaneAsortymentuDlaPodmiotu : EntityDataObjectBase
    {
        public bool CenaBrutto { get; set; }
        public decimal CenaDeklarowana { get; set; }
        public DateTime? DataAktualizacjiCeny { get; set; }
        public int? SredniCzasDostawy { get; set; }
        public Waluta WalutaCenyDeklarowanej { get; set; }
        public byte Rola { get; set; }
        public Podmiot Podmiot { get; set; }
        public string Symbol { get; set; }
    }

    public class TabelaKursowWalutPozycja : EntityDataObjectBase
    {
        public LiniaKursowWalut Linia { get; set; }
        public Waluta WalutaBazowa { get; set; }
        public Waluta Waluta { get; set; }
        public decimal Kurs { get; set; }
        public int LiczbaJednostek { get; set; } = 1;
        public DateTime Data { get; set; }
    }

    /// <summary>An amount in a currency.</summary>
    public class Kwota
    {
        public decimal Wartosc { get; set; }
        public Waluta Waluta { get; set; }
    }

    /// <summary>Prices of a line.</summary>
    public class Cena
    {
        public decimal CenaZakupu { get; set; }
        public decimal NettoPrzedRabatem { get; set; }
        public decimal NettoPoRabacie { get; set; }
        public decimal BruttoPrzedRabatem { get; set; }
        public decimal BruttoPoRabacie { get; set; }
    }

    /// <summary>Values of a line.</summary>
    public class Wartosc
    {
        public decimal NettoPrzedRabatem { get; set; }
        public decimal NettoPoRabacie { get; set; }
        public decimal BruttoPrzedRabatem { get; set; }
        public decimal BruttoPoRabacie { get; set; }
    }

    public class PozycjaDokumentu : EntityDataObjectBase
    {
        public AspektZaliczkiPozycji AspektZaliczkiPozycji { get; } = new AspektZaliczkiPozycji();
        public PozycjaDokumentu MaterialPozycji { get; set; }
        public string PelnyIDSkladnika { get { return Dokument == null ? null : Dokument.Id + "/" + Id; } }
        public Wartosc Wartosc { get { return PodajWartosc(); } }
        public decimal Rabat { get; set; }
        internal decimal Zarezerwowano;
        internal StanMagazynowy StanRezerwacji;
        public Dokument Dokument { get; set; }
        public Asortyment AsortymentAktualny { get; set; }
        public RodzajAsortymentu RodzajAsortymentu { get; set; }
        public decimal Ilosc { get; set; }
        public int JednostkaMiaryAsId { get; set; }
        public Cena Cena { get; } = new Cena();
        public decimal CenaEwidencyjna { get; set; }
        public StawkaVat StawkaVat { get; set; }
        public Magazyn Magazyn { get; set; }
        public decimal? Masa { get; set; }
        public string Opis { get; set; }
        public DateTime? Termin { get; set; }
        public StanRealizacjiZamowienia StanRealizacjiZamowienia { get; } = new StanRealizacjiZamowienia();
        public ZrodloPozycji Zrodlo { get; } = new ZrodloPozycji();

        public Wartosc PodajWartosc()
        {
            var wspolczynnik = 1 + (StawkaVat?.Stawka ?? 0) / 100;
            return new Wartosc
            {
                NettoPrzedRabatem = Cena.NettoPrzedRabatem * Ilosc,
                NettoPoRabacie = Cena.NettoPoRabacie * Ilosc,
                BruttoPrzedRabatem = Cena.BruttoPrzedRabatem != 0 ? Cena.BruttoPrzedRabatem * Ilosc : Cena.NettoPrzedRabatem * Ilosc * wspolczynnik,
                BruttoPoRabacie = Cena.BruttoPoRabacie != 0 ? Cena.BruttoPoRabacie * Ilosc : Cena.NettoPoRabacie * Ilosc * wspolczynnik,
            };
        }
    }

    public class StanRealizacjiZamowienia
    {
        public decimal SkompletowanaIlosc { get; set; }
    }

    public class ZrodloPozycji
    {
        public PozycjaDokumentu LiniaDokumentuZrodlowego { get; set; }
    }

    public class PozycjaCennika : EntityDataObjectBase
    {
        public Cennik Cennik { get; set; }
        public Asortyment Asortyment { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal CenaKalkulacyjna { get; set; }
        public decimal KursCenyKalkulacyjnej { get; set; } = 1;
    }

    public class PozycjaHarmonogramuRozrachunku : EntityDataObjectBase
    {
        public Rozrachunek Rozrachunek { get; set; }
        public decimal Kwota { get; set; }
        public DateTime Termin { get; set; }
    }

    /// <summary>Exchange rate as the document keeps it.</summary>
    public class KursWaluty
    {
        public decimal Kurs { get; set; } = 1;
        public int LiczbaJednostek { get; set; } = 1;

        public decimal ZnormalizujKurs() { return Kurs / LiczbaJednostek; }
    }

    public class PlatnoscDokumentu : EntityDataObjectBase
    {
        public int? TerminDni { get; set; }
        public Dokument Dokument { get; set; }
        public FormaPlatnosci FormaPlatnosci { get; set; }
        public DateTime? Data { get; set; }
        public string IdentyfikatorPlatnosci { get; set; }
        public decimal KwotaDokumentu { get; set; }
        public decimal KwotaPlatnosci { get; set; }
        public int RodzajPlatnosci { get; set; }
        public KursWaluty KursWalutyDokumentu { get; set; } = new KursWaluty();
        public PozycjaHarmonogramuRozrachunku PozycjaHarmonogramuRozrachunku { get; set; }

        public Waluta Waluta() { return Dokument?.Waluta; }
    }

    public class AspektWariantu
    {
        public string Nazwa { get; set; }
        public ICollection<PozycjaDokumentu> Pozycje { get; } = new List<PozycjaDokumentu>();
        public decimal KwotaDoZaplaty { get; set; }
        public decimal WartoscTowarowNetto { get; set; }
        public decimal WartoscTowarowBrutto { get; set; }
        public decimal WartoscUslugNetto { get; set; }
        public decimal WartoscUslugBrutto { get; set; }
    }

    public class JednostkaOrganizacyjna : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class AspektZaliczki
    {
        public decimal Zaliczka { get; set; }
    }

    public class AspektZaliczkiPozycji
    {
        public ZaliczkaPozycji Zaliczka { get; } = new ZaliczkaPozycji();
    }

    public class ZaliczkaPozycji
    {
        public decimal Brutto { get; set; }
    }

    public class Rozrachunek : EntityDataObjectBase
    {
        public ICollection<PozycjaHarmonogramuRozrachunku> Pozycje { get; } = new List<PozycjaHarmonogramuRozrachunku>();
        public string DokumentZrodlowy { get; set; }
        public Podmiot Podmiot { get; set; }
        public Waluta Waluta { get; set; }
        public decimal Kwota { get; set; }
    }

    public class StanowiskoKasowe : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class Cennik : EntityDataObjectBase
    {
        public string Tytul { get; set; }
        public PoziomCen PoziomCen { get; set; }
    }

    public class LiniaKursowWalut : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class SzablonNaklejki : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
        public int TypDanych { get; set; }
        public string DomyslnaDrukarka { get; set; }
    }

    public class UrzadzenieZewnetrzne : EntityDataObjectBase
    {
        public string Nazwa { get; set; }
    }

    public class OperacjaKasowa : EntityDataObjectBase
    {
        public Podmiot Podmiot { get; set; }
        public string Numer { get; set; }
        public string Tytul { get; set; }
        public string Opis { get; set; }
        public bool Gotowkowa { get; set; }
        public bool Wplyw { get; set; }
        public FormaPlatnosci FormaPlatnosci { get; set; }
        public StanowiskoKasowe Stanowisko { get; set; }
        public Waluta Waluta { get; set; }
        public Sygnatura NumerWewnetrzny { get; set; } = new Sygnatura();
        public decimal Kwota { get; set; }
        /// <summary>The document payment the operation settles, if any.</summary>
        public PlatnoscDokumentu PlatnoscDokumentu { get; set; }
    }

    public class MediaDokument : EntityDataObjectBase
    {
        public string Typ { get; set; }
        public byte[] Zawartosc { get; set; }
        public string Nazwa { get; set; }
    }

    public class KonfiguracjaDokumentow : Konfiguracja
    {
    }

    /// <summary>Base of every document.</summary>
    public class Dokument : EntityDataObjectBase
    {
        internal string OpisFlagi;
        public IList<AspektWariantu> Warianty { get; } = new List<AspektWariantu>();
        public ICollection<PlatnoscDokumentu> PlatnosciOferty { get; } = new List<PlatnoscDokumentu>();
        public Podmiot Podmiot { get; set; }
        public Osoba WystawilaOsoba { get; set; }
        public Osoba OdebralaOsoba { get; set; }
        public string Uwagi { get; set; }
        public string Podtytul { get; set; }
        public string NumerZewnetrzny { get; set; }
        public string NumerPrzesylki { get; set; }
        public string NumerReferencyjny { get; set; }
        public DateTime? DataSprzedazy { get; set; }
        public DateTime? DataWydaniaWystawienia { get; set; }
        public MiejsceSprzedazy MiejsceSprzedazy { get; set; }
        public JednostkaOrganizacyjna MiejsceWprowadzenia { get; set; }
        public AdresHistoria MiejsceDostawy { get; set; }
        public AdresHistoria MiejsceDostawyZewnetrzne { get; set; }
        public byte MiejsceDostawyTyp { get; set; }
        public SposobDostawy SposobDostawy { get; set; }
        public int? SposobDostawyId { get { return SposobDostawy?.Id; } }
        public PoziomCen PoziomCen { get; set; }
        public TransakcjaHandlowa TransakcjaHandlowa { get; set; }
        public int OperacjePrzeliczaniaPozycji { get; set; }
        public Guid? FunkcjaWyliczaniaCenyZeStanami { get; set; }
        public decimal NettoPodlegajacePodzielonejPlatnosci { get; set; }
        public decimal WartoscTowarowNetto { get; set; }
        public decimal WartoscUslugNetto { get; set; }
        internal Uchwyt Uchwyt;
        internal DokumentZK ZamowienieZrodlowe;
        public Magazyn Magazyn { get; set; }
        public Podmiot NabywcaSprzedawcaWybrany { get; set; }
        public Podmiot OdbiorcaWybrany { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public decimal KwotaDoZaplaty { get; set; }
        public FlagaWlasna FlagaWlasna { get; set; }
        public KursWaluty KursWalutyDokumentu { get; set; } = new KursWaluty();
        public DateTime? TerminRealizacji { get; set; }
        internal InsERT.Moria.Dokumenty.Logistyka.TypDokumentu Typ;

        public InsERT.Moria.Dokumenty.Logistyka.TypDokumentu PodajTypDokumentu() { return Typ; }

        public string Symbol { get; set; }
        public string Tytul { get; set; }
        public Sygnatura NumerWewnetrzny { get; set; } = new Sygnatura();
        public DateTime? DataWydania { get; set; }
        public DateTime DataWprowadzenia { get; set; } = DateTime.Now;
        public Waluta Waluta { get; set; }
        public AdresHistoria AdresKontrahenta { get; set; }
        public Konfiguracja Konfiguracja { get; set; }
        public KategoriaDokumentu KategoriaDokumentu { get; set; }
        public StatusDokumentu StatusDokumentu { get; set; }
        public int? MagazynId { get; set; }
        public bool Zamkniety { get; set; }
        public ICollection<PozycjaDokumentu> Pozycje { get; } = new List<PozycjaDokumentu>();
        public ICollection<PlatnoscDokumentu> PlatnosciDokumentow { get; } = new List<PlatnoscDokumentu>();
        public ICollection<Dokument> DokumentyRealizujace { get; } = new List<Dokument>();

        public DateTime DataWystawienia() { return DataWydaniaWystawienia ?? DataWprowadzenia; }

        public bool CzyZamkniety() { return Zamkniety; }

        internal override IEnumerable<EntityDataObjectBase> ZapisywaneZNia()
        {
            return Pozycje.Cast<EntityDataObjectBase>().Concat(PlatnosciDokumentow);
        }
    }

    public class DokumentHandlowy : Dokument
    {
        public bool? PosiadaAspektFinansowy { get; set; }
    }

    public class DokumentZK : DokumentHandlowy
    {
        public int OperacjePrzeliczaniaDokumentu { get; set; }
        public Konfiguracja KonfiguracjaRealizujacego { get; set; }
        public StanRealizacjiZamowienia StanRealizacjiZamowienia { get; } = new StanRealizacjiZamowienia();
    }

    public class DokumentDS : DokumentHandlowy
    {
        public DokumentDS DokumentKorygowany { get; set; }
        public string IdentyfikatorKontrahenta { get; set; }
        public int SposobWskazaniaKontrahenta { get; set; }
        public AspektZaliczki AspektZaliczki { get; } = new AspektZaliczki();
        public bool Korekta { get; set; }
        public bool Koncowy { get; set; }
        public DokumentDS DokumentZaliczkowy { get; set; }

        /// <summary>An advance invoice: issued in a configuration laid under "FakturaVATZaliczkowa".</summary>
        public bool Zaliczkowy() { return Konfiguracja?.Klucz == "FakturaVATZaliczkowa"; }

        public bool ZaliczkowyKoncowy() { return Koncowy && DokumentZaliczkowy != null; }
    }

    public class DokumentPZ : DokumentHandlowy
    {
    }

    public class DokumentPW : Dokument
    {
    }

    public class DokumentZD : DokumentHandlowy
    {
    }

    /// <summary>Issue side of an inter-warehouse move.</summary>
    public class DokumentMMW : Dokument
    {
    }

    /// <summary>Receipt side of an inter-warehouse move; DokumentMMW is its issue from the source warehouse.</summary>
    public class DokumentMMP : Dokument
    {
        public DokumentMMW DokumentMMW { get; set; }

        internal override IEnumerable<EntityDataObjectBase> ZapisywaneZNia()
        {
            return base.ZapisywaneZNia().Concat(new EntityDataObjectBase[] { DokumentMMW });
        }
    }

    public class DokumentWZ : Dokument
    {
    }

    public class DokumentRW : Dokument
    {
    }

    public class DokumentOE : DokumentHandlowy
    {
    }
}

namespace InsERT.Moria.ModelDanych
{
    /// <summary>Quantity and amount text as the SDK shows it in messages.</summary>
    public static class FormatowanieLiczb
    {
        public static string Formatuj(this decimal wartosc) { return wartosc.ToString("0.####", System.Globalization.CultureInfo.CurrentCulture); }

        public static string Formatuj(this decimal wartosc, int miejscaPoPrzecinku) { return wartosc.ToString("N" + miejscaPoPrzecinku, System.Globalization.CultureInfo.CurrentCulture); }
    }
}
