/*
 * Entity Framework entity keyed by the pair kat_Id and kat_Sklep, with a name of up to 255
 * characters and nullable int, date and flag columns.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_kategorie
    {
        /// <summary>
        /// Column Order puts kat_Id first in the composite key, and DatabaseGeneratedOption.None
        /// means both parts must be set before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order=0)]
        public int kat_Id { get; set; }
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order=1)]
        public int kat_Sklep { get; set; }
        [StringLength(255)]
        public string kat_Nazwa { get; set; }
        public Nullable<int> kat_Rodzic { get; set; }
        public Nullable<System.DateTime> kat_Dodanie { get; set; }
        public Nullable<System.DateTime> kat_Modyfikacja { get; set; }
        public Nullable<bool> kat_Export { get; set; }
        public Nullable<bool> kat_CzySklep { get; set; }
    }
}
