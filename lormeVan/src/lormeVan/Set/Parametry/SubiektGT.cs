/*
 * Links a Subiekt GT feature, found by its value and parameter name under the code ppwe, to a
 * product. When the lookup finds no feature, it first creates one through a category record. All
 * work runs on the caller's SqlConnection and SqlTransaction, held in Conn and Trans.
 */
using InsERT.Moria.Sfera;
using lormeVan.Set.Parametry;
using subiekt_api.pro;
using subiekt_api;
using System.Data.SqlClient;
using bralaVik.web;
using bralaVik.model;
using bralaVik;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Transactions;

namespace lormeVan.Set.Parametry
{
    public class SubiektGT : iParametry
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
            // Cleared so a message from an earlier call does not survive a successful one.
            ErrMsg = string.Empty;
            bool res = true;
            subiekt_api.pro.Cecha c = new Cecha();
            c.Conn = (SqlConnection)Conn;
            c.Transaction = (SqlTransaction)Trans;
            // Prepare is called before ZnajdzPrepare2, SprawdzPrepare and DodajPrepare are used on
            // the same object.
            c.Prepare();
            int cech = c.ZnajdzPrepare2(Wartosc, "ppwe", Parametr);
            // A result of 0 means no feature was found. After a failed creation cech stays 0, so
            // no link is attempted.
            if (cech == 0)
            {
                subiekt_api.kat.Kategoria k = new subiekt_api.kat.Kategoria();
                k.Conn = (SqlConnection)Conn;
                k.Trans = (SqlTransaction)Trans;
                k.Nazwa = Wartosc;
                if (!k.Dodaj("ppwe", Parametr))
                {
                    res = false;
                    ErrMsg = string.Format("Dodanie parametry {1} o symbolu *{0}* w bazie Subiekt GT. Opis: {2} ", Symbol, Parametr, c.ErrMsg);
                }
                else
                {
                    // If this second lookup still returns 0, nothing is linked and the method
                    // returns true.
                    cech = c.ZnajdzPrepare2(Wartosc, "ppwe", Parametr);
                }

                if (cech > 0)
                {
                    // A new tw_CechaTw identity is taken before the existence check; the link is
                    // written only when SprawdzPrepare returns false.
                    c.Id = sys.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                    c.IdCecha = cech;
                    c.IdTowar = Towar;
                    if (c.IdCecha > 0)
                        if (!c.SprawdzPrepare())
                        {
                            if (!c.DodajPrepare())
                            {
                                res = false;
                                ErrMsg = string.Format("Dodanie parametry {1} o symbolu *{0}* w bazie Subiekt GT. Opis: {2} ", Symbol, Parametr, c.ErrMsg);
                            }
                        }
                }
            }
            else
            {
                c.Id = sys.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                c.IdCecha = cech;
                c.IdTowar = Towar;
                // A negative lookup result reaches this branch; the check skips linking and leaves
                // the result true.
                if (c.IdCecha > 0)
                    if (!c.SprawdzPrepare())
                    {
                        if (!c.DodajPrepare())
                        {
                            res = false;
                            ErrMsg = string.Format("Dodanie parametry {1} o symbolu *{0}* w bazie Subiekt GT. Opis: {2} ", Symbol, Parametr, c.ErrMsg);
                        }
                    }
            }
            return res;
        }
    }
}
