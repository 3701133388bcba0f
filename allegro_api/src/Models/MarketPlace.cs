/*
 * Entity for the MarketPlaces table; Name is capped at 50 characters, while Active and
 * TypeMarketPlace are nullable and stay null when unset.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models;

[Table("MarketPlaces")]
public class MarketPlace
{
    [Key]
    public int Id { get; set; }
    [StringLength(50)]
    public string Name { get; set; }
    public bool? Active { get; set; }
    public int? TypeMarketPlace { get; set; }
}
