using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Faktury;
using lormeVan.Set.Kontrahent;
using System;
using System.Collections.Generic;


namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Mirrors the web API TypeDocument; the numbers must stay equal in both.
    /// </summary>
    public enum TypeDocument{
        RW = 10,
        KP = 13,
        RemoveKP = 14
    }

    /// <summary>
    /// brutto is 0, so an unset value means gross prices.
    /// </summary>
    public enum TypCen{
        brutto = 0,
        netto = 1
    }

    /// <summary>
    /// Contract for creating and changing orders. Dispose it to release the connection resources it
    /// holds. KolejnoscMagazynow sets which warehouse is tried first, and NoweLinie holds the lines
    /// added during processing. ErrMsg holds the reason whenever a bool method returns false.
    /// </summary>
    public interface IZamowienia : IDisposable
    {
        object UrlAPI { get; set; }
        List<Linia> NoweLinie { get; set; }
        int EventID { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        ConnectionInfo ConnectionInfo { get; set; }
        List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }
        /// <summary>
        /// Checks by both id and number whether the order is complete.
        /// </summary>
        bool IsCompleted(int ID, string Numer);
        bool Dodaj(Dane dane, Adres adrDostawy);

        /// <summary>
        /// DodajZD and DodajMM take the same inputs and produce the same result type.
        /// </summary>
        ResultMM DodajZD(List<Dokument> zam, Opcje.MM Ustawienia);
        ResultMM DodajMM(List<Dokument> zam, Opcje.MM Ustawienia);

        bool DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje);

        /// <summary>
        /// The three number getters read different document kinds for the same id.
        /// </summary>
        string GetNumber(int dokId);
        string GetNumberFa(int dokId);
        string GetNumberZam(int dokId);


        bool Zmien(Dane dane);
        /// <summary>
        /// Looks up a warehouse id by name; the next method goes the other way.
        /// </summary>
        int ZnajdzMagazyn(string nazwaMagazynu);
        string ZnajdzMagazynId(int idMagazynu);

        /// <summary>
        /// Assembles kits for the added orders in the given warehouse. issueMethod chooses how
        /// components are issued.
        /// </summary>
        Message ZmontujKomplety(List<Order> dodaneZamowienia, int magazyn, string issueMethod);
        Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn);

        /// <summary>
        /// Metoda pobiera potrzebne do wyliczenia rotacji ceny, a następnie wylicza ile trzeba przenieść MM w celu otrzymania oczekiwanej marży
        /// </summary>
        bool ObliczRotacje(List<Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument);

        /// <summary>
        /// Queues a transfer worked out by ObliczRotacje; WykonajMMPoRotacji then runs the queue.
        /// </summary>
        void DodajMMDoKolejki(WspolczynnikRotacji rotacja);

        bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia);

        /// <summary>
        /// Metoda do pobrania / akutalizacji flagi
        /// </summary>
        /// <param name="dokId">Id dokumentu (zamówienia)</param>
        /// <param name="status">0 - pobranie flagi; 1 - 5 ustawienia flagi</param>
        /// <param name="idUstawienia">id firmy</param>
        /// <param name="UzytkownikId">Id operatora</param>
        /// <param name="Dostawa">Nazwa sposobu dostawy</param>
        /// <param name="Platnosc">Nazwa formy płatności</param>
        /// <param name="FlagaId">Id flagi (0 - domyślna)</param>
        /// <param name="opis">Opis flagi</param>
        /// <param name="numer">Numer paczki</param>
        bool ZmienFlage(int dokId, int status,int idUstawienia, int UzytkownikId, string Dostawa
                             , string Platnosc, int FlagaId,string opis, out string numer);
        /// <summary>
        /// Reads the flag that ZmienFlage sets.
        /// </summary>
        int GetFlag(int dokId);

        /// <summary>
        /// Returns the package number through numer.
        /// </summary>
        bool ZmienNumerPrzesylki(SetPaczka dane,out string numer);
        bool ZmienStatusERP(int dokId, string status);
        bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> pola,out string numer);


    }
}
