/*
 * Prints product labels through the InsERT Sfera connection held in Conn, which must be a Uchwyt.
 * Print finds the product by SKU. If an advanced custom field named A2S_ID is defined for
 * products, it reads the template name from the product's custom dictionary field named by
 * input.Field. It then picks the product-type label template with that name and prints it on the
 * template's default printer. Exceptions inside the try become a failed Message carrying the
 * exception text.
 */
using InsERT.Moria.Naklejki;
using InsERT.Moria.Sfera;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Set.Label
{
    class Nexo : ILabel
    {
        public Zamowienia.ConnectionInfo ConnectionInfo { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        public Connection.Wejcie Dane { get; set; }
        public Message Print(InputLabel input)
        {
            // This runs before the try, so a failed cast or lookup here reaches the caller instead
            // of becoming a Message.
            var wydrukNaklejek = ((Uchwyt)Conn).PodajObiektTypu<IWydrukNaklejek>();

            try
            {
                var template = string.Empty;

                var szablonyNaklejek = ((Uchwyt)Conn).SzablonyNaklejek();
                var asortymenty = ((Uchwyt)Conn).Asortymenty();
                var asortyment = asortymenty.Znajdz(input.SKU);

                if(((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.Asortyment>(out var zaawansowanePolaWlasne))
                {
                    var a2sIDPole = zaawansowanePolaWlasne.Where(a => a.Nazwa == "A2S_ID").FirstOrDefault();
                    if(a2sIDPole != null)
                    {
                        var polaWlasne = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(asortyment.Dane, true);
                        var szablonElem = polaWlasne.PobierzWartoscTypuSlownikWlasny(input.Field);
                        template = szablonElem.Wartosc;
                    }
                }

                // Only templates whose data type is Asortyment are matched, so a same-named
                // template for another data type is never chosen.
                var szablon = szablonyNaklejek.Dane.Wszystkie().Where(a => a.TypDanych == (int)TypZestawuDanychNaklejek.Asortyment && a.Nazwa == template).FirstOrDefault();

                // Filtering on Id and then selecting Id yields either input.Item alone or nothing;
                // for example, Item 15 gives [15] when that product exists.
                var daneAsortymentu = asortymenty.Dane.Wszystkie().Where(a => a.Id == input.Item).Select(a => a.Id).ToArray();

                // The ids are exposed as objects because Drukuj takes an untyped data sequence.
                IEnumerable<object> dane = daneAsortymentu.OfType<object>();

                wydrukNaklejek.ParametryDrukowania.Drukarka = szablon.DomyslnaDrukarka;

                wydrukNaklejek.Drukuj(szablon, dane);

            }
            catch(Exception ex)
            {
                return new Message() { Msg = ex.Message, Result = false };
            }

            return new Message() { Msg = string.Empty, Result = true };
        }
    }
}
