/*
 * Entity Framework entity for table ShopStateMap that pairs an incoming state number with an
 * outgoing one for an optional sklepy settings row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("ShopStateMap")]
    public class ShopStateMap
    {
        /// <summary>
        /// A new instance starts with ssm_Type 1 unless the caller sets it, and Entity Framework
        /// overwrites it with the stored value when it loads a row.
        /// </summary>
        public ShopStateMap()
        {
            ssm_Type = 1;
        }
        [Key]
        public int ssm_Id { get; set; }
        public int ssm_StateIn { get; set; }
        public int ssm_StateOut { get; set; }

        [ForeignKey("sklepy")]
        public Nullable<int> ssm_Setting { get; set; }

        public int ssm_Type { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
