/*
 * Entity mapped to the cechy table and keyed by c_Id. It owns collections of cechy_produkty and
 * cechy_wartosci rows, which link back to it through their cechy navigation.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("cechy")]
    public class cechy
    {
        /// <summary>
        /// Both collections start as empty sets, so code can add children to a new instance without
        /// a null check.
        /// </summary>
        public cechy()
        {
            this.cechy_produkty = new HashSet<cechy_produkty>();
            this.cechy_wartosci = new HashSet<cechy_wartosci>();
        }
    
        [Key]
        public long c_Id { get; set; }
        public Nullable<int> c_Sklep { get; set; }
        [StringLength(50)]
        public string c_Nazwa { get; set; }
        public Nullable<int> c_Wsklepie { get; set; }
        [StringLength(50)]
        public string c_Grupa { get; set; }
    
        public virtual ICollection<cechy_produkty> cechy_produkty { get; set; }
        public virtual ICollection<cechy_wartosci> cechy_wartosci { get; set; }
    }
}
