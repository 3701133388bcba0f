/*
 * Maps AutomaticActionsValues rows, which are name and value strings each optionally attached to
 * one AutomaticAction through the AutomaticAction column and its AutomaticActions navigation.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web;
    [Table("AutomaticActionsValues")]
    public partial class AutomaticActionsValue
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The attribute names the navigation property AutomaticActions, not the table, and a null
        /// value leaves the row unattached to any action.
        /// </summary>
        [ForeignKey("AutomaticActions")]
        public Nullable<int> AutomaticAction { get; set; }
        [StringLength(255)]
        public string Name { get; set; }        
        [StringLength(255)]
        public string PropValue { get; set; }        
        [StringLength(255)]
        public string ReplaceProp { get; set; }
        public Nullable<int> PropType { get; set; }
        public Nullable<DateTime> Modification { get; set; }
        [StringLength(64)]
        public string SK { get; set; }
        public virtual AutomaticAction AutomaticActions { get; set; }
    }
}
