/*
 * Reads and saves the description templates in allegro_szablony that are flagged sz_NowyOpis.
 * GetDescriptions maps them to the Opisy shape (Id, Nazwa, Opis). UpdateDescriptions writes a list
 * of Opisy back: entries with a positive Id update an existing template's text, and all others are
 * inserted as new flagged templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using allegro_api.Models;
using System.Windows.Forms;

namespace allegro_api.obiekty.Allegro
{
    public class NoweOpisy
    {
        public class Opisy
        {
            public long Id { get; set; }
            public string Nazwa { get; set; }
            public string Opis { get; set; }
        }

        private readonly string ConnectionStr;
        public NoweOpisy(string connection)
        {
            ConnectionStr = connection;
        }

        public List<Opisy> GetDescriptions()
        {
            using (var context = new AllegroContext(ConnectionStr))
            {
                // Only rows with sz_NowyOpis set are returned, and sz_Wartosc is exposed as Opis.
                return context.allegro_szablony.Where(a => a.sz_NowyOpis).Select(a => new Opisy { Id = a.sz_Id, Nazwa = a.sz_Nazwa, Opis = a.sz_Wartosc }).ToList();
            }
        }

        public bool UpdateDescriptions(List<Opisy> descriptions)
        {
            try
            {
                using (var context = new AllegroContext(ConnectionStr))
                {
                    foreach (var description in descriptions)
                    {
                        // An update changes only sz_Wartosc and finds the row by sz_Id alone, so
                        // the name is kept and sz_NowyOpis is not checked. An Id with no row is
                        // skipped silently.
                        if (description.Id > 0)
                        {
                            var szablon = context.allegro_szablony.Where(a => a.sz_Id == description.Id).FirstOrDefault();
                            if (szablon != null)
                            {
                                szablon.sz_Wartosc = description.Opis;
                                context.SingleUpdate(szablon);
                            }
                        }
                        else
                        {
                            // Id 0 or a negative Id means a new template; it is inserted with the
                            // flag set so GetDescriptions will list it.
                            context.SingleInsert(new allegro_szablony() { sz_Nazwa = description.Nazwa, sz_NowyOpis = true, sz_Wartosc = description.Opis });
                        }
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception gives false. Entries handled before the failure have already been
                // passed to SingleUpdate or SingleInsert one by one.
                return false;
            }
        }
    }
}
