using System;
using System.Collections.Generic;

namespace emoToolKit.Eksport.Interface.Produkt
{
    /// <summary>Rodzaje wpisów słownika sklepu (pamięci podręcznej obiektów sklepu).</summary>
    public enum TypDictionary
    {
        Producer = 1,
        Variant = 2,
        Unit = 3,
        Taxes = 4,
        Gauges = 5,
        VariantGroup = 6,
        VariantValue = 7,
        Promo = 8,
        Product = 9,
        Stock = 10,
        Shop = 11,
        Warehouse = 12,
        Currency = 13,
        Categories = 14,
        Dostawca = 15,
        Weight = 16
    }

    /// <summary>
    /// Obiekt sklepu (produkt, producent, jednostka...) z jego id w sklepie, zapamiętany w bazie
    /// programu; Operation mówi, czy eksport go dodał (I), zmienił (U) czy usunął (D).
    /// </summary>
    public class DictionaryShop
    {
        public enum OperationType
        {
            N,
            I,
            U,
            D
        }

        public class TypOpis
        {
            public int typ { get; set; }
            public string komunikat { get; set; }
        }

        /// <summary>Rodzaje wpisów z opisami (do list wyboru).</summary>
        public static List<TypOpis> lTypes
        {
            get
            {
                var l = new List<TypOpis>();
                foreach (TypDictionary t in Enum.GetValues(typeof(TypDictionary)))
                    l.Add(new TypOpis { typ = (int)t, komunikat = t.ToString() });
                return l;
            }
        }

        public long? Id { get; set; }
        public string Name { get; set; }
        public string SKU { get; set; }
        /// <summary>Symbol obiektu (to samo co SKU).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Symbol => SKU;
        public long? ParentId { get; set; }
        public string ParentSKU { get; set; } = string.Empty;
        public TypDictionary Typ { get; set; }
        public string AdditionalInformation { get; set; }
        public DateTime? Updated { get; set; } = DateTime.Now;
        public bool IsUpdated { get; set; }
        public bool Remove { get; set; }
        public string Json { get; set; }
        public OperationType Operation { get; set; } = OperationType.N;
        /// <summary>Id obiektu w sklepie (Id) jako tekst.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string IdSklep { get => Id?.ToString(); set => Id = long.TryParse(value, out long id) ? id : (long?)null; }
    }
}
