/*
 * Entity keyed by a string kc_SK of at most 50 characters, holding optional kc_Kategoria and
 * kc_Cecha ids and a name; it has no navigation properties.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class kategorie_cechy
    {
        [StringLength(50)]
        [Key]
        public string kc_SK { get; set; }
        public Nullable<int> kc_Kategoria { get; set; }
        [StringLength(50)]
        public string kc_Nazwa { get; set; }
        public Nullable<int> kc_Cecha { get; set; }
    }
}
