/*
 * Entity Framework entity with a generated int key, two required int columns, many nullable flags
 * and strings, a reference to a sklepy row, and a collection of allegro_pola_dodatkowe_wartosci
 * rows. Each of those rows refers back through its allegro_pola_dodatkowe property. The
 * constructor makes the collection non-null, so a new instance can take children before it is
 * saved.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_pola_dodatkowe
    {
        /// <summary>
        /// The empty HashSet lets code call Add on a fresh object without a null check.
        /// </summary>
        public allegro_pola_dodatkowe()
        {
            this.allegro_pola_dodatkowe_wartosci = new HashSet<allegro_pola_dodatkowe_wartosci>();
        }
    
        [Key]
        public int pd_Id { get; set; }
        /// <summary>
        /// pd_Allegro and pd_Sklep are non-nullable ints, so a new row is saved with 0 in each
        /// unless they are set.
        /// </summary>
        public int pd_Allegro { get; set; }
        public int pd_Sklep { get; set; }
        [StringLength(255)]
        public string pd_Nazwa { get; set; }
        public Nullable<System.DateTime> pd_Dodanie { get; set; }
        public Nullable<System.DateTime> pd_Modyfikacja { get; set; }
        public Nullable<bool> pd_Aktywne { get; set; }
        public Nullable<bool> pd_Required { get; set; }
        public Nullable<int> pd_Kategoria { get; set; }
        /// <summary>
        /// The ntext column type leaves pd_Opis with no StringLength limit, unlike the other string
        /// columns.
        /// </summary>
        [Column(TypeName="ntext")]
        public string pd_Opis { get; set; }
        [StringLength(50)]
        public string pd_OptValues { get; set; }
        [StringLength(50)]
        public string pd_ParamValues { get; set; }
        public Nullable<int> pd_ResType { get; set; }
        public Nullable<bool> pd_RequiredForProduct { get; set; }
        public Nullable<bool> pd_VariantsAllowed { get; set; }
        public Nullable<bool> pd_VariantsEqual { get; set; }
        [StringLength(50)]
        public string pd_AmbiguousValueId { get; set; }
        [StringLength(50)]
        public string pd_DependsOnParameterId { get; set; }
        public Nullable<bool> pd_DescribesProduct { get; set; }
        public Nullable<bool> pd_CustomValuesEnabled { get; set; }
    
        /// <summary>
        /// Both navigation properties are virtual, so EF6 proxies can load the related rows lazily
        /// when that option is on.
        /// </summary>
        public virtual sklepy sklepy { get; set; }
        public virtual ICollection<allegro_pola_dodatkowe_wartosci> allegro_pola_dodatkowe_wartosci { get; set; }
    }
}
