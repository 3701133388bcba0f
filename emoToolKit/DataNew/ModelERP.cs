/*
 * Maps two auxiliary tables of the program database for Entity Framework 6: a log of requests sent
 * to shop endpoints and per-product Allegro field values. Both entity sets are reached through one
 * context, built from a connection string. The context never creates or migrates the schema, so
 * both tables must already exist.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace emoToolKit.DataNew
{
    /// <summary>Kontekst EF6 tabel pomocniczych bazy programu (zapytania do strony sklepu, wartości pól Allegro).</summary>
    public class ModelERP : DbContext
    {
        /// <summary>
        /// The string goes to DbContext unchanged, so it can be a full connection string or a name=
        /// entry from the configuration file.
        /// </summary>
        public ModelERP(string connectionString)
            : base(connectionString)
        {
            // A null initializer stops EF from creating or checking the database when the context
            // is first used, so a column mismatch only shows up when a query runs.
            Database.SetInitializer<ModelERP>(null);
        }

        public virtual DbSet<request> requests { get; set; }
        public virtual DbSet<allegro_produkty_pola_wartosci> allegro_produkty_pola_wartosci { get; set; }
    }

    /// <summary>Zapytanie wysłane do strony sklepu (dziennik zapytań).</summary>
    [Table("requests")]
    public class request
    {
        [Key]
        public long req_Id { get; set; }
        public DateTime req_Date { get; set; }
        public int? req_Sklep { get; set; }
        public string req_Url { get; set; }
        public string req_Method { get; set; }
        public string req_Request { get; set; }
        public string req_Response { get; set; }
        public int? req_Status { get; set; }
    }

    /// <summary>Wartość parametru Allegro (FID) produktu Allegro.</summary>
    [Table("allegro_produkty_pola_wartosci")]
    public class allegro_produkty_pola_wartosci
    {
        [Key]
        public int apw_Id { get; set; }
        public int apw_Produkt { get; set; }
        [StringLength(255)]
        public string apw_Pole { get; set; }
        public string apw_Wartosc { get; set; }
        [StringLength(50)]
        public string apw_Fid { get; set; }
    }
}
