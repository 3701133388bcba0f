/*
 * Entity for the Printers table linking a ComputerId and PrintId pair, each up to 150 characters,
 * to an optional sklepy row through Setting.
 */
using allegro_api.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models;

[Table("Printers")]
public class Printer
{
    [Key]
    public int Id { get; set; }
    [StringLength(150)]
    public string ComputerId { get; set; }
    [StringLength(150)]
    public string PrintId { get; set; }
    public int TypePrint { get; set; }
    [ForeignKey("Settings")]
    public int? Setting { get; set; }
    /// <summary>
    /// New objects start with "A4"; rows loaded from the database take the stored value instead.
    /// </summary>
    [MaxLength(50)]
    public string SizePrint { get; set; } = "A4";

    public virtual sklepy Settings { get; set; }
}
