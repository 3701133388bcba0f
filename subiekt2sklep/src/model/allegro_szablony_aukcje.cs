/*
 * Entity Framework entity that pairs an allegro_szablony row with an allegro_aukcje row through
 * nullable 64-bit keys, along with optional szp_NrPanel and szp_Widok values.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_szablony_aukcje
    {
        [Key]
        public long szp_Id { get; set; }
        /// <summary>
        /// This is a nullable long matching the type of sz_Id, so a row may exist with no linked
        /// allegro_szablony.
        /// </summary>
        public Nullable<long> szp_Szablon { get; set; }
        public Nullable<long> szp_Aukcja { get; set; }
        public Nullable<int> szp_NrPanel { get; set; }
        public Nullable<bool> szp_Widok { get; set; }
    
        public virtual allegro_aukcje allegro_aukcje { get; set; }
        public virtual allegro_szablony allegro_szablony { get; set; }
    }
}
