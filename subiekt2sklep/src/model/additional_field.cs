/*
 * Entity Framework entity for the additional_fields table, pairing a named field with a shop-side
 * id and an ERP-side field for one sklepy row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("additional_fields")]
    public class additional_field
    {
        [Key]
        public int addf_Id { get; set; }

        /// <summary>
        /// Nullable foreign key resolved through the sklepy navigation property; a null leaves the
        /// field attached to no sklepy row.
        /// </summary>
        [ForeignKey("sklepy")]
        public int? addf_Sklep { get; set; }

        [MaxLength(255)]
        public string addf_Name { get; set; }

        [MaxLength(50)]
        public string addf_ShopId { get; set; }

        [MaxLength(50)]
        public string addf_PoleWlasne { get; set; }

        public bool? addf_Export { get; set; }

        public bool? addf_Uwagi { get; set; }

        [MaxLength(50)]
        public string addf_Type { get; set; }
        [StringLength(50)]
        public string addf_PoleERP { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
