/*
 * Entity Framework entity keyed by a long pole_Id that the database generates by convention, with
 * a name of up to 100 characters and three nullable int columns.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_pola
    {
        [Key]
        public long pole_Id { get; set; }
        [StringLength(100)]
        public string pole_Name { get; set; }
        public Nullable<int> pole_Typ { get; set; }
        public Nullable<int> pole_Kolejnosc { get; set; }
        public Nullable<int> pole_Klucz { get; set; }
    }
}
