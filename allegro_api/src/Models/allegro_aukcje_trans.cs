/*
 * Holds one sale transaction for an auction, with a required buyer email and an optional delivery
 * text and phone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("allegro_aukcje_trans")]
    public class allegro_aukcje_trans
    {
        [Key]
        public long aut_Id { get; set; }

        /// <summary>
        /// Holds the au_Id of the owning auction, which must exist when this row is saved.
        /// </summary>
        public long aut_Aukcja { get; set; }

        public int aut_Transakcja { set; get; }

        public Guid aut_TransakcjaGuid { set; get; }

        public int aut_IdProgramu { set; get; }

        public DateTime? aut_Data { get; set; }

        /// <summary>
        /// Required rejects null and empty values during EF validation on save.
        /// </summary>
        [Required]
        [StringLength(100)]
        public string aut_Email { get; set; }

		[StringLength(255)]
		public string aut_Delivery { set; get; }
        [StringLength(50)]
        public string aut_Phone { set; get; }

		public virtual allegro_aukcje allegro_aukcje { get; set; }
    }
}
