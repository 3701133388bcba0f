using System.Collections.Generic;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.GetDane;

namespace emoToolKit.Eksport
{
    /// <summary>Kategorie sklepu: pobieranie drzewa i dodawanie kategorii.</summary>
    public class kategorie : Silnik
    {
        /// <summary>Kategoria sklepu: id, nazwa, id rodzica (0 dla głównych) i ścieżka.</summary>
        public class Category
        {
            public long Id { get; set; }
            public string Nazwa { get; set; } = string.Empty;
            public int? Rodzic { get; set; }
            public string Path { get; set; } = string.Empty;
        }

        private class NowaKategoria
        {
            public string Id { get; set; }
            public string Rodzic { get; set; }
        }

        /// <summary>Nowy sposób dodawania: rodzic wskazany przez IdRodzicaSklepowego, a nie przez klucz.</summary>
        public bool NewWay { get; set; }
        /// <summary>Id kategorii w sklepie (po dodaniu: id nowej kategorii).</summary>
        public string IdKategoriiSklepowej { get; set; } = "0";
        /// <summary>Id rodzica w sklepie dla dodawanej kategorii.</summary>
        public long IdRodzicaSklepowego { get; set; }
        /// <summary>Id rodzica kategorii w sklepie (po dodaniu: rodzic nadany przez sklep).</summary>
        public string RodzicKategorii { get; set; } = "0";

        public kategorie(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
        }

        /// <summary>Wszystkie kategorie sklepu; pusta lista przy błędzie (opis w ErrMsg).</summary>
        public List<Category> PobierzXML()
        {
            return Wyslij<List<Category>>("kategorie", SendHelperREST.TypeREST.Get) ?? new List<Category>();
        }

        /// <summary>
        /// Dodaje kategorię nazwa z kluczem obcym klucz (rodzic: kluczRodzica albo IdRodzicaSklepowego).
        /// Po udanym dodaniu IdKategoriiSklepowej i RodzicKategorii mają id nadane przez sklep.
        /// </summary>
        public bool WyslijKategorie(string nazwa, string klucz, string kluczRodzica = "", string opis = null)
        {
            var odp = Wyslij<NowaKategoria>("kategorie", SendHelperREST.TypeREST.Post, new
            {
                Nazwa = nazwa,
                KluczObcy = klucz,
                KluczObcyRodzica = NewWay ? string.Empty : (kluczRodzica ?? string.Empty),
                Rodzic = IdRodzicaSklepowego,
                Opis = opis ?? string.Empty
            });
            if (odp == null || string.IsNullOrEmpty(odp.Id) || odp.Id == "0")
            {
                if (string.IsNullOrEmpty(ErrMsg))
                    ErrMsg = "Sklep nie dodał kategorii";
                return false;
            }
            IdKategoriiSklepowej = odp.Id;
            RodzicKategorii = string.IsNullOrEmpty(odp.Rodzic) ? IdRodzicaSklepowego.ToString() : odp.Rodzic;
            return true;
        }
    }
}
