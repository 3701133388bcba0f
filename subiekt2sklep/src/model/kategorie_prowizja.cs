/*
 * Entity storing kp_Prowizja as text of at most 50 characters against an optional Subiekt group id
 * and an optional shop, with a navigation to sklepy.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class kategorie_prowizja
    {
        [Key]
        public int kp_Id { get; set; }
        public Nullable<int> kp_GrupaSubiekt { get; set; }
        [StringLength(50)]
        public string kp_Prowizja { get; set; }
        public Nullable<int> kp_Sklep { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
