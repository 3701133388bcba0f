/*
 * Entity Framework context that gives access to the allegro_szablony table through one set, opened
 * with a connection string.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace AllegroDescriptionEditor.Model
{
    public class AllegroContext : DbContext
    {
        private DbSet<allegro_szablony> templates;

        public AllegroContext(String ConnStr) : base(ConnStr)
        {
            Configuration.AutoDetectChangesEnabled = true;
            // With no initializer the database is never created or migrated, so the table must
            // already exist.
            Database.SetInitializer<AllegroContext>(null);
        }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            if (modelBuilder == null)
            {
                throw new ArgumentNullException(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2086274624 ^ 2086273254));
            }
            base.OnModelCreating(modelBuilder);
            // Keeps the table name equal to the class name, allegro_szablony, instead of a
            // pluralized form.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
        public DbSet<allegro_szablony> allegro_szablonies { get => templates; set => templates = value; }
    }
}
