/*
 * Entity with an int key and a name of up to 50 characters that owns the czas_realizacji rows
 * whose czasr_Typ points to it.
 */
namespace subiekt2sklep.model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class czas_typ
    {
        public czas_typ()
        {
            this.czas_realizacji = new HashSet<czas_realizacji>();
        }
    
        [Key]
        public int czast_Id { get; set; }
        [StringLength(50)]
        public string czast_Nazwa { get; set; }
    
        public virtual ICollection<czas_realizacji> czas_realizacji { get; set; }
    }
}
