/*
 * Maps allegro_produkty rows, each optionally tied to a sklepy row. A row holds integer ids such
 * as ap_Subiekt, ap_Szablon and ap_Cennik, amounts stored as SQL Server money, long text fields
 * and many nullable flags. Its allegro_produkty_pola_wartosci rows are reached through the
 * collection that the constructor initialises.
 */
namespace allegro_api.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_produkty")]
    public partial class allegro_produkty
    {
        public allegro_produkty()
        {
            // An empty HashSet lets code add child rows to a newly built instance without a null
            // check first.
            this.allegro_produkty_pola_wartosci = new HashSet<allegro_produkty_pola_wartosci>();
        }
    
        [Key]
        public int ap_Id { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> ap_Sklep { get; set; }
        public Nullable<int> ap_Subiekt { get; set; }
        public Nullable<int> ap_IloscProcent { get; set; }
        public Nullable<int> ap_Ilosc { get; set; }
        public Nullable<int> ap_Szablon { get; set; }
        public Nullable<int> ap_Cennik { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; columns keep null apart from false, and a check such as == true
        /// treats null as false.
        /// </summary>
        public Nullable<bool> ap_Wystaw { get; set; }
        public Nullable<bool> ap_SklepAllegro { get; set; }
        [StringLength(50)]
        public string ap_CzasTrwania { get; set; }
        /// <summary>
        /// The money type stores four decimal places.
        /// </summary>
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_KupTeraz { get; set; }
        public Nullable<bool> ap_WystawKupTeraz { get; set; }
        public Nullable<long> ap_KategoriaSklep { get; set; }
        public Nullable<int> ap_Wirtualny { get; set; }
        /// <summary>
        /// ntext is SQL Server's legacy Unicode large-text type, and the string has no length limit
        /// in this model.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string ap_Opis { get; set; }
        public Nullable<int> ap_KalkulacjaKosztu { get; set; }
        [StringLength(255)]
        public string ap_WarunkiReklamacji { get; set; }
        [StringLength(255)]
        public string ap_WarunkiZwrotow { get; set; }
        [StringLength(255)]
        public string ap_Gwarancja { get; set; }
        /// <summary>
        /// With no StringLength or column type, EF maps this string to nvarchar(max).
        /// </summary>
        public string ap_NowyOpisAllegro { get; set; }
        public Nullable<bool> ap_VirtualStock { get; set; }
        public Nullable<bool> ap_Resume { get; set; }
        public Nullable<int> ap_WysylkaWCiagu { get; set; }
        [StringLength(50)]
        public string ap_LvlKupTeraz { get; set; }
        [StringLength(50)]
        public string ap_LvlPoziomCenowy { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_CenaMin { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_CenaMax { get; set; }
        public Nullable<bool> ap_Compare { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_BestOffer { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_MaxOffer { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_BestOfferDelivery { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_CommissionFee { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_MinMargin { get; set; }
        [StringLength(50)]
        public string ap_Category { get; set; }
        public Nullable<bool> ap_OnlyVirtualStock { get; set; }
        /// <summary>
        /// A bigint column type on a long property; the database type and the CLR type line
        /// up.
        /// </summary>
        [Column(TypeName = "bigint")]
        public Nullable<long> ap_BestOfferID { get; set; }
        /// <summary>
        /// ap_WysylkaWCiagu2 and ap_Time are non-nullable ints, so their columns are NOT NULL and a
        /// new instance saves 0 unless they are set.
        /// </summary>
        public int ap_WysylkaWCiagu2 { get; set; }
        public int ap_Time { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> ap_CompareDelivery { get; set; }
        public Nullable<bool> ap_ComparedPromotedItems { get; set; }
        public Nullable<bool> ap_MyPriceisBest { get; set; }
        public Nullable<bool> ap_IsAllegroPrices { get; set; }

        /// <summary>
        /// Virtual navigations let EF6 override them in proxies for lazy loading when the context
        /// allows it.
        /// </summary>
        public virtual ICollection<allegro_produkty_pola_wartosci> allegro_produkty_pola_wartosci { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
