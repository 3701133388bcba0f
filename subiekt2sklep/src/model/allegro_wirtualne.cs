/*
 * Entity Framework entity keyed by aw_Id that owns any number of allegro_wirtualne_zestawy rows;
 * nearly all of its decimal, text and flag columns are nullable, so each bool flag has three
 * states.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_wirtualne
    {
        /// <summary>
        /// The collection starts empty rather than null, so rows can be added before saving.
        /// </summary>
        public allegro_wirtualne()
        {
            this.allegro_wirtualne_zestawy = new HashSet<allegro_wirtualne_zestawy>();
        }

        [Key]
        public int aw_Id { get; set; }
        [StringLength(50)]
        public string aw_Nazwa { get; set; }
        [StringLength(50)]
        public string aw_Symbol { get; set; }
        public Nullable<decimal> aw_Ilosc { get; set; }
        /// <summary>
        /// The SQL money type keeps four decimal places, so stored values are rounded to that
        /// scale.
        /// </summary>
        [Column(TypeName="money")]
        public Nullable<decimal> aw_Cena { get; set; }
        [Column(TypeName="text")]
        public string aw_Opis { get; set; }
        public Nullable<int> aw_Produkt { get; set; }
        public Nullable<bool> aw_BezKonca { get; set; }
        [Column(TypeName="money")]
        public Nullable<decimal> aw_CenaSprzedazy { get; set; }
        public Nullable<bool> aw_SklepInternetowy { get; set; }
        /// <summary>
        /// Plain int next to the sklepy navigation property; no attribute here links the two.
        /// </summary>
        public Nullable<int> aw_SklepId { get; set; }
        [StringLength(50)]
        public string aw_Poziom { get; set; }
        public Nullable<bool> aw_BezOpisu { get; set; }
        public Nullable<bool> aw_BezNazwy { get; set; }
    
        public virtual sklepy sklepy { get; set; }
        public virtual ICollection<allegro_wirtualne_zestawy> allegro_wirtualne_zestawy { get; set; }
    }
}
