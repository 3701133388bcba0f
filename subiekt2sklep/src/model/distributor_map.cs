/*
 * Entity row with a name of up to 255 characters, a tax id of up to 50 characters, a required
 * enable flag and an optional link to a sklepy record through the Sklepy navigation.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class distributor_map
    {
        [Key]
        public int dist_Id { get; set; }
        [StringLength(255)]
        public string dist_Name { get; set; }
        [StringLength(50)]
        public string dist_TaxID { get; set; }
        public bool dist_Enable { get; set; }
        [ForeignKey("Sklepy")]
        public Nullable<int> dist_Shop { get; set; }
    
        public virtual sklepy Sklepy { get; set; }
    }
}
