/*
 * Entity row holding one name of up to 50 characters for the cechy record reached through its
 * navigation; it belongs to cechy.cechy_wartosci.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class cechy_wartosci
    {
        [Key]
        public long cw_Id { get; set; }
        public Nullable<long> cw_Cecha { get; set; }
        [StringLength(50)]
        public string cw_Nazwa { get; set; }
        public Nullable<int> cw_Wsklepie { get; set; }
        public Nullable<int> cw_Wsubiekt { get; set; }
    
        public virtual cechy cechy { get; set; }
    }
}
