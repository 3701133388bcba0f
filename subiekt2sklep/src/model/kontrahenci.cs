/*
 * Entity for the kontrahenci table, keyed by a long kh_Id, holding name, kh_SK, email and NIP
 * strings with length limits, an optional shop id and a navigation to sklepy.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("kontrahenci")]
    public class kontrahenci
    {
        [Key]
        public long kh_Id { get; set; }
        [StringLength(255)]
        public string kh_Nazwa { get; set; }
        [StringLength(50)]
        public string kh_SK { get; set; }
        [StringLength(150)]
        public string kh_Mail { get; set; }
        public Nullable<int> kh_Sklep { get; set; }
        [StringLength(50)]
        public string kh_NIP { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
