/*
 * Entity row with four nullable ids (cp_Sklep, cp_Cecha, cp_Wartosc, cp_Produkt) and navigations
 * to its cechy and sklepy records; it belongs to cechy.cechy_produkty.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class cechy_produkty
    {
        [Key]
        public long cp_Id { get; set; }
        public Nullable<int> cp_Sklep { get; set; }
        public Nullable<long> cp_Cecha { get; set; }
        public Nullable<long> cp_Wartosc { get; set; }
        public Nullable<long> cp_Produkt { get; set; }
    
        public virtual cechy cechy { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
