/*
 * Maps the statusy_flaga table, linking a nullable flag value to a status row and a settings row
 * through two foreign keys.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("statusy_flaga")]
    public class statusy_flaga
    {
        public statusy_flaga()
        {
        }
    
        [Key]
        public int sf_Id { get; set; }
        public Nullable<int> sf_Flaga { get; set; }
        /// <summary>
        /// The ForeignKey attribute names the Statusy navigation property, so this nullable int is
        /// its key value and the relationship is optional.
        /// </summary>
        [ForeignKey("Statusy")]
        public Nullable<int> sf_Status { get; set; }
        /// <summary>
        /// Binds this column to the Sklepy navigation instead of a conventionally named key.
        /// </summary>
        [ForeignKey("Sklepy")]
        public Nullable<int> sf_UstawieniaId { get; set; }
    
        public virtual sklepy Sklepy { get; set; }
        public virtual statusy Statusy { get; set; }
    }
}
