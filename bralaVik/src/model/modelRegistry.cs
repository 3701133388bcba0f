/*
 * Entity Framework 6 context over the sklepy, sklepy_ustawienia and EventLog tables, built from a
 * connection string. OnModelCreating configures non-Unicode log messages and makes log and
 * settings rows optionally belong to a shop row that deletes them with it.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace bralaVik.model
{
    public class modelRegistry : DbContext
    {
        public modelRegistry(string connectionString)
            : base(connectionString)
        {
            base.Database.Connection.ConnectionString = connectionString;

            // Passing null turns off database initialization for this context type, so EF does not
            // create or migrate the schema; the tables must already exist.
            Database.SetInitializer<modelRegistry>(null);
        }

        public virtual DbSet<sklepy> sklepies { get; set; }
        public virtual DbSet<sklepy_ustawienia> sklepy_ustawienias { get; set; }

        public virtual DbSet<EventLog> EventLogs { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<EventLog>()
                .Property(e => e.ev_Msg)
                .IsUnicode(false);

            // WithMany() declares no collection on sklepy. With cascade delete on, removing a
            // sklepy row also removes its EventLog rows; the same rule applies to
            // sklepy_ustawienia below.
            modelBuilder.Entity<EventLog>()
                  .HasOptional<sklepy>(s => s.Sklepy)
                  .WithMany()
                  .WillCascadeOnDelete(true);

            modelBuilder.Entity<sklepy_ustawienia>()
             .HasOptional<sklepy>(s => s.Sklepy)
             .WithMany()
             .WillCascadeOnDelete(true);


        }
    }


    /// <summary>
    /// StringLength caps s_Nazwa and s_NazwaFirmy at 50 characters and s_Webserwis at 255;
    /// s_Default and s_IdFirmy are nullable.
    /// </summary>
    [Table("sklepy")]
    public class sklepy
    {
        [Key]
        public int s_Id { get; set; }

        [StringLength(50)]
        public string s_Nazwa { get; set; }

        public bool? s_Default { get; set; }

        [StringLength(255)]
        public string s_Webserwis { get; set; }

        public int? s_IdFirmy { get; set; }

        [StringLength(50)]
        public string s_NazwaFirmy { get; set; }
    }
}
