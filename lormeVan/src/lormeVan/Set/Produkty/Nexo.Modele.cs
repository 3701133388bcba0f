/*
 * Defines the small nested data models that the Nexo product code uses for stock, price and status
 * updates, together with extension methods that gather validation messages from business objects.
 * The first overload of WypiszBledy reads the object's own errors and then those of every other
 * business object in its unit of work, with each object's messages built by the second overload.
 * Each message is one formatted string, so the result is a flat list of strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml.Xsl;
using InsERT.Moria.PolaWlasne2;
using InsERT.Mox.BusinessObjects;
using InsERT.Mox.ObiektyBiznesowe;
using System.Security.Policy;
using static lormeVan.Set.Produkty.Nexo;
using bralaVik.web.ProduktyPomoc;
using System.Collections.Concurrent;
using InsERT.Mox.Validation;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {
        /// <summary>
        /// Its string properties start as empty strings rather than null, while its nullable
        /// numbers and flag stay null until they are assigned.
        /// </summary>
        public class UpdProduct
        {
            public int A2S_ID { get; set; }
            public int ID { get; set; }
            public string Status { get; set; } = "";
            public bool? Internet { get; set; }
            public string Dostawca { get; set; } = "";
            public string SymbolDostawcy { get; set; } = "";
            public string SymbolDostawcywERP { get; set; } = "";
            public decimal? SumaStan { get; set; }
            public decimal? CenaRoznica { get; set; }
            public decimal? Stan { get; set; }
            public decimal? CenaZakupu { get; set; }
        }
        public class UpdProductPrice
        {
            public int ID { get; set; }
            public Cena Ceny { get; set; }
            public bool CzyAktualizowac { get; set; }

            /// <summary>
            /// These price-level settings are held as strings and start as "0" when not set.
            /// </summary>
            public string PoziomCenyDetal { get; set; } = "0";
            public string PoziomCenyHurt { get; set; } = "0";
            public string Poziom3 { get; set; } = "0";
            public string Poziom4 { get; set; } = "0";
            public string Poziom5 { get; set; } = "0";
            public string Field { get; set; } = "0";
            public bool TylkoZakupuNarzut { get; set; }
        }

        private partial class ModelWlaciwoscCecha
        {
            public string DodajDoNazwy { get; set; }
        }
        /// <summary>
        /// A result flag paired with a message that defaults to an empty string.
        /// </summary>
        public class State
        {
            public bool Result { get; set; }
            public string Message { get; set; } = "";
        }
    }

    public static class Rozszerzenia
    {
        internal static List<string> WypiszBledy(this IObiektBiznesowy obiektBiznesowy)
        {
            var listaBledow = new List<string>();

            // The cast picks the IBusinessObject overload, so this call reads only this object's
            // own errors and does not call this method again.
            listaBledow.AddRange(WypiszBledy((IBusinessObject)obiektBiznesowy));

            // The object casts force a reference comparison, so only the starting object is
            // skipped and its errors are not listed twice; the object must implement
            // IGetUnitOfWork or this cast throws.
            var setchowaneObiektyBiznesowe = ((IEnumerable<object>)((IGetUnitOfWork)obiektBiznesowy).UnitOfWork.Participants).OfType<IBusinessObject>().Where(bo => (object)bo != (object)obiektBiznesowy);

            foreach (var ob in setchowaneObiektyBiznesowe)
            {
                listaBledow.AddRange(WypiszBledy(ob));
            }

            return listaBledow;
        }

        internal static List<string> WypiszBledy(this IBusinessObject obiektBiznesowy)
        {
            var listaBledow = new List<string>();

            foreach (var encjaZBledami in obiektBiznesowy.InvalidData)
            {
                foreach (var blad in encjaZBledami.Errors)
                {
                    var bledy = string.Format("{0}{1}na encji:{2}{1}", blad, Environment.NewLine, encjaZBledami.GetType().Name);
                    listaBledow.Add(bledy);
                }

                foreach (var blad in encjaZBledami.MemberErrors)
                {
                    // For example, error key K on members Nazwa and Symbol of entity type E gives
                    // "K", a newline, "na polach E.Nazwa, E.Symbol" and a trailing newline.
                    var bledy = string.Format("{0}{1}na polach {2}{1}", blad.Key, Environment.NewLine, string.Join(", ", blad.Select(b => encjaZBledami.GetType().Name + "." + b)));
                    listaBledow.Add(bledy);
                }
            }
            // Empty when InvalidData holds no entities with errors.
            return listaBledow;
        }
    }
}
