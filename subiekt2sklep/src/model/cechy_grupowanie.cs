/*
 * Entity that pairs cg_NazwaCechy with cg_NazwaGrupy under an optional sklepy record.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class cechy_grupowanie
    {
        [Key]
        public long cg_Id { get; set; }
        /// <summary>
        /// The attribute names the Sklepy navigation, which makes this nullable id its foreign key;
        /// null leaves the row unlinked.
        /// </summary>
        [ForeignKey("Sklepy")]
        public Nullable<int> cg_IdUstawienia { get; set; }
        [StringLength(255)]
        public string cg_NazwaCechy { get; set; }
        [StringLength(255)]
        public string cg_NazwaGrupy { get; set; }
    
        public virtual sklepy Sklepy { get; set; }
    }
}
