/*
 * Data-annotated entity storing a name, path and uncapped value, optionally linked to one sklepy
 * row through su_Sklep.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace bralaVik.model {

    public class sklepy_ustawienia {
        [Key]
        public int su_Id { get; set; }

        /// <summary>
        /// Nullable, so a row may exist without any sklepy record.
        /// </summary>
        [ForeignKey("Sklepy")]
        public int? su_Sklep { get; set; }

        [StringLength(255)]
        public string su_Name { get; set; }

        [StringLength(255)]
        public string su_Path { get; set; }

        /// <summary>
        /// Unlike su_Name and su_Path, no 255 limit applies.
        /// </summary>
        public string su_Value { get; set; }
        public virtual sklepy Sklepy { get; set; }
    }
}
