/*
 * Describes one row of the zamowienia table as a class. Its attributes set the table name, the key
 * and the maximum length of most strings. Most columns are nullable, so an unset value stays null
 * rather than taking a default. The virtual sklepy property ties each row to a sklepy entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace subiekt2sklep.model
{
    [Table("zamowienia")]
    public class zamowienia
    {
        /// <summary>
        /// Only lz_Version, lz_HostName and lz_ViesIdentifier start as empty strings. Every other
        /// string starts as null.
        /// </summary>
        public zamowienia()
        {
            lz_Version = string.Empty;
            lz_HostName = string.Empty;
            lz_ViesIdentifier = string.Empty;
        }
        /// <summary>
        /// lz_Id is the primary key. A zamowienia_lines row points to it through lzl_Document.
        /// </summary>
        [Key]
        public long lz_Id { get; set; }
        public int? lz_Zamowienie { get; set; }
        [StringLength(50)]
        public string lz_NumerSklepu { get; set; }
        public int? lz_Sklep { get; set; }
        public DateTime? lz_Data { get; set; }
        public bool? lz_Wyslano { get; set; }
        [StringLength(100)]
        public string lz_eMail { get; set; }
        [StringLength(100)]
        public string lz_Dostawa { get; set; }
        [StringLength(100)]
        public string lz_Platnosc { get; set; }
        [StringLength(50)]
        public string lz_Paczkomat { get; set; }
        public decimal? lz_Zaplacono { get; set; }
        public long? lz_IdSklepu { get; set; }
        public int? lz_Status { get; set; }
        public decimal? lz_Suma { get; set; }
        [StringLength(50)]
        public string lz_NumerListu { get; set; }
        [StringLength(100)]
        public string lz_GUID { get; set; }
        [StringLength(100)]
        public string lz_NumerERP { get; set; }
        [StringLength(64)]
        public string lz_Hash { get; set; }
        public bool? lz_Zrealizowano { get; set; }
        /// <summary>
        /// This is the only flag here that is a plain bool rather than a nullable one. It has no
        /// null state, so a new object holds false until it is set.
        /// </summary>
        public bool lz_Usunieto { get; set; }
        public bool? lz_Spakowano { get; set; }
        [StringLength(150)]
        public string lz_Telefon { get; set; }
        [StringLength(100)]
        public string lz_NumerFaktury { get; set; }
        public bool? lz_CzyFaktura { get; set; }

        /// <summary>
        /// This is the only string here with no StringLength limit.
        /// </summary>
        public string lz_Number2sklep { get; set; }

        public int? lz_MarketPlace { get; set; } 
        public bool? lz_COD { get; set; }


        [StringLength(25)]
        public string lz_Version { get; set; }


        [StringLength(255)]
        public string lz_HostName { get; set; }


        [StringLength(255)]
        public string lz_ViesIdentifier { get; set; }

        public bool? lz_CanBeFulfilled { get; set; }

        [StringLength(50)]
        public string lz_Source { get; set; }

        /// <summary>
        /// Links the row to its sklepy entity.
        /// </summary>
        public virtual sklepy sklepy { get; set; }

    }
}
