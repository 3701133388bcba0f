/*
 * Entity holding an optional long language id, a shop id, a visibility flag and a field name of at
 * most 50 characters, with navigations to language and sklepy.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class language_sklep
    {
        [Key]
        public int langs_Id { get; set; }
        public Nullable<long> langs_Lang { get; set; }
        public Nullable<bool> langs_Widok { get; set; }
        public Nullable<int> langs_Sklep { get; set; }
        [StringLength(50)]
        public string langs_Pole { get; set; }
    
        public virtual language language { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
