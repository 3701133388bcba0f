/*
 * Entity Framework entity mapped to table uwagi. It holds an optional order number, several
 * nullable flags and two texts of up to 250 characters, and links through optional foreign keys to
 * a sklepy row and an sl_uwagi row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("uwagi")]
    public class uwagi
    {
        [Key]
        public int u_Id { get; set; }
        /// <summary>
        /// The ForeignKey attribute names the navigation property declared below; because the key
        /// is int?, a row can exist with no linked record.
        /// </summary>
        [ForeignKey("sklepy")]
        public int? u_Sklep { get; set; }
        [ForeignKey("sl_uwagi")]
        public int? u_Klucz { get; set; }
        public int? u_Kolejnosc { get; set; }
        public bool? u_Widok { get; set; }
        public bool? u_Paragon { get; set; }
        public bool? u_Faktura { get; set; }
        public bool? u_All { get; set; }
        public bool? u_BezPola { get; set; }

        [StringLength(250)]
        public string u_Tekst { get; set; }
        [StringLength(250)]
        public string u_PoleWlasne { get; set; }

        public virtual sklepy sklepy { get; set; }
        public virtual sl_uwagi sl_uwagi { get; set; }
    }
}
