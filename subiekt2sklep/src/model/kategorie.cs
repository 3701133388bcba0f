/*
 * Entity for the kategorie table linking a local kat_Id to a shop-side long id, a name, a parent
 * id, a shop, an existence flag and a last update time.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("kategorie")]
    public class kategorie
    {
        [Key]
        public int kat_Id { get; set; }
        public Nullable<long> kat_SklepId { get; set; }
        [StringLength(255)]
        public string kat_Nazwa { get; set; }
        /// <summary>
        /// Declared long, the same type as kat_SklepId rather than kat_Id.
        /// </summary>
        public Nullable<long> kat_Rodzic { get; set; }
        public Nullable<int> kat_Sklep { get; set; }
        public Nullable<bool> kat_Istnieje { get; set; }
        public Nullable<System.DateTime> kat_Updated { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
