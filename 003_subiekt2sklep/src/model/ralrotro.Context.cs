namespace subiekt2sklep.model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    
    public partial class ralrotro : DbContext
    {
        /// <summary>
        /// The setter has to stay public. DbContext fills every public settable DbSet property when
        /// it is constructed, and this getter just hands back whatever the setter stored. Making
        /// the setter private, or removing it, would leave the property null.
        /// </summary>
        public virtual DbSet<kategorie_cechy> kategorie_cechy { get { return chx; } set { chx = value; } }
        public virtual DbSet<kategorie_prowizja> kategorie_prowizja { get { return chy; } set { chy = value; } }
        public virtual DbSet<kontrahenci> kontrahenci { get { return chz; } set { chz = value; } }
        public virtual DbSet<language> language { get { return cia; } set { cia = value; } }
        public virtual DbSet<language_sklep> language_sklep { get { return cib; } set { cib = value; } }
        public virtual DbSet<lokalizacje> lokalizacje { get { return cic; } set { cic = value; } }
        public virtual DbSet<magazyny_kolejnosc> magazyny_kolejnosc { get { return cid; } set { cid = value; } }
        public virtual DbSet<parametry> parametry { get { return cie; } set { cie = value; } }
        public virtual DbSet<platnosci_mapa> platnosci_mapa { get { return cif; } set { cif = value; } }
        public virtual DbSet<producent> producent { get { return cig; } set { cig = value; } }
        public virtual DbSet<produkty> produkty { get { return cih; } set { cih = value; } }
        public virtual DbSet<produkty_powiazane> produkty_powiazane { get { return cii; } set { cii = value; } }
        public virtual DbSet<produkty_sklep> produkty_sklep { get { return cij; } set { cij = value; } }
        public virtual DbSet<produkty_zdjecia> produkty_zdjecia { get { return cik; } set { cik = value; } }
        public virtual DbSet<produkty_zmiana> produkty_zmiana { get { return cil; } set { cil = value; } }
        public virtual DbSet<sklepy> sklepy { get { return cim; } set { cim = value; } }
        public virtual DbSet<sklepy_ustawienia> sklepy_ustawienia { get { return cin; } set { cin = value; } }
        public virtual DbSet<sklepy_zdjecie> sklepy_zdjecie { get { return cio; } set { cio = value; } }
        public virtual DbSet<sl_czas_realizacji> sl_czas_realizacji { get { return cip; } set { cip = value; } }
        public virtual DbSet<sl_engine> sl_engine { get { return ciq; } set { ciq = value; } }
        public virtual DbSet<sl_uwagi> sl_uwagi { get { return cir; } set { cir = value; } }
        public virtual DbSet<stany> stany { get { return cis; } set { cis = value; } }
        public virtual DbSet<statusy> statusy { get { return cit; } set { cit = value; } }
        public virtual DbSet<uwagi> uwagi { get { return ciu; } set { ciu = value; } }
        public virtual DbSet<wersja> wersja { get { return civ; } set { civ = value; } }
        public virtual DbSet<wyslane> wyslane { get { return ciw; } set { ciw = value; } }
        public virtual DbSet<zamowienia> zamowienia { get { return cix; } set { cix = value; } }
        public virtual DbSet<zdjecia_w_sklepie> zdjecia_w_sklepie { get { return ciy; } set { ciy = value; } }
        public virtual DbSet<spedytorzy> spedytorzy { get { return ciz; } set { ciz = value; } }
        /// <summary>
        /// Each entity type here has exactly one set. Entity Framework 6 does not support two DbSet
        /// properties for the same type, so a new set must use a new entity class.
        /// </summary>
        public virtual DbSet<Document> Documents { get { return cja; } set { cja = value; } }
        public virtual DbSet<update_warehouse> Update_warehouse { get { return cjb; } set { cjb = value; } }
        public virtual DbSet<Delivery> Deliveries { get { return cjc; } set { cjc = value; } }
        public virtual DbSet<Payment> Payments { get { return cjd; } set { cjd = value; } }
        /// <summary>
        /// PaymentMaps and platnosci_mapa are separate sets with separate entity types. A change to
        /// one is not applied to the other.
        /// </summary>
        public virtual DbSet<PaymentMap> PaymentMaps { get { return cje; } set { cje = value; } }
        public virtual DbSet<PaymentType> PaymentType { get { return cjf; } set { cjf = value; } }
        public virtual DbSet<LoginAllegro> LoginAllegro { get { return cjg; } set { cjg = value; } }
        public virtual DbSet<statusy_flaga> Statusy_Flagas { get { return cjh; } set { cjh = value; } }
        public virtual DbSet<Document_Processing> Documents_Processing { get { return cji; } set { cji = value; } }
        public virtual DbSet<zamowienia_lines> zamowienia_linies { get { return cjj; } set { cjj = value; } }
        public virtual DbSet<tax_map> tax_maps { get { return cjk; } set { cjk = value; } }
        public virtual DbSet<magazyny_map> magazyny_maps { get { return cjl; } set { cjl = value; } }
        public virtual DbSet<distributor_map> distributor_maps { get { return cjm; } set { cjm = value; } }
        public virtual DbSet<Source> sources { get { return cjn; } set { cjn = value; } }
        public virtual DbSet<wzorce_wydruku_mapa> wzorce_wydruku_mapas { get { return cjo; } set { cjo = value; } }
        public virtual DbSet<handlowcy_grupy> handlowcy_grupies { get { return cjp; } set { cjp = value; } }
        public virtual DbSet<cechy_grupowanie> cechy_grupowanies { get { return cjq; } set { cjq = value; } }
        public virtual DbSet<documents_map> documents_maps { get { return cjr; } set { cjr = value; } }
        public virtual DbSet<documents_export> documents_exports { get { return cjs; } set { cjs = value; } }
        public virtual DbSet<additional_field> additional_fields { get { return cjt; } set { cjt = value; } }
        public virtual DbSet<attribute_set_map> attribute_set_maps { get { return cju; } set { cju = value; } }
        public virtual DbSet<jednorazowy> jednorazowys { get { return cjv; } set { cjv = value; } }
        public virtual DbSet<status_msg> status_msgs { get { return cjw; } set { cjw = value; } }
        /// <summary>
        /// StanyNews and stany are also separate sets, each with its own type, and they are kept
        /// separately.
        /// </summary>
        public virtual DbSet<StanyNew> StanyNews { get { return cjx; } set { cjx = value; } }
        public virtual DbSet<currency_rate> Currency_rates { get { return cjy; } set { cjy = value; } }
        public virtual DbSet<waybill> Waybills { get { return cjz; } set { cjz = value; } }
        public virtual DbSet<queue> Queues { get { return cka; } set { cka = value; } }
        public virtual DbSet<process> Processes { get { return ckb; } set { ckb = value; } }
        public virtual DbSet<session> Sessions { get { return ckc; } set { ckc = value; } }
        public virtual DbSet<sessionTime> SessionsTime { get { return ckd; } set { ckd = value; } }
        public virtual DbSet<kategorie_mapa> kategorie_mapas { get { return cke; } set { cke = value; } }
        public virtual DbSet<rotacja_mapa> rotacja_mapas { get { return ckf; } set { ckf = value; } }
        public virtual DbSet<unit> Units { get { return ckg; } set { ckg = value; } }
        public virtual DbSet<AutomaticAction> AutomaticActions { get { return ckh; } set { ckh = value; } }
        public virtual DbSet<AutomaticActionsValue> AutomaticActionsValues { get { return cki; } set { cki = value; } }
    }
}
