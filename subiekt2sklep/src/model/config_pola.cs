/*
 * Entity row that belongs to one config through cp_Config and its config navigation. It holds four
 * strings of up to 255 characters each, a nullable import flag and a type.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class config_pola
    {
        [Key]
        public long cp_Id { get; set; }
        public Nullable<int> cp_Config { get; set; }
        [StringLength(255)]
        public string cp_Allegro { get; set; }
        [StringLength(255)]
        public string cp_Excel { get; set; }
        [StringLength(255)]
        public string cp_Default { get; set; }
        public Nullable<bool> cp_Import { get; set; }
        [StringLength(255)]
        public string cp_Operator { get; set; }
        public Nullable<int> cp_Typ { get; set; }
    
        public virtual config config { get; set; }
    }
}
