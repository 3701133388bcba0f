/*
 * Maps one row of per-product attribute data for Entity Framework: annotations set the key, column
 * lengths and nullability, and the navigation property links the row to its shop.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    /// <summary>
    /// Holds up to five attribute name and value pairs for one product in a shop, each capped at 50
    /// characters.
    /// </summary>
    public class atrybuty_produkty
    {
        /// <summary>
        /// Entity Framework by convention treats a single int key as database-generated, so new
        /// rows can leave it at zero.
        /// </summary>
        [Key]
        public int atrw_Id { get; set; }
        public Nullable<int> atrw_Subiekt { get; set; }
        public Nullable<int> atrw_Sklep { get; set; }
        /// <summary>
        /// Entity Framework sizes the column from this limit, and its validation rejects longer
        /// strings on save; this holds for each limited field below.
        /// </summary>
        [StringLength(50)]
        public string atrw_Atrybut { get; set; }
        [StringLength(50)]
        public string atrw_Atrybut2 { get; set; }
        [StringLength(50)]
        public string atrw_Wartosc { get; set; }
        [StringLength(50)]
        public string atrw_Wartosc2 { get; set; }
        [StringLength(50)]
        public string atrw_Atrybut3 { get; set; }
        [StringLength(50)]
        public string atrw_Atrybut4 { get; set; }
        [StringLength(50)]
        public string atrw_Atrybut5 { get; set; }
        [StringLength(50)]
        public string atrw_Wartosc3 { get; set; }
        [StringLength(50)]
        public string atrw_Wartosc4 { get; set; }
        [StringLength(50)]
        public string atrw_Wartosc5 { get; set; }
        /// <summary>
        /// Symbol and parent allow 150 characters, unlike the 50-character attribute fields.
        /// </summary>
        [StringLength(150)]
        public string atrw_Symbol { get; set; }
        [StringLength(150)]
        public string atrw_Rodzic { get; set; }
        /// <summary>
        /// Nullable booleans keep "not set" apart from false, so readers must handle null.
        /// </summary>
        public Nullable<bool> atrw_Aktywny { get; set; }
        public Nullable<decimal> atrw_Ilosc { get; set; }
        public Nullable<int> atrw_IdWarehouse { get; set; }
        public Nullable<int> atrw_Typ { get; set; }
        public Nullable<bool> atrw_WidMagazyn { get; set; }
    
        /// <summary>
        /// Being virtual lets Entity Framework load the shop lazily on first access.
        /// </summary>
        public virtual sklepy sklepy { get; set; }
    }
}
