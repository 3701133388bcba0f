/*
 * A contract for order downloads. The implementer is given IdUstawienia, a selected auction, bool
 * filter flags, two DateTime values and status and type strings. A single Download call returns a
 * bralaVik.web.zamowienia.
 */
using System;

namespace allegro_api.obiekty.Interfejs
{
    interface IAukcjeZamowieniaeBay
    {
        string AppName { get; set; }
        int IdUstawienia { get; set; }
        string ErrMsg { get; set; }
        string WybranaAukcja { get; set; }
        bool TylkoAktywneAukcje { get; set; }
        bool AukcjeBezMapy { get; set; }
        bool CzyDataZakonczenia { get; set; }
        bool CzyAktualnaData { get; set; }
        DateTime DataZakonczenia { get; set; }
        bool CzyOdDaty { get; set; }
        DateTime OdDaty { get; set; }
        string StatusZamowienia { get; set; }
        string Typ { get; set; }
        bralaVik.web.zamowienia Download();
    }
}
