using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.GetDane;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Wspólna część silników eksportu do sklepu: ustawienia sklepu (IdUstawienia, Webserwis,
    /// Produkty), baza programu (ConnStr) i połączenie z webserwisem. nazwa to nazwa procesu
    /// wołającego, przekazywana webserwisowi w nagłówku.
    /// </summary>
    public abstract class Silnik
    {
        protected readonly string Nazwa;
        protected readonly int IdUstawienia;
        protected readonly Webserwis uWebserwis;
        protected readonly Produkty uProdukty;
        protected readonly string ConnStr;
        protected readonly IGetDane Dane;
        protected readonly Polaczenie Polaczenie;

        /// <summary>Opis błędu ostatniej operacji; pusty po udanej.</summary>
        public string ErrMsg { get; protected set; } = string.Empty;

        /// <summary>Przerwa w milisekundach między kolejnymi zapytaniami jednej operacji.</summary>
        public int CzasPostoju { get; set; }

        protected Silnik(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane)
        {
            Nazwa = nazwa ?? string.Empty;
            IdUstawienia = idUstawienia;
            this.uWebserwis = uWebserwis;
            this.uProdukty = uProdukty;
            ConnStr = connStr;
            Dane = dane;
            Polaczenie = new Polaczenie(uWebserwis, Nazwa);
        }

        /// <summary>Rodzaj webserwisu z ustawień.</summary>
        public string Webserwis
        {
            get { return uWebserwis?.typWebserwisu ?? string.Empty; }
        }

        /// <summary>Wywołuje metodę webserwisu; przy błędzie zwraca default(T) i ustawia ErrMsg.</summary>
        protected T Wyslij<T>(string metoda, SendHelperREST.TypeREST typ, object dane = null)
        {
            T wynik = Polaczenie.Wyslij<T>(metoda, typ, dane);
            ErrMsg = Polaczenie.ErrMsg;
            return wynik;
        }

        /// <summary>Wywołuje metodę webserwisu bez odczytu odpowiedzi; true przy kodzie 2xx.</summary>
        protected bool Wykonaj(string metoda, SendHelperREST.TypeREST typ, object dane = null)
        {
            Wyslij<string>(metoda, typ, dane);
            return Polaczenie.Udane;
        }

        protected void Postoj()
        {
            if (CzasPostoju > 0)
                System.Threading.Thread.Sleep(CzasPostoju);
        }
    }

    /// <summary>Wynik przyjęcia jednej pozycji przez webserwis (wysyłki zbiorcze).</summary>
    public class WynikPozycji
    {
        /// <summary>Klucz pozycji z zapytania (symbol, id, GUID).</summary>
        public string Klucz { get; set; }
        /// <summary>Id obiektu w sklepie.</summary>
        public string IdSklep { get; set; }
        /// <summary>I dodany, U zmieniony, D usunięty.</summary>
        public string Operacja { get; set; }
        public bool Odebrano { get; set; }
        public string Msg { get; set; }
    }
}
