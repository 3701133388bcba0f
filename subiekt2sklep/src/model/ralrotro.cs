/*
 * Entity Framework 6 database context that exposes every entity set the program reads and writes
 * through one connection. A caller creates it with a connection string and, optionally, a command
 * timeout, then queries or changes rows through the DbSet properties and saves through the
 * inherited DbContext methods. Both constructors switch off database initialization, so Entity
 * Framework neither creates the database nor checks that the schema matches the model; the schema
 * must already exist. Each instance holds its own connection and change tracker.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;
    
    public partial class ralrotro : DbContext
    {
        /// <summary>
        /// The base constructor reads its argument by convention, as a connection name, a "name="
        /// reference or a full connection string. Every public DbSet property below is filled in by
        /// DbContext during this call.
        /// </summary>
        public ralrotro(string connectionString) : base(connectionString)
        {
            // Puts the given text on the underlying DbConnection directly, whatever the base
            // constructor made of it. Queries then run against exactly the string the caller
            // passed.
            Database.Connection.ConnectionString = connectionString;
            // Passing null removes any initializer for this context type, so no database is
            // created or migrated and no model compatibility check runs. SetInitializer is static,
            // so this applies to every ralrotro instance in the process and is simply repeated on
            // each construction.
            Database.SetInitializer<ralrotro>(null);
        }

        /// <summary>
        /// As above, with the command timeout in seconds (0 waits without limit).
        /// </summary>
        public ralrotro(string connectionString, int commandTimeout) : this(connectionString)
        {
            // Runs after the chained constructor, so the connection and the initializer are
            // already set. For example, a value of 120 lets each command run up to two minutes
            // before the provider raises a timeout. Contexts made with the one-argument
            // constructor keep the provider's default instead.
            Database.CommandTimeout = commandTimeout;
        }

        /// <summary>
        /// Entity Framework builds its model from these DbSet properties, one entity type each.
        /// Removing a property drops that type from the model unless other mapped types reach it
        /// through navigation properties.
        /// </summary>
        public virtual DbSet<Flag> Flags { get; set; }
        public virtual DbSet<DeliveryMap> DeliveryMaps { get; set; }
        public virtual DbSet<waybill_state> Waybill_states { get; set; }
        /// <summary>
        /// Property names do not always match their entity type names, as here with Packing for
        /// Pack. LINQ queries must use the property name, while the table name comes from the
        /// entity type and its mapping.
        /// </summary>
        public virtual DbSet<Pack> Packing { get; set; }
        public virtual DbSet<Printer> Printers { get; set; }
        public virtual DbSet<DeliveryUser> DeliveryUsers { get; set; }
        public virtual DbSet<Shipping> Shippings { get; set; }
        public virtual DbSet<MarketPlace> MarketPlaces { get; set; }
        public virtual DbSet<ShopStateMap> ShopStateMaps { get; set; }
        public virtual DbSet<AppAccess> AppAccesses { get; set; }
        public virtual DbSet<AppSetting> AppSettings { get; set; }
        public virtual DbSet<AppUser> AppUsers { get; set; }
        public virtual DbSet<AppMenu> AppMenus { get; set; }
        public virtual DbSet<CacheShop> CacheShops { get; set; }
        /// <summary>
        /// Several sets, from here on, share their entity type's name exactly, so code such as
        /// db.allegro_aukcje names both the set and its element type.
        /// </summary>
        public virtual DbSet<allegro_aukcje> allegro_aukcje { get; set; }
        public virtual DbSet<allegro_aukcje_trans> allegro_aukcje_trans { get; set; }
        public virtual DbSet<allegro_cenniki> allegro_cenniki { get; set; }
        public virtual DbSet<allegro_cenniki_ustawienia> allegro_cenniki_ustawienia { get; set; }
        public virtual DbSet<allegro_kategorie> allegro_kategorie { get; set; }
        public virtual DbSet<allegro_kategorie_mapa> allegro_kategorie_mapa { get; set; }
        public virtual DbSet<allegro_koszt> allegro_koszt { get; set; }
        public virtual DbSet<allegro_pola> allegro_pola { get; set; }
        public virtual DbSet<allegro_pola_dodatkowe> allegro_pola_dodatkowe { get; set; }
        public virtual DbSet<allegro_pola_dodatkowe_wartosci> allegro_pola_dodatkowe_wartosci { get; set; }
        public virtual DbSet<allegro_produkty> allegro_produkty { get; set; }
        public virtual DbSet<allegro_produkty_kategorie> allegro_produkty_kategorie { get; set; }
        public virtual DbSet<allegro_produkty_pola_wartosci> allegro_produkty_pola_wartosci { get; set; }
        public virtual DbSet<allegro_szablony> allegro_szablony { get; set; }
        public virtual DbSet<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
        public virtual DbSet<allegro_wirtualne> allegro_wirtualne { get; set; }
        public virtual DbSet<allegro_wirtualne_zestawy> allegro_wirtualne_zestawy { get; set; }
        public virtual DbSet<atrybuty> atrybuty { get; set; }
        public virtual DbSet<atrybuty_produkty> atrybuty_produkty { get; set; }
        public virtual DbSet<cechy> cechy { get; set; }
        public virtual DbSet<cechy_produkty> cechy_produkty { get; set; }
        public virtual DbSet<cechy_wartosci> cechy_wartosci { get; set; }
        public virtual DbSet<clr_produkty> clr_produkty { get; set; }
        public virtual DbSet<config> config { get; set; }
        public virtual DbSet<config_pola> config_pola { get; set; }
        public virtual DbSet<czas_realizacji> czas_realizacji { get; set; }
        public virtual DbSet<czas_typ> czas_typ { get; set; }
        public virtual DbSet<dok_usuniete> dok_usuniete { get; set; }
        public virtual DbSet<eksport_faktur> eksport_faktur { get; set; }
        public virtual DbSet<eksport_platnosci> eksport_platnosci { get; set; }
        /// <summary>
        /// EventLog is a DbSet like the others. Writing to it goes through the context's change
        /// tracking and SaveChanges, not through any system event log.
        /// </summary>
        public virtual DbSet<EventLog> EventLog { get; set; }
        public virtual DbSet<filtr> filtr { get; set; }
        public virtual DbSet<flaga_wejscie> flaga_wejscie { get; set; }
        public virtual DbSet<handlowcy> handlowcy { get; set; }
        public virtual DbSet<kategorie> kategorie { get; set; }
        public virtual DbSet<kategorie_cechy> kategorie_cechy { get; set; }
        public virtual DbSet<kategorie_prowizja> kategorie_prowizja { get; set; }
        public virtual DbSet<kontrahenci> kontrahenci { get; set; }
        public virtual DbSet<language> language { get; set; }
        public virtual DbSet<language_sklep> language_sklep { get; set; }
        public virtual DbSet<lokalizacje> lokalizacje { get; set; }
        public virtual DbSet<magazyny_kolejnosc> magazyny_kolejnosc { get; set; }
        public virtual DbSet<parametry> parametry { get; set; }
        public virtual DbSet<platnosci_mapa> platnosci_mapa { get; set; }
        public virtual DbSet<producent> producent { get; set; }
        /// <summary>
        /// Changes added through any of these sets are written in one SaveChanges call on the same
        /// context instance. This lets several tables, for example products and their stock rows,
        /// be updated together.
        /// </summary>
        public virtual DbSet<produkty> produkty { get; set; }
        public virtual DbSet<produkty_powiazane> produkty_powiazane { get; set; }
        public virtual DbSet<produkty_sklep> produkty_sklep { get; set; }
        public virtual DbSet<produkty_zdjecia> produkty_zdjecia { get; set; }
        public virtual DbSet<produkty_zmiana> produkty_zmiana { get; set; }
        public virtual DbSet<sklepy> sklepy { get; set; }
        public virtual DbSet<sklepy_ustawienia> sklepy_ustawienia { get; set; }
        public virtual DbSet<sklepy_zdjecie> sklepy_zdjecie { get; set; }
        public virtual DbSet<sl_czas_realizacji> sl_czas_realizacji { get; set; }
        public virtual DbSet<sl_engine> sl_engine { get; set; }
        public virtual DbSet<sl_uwagi> sl_uwagi { get; set; }
        /// <summary>
        /// stany and StanyNew further down are separate sets with different entity types. Code that
        /// reads one does not see rows added through the other unless both map to the same table.
        /// </summary>
        public virtual DbSet<stany> stany { get; set; }
        public virtual DbSet<statusy> statusy { get; set; }
        public virtual DbSet<uwagi> uwagi { get; set; }
        public virtual DbSet<wersja> wersja { get; set; }
        public virtual DbSet<wyslane> wyslane { get; set; }
        public virtual DbSet<zamowienia> zamowienia { get; set; }
        public virtual DbSet<zdjecia_w_sklepie> zdjecia_w_sklepie { get; set; }
        public virtual DbSet<spedytorzy> spedytorzy { get; set; }
        public virtual DbSet<Document> Document { get; set; }
        public virtual DbSet<update_warehouse> update_warehouse { get; set; }
        /// <summary>
        /// Deliveries, Payments, PaymentMaps and PaymentTypes use plural property names over
        /// singular types, following the same rule as Packing above.
        /// </summary>
        public virtual DbSet<Delivery> Deliveries { get; set; }
        public virtual DbSet<Payment> Payments { get; set; }
        public virtual DbSet<PaymentMap> PaymentMaps { get; set; }
        public virtual DbSet<PaymentType> PaymentTypes { get; set; }
        public virtual DbSet<LoginAllegro> LoginAllegro { get; set; }
        public virtual DbSet<statusy_flaga> statusy_flaga { get; set; }
        public virtual DbSet<Document_Processing> Document_Processing { get; set; }
        public virtual DbSet<zamowienia_lines> zamowienia_lines { get; set; }
        public virtual DbSet<tax_map> tax_map { get; set; }
        public virtual DbSet<magazyny_map> magazyny_map { get; set; }
        public virtual DbSet<distributor_map> distributor_map { get; set; }
        public virtual DbSet<Source> Sources { get; set; }
        public virtual DbSet<wzorce_wydruku_mapa> wzorce_wydruku_mapa { get; set; }
        public virtual DbSet<handlowcy_grupy> handlowcy_grupy { get; set; }
        public virtual DbSet<cechy_grupowanie> cechy_grupowanie { get; set; }
        public virtual DbSet<documents_map> documents_map { get; set; }
        public virtual DbSet<documents_export> documents_export { get; set; }
        public virtual DbSet<additional_field> additional_field { get; set; }
        public virtual DbSet<attribute_set_map> attribute_set_map { get; set; }
        public virtual DbSet<jednorazowy> jednorazowy { get; set; }
        public virtual DbSet<status_msg> status_msg { get; set; }
        public virtual DbSet<StanyNew> StanyNew { get; set; }
        public virtual DbSet<currency_rate> currency_rate { get; set; }
        public virtual DbSet<waybill> waybill { get; set; }
        public virtual DbSet<queue> queue { get; set; }
        public virtual DbSet<process> process { get; set; }
        public virtual DbSet<session> session { get; set; }
        public virtual DbSet<sessionTime> sessionTime { get; set; }
        public virtual DbSet<kategorie_mapa> kategorie_mapa { get; set; }
        public virtual DbSet<rotacja_mapa> rotacja_mapa { get; set; }
        public virtual DbSet<unit> unit { get; set; }
        /// <summary>
        /// Queries reach document_remove rows through the DocumentRemoves name, not through the
        /// type name.
        /// </summary>
        public virtual DbSet<document_remove> DocumentRemoves { get; set; }
        public virtual DbSet<ProductGroupReservation> ProductGroupReservations { get; set; }
        public virtual DbSet<subiekt2sklep.model.WebAPI> WebAPIs { get; set; }
        public virtual DbSet<ManyDB> ManyDBs { get; set; }
        public virtual DbSet<Printer_Label> Printer_Labels { get; set; }
        public virtual DbSet<BSW_Config> BSW_Configs { get; set; }
        public virtual DbSet<AutomaticAction> AutomaticActions { get; set; }
        public virtual DbSet<AutomaticActionsValue> AutomaticActionsValues { get; set; }
        /// <summary>
        /// AllegroStatuses is the last set in the model, and new entity types are added as further
        /// virtual DbSet properties with public setters. A public setter is needed because
        /// DbContext only fills in sets it can assign when the context is constructed.
        /// </summary>
        public virtual DbSet<AllegroStatus> AllegroStatuses { get; set; }
    }
}
