/*
 * Eight decimal totals that all start at zero; nothing here computes Netto, Vat or Brutto from the
 * other members.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class Wartosci
    {
        public decimal BruttoUS { get; set; }
        public decimal BruttoTW { get; set; }
        public decimal NettoTW { get; set; }
        public decimal NettoUS { get; set; }
        public decimal Netto { get; set; } = 0;
        public decimal Brutto { get; set; } = 0;
        public decimal Vat { get; set; } = 0;
        public decimal SumaIlosci { get; set; } = 0;
    }
}
