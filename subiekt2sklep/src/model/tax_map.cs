/*
 * Maps a tax mapping row that pairs tax_VatId with tax_NewVatId alongside transaction type,
 * category and a company flag. The row is optionally tied through tax_Sklep to a sklepy record.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class tax_map
    {
        [Key] public int tax_Id { get; set; }
        public int tax_Kraj { get; set; }
        /// <summary>
        /// Nullable, so a mapping may be stored without any linked shop.
        /// </summary>
        [ForeignKey("Sklepy")] public int? tax_Sklep { get; set; }
        [StringLength(100)] public string tax_VatId { get; set; }
        [StringLength(100)] public string tax_NewVatId { get; set; }
        public bool tax_IsCompany { get; set; }
        [StringLength(100)] public string tax_TypeTransaction { get; set; }
        public int? tax_Category { get; set; }
        public int? tax_CodeTransaction { get; set; }
        public bool tax_NegativeVerified { get; set; }
        //nawigacja
        public virtual sklepy Sklepy { get; set; }
    }
}
