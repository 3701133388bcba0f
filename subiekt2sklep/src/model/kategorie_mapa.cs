/*
 * Entity Framework entity for the kategorie_mapa table, linking a kategorie row with
 * kat_GrupaSubiekt and km_Cecha values.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("kategorie_mapa")]
    public class kategorie_mapa
    {
        public kategorie_mapa()
        {

        }

        [Key]
        public int km_Id { get; set; }

        /// <summary>
        /// Together with the next two columns this forms the unique index IX_kategorie_mapa, so
        /// each combination of km_Kategoria, kat_GrupaSubiekt and km_Cecha can be stored only once.
        /// </summary>
        [ForeignKey("kategorie")]
        [Index("IX_kategorie_mapa", IsUnique=true, Order=1)]
        public int? km_Kategoria { get; set; }

        [Index("IX_kategorie_mapa", IsUnique = true, Order = 2)]
        public int? kat_GrupaSubiekt { get; set; }

        [Index("IX_kategorie_mapa", IsUnique = true, Order = 3)]
        public int? km_Cecha { get; set; }

        public virtual kategorie kategorie { get; set; }
    }
}
