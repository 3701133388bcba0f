/*
 * Entity Framework entity keyed by a generated int ap_Id, where every other column accepts null,
 * including int ids, flags, a money amount and the ntext ap_Opis. The constructor starts
 * allegro_produkty_pola_wartosci as an empty HashSet, so values can be added to a new instance at
 * once. Virtual navigation properties link it to those values and to a sklepy row.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_produkty
    {
        public allegro_produkty()
        {
            this.allegro_produkty_pola_wartosci = new HashSet<allegro_produkty_pola_wartosci>();
        }
    
        [Key]
        public int ap_Id { get; set; }
        public Nullable<int> ap_Sklep { get; set; }
        public Nullable<int> ap_Subiekt { get; set; }
        public Nullable<int> ap_IloscProcent { get; set; }
        public Nullable<int> ap_Ilosc { get; set; }
        public Nullable<int> ap_Szablon { get; set; }
        public Nullable<int> ap_Cennik { get; set; }
        public Nullable<bool> ap_Wystaw { get; set; }
        public Nullable<bool> ap_SklepAllegro { get; set; }
        [StringLength(50)]
        public string ap_CzasTrwania { get; set; }
        /// <summary>
        /// The money column type maps ap_KupTeraz to the SQL Server money type, which keeps four
        /// decimal places, so for example 19.99 is stored as 19.9900.
        /// </summary>
        [Column(TypeName="money")]
        public Nullable<decimal> ap_KupTeraz { get; set; }
        public Nullable<bool> ap_WystawKupTeraz { get; set; }
        /// <summary>
        /// ap_KategoriaSklep is a long, while the neighbouring id-like columns are int.
        /// </summary>
        public Nullable<long> ap_KategoriaSklep { get; set; }
        public Nullable<int> ap_Wirtualny { get; set; }
        /// <summary>
        /// ntext gives ap_Opis no StringLength limit, unlike the 255-character strings below.
        /// </summary>
        [Column(TypeName="ntext")]
        public string ap_Opis { get; set; }
        public Nullable<int> ap_KalkulacjaKosztu { get; set; }
        [StringLength(255)]
        public string ap_WarunkiReklamacji { get; set; }
        [StringLength(255)]
        public string ap_WarunkiZwrotow { get; set; }
        [StringLength(255)]
        public string ap_Gwarancja { get; set; }
    
        /// <summary>
        /// These virtual properties let EF6 proxies load the related values and the sklepy row
        /// lazily when that option is enabled.
        /// </summary>
        public virtual ICollection<allegro_produkty_pola_wartosci> allegro_produkty_pola_wartosci { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
