/*
 * Declares the product writer with its update-kind enum. It covers Dodaj and DodajZdjecie, lookup
 * through Szukaj and SzukajEAN, and bulk ChangePrice and ChangeCustomFields, all over an object
 * connection and transaction plus an Ustawienia object.
 */
using bralaVik.web;
using System.Collections.Generic;
using System.ComponentModel;

namespace lormeVan.Set.Produkty
{
    public enum TypAktualizacji{
        Wszystko = 0,
        TylkoCeny = 1,
        TylkoZdjecia = 2,
        TylkoKategorie = 3,
        TylkoOpis = 4,
        TylkoWaga = 5,
        TylkoNazwa = 6,
        TylkoOpisSkrocony = 7,
        TylkoEAN = 8,
        TylkoCena = 9,
        TylkoModel = 10,
        TylkoURL = 11,
        // names the callers use (003 sklep_produkty2/s_opis, the GT and nexo writers)
        All = Wszystko,
        DodajAktualizuj = Wszystko,
        Opis = TylkoOpis,
        /// <summary>
        /// Opis and OpisProduktu are both 4, so they compare equal, only one of them may appear as
        /// a switch case label, and ToString may return either name.
        /// </summary>
        OpisProduktu = TylkoOpis,
        Kategoria = TylkoKategorie,
        Waga = TylkoWaga,
        Zdjecia = TylkoZdjecia,
        Nazwa = TylkoNazwa,
        KrotkiOpis = TylkoOpisSkrocony,
        EAN = TylkoEAN,
        Cena = TylkoCena,
        Model = TylkoModel,
        URL = TylkoURL,
        /// <summary>
        /// Values 12 to 14 exist only here; the emo.SharedCode.webAPI.Product copy stops at 11, so
        /// casting Lokalizacja there through int gives a value that Enum.IsDefined rejects.
        /// </summary>
        Lokalizacja = 12,
        PoleIdProduktu = 13,
        PoleNumerAukcji = 14
    }

    public interface iProdukty
    {
        List<Nexo.AtrybutSKU> lAtrybuty { get; set; }

        int TowarId { get; set; }
        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        Ustawienia Konfiguracja { get; set; }

        bool Dodaj(Produkt Produkt);

        List<int> GetGrupa(List<string> skus);

        bool DodajPW(Contener ds, BackgroundWorker bw);

        SearchSKU SzukajEAN(string EAN, int magazyn);

        int Szukaj(string symbol, string EAN, string poCzymSzkac, bool wyszukajproduktEAN = false);

        /// <summary>
        /// Inside an implementation the TowarId parameter hides the TowarId property, so the
        /// property can only be reached as this.TowarId.
        /// </summary>
        bool DodajZdjecie(int TowarId, DaneZdjecia dane);

        bool SetSklepInternet(int TowarId, bool znacznik);


        bool ZmienPoleDodatkowe(string pole, string wartosc, int produkt);

        bool CzyUsluga(string symbol, string poCzymSzkac,int magazyn); 

        string GetTax(string symbol,decimal tax,string kraj);

        bool ChangePrice(List<BulkProdukt> products);
        bool ChangeCustomFields(List<BulkProdukt> products);

        List<BulkProdukt> GetPurchisePrice(List<BulkProdukt> products,int magazyn);

        bool UsunZdjecia(int TowarId);
    }
}
