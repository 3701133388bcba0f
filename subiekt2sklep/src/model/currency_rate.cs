/*
 * Entity mapped to currency_rates, holding a name of up to 10 characters and its exchange rate,
 * optionally tied to a sklepy record.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("currency_rates")]
    public class currency_rate
    {
        [Key]
        public int currency_Id { get; set; }
        [StringLength(10)]
        public string currency_Name { get; set; }
        /// <summary>
        /// This field is not nullable, so each row has a rate; a new instance holds 0.
        /// </summary>
        public decimal currency_ExchangeRate { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> currency_Setting { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
