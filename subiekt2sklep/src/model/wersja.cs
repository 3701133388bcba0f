/*
 * Entity Framework entity for table wersja that holds a w_Wersja string of at most 15 characters
 * and an optional w_DataAktualizacji time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("wersja")]
    public class wersja
    {
        [Key]
        public int w_Id { get; set; }

        [StringLength(15)]
        public string w_Wersja { get; set; }
        public DateTime? w_DataAktualizacji { get; set; }
    }
}
