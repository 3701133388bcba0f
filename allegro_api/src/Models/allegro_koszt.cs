/*
 * Maps allegro_koszt rows: a name and three nullable amounts, ak_Od, ak_Do and ak_Koszt, stored as
 * SQL Server money, a type with four decimal places.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_koszt")]
    public partial class allegro_koszt
    {
        [Key]
        public int ak_Id { get; set; }
        [StringLength(50)]
        public string ak_Nazwa { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ak_Od { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ak_Do { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ak_Koszt { get; set; }
    }
}
