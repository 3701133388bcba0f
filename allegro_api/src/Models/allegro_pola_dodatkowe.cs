/*
 * Maps allegro_pola_dodatkowe rows, each optionally owned by a sklepy row, with a pd_Allegro
 * identifier string, a name, add and change timestamps, and many nullable flags.
 * allegro_pola_dodatkowe_wartosci rows point here through pdw_Pole.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_pola_dodatkowe")]
    public partial class allegro_pola_dodatkowe
    {
        [Key]
        public int pd_Id { get; set; }
        [StringLength(50)]
        public string pd_Allegro { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> pd_Sklep { get; set; }
        [StringLength(255)]
        public string pd_Nazwa { get; set; }
        public Nullable<System.DateTime> pd_Dodanie { get; set; }
        public Nullable<System.DateTime> pd_Modyfikacja { get; set; }
        /// <summary>
        /// All flags here are Nullable&lt;bool&gt;, so null is stored and read apart from false,
        /// and code testing them must handle the third state, since a plain if on a bool? does not
        /// compile.
        /// </summary>
        public Nullable<bool> pd_Aktywne { get; set; }
        public Nullable<bool> pd_Required { get; set; }
        public Nullable<bool> pd_PN { get; set; }
        public Nullable<bool> pd_Producer { get; set; }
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
        public Nullable<bool> pd_MultipleChoices { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
