/*
 * Entity Framework entity for table statusy_msgs that maps a message number to a status number for
 * each sklepy settings row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("statusy_msgs")]
    public class status_msg
    {
        [Key]
        public int msgs_Id { get; set; }
        /// <summary>
        /// msgs_Sklep is column 2 and msgs_Message is column 1 of the unique index
        /// IX_msgs_Message_Sklep, so each message can appear once per shop.
        /// </summary>
        [ForeignKey("sklepy")]
        [Index("IX_msgs_Message_Sklep", 2, IsUnique = true)]
        public Nullable<int> msgs_Sklep { get; set; }
        [Index("IX_msgs_Message_Sklep", 1, IsUnique = true)]
        public Nullable<int> msgs_Message { get; set; }
        public Nullable<int> msgs_Status { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
