/*
 * Entity Framework entity for table Sessions that stores a Guid string, a command line, a host
 * name, a creation time and an optional sklepy settings row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("Sessions")]
    public class session
    {
        [Key]
        public int Id { get; set; }
        [MaxLength(64)]
        public string Guid { get; set; }
        /// <summary>
        /// nvarchar with MaxLength 4000 keeps the column within the largest non-max nvarchar size.
        /// </summary>
        [Column(TypeName = "nvarchar")]
        [MaxLength(4000)]
        public string CommandLine { get; set; }
        /// <summary>
        /// Required makes the column non-nullable, so validation rejects a session that has no host
        /// name when it is saved.
        /// </summary>
        [Required]
        [MaxLength(255)]
        [Column(TypeName = "nvarchar")]
        public string HostName { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        [ForeignKey("Sklepy")]
        public Nullable<int> Setting { get; set; }
        public virtual sklepy Sklepy { get; set; }
    }
}
