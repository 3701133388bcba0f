/*
 * Entity Framework entity for table wyslane that stores a row referring to log_Dokument, with a
 * type, a one-character status, timestamps and JSON and message text. Each row links optionally to
 * a sklepy row and to an AppUser.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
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

        [MaxLength(1)]
        public string log_Status { get; set; }
        public int? log_ShopStatus { get; set; }
        public bool log_IsScheduled { get; set; }
        /// <summary>
        /// MaxLength with no argument maps to the largest size the provider allows, such as
        /// nvarchar(max) on SQL Server, so these texts have no set limit.
        /// </summary>
        [MaxLength]
        public string log_JSON { get; set; }
        [MaxLength]
        public string log_Msg { get; set; }
        public DateTime? log_ExecutionDate { get; set; }

        [ForeignKey("AppUser")]
        public Guid? log_UserId { get; set; }

        public virtual sklepy sklepy { get; set; }
        public virtual AppUser AppUser { get; set; }
    }
}
