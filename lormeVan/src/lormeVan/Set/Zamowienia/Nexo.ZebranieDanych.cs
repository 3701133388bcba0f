/*
 * Turns a list of orders into entries in przedmioty, using the options in Ustawienia. For each
 * order line, it skips lines that CzyUsluga flags from the lowercased symbol. It matches each
 * remaining line to an assortment record through SzukajSymbolu. For every match it records the
 * header identifiers, the warehouse, the line quantity and the line id. CheckMagazyn is a separate
 * membership test for warehouse numbers.
 */
using System;
using System.Collections.Generic;
using bralaVik.Helpers;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using Dokument = emo.SharedCode.webAPI.Order.Dokumenty.Dokument;
using InsERT.Moria.Sfera;
using System.Diagnostics.Eventing.Reader;
using InsERT.Moria.ModelDanych;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        private void ZebranieDanych(List<Dokument> zam, Opcje.MM Ustawienia, MM przedmioty)
        {
            ErrMsg = string.Empty;
            // The cast to Uchwyt throws InvalidCastException if Conn holds any other type, before
            // ErrMsg can be set.
            InsERT.Moria.Asortymenty.IAsortymenty asortyment = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
            InsERT.Moria.ModelDanych.Asortyment szukany_asortyment = null;
            foreach (var z in zam)
            {
                foreach (var p in z.Linie)
                {
                    if (!CzyUsluga(p.Symbol.ToLower()))
                    {
                        bool czyalt = false;
                        string symbol_alt = string.Empty;
                        // The search options are built again for every line from the same
                        // Ustawienia values.
                        szukany_asortyment = SzukajSymbolu(1, p,asortyment,
                                    new Opcje.Linia()
                                    {
                                      SymbolToId = Ustawienia.SymbolToId,
                                      separatorAtrybutu = Ustawienia.separatorAtrybutu,
                                      CzyAtrybuty = Ustawienia.CzyAtrybut,
                                      szukajPoEAN = Ustawienia.szukajPoEAN,
                                      poCzymSzykacProduktu = Ustawienia.poCzymSzykacProduktu,
                                      CzyAtrybutyzPolaWlasnego = Ustawienia.CzyAtrybutzPolaWlasnego,
                                    }, out czyalt, out symbol_alt);

                        // A line with no match, or with a match whose symbol is empty, adds
                        // nothing and raises no error.
                        if (szukany_asortyment != null && szukany_asortyment.Symbol != string.Empty)
                        {
                            przedmioty.Dodaj(z.Naglowek.OrderId, z.Naglowek.Numer, z.Naglowek.GUID, szukany_asortyment.Symbol, p.Ilosc, z.Naglowek.Magazyn, z.Naglowek.AllwaysMM, p.Id);
                        }
                        // Resetting here keeps a match from one line from carrying over to the
                        // next.
                        szukany_asortyment = null;
                    }
                }

              
            }
            szukany_asortyment = null;
            asortyment = null;
        }
        /// <summary>
        /// Linear search that returns true at the first equal entry. An empty list gives false. For
        /// example, [2, 5] with 5 gives true.
        /// </summary>
        private bool CheckMagazyn(List<int> _jakieMag, int _magazyn)
        {
            bool czyJestmag = false;
            foreach (var m in _jakieMag)
            {
                if (m == _magazyn)
                {
                    czyJestmag = true;
                    break;
                }
            }
     return czyJestmag;
        }
    }
}
