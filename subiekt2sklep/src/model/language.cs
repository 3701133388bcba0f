/*
 * Entity for the language table with a name and an ISO code of at most 10 characters, plus the
 * language_sklep rows that refer to it.
 */
namespace subiekt2sklep.model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("language")]
    public class language
    {
        /// <summary>
        /// Starts the collection as an empty HashSet, so rows can be added to a new language
        /// without a null check.
        /// </summary>
        public language()
        {
            this.language_sklep = new HashSet<language_sklep>();
        }
    
        [Key]
        public long lang_Id { get; set; }
        [StringLength(50)]
        public string lang_Nazwa { get; set; }
        [StringLength(10)]
        public string lang_ISO { get; set; }
    
        public virtual language language1 { get; set; }
        public virtual language language2 { get; set; }
        public virtual ICollection<language_sklep> language_sklep { get; set; }
    }
}
