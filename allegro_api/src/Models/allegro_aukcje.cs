/*
 * Maps one row of the allegro_aukcje table. The row holds money amounts, quantities and dates,
 * plus an optional shop, its transactions and its template links. The constructor fills both
 * collections with empty sets, so a new object can take children before it is saved.
 */
namespace allegro_api.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("allegro_aukcje")]
    public class allegro_aukcje
    {
        public allegro_aukcje()
        {
            allegro_aukcje_trans = new HashSet<allegro_aukcje_trans>();
            allegro_szablony_aukcje = new HashSet<allegro_szablony_aukcje>();
        }

        /// <summary>
        /// au_Id is the key that transaction and template link rows reference; au_Aukcja is a
        /// separate number stored beside it.
        /// </summary>
        [Key]
        public long au_Id { get; set; }

        /// <summary>
        /// au_Sklep is the foreign key for the sklepy navigation below; null means no shop.
        /// </summary>
        [ForeignKey("sklepy")]
        public int? au_Sklep { get; set; }

        public long au_Aukcja { get; set; }

        public int? au_Subiekt { get; set; }

        [StringLength(50)]
        public string au_Symbol { get; set; }

        /// <summary>
        /// Money columns; the context also fixes their precision at 19,4.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? au_Cena { get; set; }

        public int? au_Ilosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? au_Koszt { get; set; }

        [StringLength(15)]
        public string au_JMs { get; set; }

        [Column(TypeName = "money")]
        public decimal? au_VAT { get; set; }

        public bool? au_Zakonczona { get; set; }

        public int? au_Wirtualny { get; set; }

        public DateTime? au_DataKoniec { get; set; }

        [StringLength(255)]
        public string au_Nazwa { get; set; }

        public int? au_AktIlosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? au_AktCena { get; set; }

        public DateTime? au_AktData { get; set; }

        public int? au_NrPanel { get; set; }

        /// <summary>
        /// Precision 15,2 comes from the context, not from an attribute.
        /// </summary>
        public decimal? au_Sprzedaz { get; set; }

        public decimal? au_IloscSprzedanych { get; set; }

        public int? au_WysylkaWCiagu { get; set; }
        [StringLength(64)]
		public string au_SK { set; get; }
        public int? au_Produkt { set; get; }
        public DateTime? au_CheckDate { set; get; }
        public bool? au_Szkic { set; get; }
        [StringLength(50)]
        public string au_State { set; get; }
        public virtual sklepy sklepy { get; set; }

        public virtual ICollection<allegro_aukcje_trans> allegro_aukcje_trans { get; set; }

        public virtual ICollection<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
    }
}
