/*
 * Maps each row of the spedytorzy table to an entity, with an optional sped_Sklep number and a
 * sklepy navigation property.
 */
namespace subiekt2sklep.model
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("spedytorzy")]
    public class spedytorzy
    {
        public spedytorzy()
        {
        }
    
        /// <summary>
        /// With DatabaseGeneratedOption.None the database does not generate sped_Id, so the caller
        /// must set a unique value before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int sped_Id { get; set; }
        [StringLength(50)]
        public string sped_Nazwa { get; set; }
        public int? sped_Sklep { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
