/*
 * Entity storing a name and path of up to 255 characters and a value of unlimited length for an
 * optional sklepy row; every value is kept as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    public class sklepy_ustawienia
    {
        [Key]
        public int su_Id { get; set; }
        [ForeignKey("sklepy")]
        public int? su_Sklep { get; set; }
        [StringLength(255)]
        public string su_Name { get; set; }
        [StringLength(255)]
        public string su_Path { get; set; }
        public string su_Value { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
