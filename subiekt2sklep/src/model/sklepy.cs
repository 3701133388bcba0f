/*
 * Entity classes describing a shop record and several per-shop tables, mapped through
 * data-annotation attributes. The sklepy class is the principal, and each of its collection
 * properties holds dependent rows of another entity type. sklepy_ustawienia, sklepy_zdjecie and
 * sl_czas_realizacji each point back to one shop through a virtual sklepy reference and nullable
 * integer columns. Key and length attributes shape the columns, and no behaviour beyond the
 * constructor is defined.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// Only this class names its table explicitly. The other classes here carry no Table attribute,
    /// so their table names come from the conventions of whatever context maps them.
    /// </summary>
    [Table("sklepy")]
    public class sklepy
    {
        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so code can add related rows to
        /// a freshly created shop without null checks. A collection property added to this class
        /// but not initialised here stays null on new instances.
        /// </summary>
        public sklepy()
        {
            this.allegro_aukcje = new HashSet<allegro_aukcje>();
            this.allegro_pola_dodatkowe = new HashSet<allegro_pola_dodatkowe>();
            this.allegro_produkty = new HashSet<allegro_produkty>();
            this.allegro_produkty_kategorie = new HashSet<allegro_produkty_kategorie>();
            this.allegro_wirtualne = new HashSet<allegro_wirtualne>();
            this.atrybuty = new HashSet<atrybuty>();
            this.atrybuty_produkty = new HashSet<atrybuty_produkty>();
            this.cechy_produkty = new HashSet<cechy_produkty>();
            this.czas_realizacji = new HashSet<czas_realizacji>();
            this.eksport_faktur = new HashSet<eksport_faktur>();
            this.eksport_platnosci = new HashSet<eksport_platnosci>();
            this.EventLog = new HashSet<EventLog>();
            this.filtr = new HashSet<filtr>();
            this.flaga_wejscie = new HashSet<flaga_wejscie>();
            this.handlowcy = new HashSet<handlowcy>();
            this.kategorie = new HashSet<kategorie>();
            this.kategorie_prowizja = new HashSet<kategorie_prowizja>();
            this.kontrahenci = new HashSet<kontrahenci>();
            this.language_sklep = new HashSet<language_sklep>();
            this.lokalizacje = new HashSet<lokalizacje>();
            this.magazyny_kolejnosc = new HashSet<magazyny_kolejnosc>();
            this.parametry = new HashSet<parametry>();
            this.producent = new HashSet<producent>();
            this.produkty = new HashSet<produkty>();
            this.produkty_powiazane = new HashSet<produkty_powiazane>();
            this.produkty_sklep = new HashSet<produkty_sklep>();
            this.produkty_zdjecia = new HashSet<produkty_zdjecia>();
            this.sklepy_ustawienia = new HashSet<sklepy_ustawienia>();
            this.sl_czas_realizacji = new HashSet<sl_czas_realizacji>();
            this.spedytorzy = new HashSet<spedytorzy>();
            this.stany = new HashSet<stany>();
            this.statusy = new HashSet<statusy>();
            this.uwagi = new HashSet<uwagi>();
            this.wyslane = new HashSet<wyslane>();
            this.zamowienia = new HashSet<zamowienia>();
            this.zdjecia_w_sklepie = new HashSet<zdjecia_w_sklepie>();
            this.sklepy_zdjecie = new HashSet<sklepy_zdjecie>();
        }
        /// <summary>
        /// Primary key of the shop; su_Sklep in sklepy_ustawienia is bound to this key through its
        /// ForeignKey attribute.
        /// </summary>
        [Key]
        public int s_Id { get; set; }
    
        /// <summary>
        /// StringLength caps the name at 50 characters, both for the column length and for
        /// annotation-based validation.
        /// </summary>
        [StringLength(50)]
        public string s_Nazwa { get; set; }
    
        /// <summary>
        /// Nullable, so a shop may hold true, false or no value at all; readers must handle the
        /// null case, for example with GetValueOrDefault().
        /// </summary>
        public Nullable<bool> s_Default { get; set; }
    
        [StringLength(255)]
        public string s_Webserwis { get; set; }
    
        /// <summary>
        /// Stored independently of s_NazwaFirmy; nothing in this class keeps the id and the name
        /// consistent with each other.
        /// </summary>
        public Nullable<int> s_IdFirmy { get; set; }
    
        [StringLength(50)]
        public string s_NazwaFirmy { get; set; }
    
        /// <summary>
        /// The navigation collections are virtual so the framework can override them, for example
        /// with lazy-loading proxies. Each one holds the dependent rows of its entity type that
        /// belong to this shop.
        /// </summary>
        public virtual ICollection<allegro_aukcje> allegro_aukcje { get; set; }
        public virtual ICollection<allegro_pola_dodatkowe> allegro_pola_dodatkowe { get; set; }
        public virtual ICollection<allegro_produkty> allegro_produkty { get; set; }
        public virtual ICollection<allegro_produkty_kategorie> allegro_produkty_kategorie { get; set; }
        public virtual ICollection<allegro_wirtualne> allegro_wirtualne { get; set; }
        public virtual ICollection<atrybuty> atrybuty { get; set; }
        public virtual ICollection<atrybuty_produkty> atrybuty_produkty { get; set; }
        public virtual ICollection<cechy_produkty> cechy_produkty { get; set; }
        public virtual ICollection<czas_realizacji> czas_realizacji { get; set; }
        public virtual ICollection<eksport_faktur> eksport_faktur { get; set; }
        public virtual ICollection<eksport_platnosci> eksport_platnosci { get; set; }
        public virtual ICollection<EventLog> EventLog { get; set; }
        public virtual ICollection<filtr> filtr { get; set; }
        public virtual ICollection<flaga_wejscie> flaga_wejscie { get; set; }
        public virtual ICollection<handlowcy> handlowcy { get; set; }
        public virtual ICollection<kategorie> kategorie { get; set; }
        public virtual ICollection<kategorie_prowizja> kategorie_prowizja { get; set; }
        public virtual ICollection<kontrahenci> kontrahenci { get; set; }
        public virtual ICollection<language_sklep> language_sklep { get; set; }
        public virtual ICollection<lokalizacje> lokalizacje { get; set; }
        public virtual ICollection<magazyny_kolejnosc> magazyny_kolejnosc { get; set; }
        public virtual ICollection<parametry> parametry { get; set; }
        public virtual ICollection<producent> producent { get; set; }
        public virtual ICollection<produkty> produkty { get; set; }
        public virtual ICollection<produkty_powiazane> produkty_powiazane { get; set; }
        public virtual ICollection<produkty_sklep> produkty_sklep { get; set; }
        public virtual ICollection<produkty_zdjecia> produkty_zdjecia { get; set; }
        public virtual ICollection<sklepy_ustawienia> sklepy_ustawienia { get; set; }
        public virtual ICollection<sl_czas_realizacji> sl_czas_realizacji { get; set; }
        public virtual ICollection<spedytorzy> spedytorzy { get; set; }
        public virtual ICollection<stany> stany { get; set; }
        public virtual ICollection<statusy> statusy { get; set; }
        public virtual ICollection<uwagi> uwagi { get; set; }
        public virtual ICollection<wyslane> wyslane { get; set; }
        public virtual ICollection<zamowienia> zamowienia { get; set; }
        public virtual ICollection<zdjecia_w_sklepie> zdjecia_w_sklepie { get; set; }
        public virtual ICollection<sklepy_zdjecie> sklepy_zdjecie { get; set; }
    }

    /// <summary>
    /// Per-shop setting row. su_Name and su_Path are capped at 255 characters, while su_Value
    /// declares no length limit.
    /// </summary>
    public class sklepy_ustawienia
    {
        [Key]
        public int su_Id { get; set; }

        /// <summary>
        /// ForeignKey names the sklepy navigation property below, tying this column to that
        /// reference. Because the column is nullable, a setting may belong to no shop.
        /// </summary>
        [ForeignKey("sklepy")]
        public Nullable<int> su_Sklep { get; set; }

        [StringLength(255)]
        public string su_Name { get; set; }

        [StringLength(255)]
        public string su_Path { get; set; }

        public string su_Value { get; set; }

        [StringLength(200)]
        public string su_DisplayName { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
    
    /// <summary>
    /// Links a shop to a picture and a product. Unlike su_Sklep, zo_Sklep carries no ForeignKey
    /// attribute, so whether it backs the sklepy reference depends on the context's conventions or
    /// configuration.
    /// </summary>
    public class sklepy_zdjecie
    {
        [Key]
        public int zo_Id { get; set; }
        public Nullable<int> zo_Sklep { get; set; }
        public Nullable<int> zo_IdObrazka { get; set; }
        public Nullable<int> zo_IdProduktu { get; set; }
    
        [StringLength(32)]
        public string zo_SK { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }

    /// <summary>
    /// Holds two nullable shop-related integers, scr_Sklep and scr_SklepId. Neither carries a
    /// ForeignKey attribute, so which one backs the sklepy reference is decided outside this class.
    /// </summary>
    public class sl_czas_realizacji
    {
        [Key]
        public int scr_Id { get; set; }
        public Nullable<int> scr_Sklep { get; set; }
        public Nullable<int> scr_SklepId { get; set; }
        [StringLength(255)] public string scr_Nazwa { get; set; }
        /// <summary>
        /// Non-nullable, so every row has a value, and a new instance starts at 0 until it is set.
        /// </summary>
        public int scr_Hour { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
