/*
 * A deliverer with an integer key and a free-text name, stored in the allegro_deliverer table.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("allegro_deliverer")]
    public class allegro_deliverer
    {
        [Key]
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
