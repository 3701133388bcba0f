/*
 * Entity Framework entity for an allegro_aukcje record tied to a sklepy row, with price, quantity,
 * cost and VAT values plus their au_Akt counterparts and an au_AktData timestamp. Each record owns
 * collections of allegro_aukcje_trans and allegro_szablony_aukcje rows, which Entity Framework
 * fills through the virtual navigation properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace subiekt2sklep.model
{
    public class allegro_aukcje
    {
        /// <summary>
        /// Both collections start as empty HashSets, so code can add related rows to a new instance
        /// without checking for null first.
        /// </summary>
        public allegro_aukcje()
        {
            this.allegro_aukcje_trans = new HashSet<allegro_aukcje_trans>();
            this.allegro_szablony_aukcje = new HashSet<allegro_szablony_aukcje>();
        }

        /// <summary>
        /// The primary key is this generated long; au_Aukcja below is a separate non-nullable value
        /// and takes no part in the key.
        /// </summary>
        [Key]
        public long au_Id { get; set; }
        public Nullable<int> au_Sklep { get; set; }
        public long au_Aukcja { get; set; }
        public Nullable<int> au_Subiekt { get; set; }
        [StringLength(50)]
        public string au_Symbol { get; set; }
        /// <summary>
        /// au_Cena, au_Koszt, au_VAT and au_AktCena use the SQL Server money column type, while
        /// au_Sprzedaz maps as a plain decimal column.
        /// </summary>
        [Column(TypeName = "money")]
        public Nullable<decimal> au_Cena { get; set; }
        public Nullable<int> au_Ilosc { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> au_Koszt { get; set; }
        [StringLength(15)]
        public string au_JMs { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> au_VAT { get; set; }
        public Nullable<bool> au_Zakonczona { get; set; }
        public Nullable<int> au_Wirtualny { get; set; }
        public Nullable<System.DateTime> au_DataKoniec { get; set; }
        [StringLength(255)]
        public string au_Nazwa { get; set; }
        public Nullable<int> au_AktIlosc { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> au_AktCena { get; set; }
        public Nullable<System.DateTime> au_AktData { get; set; }
        public Nullable<int> au_NrPanel { get; set; }
        public Nullable<decimal> au_Sprzedaz { get; set; }

        public virtual sklepy sklepy { get; set; }
        public virtual ICollection<allegro_aukcje_trans> allegro_aukcje_trans { get; set; }
        public virtual ICollection<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
    }
}
