namespace emo.SharedCode.webAPI.Order
{
    public class VatMap
    {
        public string VAT { get; set; }
        public int Country { get; set; }
        public string CountryISO { get; set; }
        public string NewVAT { get; set; }
        /// <summary>
        /// The initializer makes a new instance hold 0, not null; Category is null only when null
        /// is assigned or sent.
        /// </summary>
        public int? Category { get; set; } = 0;
        public bool IsCompany { get; set; }
        public string Transakcja { get; set; }
        /// <summary>
        /// Has no initializer, so it starts null, unlike Category.
        /// </summary>
        public int? KodTransakcji { get; set; }
        public bool NegativeVerified { get; set; }
        public bool IsNet { get; set; }
    }
}
