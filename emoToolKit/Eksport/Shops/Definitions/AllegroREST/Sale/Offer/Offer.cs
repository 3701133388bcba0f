/*
 * Holds the result of validating an offer and the shape of an offer parameter. A parameter carries
 * dictionary value ids, free-text values or a from/to range.
 */
using System;
using System.Collections.Generic;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer
{
    /// <summary>Wynik walidacji oferty.</summary>
    public class Validation
    {
        public List<Error> errors { get; set; }
        /// <summary>
        /// Nullable, so a missing validation time stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? validatedAt { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string details { get; set; }
        public string message { get; set; }
        public string path { get; set; }
        public string userMessage { get; set; }
    }

    /// <summary>Parametr oferty.</summary>
    public class Parameter
    {
        public string id { get; set; }
        public List<string> valuesIds { get; set; }
        public List<string> values { get; set; }
        public RangeValue rangeValue { get; set; }
        /// <summary>
        /// These flags are nullable so that a field that was not sent stays apart from an explicit
        /// false.
        /// </summary>
        public bool? required { get; set; }
        public bool? requiredForProduct { get; set; }
        public bool? describesProduct { get; set; }
    }

    public class RangeValue
    {
        /// <summary>
        /// The range bounds are strings, so a number in them stays exactly as written and is never
        /// parsed.
        /// </summary>
        public string from { get; set; }
        public string to { get; set; }
    }
}
