/*
 * Maps AutomaticActions rows, each optionally tied to a sklepy row through Setting and carrying a
 * name, a group, an enable flag and three nullable integer codes.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("AutomaticActions")]
    public partial class AutomaticAction
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The attribute names the sklepy navigation below, and a null Setting leaves the action
        /// unlinked, so the relationship is optional.
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> Setting { get; set; }
        [StringLength(50)]
        public string Name { get; set; }
        [StringLength(50)]
        public string Group { get; set; }
        public Nullable<bool> Enable { get; set; }
        public Nullable<int> AutoEvent { get; set; }
        public Nullable<int> AutoAction { get; set; }
        public Nullable<int> AutoOrder { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
