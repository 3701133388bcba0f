/*
 * Entity for the wyslane table holding one row per document entry, linked to an optional sklepy
 * row, with JSON and message text of unbounded length.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("wyslane")]
    public class wyslane
    {
        [Key]
        public int log_Id { get; set; }
        public int? log_Typ { get; set; }
        public int log_Dokument { get; set; }
        public DateTime? log_Data { get; set; }
        [ForeignKey("sklepy")]
        public int? log_Sklep { get; set; }
        /// <summary>
        /// log_Status holds at most one character.
        /// </summary>
        [MaxLength(1)]
        public string log_Status { get; set; }
        public int? log_ShopStatus { get; set; }
        /// <summary>
        /// log_IsScheduled is non-nullable and starts false, while log_ExecutionDate stays null
        /// until set.
        /// </summary>
        public bool log_IsScheduled { get; set; }
        [MaxLength]
        public string log_JSON { get; set; }
        [MaxLength]
        public string log_Msg { get; set; }
        public DateTime? log_ExecutionDate { get; set; }


        public virtual sklepy sklepy { get; set; }
    }
}
