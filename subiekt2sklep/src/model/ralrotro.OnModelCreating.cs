/*
 * Builds the Entity Framework 6 model for the ralrotro context in code. It sets decimal precision
 * and scale for price and quantity columns, marks some text columns as non-Unicode, and declares
 * the foreign keys and delete behaviour between entities. EF runs OnModelCreating once per context
 * type when the model is first needed and then reuses the result, so edits here take effect only
 * after a restart and must match the real database schema. Most relationships hang off sklepy and
 * most of them cascade, so deleting one sklepy row removes a wide tree of dependent rows. Fluent
 * settings here take precedence over data annotations on the entity classes.
 */
namespace subiekt2sklep.model {
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class ralrotro : DbContext
    {
        /// <summary>
        /// No base call is made, and DbContext's own OnModelCreating is empty, so nothing is
        /// skipped. Each Entity&lt;T&gt;() call returns the configuration for that type, so several
        /// calls for one type each add their own setting.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // HasPrecision(19, 4) maps the decimal to decimal(19,4). That allows up to 15 digits
            // before the point and 4 after, so a value such as 12.34567 cannot keep its fifth
            // decimal place.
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
    
            // Unlike the other allegro_aukcje amounts, au_Sprzedaz uses (15, 2). That gives 13
            // integer digits and 2 decimals, so 1999.99 fits but 1999.995 does not keep its third
            // place.
            modelBuilder.Entity<allegro_aukcje>()
                .Property(e => e.au_Sprzedaz)
                .HasPrecision(15, 2);
    
            // WithRequired makes aut_Aukcja non-nullable, so every allegro_aukcje_trans row must
            // point at an existing allegro_aukcje row. With no WillCascadeOnDelete call, delete
            // behaviour comes from EF6 conventions, which cascade required one-to-many
            // relationships by default.
            modelBuilder.Entity<allegro_aukcje>()
                .HasMany(e => e.allegro_aukcje_trans)
                .WithRequired(e => e.allegro_aukcje)
                .HasForeignKey(e => e.aut_Aukcja);
    
            // WithOptional leaves szp_Aukcja nullable. WillCascadeOnDelete() with no argument
            // turns cascade on, so deleting the allegro_aukcje row deletes its
            // allegro_szablony_aukcje rows. Without it, EF would instead null the key on
            // dependents it is tracking.
            modelBuilder.Entity<allegro_aukcje>()
                .HasMany(e => e.allegro_szablony_aukcje)
                .WithOptional(e => e.allegro_aukcje)
                .HasForeignKey(e => e.szp_Aukcja)
                .WillCascadeOnDelete();
    
            // allegro_kategorie_mapa has two optional, cascading parents: allegro_cenniki through
            // akm_Cennik and allegro_szablony through akm_Szablon. Deleting either parent removes
            // the mapa row.
            modelBuilder.Entity<allegro_cenniki>()
                .HasMany(e => e.allegro_kategorie_mapa)
                .WithOptional(e => e.allegro_cenniki)
                .HasForeignKey(e => e.akm_Cennik)
                .WillCascadeOnDelete();
    
            // cenp_Cennik is required, so allegro_cenniki_ustawienia rows cannot exist without
            // their allegro_cenniki row.
            modelBuilder.Entity<allegro_cenniki>()
                .HasMany(e => e.allegro_cenniki_ustawienia)
                .WithRequired(e => e.allegro_cenniki)
                .HasForeignKey(e => e.cenp_Cennik);
    
            // All three allegro_koszt amounts use decimal(19,4), the same as au_Cena. Values
            // copied between these columns therefore keep all four decimal places.
            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Od)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Do)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<allegro_koszt>()
                .Property(e => e.ak_Koszt)
                .HasPrecision(19, 4);
    
            // pdw_Pole is required, so every value row needs an existing allegro_pola_dodatkowe
            // row.
            modelBuilder.Entity<allegro_pola_dodatkowe>()
                .HasMany(e => e.allegro_pola_dodatkowe_wartosci)
                .WithRequired(e => e.allegro_pola_dodatkowe)
                .HasForeignKey(e => e.pdw_Pole);
    
            modelBuilder.Entity<allegro_produkty>()
                .Property(e => e.ap_KupTeraz)
                .HasPrecision(19, 4);
    
            // apw_Produkt is required, so inserting a value row with no matching allegro_produkty
            // key fails on the foreign key.
            modelBuilder.Entity<allegro_produkty>()
                .HasMany(e => e.allegro_produkty_pola_wartosci)
                .WithRequired(e => e.allegro_produkty)
                .HasForeignKey(e => e.apw_Produkt);
    
            // Sets up a one-to-zero-or-one link between two allegro_produkty_kategorie rows. No
            // HasForeignKey is given, so EF uses the dependent's primary key as the foreign key,
            // and the two linked rows share one key value.
            modelBuilder.Entity<allegro_produkty_kategorie>()
                .HasOptional(e => e.allegro_produkty_kategorie1)
                .WithRequired(e => e.allegro_produkty_kategorie2);
    
            // IsUnicode(false) maps sz_Wartosc to varchar rather than nvarchar. Characters outside
            // the column collation's code page cannot be stored as written.
            modelBuilder.Entity<allegro_szablony>()
                .Property(e => e.sz_Wartosc)
                .IsUnicode(false);
    
            modelBuilder.Entity<allegro_szablony>()
                .HasMany(e => e.allegro_kategorie_mapa)
                .WithOptional(e => e.allegro_szablony)
                .HasForeignKey(e => e.akm_Szablon)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<allegro_szablony>()
                .HasMany(e => e.allegro_szablony_aukcje)
                .WithOptional(e => e.allegro_szablony)
                .HasForeignKey(e => e.szp_Szablon)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_Cena)
                .HasPrecision(19, 4);
    
            // aw_Opis is stored as varchar, with the same character limits as sz_Wartosc.
            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_Opis)
                .IsUnicode(false);
    
            modelBuilder.Entity<allegro_wirtualne>()
                .Property(e => e.aw_CenaSprzedazy)
                .HasPrecision(19, 4);
    
            // awz_Wirtualne is nullable and cascades, so deleting an allegro_wirtualne row deletes
            // its allegro_wirtualne_zestawy rows.
            modelBuilder.Entity<allegro_wirtualne>()
                .HasMany(e => e.allegro_wirtualne_zestawy)
                .WithOptional(e => e.allegro_wirtualne)
                .HasForeignKey(e => e.awz_Wirtualne)
                .WillCascadeOnDelete();
    
            // awz_Mnoznik keeps four decimal places, so 2.5 is stored as 2.5000, and 0.33333
            // cannot keep its fifth place.
            modelBuilder.Entity<allegro_wirtualne_zestawy>()
                .Property(e => e.awz_Mnoznik)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<cechy>()
                .HasMany(e => e.cechy_produkty)
                .WithOptional(e => e.cechy)
                .HasForeignKey(e => e.cp_Cecha)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<cechy>()
                .HasMany(e => e.cechy_wartosci)
                .WithOptional(e => e.cechy)
                .HasForeignKey(e => e.cw_Cecha)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<config>()
                .HasMany(e => e.config_pola)
                .WithOptional(e => e.config)
                .HasForeignKey(e => e.cp_Config)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<czas_typ>()
                .HasMany(e => e.czas_realizacji)
                .WithOptional(e => e.czas_typ)
                .HasForeignKey(e => e.czasr_Typ)
                .WillCascadeOnDelete();
    
            // ev_Msg is varchar, so log text containing characters outside the code page cannot be
            // stored as written.
            modelBuilder.Entity<EventLog>()
                .Property(e => e.ev_Msg)
                .IsUnicode(false);
    
            // Uses the same shared-primary-key one-to-zero-or-one pattern as
            // allegro_produkty_kategorie, here between two language rows.
            modelBuilder.Entity<language>()
                .HasOptional(e => e.language1)
                .WithRequired(e => e.language2);
    
            modelBuilder.Entity<language>()
                .HasMany(e => e.language_sklep)
                .WithOptional(e => e.language)
                .HasForeignKey(e => e.langs_Lang)
                .WillCascadeOnDelete();
    
            // psk_Cena uses (15, 4), which allows only 11 integer digits, while psk_Ilosc and the
            // allegro prices allow 15. A price above 99999999999.9999 fits those columns but not
            // psk_Cena.
            modelBuilder.Entity<produkty_sklep>()
                .Property(e => e.psk_Cena)
                .HasPrecision(15, 4);
    
            modelBuilder.Entity<produkty_sklep>()
                .Property(e => e.psk_Ilosc)
                .HasPrecision(19, 4);
    
            // Starts the one-to-many mappings from sklepy. Each one names the child's foreign key.
            // Optional ones set cascade explicitly, and required ones leave it to EF conventions.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.allegro_aukcje)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.au_Sklep)
                .WillCascadeOnDelete();
    
            // pd_Sklep is required, so allegro_pola_dodatkowe rows cannot be saved without a
            // sklepy key.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.allegro_pola_dodatkowe)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.pd_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.allegro_produkty)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.ap_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.allegro_produkty_kategorie)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.aprokat_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.allegro_wirtualne)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.aw_SklepId)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.atrybuty)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.atr_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.atrybuty_produkty)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.atrw_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.cechy_produkty)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.cp_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.czas_realizacji)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.czasr_Sklep)
                .WillCascadeOnDelete();
    
            // eksport_faktur, eksport_platnosci and filtr all have required sklepy keys with no
            // explicit cascade setting.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.eksport_faktur)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.eksz_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.eksport_platnosci)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.ekpl_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.filtr)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.filtr_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.flaga_wejscie)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.flagw_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.handlowcy)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.han_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.kategorie)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.kat_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.kategorie_prowizja)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.kp_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.kontrahenci)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.kh_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.language_sklep)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.langs_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.lokalizacje)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.lokal_SklepId)
                .WillCascadeOnDelete();
    
            // mag_SklepId is required, so every magazyny_kolejnosc row must name an existing
            // sklepy row.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.magazyny_kolejnosc)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.mag_SklepId);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.parametry)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.par_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.producent)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.producent_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.produkty)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.pro_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.produkty_powiazane)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.propod_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.produkty_sklep)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.psk_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.produkty_zdjecia)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.pz_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.sklepy_ustawienia)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.su_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.sl_czas_realizacji)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.scr_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.spedytorzy)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.sped_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.stany)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.st_Sklep);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.statusy)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.st_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.uwagi)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.u_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.wyslane)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.log_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.zamowienia)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.lz_Sklep)
                .WillCascadeOnDelete();
    
            // The foreign key zws_IdUstawienia still points at the sklepy key. Every
            // zdjecia_w_sklepie row needs an existing sklepy row.
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.zdjecia_w_sklepie)
                .WithRequired(e => e.sklepy)
                .HasForeignKey(e => e.zws_IdUstawienia);
    
            modelBuilder.Entity<sklepy>()
                .HasMany(e => e.sklepy_zdjecie)
                .WithOptional(e => e.sklepy)
                .HasForeignKey(e => e.zo_Sklep)
                .WillCascadeOnDelete();
    
            modelBuilder.Entity<sl_uwagi>()
                .HasMany(e => e.uwagi)
                .WithOptional(e => e.sl_uwagi)
                .HasForeignKey(e => e.u_Klucz)
                .WillCascadeOnDelete();
    
            // lz_Zaplacono is decimal(15,2), which holds two decimal places, for example 250.50.
            modelBuilder.Entity<zamowienia>()
                .Property(e => e.lz_Zaplacono)
                .HasPrecision(15, 2);
    
            // upd_Stan is decimal(18,2), so a quantity of 3.125 cannot keep its third decimal
            // place.
            modelBuilder.Entity<update_warehouse>()
                .Property(e => e.upd_Stan)
                .HasPrecision(18, 2);

            // From here, relationships are set from the child side with WithMany() and no
            // argument, so the parent has no collection navigation back. No HasForeignKey is
            // given, so the key column comes from conventions or attributes on the child class.
            modelBuilder.Entity<PaymentMap>()
                .HasOptional(o => o.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Payment>()
                .HasOptional(o => o.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Document>()
                .HasOptional(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Document_Processing>()
                .HasOptional(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<zamowienia_lines>()
                .HasOptional(s => s.zamowienia)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<tax_map>()
                .HasOptional(o => o.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            // magazyny_map cascades from Delivery, not from sklepy. Deleting a Delivery row
            // removes its map rows.
            modelBuilder.Entity<magazyny_map>()
                .HasOptional(m => m.Delivery)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<distributor_map>()
                .HasOptional(o => o.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Source>()
                .HasOptional(o => o.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<wzorce_wydruku_mapa>()
                .HasOptional(w => w.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<cechy_grupowanie>()
                .HasOptional(c => c.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<documents_map>()
                .HasOptional(d => d.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<documents_export>()
                .HasOptional(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<additional_field>()
                .HasOptional(w => w.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<jednorazowy>()
                .HasOptional(o => o.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<status_msg>()
                .HasOptional(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<StanyNew>()
                .HasOptional(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<currency_rate>()
                .HasOptional(c => c.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<waybill>()
                .HasOptional(w => w.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<queue>()
                .HasOptional(q => q.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<process>()
                .HasOptional(p => p.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<session>()
                .HasOptional(s => s.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            // This forms a chain: deleting a sklepy row deletes its session rows, and those in
            // turn delete their sessionTime rows.
            modelBuilder.Entity<sessionTime>()
                .HasOptional(s => s.Session)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<session>()
                .HasOptional(s => s.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            // HasRequired makes the foreign key non-nullable, so every kategorie_mapa row needs a
            // kategorie row, and deleting that kategorie row deletes the map rows.
            modelBuilder.Entity<kategorie_mapa>()
                .HasRequired(r => r.kategorie)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<rotacja_mapa>()
                .HasOptional(o => o.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AutomaticAction>()
                .HasOptional(a => a.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AutomaticActionsValue>()
                .HasOptional(w => w.AutomaticActions)
                .WithMany()
                .WillCascadeOnDelete();

            // CacheShop requires a sklepy row and is deleted along with it.
            modelBuilder.Entity<CacheShop>()
                .HasRequired(c => c.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AppSetting>()
                .HasRequired(u => u.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AppSetting>()
                .HasRequired(a => a.Users)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AppAccess>()
                .HasRequired(w => w.Users)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<AppAccess>()
                .HasRequired(a => a.Menus)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<ShopStateMap>()
                .HasRequired(s => s.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<MarketPlace>()
                .HasOptional(o => o.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<DeliveryUser>()
                .HasOptional(d => d.AppUser)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<DeliveryUser>()
                .HasOptional(d => d.Delivery)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Printer>()
                .HasOptional(p => p.Settings)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Pack>()
                .HasOptional(p => p.Users)
                .WithMany()
                .WillCascadeOnDelete();

            // waybill_state cascades from waybill, which cascades from sklepy, so deleting a
            // sklepy row can remove waybill states two steps away.
            modelBuilder.Entity<waybill_state>()
                .HasOptional(w => w.Waybills)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<DeliveryMap>()
                .HasOptional(d => d.Delivery)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Flag>()
                .HasOptional(f => f.Sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<Printer_Label>()
                .HasOptional(p => p.Printers)
                .WithMany()
                .WillCascadeOnDelete();

            modelBuilder.Entity<ProductGroupReservation>()
                .HasOptional(p => p.sklepy)
                .WithMany()
                .WillCascadeOnDelete();

            // WillCascadeOnDelete(false) turns cascade off. Deleting an AppUser leaves its
            // waybills in place. EF nulls the key on waybills it is tracking, and the database
            // rejects the delete if untracked waybills still reference the user.
            modelBuilder.Entity<waybill>()
                .HasOptional(o => o.AppUser)
                .WithMany()
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<wyslane>()
                .HasOptional(w => w.AppUser)
                .WithMany()
                .WillCascadeOnDelete(false);

            // Unlike the other sklepy children, document_remove does not cascade. Its rows must be
            // deleted or unlinked before their sklepy row can be deleted, otherwise the foreign
            // key blocks the delete.
            modelBuilder.Entity<document_remove>()
                .HasOptional(d => d.sklepy)
                .WithMany()
                .WillCascadeOnDelete(false);
        }
    }
}
