/*
 * Entity Framework entity mapped to the AppUsers table, with one row per application login holding
 * its admin flag, printer and editing settings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("AppUsers")]
    public class AppUser
    {
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Must be an e-mail address of at most 255 characters, and a unique index rejects a second
        /// row with the same name.
        /// </summary>
        [Required, MaxLength(255), EmailAddress, Index(IsUnique = true)]
        public string UserName { get; set; }

        public string Pwd { get; set; }

        public bool IsAdmin { get; set; }
        public int FlagID { get; set; }

        [MaxLength(150)]
        public string ComputerId { get; set; }

        [MaxLength(150)]
        public string Printer { get; set; }

        public int TypePrinter { get; set; }

        public bool IsAddressEditable { get; set; }
    }
    
}
