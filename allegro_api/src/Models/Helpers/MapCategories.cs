/*
 * Flat carrier pairing a category with names and a path, optional group and feature ids, optional
 * long Szablon and Cennik values, and string KupTeraz and PoziomCenowy fields.
 */
namespace allegro_api.Models.Helpers;

public class MapCategories
{
    public string Kategoria { get; set; }
    public string Nazwa { get; set; }
    public string Path { get; set; }
    public int? Group { get; set; }
    public int? Feature { get; set; }
    public long? Szablon { get; set; }
    public long? Cennik { get; set; }
    public string KupTeraz { get; set; }
    public string PoziomCenowy { get; set; }
    public string GroupName { get; set; }
    public string FeatureName { get; set; }
}
