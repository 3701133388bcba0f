/*
 * Maps the sl_uwagi entity, keyed by us_Id, with a navigation collection of related uwagi rows.
 */
namespace subiekt2sklep.model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class sl_uwagi
    {
        public sl_uwagi()
        {
            // Starting the collection as an empty HashSet lets code add related uwagi without a
            // null check, and keeps duplicate references out.
            this.uwagi = new HashSet<uwagi>();
        }
    
        [Key]
        public int us_Id { get; set; }
        [StringLength(50)]
        public string us_Nazwa { get; set; }
        [StringLength(250)]
        public string us_Tekst { get; set; }
    
        public virtual ICollection<uwagi> uwagi { get; set; }
    }
}
