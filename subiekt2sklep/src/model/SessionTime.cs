/*
 * Entity Framework entity for table SessionsTime that attaches a description and decimal Time and
 * Total values to a session row through the nullable SessionId foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("SessionsTime")]
    public class sessionTime
    {
        [Key]
        public int Id { get; set; }
        [ForeignKey("Session")]
        public Nullable<int> SessionId { get; set; }
        [MaxLength(255)]
        public string Description { get; set; }
        public Nullable<decimal> Time { get; set; }
        public Nullable<decimal> Total { get; set; }
        public virtual session Session { get; set; }
    }
}
