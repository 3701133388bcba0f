/*
 * Maps allegro_wirtualne rows, each with a name, symbol and EAN, a quantity, two money amounts,
 * description text and nullable flags, optionally owned by a sklepy row through aw_SklepId.
 * allegro_wirtualne_zestawy rows refer back here through awz_Wirtualne.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web;
    
    [Table("allegro_wirtualne")]
    public partial class allegro_wirtualne
    {
        [Key]
        public int aw_Id { get; set; }
        [StringLength(50)]
        public string aw_Nazwa { get; set; }
        [StringLength(50)]
        public string aw_Symbol { get; set; }
        /// <summary>
        /// With no column type, EF6 maps this decimal to decimal(18,2), so values keep two decimal
        /// places, unlike the money columns with four.
        /// </summary>
        public Nullable<decimal> aw_Ilosc { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> aw_Cena { get; set; }
        [Column(TypeName = "text")]
        public string aw_Opis { get; set; }
        public Nullable<int> aw_Produkt { get; set; }
        public Nullable<bool> aw_BezKonca { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> aw_CenaSprzedazy { get; set; }
        public Nullable<bool> aw_SklepInternetowy { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> aw_SklepId { get; set; }
        [StringLength(50)]
        public string aw_Poziom { get; set; }
        public Nullable<bool> aw_BezOpisu { get; set; }
        public Nullable<bool> aw_BezNazwy { get; set; }
        public string aw_NowyOpisAllegro { get; set; }
        [StringLength(50)]
        public string aw_EAN { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
