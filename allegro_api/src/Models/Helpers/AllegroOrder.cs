/*
 * Flat carrier for an order reference holding numeric ids, an optional Guid, text fields and an
 * optional date, with IsRemove left null until set.
 */
using System;

namespace allegro_api.Models.Helpers;

public class AllegroOrder
{
    public bool? IsRemove { get; set; }
    public long Id { get; set; }
    public int ProgramId { get; set; }
    public long Aukcja { get; set; }
    public Guid? Transakcja { get; set; }
    public string email { get; set; }
    public string Zamowienie { get; set; }
    public string Oryginal { get; set; }
    public string Symbol { get; set; }
    public DateTime? Data { get; set; }
}
