/*
 * Entity for a per-shop flag rule: flag number, active and block switches, status, payment and
 * delivery text of at most 50 characters, and an integer priority, linked to sklepy through
 * flagw_Sklep.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class flaga_wejscie
    {
        [Key]
        public int flagw_Id { get; set; }
        public Nullable<int> flagw_Flaga { get; set; }
        public Nullable<bool> flagw_Aktywna { get; set; }
        /// <summary>
        /// Nullable key column for the sklepy navigation.
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> flagw_Sklep { get; set; }
        public Nullable<int> flagw_Status { get; set; }
        [StringLength(50)]
        public string flagw_Platnosc { get; set; }
        [StringLength(50)]
        public string flagw_Dostawa { get; set; }
        public Nullable<bool> flagw_Blokuj { get; set; }
        public int flagw_Priorytet { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
