/*
 * Simple carrier with optional Id and Helper values plus Name and SKU text.
 */
namespace allegro_api.Models.Helpers;

public class State
{
    public int? Id { get; set; }
    public string Name { get; set; }
    public string SKU { get; set; }
    public int? Helper { get; set; }
}
