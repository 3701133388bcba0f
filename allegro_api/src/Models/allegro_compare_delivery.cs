/*
 * Holds a decimal range from adc_From to adc_To with an amount. The row belongs through
 * adc_Setting to a shop and is deleted with it.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("allegro_compare_deliveries")]
    public class allegro_compare_delivery
    {
        [Key]
        public int adc_Id { get; set; }
        [ForeignKey("sklepy")]
        public int? adc_Setting { get; set; }
        /// <summary>
        /// No precision is configured for these decimals, so EF's default of 18,2 applies.
        /// </summary>
        public decimal? adc_From { set; get; }
        public decimal? adc_To { set; get; }
        public decimal? adc_Amount { set; get; }
        public virtual sklepy sklepy { get; set; }
    }
}
