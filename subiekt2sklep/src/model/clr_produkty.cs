/*
 * Entity row keyed by send_Id that records a send_Produkt id, two optional timestamps, a nullable
 * flag and a send_Baza string of up to 100 characters.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class clr_produkty
    {
        [Key]
        public long send_Id { get; set; }
        public Nullable<int> send_Produkt { get; set; }
        public Nullable<System.DateTime> send_Data { get; set; }
        public Nullable<System.DateTime> send_Wyslano { get; set; }
        public Nullable<bool> send_Szybka { get; set; }
        [StringLength(100)]
        public string send_Baza { get; set; }
    }
}
