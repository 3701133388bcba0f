/*
 * Entity mapping for one product row. Besides its scalar columns it carries navigations to two VAT
 * rates and two self-references with their inverse collections. It also holds the collections of
 * its price rows, set rows and per-warehouse stock rows. Many text columns are Required with a
 * length cap, while others are nullable or have no declared length. Every Required string must
 * therefore be set on a new product before it is saved.
 */
namespace bralaVik.model.GT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Product row of the ERP's product table (columns as in subiekt_api.Data.tw__Towar and the
    /// mappings of dbGT).
    /// </summary>
    [Table("tw__Towar")]
    public partial class tw__Towar
    {
        /// <summary>
        /// All five collections start as empty HashSets, so a newly created product can take price,
        /// stock or set rows, and can be iterated, without null checks.
        /// </summary>
        public tw__Towar()
        {
            tw__Towar1 = new HashSet<tw__Towar>();
            tw__Towar11 = new HashSet<tw__Towar>();
            tw_Cena = new HashSet<tw_Cena>();
            tw_Komplet = new HashSet<tw_Komplet>();
            tw_Stan = new HashSet<tw_Stan>();
        }

        /// <summary>
        /// Not generated by the database, so the caller must assign a new product's id before
        /// insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tw_Id { get; set; }

        public bool tw_Zablokowany { get; set; }

        public int tw_Rodzaj { get; set; }

        /// <summary>
        /// Required means a null symbol fails validation. StringLength caps it at 20 characters,
        /// and the same pattern repeats for the other Required text columns below.
        /// </summary>
        [Required]
        [StringLength(20)]
        public string tw_Symbol { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Nazwa { get; set; }

        [Required]
        [StringLength(255)]
        public string tw_Opis { get; set; }

        /// <summary>
        /// Both VAT rate ids are nullable, so a product may lack either rate. The sl_StawkaVAT and
        /// sl_StawkaVAT1 navigations near the end reach the rates themselves.
        /// </summary>
        public int? tw_IdVatSp { get; set; }

        public int? tw_IdVatZak { get; set; }

        public bool tw_JakPrzySp { get; set; }

        [Required]
        [StringLength(10)]
        public string tw_JednMiary { get; set; }

        [Required]
        [StringLength(20)]
        public string tw_PKWiU { get; set; }

        [Required]
        [StringLength(20)]
        public string tw_SWW { get; set; }

        public int? tw_IdRabat { get; set; }

        public int? tw_IdOpakowanie { get; set; }

        public bool tw_PrzezWartosc { get; set; }

        public int? tw_IdPodstDostawca { get; set; }

        [Required]
        [StringLength(20)]
        public string tw_DostSymbol { get; set; }

        public int? tw_CzasDostawy { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_UrzNazwa { get; set; }

        public int? tw_PLU { get; set; }

        [Required]
        [StringLength(20)]
        public string tw_PodstKodKresk { get; set; }

        public int? tw_IdTypKodu { get; set; }

        public bool tw_CenaOtwarta { get; set; }

        /// <summary>
        /// A nullable bool has three states, so null here is distinct from false. The same holds
        /// for tw_IsFundPromocji.
        /// </summary>
        public bool? tw_WagaEtykiet { get; set; }

        public bool tw_KontrolaTW { get; set; }

        /// <summary>
        /// The minimum is nullable, and tw_JednStanMin beside it is a separate, optional text
        /// column.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tw_StanMin { get; set; }

        [StringLength(10)]
        public string tw_JednStanMin { get; set; }

        public int? tw_DniWaznosc { get; set; }

        public int? tw_IdGrupa { get; set; }

        [Required]
        [StringLength(255)]
        public string tw_WWW { get; set; }

        public bool tw_SklepInternet { get; set; }

        /// <summary>
        /// Eight free text fields, tw_Pole1 to tw_Pole8, are each Required with at most 50
        /// characters, so a new product needs all eight non-null.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string tw_Pole1 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole2 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole3 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole4 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole5 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole6 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole7 { get; set; }

        [Required]
        [StringLength(50)]
        public string tw_Pole8 { get; set; }

        [Required]
        [StringLength(255)]
        public string tw_Uwagi { get; set; }

        /// <summary>
        /// This is raw binary with no declared length. A query that returns whole products loads it
        /// for every row, and projecting to the needed columns avoids that.
        /// </summary>
        public byte[] tw_Logo { get; set; }

        public bool tw_Usuniety { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_Objetosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_Masa { get; set; }

        /// <summary>
        /// Mapped to the SQL Server text type, which does not support comparison with =, so queries
        /// filtering on this column have to use LIKE.
        /// </summary>
        [Column(TypeName = "text")]
        public string tw_Charakter { get; set; }

        [Required]
        [StringLength(10)]
        public string tw_JednMiaryZak { get; set; }

        public bool tw_JMZakInna { get; set; }

        [StringLength(8)]
        public string tw_KodTowaru { get; set; }

        public int? tw_IdKrajuPochodzenia { get; set; }

        public int? tw_IdUJM { get; set; }

        [Required]
        [StringLength(10)]
        public string tw_JednMiarySprz { get; set; }

        public bool tw_JMSprzInna { get; set; }

        public bool tw_SerwisAukcyjny { get; set; }

        public int? tw_IdProducenta { get; set; }

        public bool tw_SprzedazMobilna { get; set; }

        public bool? tw_IsFundPromocji { get; set; }

        public int? tw_IdFundPromocji { get; set; }

        public int? tw_DomyslnaKategoria { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_Wysokosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_Szerokosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_Glebokosc { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_StanMaks { get; set; }

        public bool tw_Akcyza { get; set; }

        public bool tw_AkcyzaZaznacz { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_AkcyzaKwota { get; set; }

        public bool tw_ObrotMarza { get; set; }

        public bool tw_OdwrotneObciazenie { get; set; }

        /// <summary>
        /// A non-nullable int, so a new product holds 0 here until it is set.
        /// </summary>
        public int tw_ProgKwotowyOO { get; set; }

        /// <summary>
        /// This and the following plain strings have no StringLength, so no maximum length is
        /// declared for them.
        /// </summary>
        public string tw_isbn { get; set; }

        public string tw_bloz_7 { get; set; }

        public string tw_bloz_12 { get; set; }

        public string tw_KodUProducenta { get; set; }

        public string tw_Komunikat { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_OplCukrowaObj { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_OplCukrowaZawartoscCukru { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_OplCukrowaKwota { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_OplCukrowaKofeinaKwota { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_OplCukrowaKwotaPowyzej { get; set; }

        [Column(TypeName = "money")]
        public decimal? tw_MasaNetto { get; set; }

        public string tw_AkcyzaMarkaWyrobow { get; set; }

        public string tw_AkcyzaWielkoscProducenta { get; set; }

        public string tw_WegielOpisPochodzenia { get; set; }

        public int? tw_SKIdOpakowania { get; set; }

        /// <summary>
        /// These are the two VAT rates reached through tw_IdVatSp and tw_IdVatZak. Each is null
        /// when its id is null.
        /// </summary>
        public virtual sl_StawkaVAT sl_StawkaVAT { get; set; }

        public virtual sl_StawkaVAT sl_StawkaVAT1 { get; set; }

        /// <summary>
        /// Two self-references: a product can point at another product through tw__Towar2 and
        /// tw__Towar3. Each collection lists the products that point at this one through one of
        /// those references.
        /// </summary>
        public virtual ICollection<tw__Towar> tw__Towar1 { get; set; }

        public virtual tw__Towar tw__Towar2 { get; set; }

        public virtual ICollection<tw__Towar> tw__Towar11 { get; set; }

        public virtual tw__Towar tw__Towar3 { get; set; }

        /// <summary>
        /// Price, set and stock rows of this product. The stock collection holds one tw_Stan per
        /// warehouse, because that table's key is the product and warehouse pair.
        /// </summary>
        public virtual ICollection<tw_Cena> tw_Cena { get; set; }

        public virtual ICollection<tw_Komplet> tw_Komplet { get; set; }

        public virtual ICollection<tw_Stan> tw_Stan { get; set; }
    }
}
