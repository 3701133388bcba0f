/*
 * Holds one set of values as a plain class with auto-properties, so any code can read and write
 * each field directly. The StringLength attributes only take effect when DataAnnotations
 * validation runs on an instance.
 */
using System.ComponentModel.DataAnnotations;

namespace subiekt2sklep.model
{
    public class CzasRealizacjiViewModel
    {
        public int Id { get; set; }
        public int? Sklep { get; set; }
        [StringLength(255)]
        public string NazwaJest { get; set; }
        [StringLength(255)]
        public string NazwaNiema { get; set; }
        [StringLength(50)]
        public string Dostepnosc { get; set; }
        public int? Jest { get; set; }
        public int Jest2 { get; set; }
        public int Time { get; set; }
        public int? Niema { get; set; }
        [StringLength(50)]
        public string WartoscJest { get; set; }
        [StringLength(50)]
        public string WartoscNieMa { get; set; }
        public int? Typ { get; set; }
        public int? HourQty { get; set; }
        public int? HourNoQty { get; set; }
        public int? Kolejnosc { get; set; }
        public string OpisDostepnosci { get; set; }
        public string OpisDostepnosciNieMa { get; set; }
        public string Sku { get; set; }
        public int TypeDostepny { get; set; }
        public string DeliveryTimeMin { get; set; }
        public int? MaxDeliveryTimeDays { get; set; }

        /// <summary>
        /// Sets the two availability description strings to empty, so a freshly built instance
        /// never has null there. All the other string properties start out null.
        /// </summary>
        public CzasRealizacjiViewModel()
        {
            OpisDostepnosci = string.Empty;
            OpisDostepnosciNieMa = string.Empty;
        }
    }
}
