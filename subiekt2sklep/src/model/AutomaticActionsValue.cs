/*
 * Entity mapped to AutomaticActionsValues, holding a named value with a replacement string and a
 * type for one AutomaticAction, which is reached through the AutomaticActions navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("AutomaticActionsValues")]
    public class AutomaticActionsValue
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable key of the parent AutomaticAction; the attribute ties it to the
        /// AutomaticActions navigation property below.
        /// </summary>
        [ForeignKey("AutomaticActions")]
        public int? AutomaticAction { get; set; }

        [StringLength(255)]
        public string Name { get; set; }

        [StringLength(255)]
        public string PropValue { get; set; }
        [StringLength(255)]
        public string ReplaceProp { get; set; }

        public int? PropType { get; set; }

        public DateTime? Modification { get; set; }

        [StringLength(64)]
        public string SK { get; set; }

        public virtual AutomaticAction AutomaticActions { get; set; }
    }
}
