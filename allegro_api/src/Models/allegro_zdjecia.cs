/*
 * Maps allegro_zdjecia rows, each a hyperlink of up to 255 characters with a 32-character Hash, a
 * required Wygasa date, an active flag and a byte Kolejnosc, optionally linked to an
 * allegro_produkty row.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_zdjecia")]
    public partial class allegro_zdjecia
    {
        [Key]
        public long Id { get; set; }
        [StringLength(32)]
        public string Hash { get; set; }
        [StringLength(255)]
        public string Hyperlink { get; set; }
        public System.DateTime Wygasa { get; set; }
        public bool Aktywny { get; set; }
        /// <summary>
        /// Being a byte, Kolejnosc ranges from 0 to 255.
        /// </summary>
        public byte Kolejnosc { get; set; }
        [ForeignKey("allegro_produkty")]
        public Nullable<int> Produkt { get; set; }
    
        public virtual allegro_produkty allegro_produkty { get; set; }
    }
}
