/*
 * EF6 entity classes for the program's existing database, one class per table. [Table] fixes each
 * table name, so EF's default pluralizing of class names does not apply. [Key] marks keys whose
 * names do not follow EF's Id convention. Prices, parameters and units are linked by ForeignKey
 * attributes that name navigation properties, which EF6 can load lazily because they are virtual.
 * Order lines and addresses carry a document id only as a plain value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace emoToolKit.Data.A2C
{
    [Table("zamowienia")]
    public class zamowienia
    {
        [Key]
        public long lz_Id { get; set; }
        public int? lz_Zamowienie { get; set; }
        /// <summary>
        /// EF6 checks StringLength when saving, so a shop number longer than 50 characters makes
        /// SaveChanges fail rather than being cut short.
        /// </summary>
        [StringLength(50)]
        public string lz_NumerSklepu { get; set; }
        public int? lz_Sklep { get; set; }
        public DateTime? lz_Data { get; set; }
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
        public string lz_Uwagi { get; set; }
        public int? lz_Source { get; set; }
    }

    [Table("zamowienia_lines")]
    public class zamowienia_lines
    {
        [Key]
        public int lzl_Id { get; set; }
        /// <summary>
        /// A nullable long with no navigation property, so any link from a line to its document is
        /// made by value in queries.
        /// </summary>
        public long? lzl_Document { get; set; }
        public long lzl_Product { get; set; }
        public string lzl_SKU { get; set; }
        public decimal lzl_Qty { get; set; }
        public decimal lzl_Price { get; set; }
        public bool lzl_Remove { get; set; }
        public int? lzl_Distributor { get; set; }
        public string lzl_Unit { get; set; }
    }

    [Table("zamowienia_adres")]
    public class zamowienia_adres
    {
        [Key]
        public long lza_Id { get; set; }
        /// <summary>
        /// A plain long with no navigation property, so EF models no relationship for it.
        /// </summary>
        public long lza_Dokument { get; set; }
        public int lza_Typ { get; set; }
        public string lza_Email { get; set; }
        public string lza_Imie { get; set; }
        public string lza_Nazwisko { get; set; }
        public string lza_Nazwa { get; set; }
        public string lza_Ulica { get; set; }
        public string lza_Kod { get; set; }
        public string lza_Miasto { get; set; }
        public string lza_Kraj { get; set; }
        public string lza_NIP { get; set; }
        public string lza_Telefon { get; set; }
    }

    [Table("source")]
    public class Source
    {
        [Key]
        public int source_Id { get; set; }
        public int? source_Sklep { get; set; }
        [StringLength(255)]
        public string source_Name { get; set; }
    }

    /// <summary>
    /// Not exposed as a DbSet in A2CModel; it is part of the model because produkty_Ceny navigates
    /// to it.
    /// </summary>
    [Table("produkty")]
    public class produkty
    {
        [Key]
        public int p_Id { get; set; }
        public int? p_Sklep { get; set; }
        public string p_Ean { get; set; }
        public int? p_Producent { get; set; }
        /// <summary>
        /// ForeignKey on the scalar names its navigation property: p_Jednostka holds the key value
        /// and sl_jednostki the loaded unit. Because it is nullable, a product may have no unit.
        /// </summary>
        [ForeignKey("sl_jednostki")]
        public int? p_Jednostka { get; set; }
        /// <summary>
        /// Virtual so that EF6 can load the unit lazily on first access while the context is open.
        /// </summary>
        public virtual sl_jednostki sl_jednostki { get; set; }
    }

    [Table("produkty_Ceny")]
    public class produkty_Ceny
    {
        [Key]
        public int pc_Id { get; set; }
        /// <summary>
        /// pc_Produkt and pc_Dystrybutor are both nullable, so a price row may lack either link,
        /// and the matching navigation then stays null.
        /// </summary>
        [ForeignKey("produkty")]
        public int? pc_Produkt { get; set; }
        [ForeignKey("sl_dystrybutor")]
        public int? pc_Dystrybutor { get; set; }
        public string pc_KodDostawcy { get; set; }
        public long? pc_NumerDostawcy { get; set; }
        public decimal? pc_Cena { get; set; }
        public virtual produkty produkty { get; set; }
        public virtual sl_dystrybutor sl_dystrybutor { get; set; }
    }

    [Table("produkty_Parametr")]
    public class produkty_Parametr
    {
        [Key]
        public int pp_Id { get; set; }
        public int pp_Produkt { get; set; }
        public string pp_KodDostawcy { get; set; }
        /// <summary>
        /// A non-nullable int key makes the link required, so every parameter row must point at an
        /// existing parametry_Wartosci row.
        /// </summary>
        [ForeignKey("parametry_Wartosci")]
        public int pp_Wartosc { get; set; }
        public virtual parametry_Wartosci parametry_Wartosci { get; set; }
    }

    /// <summary>
    /// Like parametry, this is reached only through navigation and not through a DbSet of its own.
    /// </summary>
    [Table("parametry_Wartosci")]
    public class parametry_Wartosci
    {
        [Key]
        public int parw_Id { get; set; }
        public int parw_Dystrybutor { get; set; }
        public string parw_Wartosc { get; set; }
        /// <summary>
        /// Also non-nullable, so each value belongs to exactly one parameter.
        /// </summary>
        [ForeignKey("parametry")]
        public int parw_Parametr { get; set; }
        public virtual parametry parametry { get; set; }
    }

    [Table("parametry")]
    public class parametry
    {
        [Key]
        public int par_Id { get; set; }
        public string par_Nazwa { get; set; }
        public string par_NazwaEksportowana { get; set; }
        public bool par_Widok { get; set; }
    }

    [Table("kategorie")]
    public class kategorie
    {
        [Key]
        public int kat_Id { get; set; }
        [StringLength(255)]
        public string kat_Nazwa { get; set; }
        public long? kat_Rodzic { get; set; }
        public int? kat_Sklep { get; set; }
        public bool? kat_Eksport { get; set; }
    }

    /// <summary>Marża kategorii w przedziale ceny zakupu (od - do).</summary>
    [Table("kategorie_Marza")]
    public class kategorie_Marza
    {
        [Key]
        public int km_Id { get; set; }
        [ForeignKey("kategorie")]
        public int km_Kategoria { get; set; }
        /// <summary>
        /// km_Od and km_Do bound the purchase-price band in which km_Marza applies to the category
        /// km_Kategoria.
        /// </summary>
        public decimal km_Od { get; set; }
        public decimal km_Do { get; set; }
        public decimal km_Marza { get; set; }
        public virtual kategorie kategorie { get; set; }
    }

    /// <summary>Marża sklepu w przedziale ceny zakupu (od - do).</summary>
    [Table("marza")]
    public class marza
    {
        [Key]
        public int mar_Id { get; set; }
        public int mar_Sklep { get; set; }
        /// <summary>
        /// Same band layout as kategorie_Marza, tied to a shop instead of a category.
        /// </summary>
        public decimal mar_Od { get; set; }
        public decimal mar_Do { get; set; }
        public decimal mar_Marza { get; set; }
    }

    [Table("sklepy")]
    public class sklepy
    {
        [Key]
        public int s_Id { get; set; }
        public string s_Nazwa { get; set; }
    }

    [Table("producent")]
    public class producent
    {
        [Key]
        public int pro_Id { get; set; }
        public int? pro_Sklep { get; set; }
        public string pro_Nazwa { get; set; }
        public string pro_NazwaSklep { get; set; }
        /// <summary>
        /// Nullable, so a producer with no margin of its own holds null here rather than 0.
        /// </summary>
        public decimal? pro_Marza { get; set; }
    }

    [Table("sl_dystrybutor")]
    public class sl_dystrybutor
    {
        [Key]
        public int dyst_Id { get; set; }
        public string dyst_Nazwa { get; set; }
        public string dyst_Prefiks { get; set; }
    }

    [Table("dystrybutor_sklep")]
    public class dystrybutor_sklep
    {
        [Key]
        public int dysts_Id { get; set; }
        public int dysts_Sklep { get; set; }
        public int dysts_Dystrybutor { get; set; }
        public int dysts_PNJakoSymbol { get; set; }
        public decimal dysts_CenaZakupuFiltr { get; set; }
        /// <summary>
        /// Three-state flag in which null is distinct from false.
        /// </summary>
        public bool? dysts_NazwaDuzaLitera { get; set; }
    }

    [Table("sl_jednostki")]
    public class sl_jednostki
    {
        [Key]
        public int jed_Id { get; set; }
        public string jed_Nazwa { get; set; }
    }
}
