/*
 * Maps a set of SQL Server tables to Entity Framework 6 entities through a single context that can
 * be built from a connection string or from an already open connection. The context exposes five
 * entity sets and, in OnModelCreating, fixes column types the conventions cannot infer: varchar
 * versus nvarchar, decimal precision, and fixed-length columns. It also wires the foreign keys
 * between sl_StawkaVAT, tw__Towar and the dependent tw_Cena, tw_Komplet and tw_Stan rows. The
 * model is built from these settings when the context type is first used, so every later query and
 * save depends on them matching the real schema.
 */
namespace bralaVik.model.GT
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    
    /// <summary>
    /// Unit of work over the mapped tables: entities loaded through one instance are tracked by it
    /// until SaveChanges or disposal, so instances are meant to be short-lived and not shared
    /// across threads.
    /// </summary>
    public class dbGT : DbContext
    {
        /// <summary>
        /// Accepts either a full connection string or a configuration entry name, as DbContext
        /// does, and then forces the raw value onto the connection.
        /// </summary>
        public dbGT(string connectionString)
            : base(connectionString)
        {
            // Assigns the given string directly to the underlying DbConnection, so the connection
            // uses exactly this text as its connection string.
            Database.Connection.ConnectionString = connectionString;
            Database.SetInitializer<modelRegistry>(null);
        }

        /// <summary>
        /// Wraps an existing DbConnection; when contextOwnsConnection is true, disposing the
        /// context also disposes the connection, otherwise the caller stays responsible for closing
        /// it.
        /// </summary>
        public dbGT(System.Data.Common.DbConnection connection, bool contextOwnsConnection)
            : base(connection, contextOwnsConnection)
        {
        }
    
        /// <summary>
        /// Entity sets are virtual so they can be overridden, for example by a substitute in tests;
        /// each one queries and tracks rows of the table mapped for its entity type.
        /// </summary>
        public virtual DbSet<sl_StawkaVAT> sl_StawkaVAT { get; set; }
        /// <summary>
        /// Central table of the model: sl_StawkaVAT, tw_Cena, tw_Komplet and tw_Stan all relate to
        /// tw__Towar through the foreign keys configured below.
        /// </summary>
        public virtual DbSet<tw__Towar> tw__Towar { get; set; }
        public virtual DbSet<tw_Cena> tw_Cena { get; set; }
        public virtual DbSet<tw_Komplet> tw_Komplet { get; set; }
        public virtual DbSet<tw_Stan> tw_Stan { get; set; }
    
        /// <summary>
        /// Entity Framework calls this once per context type while building the model and then
        /// caches the result, so changes here take effect only after a restart. Properties not
        /// listed keep the conventions: string maps to nvarchar(max) and decimal to decimal(18,2).
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsUnicode(false) maps the string to varchar instead of nvarchar, so parameters are
            // sent as non-Unicode; characters outside the database code page cannot be stored
            // faithfully.
            modelBuilder.Entity<sl_StawkaVAT>()
                .Property(e => e.vat_Nazwa)
                .IsUnicode(false);
    
            // decimal(19,4) allows 15 digits before the point and 4 after, so 12345.6789 fits
            // exactly, while a fifth decimal digit does not survive the round trip.
            modelBuilder.Entity<sl_StawkaVAT>()
                .Property(e => e.vat_Stawka)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<sl_StawkaVAT>()
                .Property(e => e.vat_Symbol)
                .IsUnicode(false);
    
            // sl_StawkaVAT is referenced twice by tw__Towar, so each pair of navigations is named
            // explicitly; without this, Entity Framework could not tell which collection belongs
            // to tw_IdVatSp and which to tw_IdVatZak.
            modelBuilder.Entity<sl_StawkaVAT>()
                .HasMany(e => e.tw__Towar)
                .WithOptional(e => e.sl_StawkaVAT)
                .HasForeignKey(e => e.tw_IdVatSp);
    
            // Second link to the same table through tw_IdVatZak; WithOptional makes the key
            // nullable, so a tw__Towar row may have no rate in either column.
            modelBuilder.Entity<sl_StawkaVAT>()
                .HasMany(e => e.tw__Towar1)
                .WithOptional(e => e.sl_StawkaVAT1)
                .HasForeignKey(e => e.tw_IdVatZak);
    
            // Long run of tw__Towar text columns, each mapped to varchar; a new string column
            // added to the entity but not listed here defaults to nvarchar and may mismatch the
            // table.
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Symbol)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Nazwa)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Opis)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_JednMiary)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_PKWiU)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_SWW)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_DostSymbol)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_UrzNazwa)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_PodstKodKresk)
                .IsUnicode(false);
    
            // Quantity and measure columns of tw__Towar use the same decimal(19,4) mapping as the
            // other numeric columns, keeping four decimal places.
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_StanMin)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_JednStanMin)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_WWW)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole1)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole2)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole3)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole4)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole5)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole6)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole7)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Pole8)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Uwagi)
                .IsUnicode(false);
    
            // IsFixedLength marks tw_Logo as a fixed-size column, so values are padded to the
            // declared length by the database.
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Logo)
                .IsFixedLength();
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Objetosc)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Masa)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Charakter)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_JednMiaryZak)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_KodTowaru)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_JednMiarySprz)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Wysokosc)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Szerokosc)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Glebokosc)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_StanMaks)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_AkcyzaKwota)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_isbn)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_bloz_7)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_bloz_12)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_KodUProducenta)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_Komunikat)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_OplCukrowaObj)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_OplCukrowaZawartoscCukru)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_OplCukrowaKwota)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_OplCukrowaKofeinaKwota)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_OplCukrowaKwotaPowyzej)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_MasaNetto)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_AkcyzaMarkaWyrobow)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_AkcyzaWielkoscProducenta)
                .IsUnicode(false);
    
            modelBuilder.Entity<tw__Towar>()
                .Property(e => e.tw_WegielOpisPochodzenia)
                .IsUnicode(false);
    
            // Self-reference: tw_IdOpakowanie points from one tw__Towar row to another, with
            // tw__Towar1 as the collection of rows pointing at it and tw__Towar2 as the referenced
            // row; the key is optional, so null means no link.
            modelBuilder.Entity<tw__Towar>()
                .HasMany(e => e.tw__Towar1)
                .WithOptional(e => e.tw__Towar2)
                .HasForeignKey(e => e.tw_IdOpakowanie);
    
            // A second self-reference through tw_SKIdOpakowania, with its own navigation pair so
            // it is not confused with tw_IdOpakowanie.
            modelBuilder.Entity<tw__Towar>()
                .HasMany(e => e.tw__Towar11)
                .WithOptional(e => e.tw__Towar3)
                .HasForeignKey(e => e.tw_SKIdOpakowania);
    
            // Every tw_Cena row must reference a tw__Towar through tc_IdTowar; with cascade delete
            // off, deleting a tw__Towar that still has tw_Cena rows fails unless those rows are
            // removed first.
            modelBuilder.Entity<tw__Towar>()
                .HasMany(e => e.tw_Cena)
                .WithRequired(e => e.tw__Towar)
                .HasForeignKey(e => e.tc_IdTowar)
                .WillCascadeOnDelete(false);
    
            // tw_Komplet rows reference tw__Towar through kpl_IdSkladnik, required and without
            // cascade, so the referenced tw__Towar cannot be deleted while such rows exist.
            modelBuilder.Entity<tw__Towar>()
                .HasMany(e => e.tw_Komplet)
                .WithRequired(e => e.tw__Towar)
                .HasForeignKey(e => e.kpl_IdSkladnik)
                .WillCascadeOnDelete(false);
    
            // tw_Stan rows are tied to tw__Towar by st_TowId under the same rule: required key, no
            // cascade on delete.
            modelBuilder.Entity<tw__Towar>()
                .HasMany(e => e.tw_Stan)
                .WithRequired(e => e.tw__Towar)
                .HasForeignKey(e => e.st_TowId)
                .WillCascadeOnDelete(false);
    
            // tw_Cena holds numbered groups of values, index 0 and 1 through 10; each member of a
            // group gets the same decimal(19,4) mapping, so adding an index means adding its lines
            // to every group.
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto0)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto0)
                .HasPrecision(19, 4);
    
            // IsFixedLength together with IsUnicode(false) gives a char column, so a shorter value
            // comes back padded with trailing spaces, and comparisons in code should allow for
            // that.
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_WalutaId)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_WalutaKurs)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNettoWaluta)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNettoWaluta2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaWalutaNarzut)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_WalutaJedn)
                .IsUnicode(false);
    
            // Netto values 1 through 10, each decimal(19,4).
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto1)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto3)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto4)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto5)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto6)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto7)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto8)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto9)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaNetto10)
                .HasPrecision(19, 4);
    
            // Brutto values 1 through 10, mapped the same way as the netto group.
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto1)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto3)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto4)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto5)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto6)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto7)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto8)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto9)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_CenaBrutto10)
                .HasPrecision(19, 4);
    
            // tc_Zysk 1 through 10, decimal(19,4).
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk1)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk3)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk4)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk5)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk6)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk7)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk8)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk9)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Zysk10)
                .HasPrecision(19, 4);
    
            // tc_Narzut 1 through 10, decimal(19,4).
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut1)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut3)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut4)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut5)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut6)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut7)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut8)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut9)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Narzut10)
                .HasPrecision(19, 4);
    
            // tc_Marza 1 through 10, decimal(19,4).
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza1)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza2)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza3)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza4)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza5)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza6)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza7)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza8)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza9)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_Marza10)
                .HasPrecision(19, 4);
    
            // tc_IdWaluta0 through tc_IdWaluta10 are fixed-length, non-Unicode columns like
            // tc_WalutaId, so each reads back padded to the column width.
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta0)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta1)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta2)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta3)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta4)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta5)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta6)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta7)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta8)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta9)
                .IsFixedLength()
                .IsUnicode(false);
    
            modelBuilder.Entity<tw_Cena>()
                .Property(e => e.tc_IdWaluta10)
                .IsFixedLength()
                .IsUnicode(false);
    
            // kpl_Liczba keeps four decimal places, so fractional quantities such as 0.2500 are
            // stored exactly.
            modelBuilder.Entity<tw_Komplet>()
                .Property(e => e.kpl_Liczba)
                .HasPrecision(19, 4);
    
            // The tw_Stan quantity columns all share decimal(19,4), so values compared or summed
            // across them have the same scale.
            modelBuilder.Entity<tw_Stan>()
                .Property(e => e.st_Stan)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Stan>()
                .Property(e => e.st_StanMin)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Stan>()
                .Property(e => e.st_StanRez)
                .HasPrecision(19, 4);
    
            modelBuilder.Entity<tw_Stan>()
                .Property(e => e.st_StanMax)
                .HasPrecision(19, 4);
        }
    }
}
