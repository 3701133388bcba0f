/*
 * Maps AppUsers rows keyed by Guid; UserName must be a valid, required email of at most 255
 * characters, and a unique index rejects duplicates.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web;

    [Table("AppUsers")]
    public partial class AppUser
    {
        [Key]
        public Guid Id { get; set; }
        [EmailAddress]
        [Required]
        [MaxLength(255)]
        [Index(IsUnique = true)]
        public string UserName { get; set; }
        public string Pwd { get; set; }
        public bool IsAdmin { get; set; }
    }
}
