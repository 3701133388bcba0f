/*
 * Entity row tied to a sklepy record and a czas_typ record, each through a navigation named in its
 * ForeignKey attribute. It holds paired Jest and NieMa int and string values, an ordering number
 * and an enable flag.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class czas_realizacji
    {
        [Key]
        public int czasr_Id { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> czasr_Sklep { get; set; }
        [StringLength(50)]
        public string czasr_Dostepnosc { get; set; }
        public Nullable<int> czasr_Jest { get; set; }
        public Nullable<int> czasr_Niema { get; set; }
        [StringLength(50)]
        public string czasr_WartoscJest { get; set; }
        [StringLength(50)]
        public string czasr_WartoscNieMa { get; set; }
        [ForeignKey("czas_typ")]
        public Nullable<int> czasr_Typ { get; set; }
        public Nullable<int> czasr_Kolejnosc { get; set; }
        /// <summary>
        /// Unlike the nullable fields around them, czasr_Jest2, czasr_Time and czasr_Enable are
        /// required; a new instance holds 0, 0 and false until they are set.
        /// </summary>
        public int czasr_Jest2 { get; set; }
        public int czasr_Time { get; set; }
        public bool czasr_Enable { get; set; }
        public Nullable<bool> wygenerowany { get; set; }
    
        public virtual czas_typ czas_typ { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
