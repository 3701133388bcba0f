/*
 * Entity Framework entity keyed by a 64-bit aprokat_Id, with three optional int columns; Entity
 * Framework proxies can lazy-load its virtual navigation properties.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_produkty_kategorie
    {
        [Key]
        public long aprokat_Id { get; set; }
        public Nullable<int> aprokat_Sklep { get; set; }
        public Nullable<int> aprokat_Kategoria { get; set; }
        public Nullable<int> aprokat_Produkt { get; set; }
    
        public virtual sklepy sklepy { get; set; }
        /// <summary>
        /// Both self-references share one type, and no foreign-key attribute here ties either of
        /// them to a column.
        /// </summary>
        public virtual allegro_produkty_kategorie allegro_produkty_kategorie1 { get; set; }
        public virtual allegro_produkty_kategorie allegro_produkty_kategorie2 { get; set; }
    }
}
