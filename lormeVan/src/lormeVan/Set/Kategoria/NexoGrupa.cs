using System;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Sfera;
using InsERT.Mox.Validation;

namespace lormeVan.Set.Kategoria
{
    public class NexoGrupa
    {
        public class Category
        {
            public object Conn { get; set; }
            public int Id { get; set; }
            public string Name { get; set; }
            public int Level { get; set; }

            public int Firma { get; set; }
            public int Magazyn { get; set; }

            public int KatWapro { get; set; }
            public int RodzicWapro { get; set; }
        }

        /// <summary>
        /// Klasa do przechowywania informacji o wykonaniu akcji.
        /// Na podstawie tego obiektu możesz stwierdzić czy akcja wykonała się prawidłowo.
        /// Jeżeli nie to czyli Result == false mamy czytelny opis co poszło nie tak.
        /// </summary>
        public class Status
        {
            /// <summary>
            /// Pobiera lub ustawia czy akcja wykonała się pomyślnie.
            /// </summary>
            public bool Result { get; set; }

            /// <summary>
            /// Pobiera lub ustawia czytelny opis czy wykonania akcji.
            /// </summary>
            public string Message { get; set; } = string.Empty;

            /// <summary>
            /// Pobiera lub ustawia identyfikator kategorii.
            /// </summary>
            public int CategoryId { get; set; }
        }

        /// <summary>
        /// Dodanie grupy asortymentów. 
        /// </summary>
        /// <param name="cat">dane o kategorii które chcemy dodać</param>
        public static NexoGrupa.Status InsertAndUpdate(NexoGrupa.Category cat)
        {
            NexoGrupa.Status ret = new NexoGrupa.Status();
            try
            {
                IGrupyAsortymentu asortymenty = ((Uchwyt)cat.Conn).PodajObiektTypu<IGrupyAsortymentu>();
                IGrupaAsortymentu grupaAsortymentow = asortymenty.Znajdz(cat.Name);
                if (grupaAsortymentow != null)
                {
                    ret.CategoryId = grupaAsortymentow.Dane.Id;
                    ret.Result = true;
                    ret.Message = "Grupa istnieje.";
                }
                else
                {
                    IGrupaAsortymentu nowaGrupa = asortymenty.Utworz();
                    nowaGrupa.Dane.Nazwa = cat.Name;
                    if (!nowaGrupa.Zapisz())
                    {
                        string msgerror = string.Empty;
                        foreach (ITypedDataErrorInfo item in nowaGrupa.Bledy)
                        {
                            foreach (IGrouping<IDataError, string> errors in item.MemberErrors)
                                msgerror += errors.Key?.ToString() + Environment.NewLine;
                        }
                        ret.CategoryId = 0;
                        ret.Message = msgerror;
                        ret.Result = false;
                    }
                    else
                    {
                        ret.CategoryId = nowaGrupa.Dane.Id;
                        ret.Result = true;
                        ret.Message = "Grupa została dodana.";
                    }
                }
            }
            catch (Exception ex)
            {
                ret.CategoryId = 0;
                ret.Message = "Opis: " + ex.Message;
                ret.Result = false;
            }
            return ret;
        }
    }
}
