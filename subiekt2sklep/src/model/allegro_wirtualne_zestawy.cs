/*
 * Entity Framework entity for one row under an allegro_wirtualne parent; awz_Wirtualne is a
 * nullable int, the same type as aw_Id.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_wirtualne_zestawy
    {
        [Key]
        public int awz_Id { get; set; }
        public Nullable<int> awz_Wirtualne { get; set; }
        [StringLength(50)]
        public string awz_Symbol { get; set; }
        public Nullable<bool> awz_Stan { get; set; }
        /// <summary>
        /// Stored as money, so a value such as 1.5 is kept as 1.5000 with four decimal places.
        /// </summary>
        [Column(TypeName="money")]
        public Nullable<decimal> awz_Mnoznik { get; set; }
        public Nullable<int> awz_Produkt { get; set; }
    
        public virtual allegro_wirtualne allegro_wirtualne { get; set; }
    }
}
