/*
 * Entity for the sklepy table, the row that the other entities' foreign keys point to, with
 * navigation collections for its eksport_faktur and zamowienia children.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("sklepy")]
    public class sklepy
    {
        /// <summary>
        /// Both collections start as empty HashSets, so children can be added to a new instance
        /// without a null check.
        /// </summary>
        public sklepy()
        {
            eksport_faktur = new HashSet<eksport_faktur>();
            zamowienia = new HashSet<zamowienia>();
        }

        [Key]
        public int s_Id { get; set; }
        [StringLength(50)]
        public string s_Nazwa { get; set; }
        public bool? s_Default { get; set; }
        [StringLength(255)]
        public string s_Webserwis { get; set; }

        public int? s_IdFirmy { get; set; }

        [StringLength(50)]
        public string s_NazwaFirmy { get; set; }

        public virtual ICollection<eksport_faktur> eksport_faktur { get; set; }
        public virtual ICollection<zamowienia> zamowienia { get; set; }
    }
}
