using System;

namespace lormeVan.Set.Produkty
{
   /// <summary>
   /// Price levels of one product or variant, each held as a net and a gross value. The class keeps
   /// no link between the two, so each pair must be set on its own.
   /// </summary>
   public  class Cena:ICloneable
    {
        #region Właściwości
        /// <summary>
        /// Cena detaliczna netto
        /// </summary>
        public decimal Detal { get; set; }
        /// <summary>
        /// Cena detaliczna brutto
        /// </summary>
        public decimal DetalBrutto { get; set; }
        /// <summary>
        /// Cena hurtowa netto
        /// </summary>
        public decimal Hurt { get; set; }
        /// <summary>
        /// Extra net price levels. They are matched by name to the Poziom3, Poziom4 and Poziom5
        /// price-level settings in Ustawienia.
        /// </summary>
        public decimal Poziom3 { get; set; }
        public decimal Poziom4 { get; set; }
        public decimal Poziom5 { get; set; }

        /// <summary>
        /// Cena hurtowa brutto
        /// </summary>
        public decimal HurtBrutto { get; set; }
        /// <summary>
        /// Cena promocyjna netto
        /// </summary>
        public decimal Promocja { get; set; }
        /// <summary>
        /// Cena promocyjna brutto
        /// </summary>
        public decimal PromocjaBrutto { get; set; }
        /// <summary>
        /// Gross values of the extra levels. Nothing here derives them from the net values above.
        /// </summary>
        public decimal Poziom3Brutto { get; set; }
        public decimal Poziom4Brutto { get; set; }
        public decimal Poziom5Brutto { get; set; }
        /// <summary>
        /// Cena zakupu netto
        /// </summary>
        public decimal Zakupu { get; set; }
        #endregion

        #region Publiczne interfejsy
        /// <summary>
        /// A shallow copy is enough because every field is a decimal value type, so the copy shares
        /// no state with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
