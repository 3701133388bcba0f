using System;
using System.Collections.Generic;
using System.Linq;
using emoToolKit.Data.A2C;

namespace emoToolKit.ExtensionMethods
{
    /// <summary>
    /// Wyliczanie ceny sprzedaży produktu z ceny zakupu: marża (ręczna, kategorii albo sklepu wg przedziału ceny),
    /// marża producenta, opłata, koszt dostawy, VAT i zaokrąglenia ustawień produktów.
    /// </summary>
    public static class ProductExtensions
    {
        public class input
        {
            public bool IsAllegro { get; set; }
            public int kategoria { get; set; }
            public bool grosik { get; set; }
            public bool grosiczek { get; set; }
            public bool large { get; set; }
            /// <summary>Marża w procentach podana ręcznie; 0 = z tabel marż.</summary>
            public decimal marza { get; set; }
            /// <summary>Stała opłata doliczana do ceny netto.</summary>
            public decimal oplata { get; set; }
            public bool round { get; set; }
            public int sklep { get; set; }
            /// <summary>Ustalona cena brutto; gdy większa od zera, zastępuje wyliczenie.</summary>
            public decimal ustalona { get; set; }
            /// <summary>Stawka VAT w procentach.</summary>
            public decimal vat { get; set; }
            public List<kategorie> xKategorie { get; set; }
            public List<kategorie_Marza> xKategorieMarze { get; set; }
            public List<marza> xMarze { get; set; }
            /// <summary>Dodatkowa marża producenta w procentach.</summary>
            public decimal marzaProducenta { get; set; }
            public bool withOutMargin { get; set; }
            public decimal deliveryCost { get; set; }
            public int producerId { get; set; }
        }

        /// <summary>Ścieżka kategorii programu od korzenia, np. "Dom &gt; Kuchnia &gt; Garnki".</summary>
        public static string GetCategoryPath(int kategoria, List<kategorie> xKategorie)
        {
            var names = new List<string>();
            var visited = new HashSet<int>();
            var current = xKategorie?.FirstOrDefault(a => a.kat_Id == kategoria);
            while (current != null && visited.Add(current.kat_Id))
            {
                names.Insert(0, current.kat_Nazwa);
                long? parent = current.kat_Rodzic;
                current = parent.HasValue && parent.Value > 0 ? xKategorie.FirstOrDefault(a => a.kat_Id == parent.Value) : null;
            }
            return string.Join(" > ", names);
        }

        /// <summary>Marża w procentach dla ceny zakupu: najpierw przedział kategorii, potem przedział sklepu.</summary>
        public static decimal GetMargin(decimal purchasePrice, input input)
        {
            if (input.marza > 0)
                return input.marza;

            var categoryMargin = input.xKategorieMarze?
                .FirstOrDefault(a => a.km_Kategoria == input.kategoria && purchasePrice >= a.km_Od && (a.km_Do <= 0 || purchasePrice <= a.km_Do));
            if (categoryMargin != null)
                return categoryMargin.km_Marza;

            var shopMargin = input.xMarze?
                .FirstOrDefault(a => a.mar_Sklep == input.sklep && purchasePrice >= a.mar_Od && (a.mar_Do <= 0 || purchasePrice <= a.mar_Do));
            return shopMargin != null ? shopMargin.mar_Marza : 0;
        }

        /// <summary>Cena brutto sprzedaży wyliczona z ceny zakupu netto.</summary>
        public static decimal GetPriceBrutto(this decimal purchasePrice, input input)
        {
            if (input.ustalona > 0)
                return input.ustalona;

            decimal netto = purchasePrice;
            if (!input.withOutMargin)
                netto = netto * (1 + (GetMargin(purchasePrice, input) + input.marzaProducenta) / 100m);
            netto += input.oplata + input.deliveryCost;

            decimal brutto = netto * (1 + input.vat / 100m);

            if (input.round)
                brutto = Math.Ceiling(brutto);
            else
                brutto = Math.Round(brutto, 2, MidpointRounding.AwayFromZero);

            // Końcówki cen: grosik daje ,99 (np. 20,00 -> 19,99), grosiczek ,90 (np. 20,00 -> 19,90).
            if (input.grosik && brutto >= 1)
                brutto = Math.Ceiling(brutto) - 0.01m;
            else if (input.grosiczek && brutto >= 1)
                brutto = Math.Ceiling(brutto) - 0.10m;

            return brutto;
        }
    }
}
