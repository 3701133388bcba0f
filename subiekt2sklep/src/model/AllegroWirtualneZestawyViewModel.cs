/*
 * Data class keyed by Id that holds the values of allegro_wirtualne_zestawy under unprefixed
 * names, without its money column type or navigation property.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class AllegroWirtualneZestawyViewModel
    {
        [Key]
        public int Id { get; set; }
        public Nullable<int> Wirtualne { get; set; }
        [StringLength(50)]
        public string Symbol { get; set; }
        public Nullable<bool> Stan { get; set; }
        public Nullable<decimal> Mnoznik { get; set; }
        public Nullable<int> Produkt { get; set; }
    }
}
