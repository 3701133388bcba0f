using System.Collections.Generic;

namespace emoToolKit.ERP.web
{
    /// <summary>Parametr (cecha) produktu wysyłany do sklepu, w układzie zwykłym albo opcji produktu.</summary>
    public class ParametrHelper
    {
        public string Symbol { get; set; }
        public string Parametr { get; set; }
        public string Wartosc { get; set; }
        public string NazwaGrupy { get; set; }
        /// <summary>Opcje produktu: symbol grupy, wartość i symbol wartości.</summary>
        public string group_symbol { get; set; }
        public string param_value { get; set; }
        public string param_value_symbol { get; set; }
    }

    /// <summary>Stany produktu w magazynach sklepu.</summary>
    public class cmagazyn
    {
        public List<webMagazynCecha> Magazyny { get; set; } = new List<webMagazynCecha>();
    }

    /// <summary>Stan produktu (Kod) w jednym magazynie.</summary>
    public class webMagazynCecha
    {
        public string Kod { get; set; }
        public string Magazyn { get; set; }
        public bool Mag_Glowny { get; set; }
        public int? ShopWarehouseId { get; set; }
        public string Stan { get; set; }
        public string Rezerwacja { get; set; }
        public string Ilosc { get; set; }
    }

    public class clsAktualizujStanMin
    {
        /// <summary>Metody aktualizacji produktów w sklepie (wartości ustawienia metody aktualizacji).</summary>
        public static class SprawdzMetodeAktualizacji
        {
            /// <summary>Nowe produkty bez stanu nie są dodawane do sklepu.</summary>
            public const int StanowiskoMin = 2;
            /// <summary>Usunięte produkty nie są dodawane, a w sklepie dostają stan zero.</summary>
            public const int UsunOrazZero = 3;
        }
    }
}
