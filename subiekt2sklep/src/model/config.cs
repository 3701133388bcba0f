/*
 * Entity mapped to the config table, with an int key and a collection of config_pola rows that
 * point back to it through their config navigation.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("config")]
    public class config
    {
        /// <summary>
        /// The collection starts empty, so a new instance can take fields straight away.
        /// </summary>
        public config()
        {
            this.config_pola = new HashSet<config_pola>();
        }
    
        [Key]
        public int conf_Id { get; set; }
        [StringLength(255)]
        public string conf_Nazwa { get; set; }
        public Nullable<int> conf_Typ { get; set; }
    
        public virtual ICollection<config_pola> config_pola { get; set; }
    }
}
