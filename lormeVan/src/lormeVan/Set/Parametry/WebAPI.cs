/*
 * Parameter handler for the web API target that only reports failure: both methods set ErrMsg to a
 * fixed message and return false, with no other effect.
 */
using bralaVik.web;
using lormeVan.Set;
using lormeVan;
using System.Data.Entity;
using System.Transactions;
using bralaVik.model;
using System.Net.Http;
using Newtonsoft.Json;
using bralaVik;
using System.Data.Common;
using System.Xml.Serialization;

namespace lormeVan.Set.Parametry
{
    class WebAPI : iParametry
    {
        public object UrlAPI
        {
            get;
            set;
        }

        public string ErrMsg
        {
            get;
            set;
        }
        public object Conn
        {
            get;
            set;
        }
        public object Trans
        {
            get;
            set;
        }
        public bool Dodaj(int Towar, string Symbol, string Parametr, string Wartosc)
        {
            bool res = false;
            ErrMsg = "Niezdefiniowana metoda dodania parametru do produktu";
            return res;

        }
        /// <summary>
        /// Takes no action with either identifier; the result is always false.
        /// </summary>
        public bool PrzypiszCecheProdukt(int idCechy, int idTowaru)
        {
            bool res = false;
            ErrMsg = "Niezdefiniowana metoda przypisania cechy do produktu";
            return res;
        }

    }
}
