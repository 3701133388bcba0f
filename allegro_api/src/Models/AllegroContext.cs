/*
 * Entity Framework 6 context that exposes the application's tables as DbSets and describes how the
 * entities map to an existing database. The constructor takes a connection string and turns off
 * database initialization, so nothing here creates or changes the schema. OnModelCreating runs
 * when the model is first built. It sets decimal precisions and non-Unicode text columns, and it
 * wires relationships. Most relationships let a child row point optionally to a parent and delete
 * the child when that parent is deleted, so deleting one sklepy row can remove dependent rows
 * across many tables.
 */
namespace allegro_api.Models
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;

    public class AllegroContext : DbContext
    {
        /// <summary>
        /// ConnStr goes to DbContext unchanged, so it may be a full connection string or a
        /// "name=..." entry from the configuration file.
        /// </summary>
        public AllegroContext(string ConnStr)
            : base(ConnStr)
        {
            // With automatic change detection, edits to tracked entities are found on SaveChanges
            // and queries without calling DetectChanges manually; with it off, such edits could be
            // missed.
            Configuration.AutoDetectChangesEnabled = true;
            // A null initializer stops EF from creating, checking or migrating the database, so
            // the tables must already match the model; the setting applies to the whole context
            // type and is re-applied on every construction.
            Database.SetInitializer<AllegroContext>(null);
        }

        /// <summary>
        /// Classes without a [Table] attribute map to a table named exactly like the class, because
        /// pluralization is removed in OnModelCreating.
        /// </summary>
        public virtual DbSet<zamowienia_line> zamowienia_lines { get; set; }
        public virtual DbSet<Document> Documents { get; set; }
        public virtual DbSet<zamowienia> zamowienias { get; set; }
        public virtual DbSet<AutomaticAction> AutomaticActions { get; set; }
        public virtual DbSet<AutomaticActionsValue> AutomaticActionsValues { get; set; }
        public virtual DbSet<allegro_compare_delivery> allegro_compare_deliveries { get; set; }
        public virtual DbSet<allegro_deliverer_map> allegro_deliverer_maps { get; set; }
        public virtual DbSet<allegro_waybill_state> allegro_waybill_states { get; set; }
        public virtual DbSet<Delivery> Deliveries { get; set; }
        public virtual DbSet<AppUser> AppUsers { get; set; }
        public virtual DbSet<DeliveryUser> DeliveryUsers { get; set; }
        public virtual DbSet<Printer> Printers { get; set; }
        public virtual DbSet<allegro_waybill> allegro_waybills { get; set; }
        public virtual DbSet<wyslane> Wyslanes { get; set; }
        public virtual DbSet<allegro_aukcje> allegro_aukcje { get; set; }
        public virtual DbSet<MarketPlace> MarketPlaces { get; set; }
        public virtual DbSet<allegro_aukcje_trans> allegro_aukcje_trans { get; set; }
        public virtual DbSet<allegro_cenniki> allegro_cenniki { get; set; }
        public virtual DbSet<allegro_cenniki_ustawienia> allegro_cenniki_ustawienia { get; set; }
        public virtual DbSet<allegro_category> allegro_categories { get; set; }
        public virtual DbSet<allegro_category_map> allegro_categories_map { get; set; }
        public virtual DbSet<allegro_koszt> allegro_koszt { get; set; }
        public virtual DbSet<allegro_pola> allegro_pola { get; set; }
        public virtual DbSet<allegro_pola_dodatkowe> allegro_pola_dodatkowe { get; set; }
        public virtual DbSet<allegro_pola_dodatkowe_wartosci> allegro_pola_dodatkowe_wartosci { get; set; }
        public virtual DbSet<allegro_produkty> allegro_produkty { get; set; }
        public virtual DbSet<allegro_produkty_pola_wartosci> allegro_produkty_pola_wartosci { get; set; }
        public virtual DbSet<allegro_szablony> allegro_szablony { get; set; }
        public virtual DbSet<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
        public virtual DbSet<allegro_wirtualne> allegro_wirtualne { get; set; }
        public virtual DbSet<allegro_wirtualne_zestawy> allegro_wirtualne_zestawy { get; set; }
        public virtual DbSet<Document_Processing> Documents_Processing { get; set; }
        public virtual DbSet<sklepy> sklepies { get; set; }
        public virtual DbSet<allegro_zdjecia> allegro_zdjecias { get; set; }
        public virtual DbSet<flaga_wejscie> flaga_wejscies { get; set; }
        public virtual DbSet<sklepy_ustawienia> sklepy_ustawienias { get; set; }
        public virtual DbSet<waybill> Waybills { get; set; }
        public virtual DbSet<allegro_supplier> allegro_suppliers { get; set; }
        public virtual DbSet<eksport_faktur> eksport_faktur { get; set; }
        public virtual DbSet<allegro_deliverer> allegro_deliverers { get; set; }
        public virtual DbSet<allegro_shipping> allegro_shippings { get; set; }

        /// <summary>
        /// Configures mapping details that the entity attributes cannot express, on top of the
        /// attributes and conventions.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            if (modelBuilder == null)
            {
                throw new ArgumentNullException("modelBuilder");
            }

            base.OnModelCreating(modelBuilder);

            // Without this, a class named Printer that has no [Table] attribute would map to a
            // table "Printers" rather than "Printer".
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();

            // Orders point optionally to a shop through lz_Sklep, and sklepy.zamowienia is the
            // inverse collection. Deleting a shop deletes its orders, and the next rule then
            // deletes their lines: a shop with 3 orders of 2 lines each takes 3 orders and 6 lines
            // with it.
            modelBuilder.Entity<zamowienia>()
                        .HasOptional(s => s.sklepy)
                        .WithMany(s => s.zamowienia)
                        .HasForeignKey(z => z.lz_Sklep).WillCascadeOnDelete(true);

            // WithMany() gives zamowienia no collection of lines, so lines can be reached only
            // from the line side. No foreign key property is named here, so it comes from the
            // zamowienia_line class or from EF conventions.
            modelBuilder.Entity<zamowienia_line>()
                        .HasOptional(s => s.zamowienia)
                        .WithMany()
                        .WillCascadeOnDelete(true);


            // Precision 19,4 matches the money column type declared on these properties, so values
            // keep at most four decimal places.
            modelBuilder.Entity<allegro_aukcje>()
                        .Property(e => e.au_Cena)
                        .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_aukcje>()
                .Property(e => e.au_Koszt)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_aukcje>()
                .Property(e => e.au_VAT)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_aukcje>()
                .Property(e => e.au_AktCena)
                .HasPrecision(19, 4);

            // au_Sprzedaz has no money attribute and uses precision 15,2, so it holds up to 13
            // digits before the point and two after it.
            modelBuilder.Entity<allegro_aukcje>()
                .Property(e => e.au_Sprzedaz)
                .HasPrecision(15, 2);

            // Every transaction must belong to an auction: aut_Aukcja is non-nullable and holds
            // the auction's au_Id key, not its au_Aukcja number.
            modelBuilder.Entity<allegro_aukcje>()
                .HasMany(e => e.allegro_aukcje_trans)
                .WithRequired(e => e.allegro_aukcje)
                .HasForeignKey(e => e.aut_Aukcja);

            // Link rows between auctions and templates have an optional key for each side, and
            // deleting the auction deletes the links that point to it.
            modelBuilder.Entity<allegro_aukcje>()
                .HasMany(e => e.allegro_szablony_aukcje)
                .WithOptional(e => e.allegro_aukcje)
                .HasForeignKey(e => e.szp_Aukcja)
                .WillCascadeOnDelete();

            // Here and in the same pattern below, per-shop rows are deleted when their shop is
            // deleted; rows whose shop key is null are not affected.
            modelBuilder.Entity<allegro_cenniki>()
                         .HasOptional(s => s.sklepy)
                         .WithMany()
                         .WillCascadeOnDelete(true);

            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Od)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Do)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Koszt)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_pola_dodatkowe>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            // Extra-field values are deleted with their field definition, so deleting a shop also
            // clears the values of the field definitions deleted with it.
            modelBuilder.Entity<allegro_pola_dodatkowe_wartosci>()
             .HasOptional(s => s.allegro_pola_dodatkowe)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<allegro_produkty>()
                .Property(e => e.ap_KupTeraz)
                .HasPrecision(19, 4);

            // Each field value must reference a product through apw_Produkt.
            modelBuilder.Entity<allegro_produkty>()
               .HasMany(e => e.allegro_produkty_pola_wartosci)
               .WithRequired(e => e.allegro_produkty)
               .HasForeignKey(e => e.apw_Produkt);


            // IsUnicode(false) maps the text to a non-Unicode column (varchar rather than
            // nvarchar), so the stored characters are limited to the database code page.
            modelBuilder.Entity<allegro_szablony>()
                .Property(e => e.sz_Wartosc)
                .IsUnicode(false);

            // Deleting a template deletes its link rows too, mirroring the auction side.
            modelBuilder.Entity<allegro_szablony>()
                .HasMany(e => e.allegro_szablony_aukcje)
                .WithOptional(e => e.allegro_szablony)
                .HasForeignKey(e => e.szp_Szablon)
                .WillCascadeOnDelete();

            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_Cena)
                .HasPrecision(19, 4);

            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_Opis)
                .IsUnicode(false);

            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_CenaSprzedazy)
                .HasPrecision(19, 4);

            // The multiplier keeps four decimal places like the prices.
            modelBuilder.Entity<allegro_wirtualne_zestawy>()
                .Property(e => e.awz_Mnoznik)
                .HasPrecision(19, 4);


            modelBuilder.Entity<Document_Processing>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<Document>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<flaga_wejscie>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<sklepy_ustawienia>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<waybill>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            modelBuilder.Entity<allegro_supplier>()
             .HasOptional(s => s.sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);

            // Every invoice export row must reference a shop through eksz_Sklep; unlike most
            // shop-owned entities here, no cascade is set explicitly.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.eksport_faktur)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.eksz_Sklep);

            // Waybills point optionally to an auction transaction and are deleted with it.
            modelBuilder.Entity<allegro_waybill>()
                        .HasOptional(s => s.Transactions)
                        .WithMany()
                        .WillCascadeOnDelete(true);

            modelBuilder.Entity<Printer>()
                        .HasOptional(s => s.Settings)
                        .WithMany()
                        .WillCascadeOnDelete(true);

            // A DeliveryUser link row is deleted when either its AppUser or its Delivery is
            // deleted.
            modelBuilder.Entity<DeliveryUser>()
                        .HasOptional(s => s.AppUser)
                        .WithMany()
                        .WillCascadeOnDelete(true);
            modelBuilder.Entity<DeliveryUser>()
                        .HasOptional(s => s.Delivery)
                        .WithMany()
                        .WillCascadeOnDelete(true);
            // Waybill state rows are deleted with the waybill referenced through Waybills.
            modelBuilder.Entity<allegro_waybill_state>()
                        .HasOptional(s => s.Waybills)
                        .WithMany()
                        .WillCascadeOnDelete(true);

			// Range rows follow the shop referenced by adc_Setting.
			modelBuilder.Entity<allegro_compare_delivery>()
						.HasOptional(s => s.sklepy)
						.WithMany()
						.WillCascadeOnDelete(true);
            // Deleting a shop deletes its automatic actions, and the next rule then deletes those
            // actions' values.
            modelBuilder.Entity<AutomaticAction>()
                        .HasOptional(s => s.sklepy)
                        .WithMany()
                        .WillCascadeOnDelete(true);

            modelBuilder.Entity<AutomaticActionsValue>()
                        .HasOptional(s => s.AutomaticActions)
                        .WithMany()
                        .WillCascadeOnDelete(true);

        }
    }
}
