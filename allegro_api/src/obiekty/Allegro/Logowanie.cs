/*
 * Checks that an Allegro account can be used and then tests the REST connection. CheckLogin finds
 * every allegro-path settings row named "DaneUser" whose value equals the given login, ordered by
 * su_Id. It keeps the lowest-id row and clears the stored REST access token of every other
 * matching shop, setting Duplikat. Loguj then switches sandbox mode, gets the seller id, builds an
 * AllegroREST connection, checks authorization and asks for the seller's offer contacts. uAllegro
 * and IdUstawienia must be set before Loguj is called.
 */
using allegro_api.Models;
using System.Linq;
using System;
using emoToolKit.Eksport.Shops;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Contact;
using System.Security;

namespace allegro_api.obiekty.Allegro
{
    public class Logowanie
    {
        private string ConnStrEmo { get; set; }
        /// <summary>
        /// Set by CheckLogin when more than one shop carries the same DaneUser value; it is reset
        /// to false at the start of every check.
        /// </summary>
        public bool Duplikat { get; set; }

        public string AppName { get; private set; }
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public int IdUstawienia { get; set; }
        public string Auth_user { get; set; }
        public string ErrMsg { get; set; }

        public Logowanie(string appName, string connStrEmo, int program)
        {
            ConnStrEmo = connStrEmo;
            AppName = appName;
        }

        /// <summary>
        /// Sprawdza czy można zalogować się do aplikacji Allegro w programie
        /// Jedna licencja może być przypisana do jednego konta.
        /// </summary>
        /// <param name="_login"></param>
        /// <returns></returns>
        private bool CheckLogin(string _login)
        {
            // Example: matches with su_Id 5, 9 and 12 keep shop 5; the shops of rows 9 and 12 get
            // an empty RESTAccessTokenAllegro and Duplikat becomes true.
            Duplikat = false;
            bool wartosc = true;
            try
            {
                using (var db = new AllegroContext(ConnStrEmo))
                {
                    var daneUsers = db.sklepy_ustawienias.Where(a => a.su_Name == "DaneUser" && a.su_Value == _login && a.su_Path.Contains("allegro")).OrderBy(a => a.su_Id).ToList();
                    if (daneUsers.Count > 0)
                    {
                        int first = daneUsers.First().su_Id;
                        foreach (var dr in daneUsers)
                        {
                            if (first != dr.su_Id)
                            {
                                Duplikat = true;
                                // If a matched shop has no RESTAccessTokenAllegro row,
                                // FirstOrDefault gives null and the next line throws. The catch
                                // then stores the message in ErrMsg and the remaining matches are
                                // left untouched.
                                var duplikat = db.sklepy_ustawienias.Where(a => a.su_Sklep == dr.su_Sklep && a.su_Name == "RESTAccessTokenAllegro").FirstOrDefault();
                                duplikat.su_Value = "";
                                db.SingleUpdate(duplikat);
                            }
                        }
                    }
                    else
                    {
                        wartosc = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            return wartosc;
        }


        /// <summary>
        /// Logowanie
        /// </summary>
        /// <returns></returns>
        public bool Loguj()
        {
            // The value compared against the DaneUser rows is uAllegro.RESTAccessToken, so
            // duplicates are sought by that value.
            if (!CheckLogin(uAllegro.RESTAccessToken))
            {
                ErrMsg = "Do jednej licencji może być przypisane jedno konto!";
                return false;
            }

            // Sandbox is set through the type name before the seller lookup and the connection are
            // created, so both use the chosen environment.
            RESTApi.Sandbox = uAllegro.RESTSandbox;
            long id = AllegroREST.GetSellerId(uAllegro.RESTAccessToken);
            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            // Passes the settings id and a moment one day before now to the connection's
            // authorization check, before any request is made.
            Connection.CheckAutorize(IdUstawienia, DateTime.Now.AddDays(-1));
            // An empty contacts list still counts as success; only a null response or null
            // contacts is a failure.
            Info info = Connection.DoRequest<Info>(IdUstawienia, $"/sale/offer-contacts?seller.id={id}");
            if (info != null && info.contacts != null)
            {
                return true;
            }
            else
            {
                // On failure the connection's own error text replaces ErrMsg, so the caller sees
                // the REST-side reason.
                ErrMsg = Connection.ErrMsg;
                return false;
            }
        }
    }
}
