/*
 * Entity for the filtr table pairing an integer Subiekt id with a type and a shop id, plus a
 * navigation to sklepy.
 */
namespace subiekt2sklep.model
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("filtr")]
    public class filtr
    {
        [Key]
        public int filtr_Id { get; set; }
        public int filtr_SubiektId { get; set; }
        public int filtr_Typ { get; set; }
        public int filtr_Sklep { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
