/*
 * Entity mapped to AutomaticActions; each row can belong to one sklepy row through Setting, and
 * AutomaticActionsValue rows point back to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("AutomaticActions")]
    public class AutomaticAction
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Names the sklepy navigation property as the one this key fills; because the key is
        /// nullable, the link is optional.
        /// </summary>
        [ForeignKey("sklepy")]
        public int? Setting { get; set; }

        [ StringLength(50) ]
        public string Name { get; set; }

        [StringLength(50)]
        public string Group { get; set; }
        public bool? Enable { get; set; }

        public int? AutoEvent { get; set; }

        public int? AutoAction { get; set; }

        public int? AutoOrder { get; set; }

        public virtual sklepy sklepy{ get; set; }
    }
}
