/*
 * Entity for the zamowienia table linked to sklepy through lz_Sklep and referenced by
 * zamowienia_line rows through their lzl_Document key. Amounts are nullable decimals, and every
 * flag is nullable except lz_Usunieto. Text columns carry their own caps from 50 to 255
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("zamowienia")]
    public class zamowienia
    {
        [Key]
        public long lz_Id { get; set; }
        public int? lz_Zamowienie { get; set; }
        [StringLength(50)]
        public string lz_NumerSklepu { get; set; }
        [ForeignKey("sklepy")]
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
        /// As a plain bool, lz_Usunieto starts false and is always stored with a value, unlike the
        /// nullable flags, where null is a third state.
        /// </summary>
        public bool lz_Usunieto { get; set; }
        public bool? lz_Spakowano { get; set; }
        [StringLength(150)]
        public string lz_Telefon { get; set; }
        [StringLength(100)]
        public string lz_NumerFaktury { get; set; }
        public bool? lz_CzyFaktura { get; set; }
        /// <summary>
        /// lz_Number2sklep has no length attribute, unlike lz_NumerSklepu's 50, so Entity Framework
        /// maps it to an unbounded text column.
        /// </summary>
        public string lz_Number2sklep { get; set; }

        /// <summary>
        /// Version, host name and VIES identifier start as empty strings rather than null on new
        /// objects.
        /// </summary>
        [StringLength(25)]
        public string lz_Version { get; set; } = string.Empty;

        [StringLength(255)]
        public string lz_HostName { get; set; } = string.Empty;

        [StringLength(255)]
        public string lz_ViesIdentifier { get; set; } = string.Empty;
        /// <summary>
        /// lz_MarketPlace has no ForeignKey attribute and no navigation, so it is a bare number
        /// with no mapped link to MarketPlace.
        /// </summary>
        public int? lz_MarketPlace { get; set; }
        public bool? lz_COD { get; set; }
        public bool? lz_CanBeFulfilled { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
