using bralaVik.Rejestry.Helpers;

namespace emoToolKit.Eksport
{
    /// <summary>Ceny progowe (gradacja cen od ilości) produktów w sklepie.</summary>
    public class gradacja : Silnik
    {
        /// <summary>Znacznik paczki wysyłki (progi spoza paczki sklep może usunąć).</summary>
        public string SK { get; set; } = string.Empty;
        public string Symbol { get; set; } = string.Empty;
        /// <summary>Progi w postaci "[od,cena][od,cena]..." (dla webserwisów przyjmujących całość naraz).</summary>
        public string KQS { get; set; } = string.Empty;
        public string Cena { get; set; } = string.Empty;
        public string Przedzial { get; set; } = string.Empty;
        public string PrzedzialDo { get; set; } = string.Empty;

        public gradacja(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, null)
        {
        }

        public string TypWebserwisu
        {
            get { return Webserwis; }
        }

        /// <summary>Wysyła próg (albo progi KQS) produktu Symbol.</summary>
        public bool Wyslij()
        {
            return Wykonaj("gradacja", SendHelperREST.TypeREST.Post, new { SK, Symbol, KQS, Cena, Przedzial, PrzedzialDo });
        }

        /// <summary>Wysyła paczkę progów "[symbol,od,cena,do];...".</summary>
        public bool WyslijFast(string paczka)
        {
            return Wykonaj("gradacja/paczka", SendHelperREST.TypeREST.Post, new { SK, Dane = paczka });
        }
    }
}
