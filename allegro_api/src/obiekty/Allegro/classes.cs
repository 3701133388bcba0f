/*
 * Wraps the order API returned by Fabryka.WybierzZamowienia for one Allegro account configuration.
 * Each zamowienia method builds a fresh API object and fills it in. The connection string and app
 * name come from the constructor, login, program and flags from uAllegro, plus the settings id and
 * event log. It then delegates one call and returns that call's result. uAllegro must be assigned
 * before any method runs, since every method reads it. DownLoad and DownLoadId also compute the
 * start date, DataZakonczenia, before downloading. Zdjecia turns a template's filled photo slots
 * into photo field names.
 */
using allegro_api.obiekty.Interfejs;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using System;
using System.Collections.Generic;

namespace allegro_api.obiekty.Allegro
{
    /// <summary>
    /// Nothing is cached between calls, so changes made to this object or to uAllegro take effect
    /// at the next call.
    /// </summary>
    public class zamowienia
    {
        public zamowienia(string connStrEmo, string appName)
        {
            this.AppName = appName;
            this.ConnStrEmo = connStrEmo;
        }

        private readonly string ConnStrEmo;
        private readonly string AppName;
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }
        /// <summary>
        /// Set only by DownloadInvoices, copied from the API object after the call; the other
        /// methods leave it unchanged.
        /// </summary>
        public string ErrMsg { get; private set; }
        /// <summary>
        /// Read only by DownLoad, together with LastDate, to start from the last downloaded
        /// transaction.
        /// </summary>
        public bool DownloadLastTransaction { get; set; }
        public DateTime? LastDate { get; set; }
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public Produkty uProdukty { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        /// <summary>
        /// Passed to the API only by DownLoad; it starts as an empty list rather than null.
        /// </summary>
        public List<string> WybraneAukcje { get; set; } = new List<string>();



/// <summary>
/// Metoda zmienia status
/// </summary>
        public bool ChangeStatus(string id,string status)
        {
            // ChangeStatus, DownLoad and DownLoadId are the only methods that pass the map, EAN,
            // external-id and update flags to the API.
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.AukcjeBezMapy = uAllegro.CzyAukcjeBezMapy;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.PobierzEAN = uAllegro.PobierzEANPrzyZamowieniach;
            api.GetExternalId = uAllegro.GetExternalId;
            api.IsUpdate = uAllegro.ZamUpdate;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.ChangeStatus(id, status);
        }


        public bool DownloadInvoices(InvoiceDate input)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            var m = api.DownloadInvoice(input);
            // Copied after the call whatever its outcome, so ErrMsg always reflects the most
            // recent invoice download.
            this.ErrMsg = api.ErrMsg;

            return m;
        }

        /// <summary>
        /// Metoda tworzy paczke w Allegro
        /// </summary>
        public Package CreatePackage(emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.NewParcel package)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.CreatePackage(package);
        }

        public Message GetLabel(string[] shipmentIds, string pageSize, bool cutLine)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.GetLabel(shipmentIds, pageSize, cutLine);
        }

        public Message CancelLabel(string shipmentId)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.CancelLabel(shipmentId);
        }

        /// <summary>
        /// Metoda pobiera dostępne sposoby wysyłki dla sprzedającego
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service> GetDeliveries()
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.GetDeliveries();
        }

        public Message GetStatuses(string shipmentId, string currierId)
        {
            // GetStatuses and GetCurriers use the WybierzZamowienia overload taking 0; every other
            // method uses the parameterless form.
            var api = Fabryka.WybierzZamowienia(0);
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.GetStatuses(shipmentId, currierId);
        }

        /// <summary>
        /// Pobiera dostępne kuriery
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers.Carrier> GetCurriers()
        {
            var api = Fabryka.WybierzZamowienia(0);
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            return api.GetCurriers();
        }

        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> DownLoadAllegro(int days, List<int> status)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.ConnStrEmo = this.ConnStrEmo;
            api.uAllegro = uAllegro;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            // Passes days and the status list straight through; unlike DownLoad it sets no
            // DataZakonczenia first.
            return api.DownloadAllegro(days, status);
        }

        public bralaVik.web.zamowienia DownLoad(int? days = null, bool guid = true)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.AukcjeBezMapy = uAllegro.CzyAukcjeBezMapy;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.PobierzEAN = uAllegro.PobierzEANPrzyZamowieniach;
            api.GetExternalId = uAllegro.GetExternalId;
            api.IsUpdate = uAllegro.ZamUpdate;
            api.WithOutDeliveryPoint = uAllegro.WithOutDeliveryPoint;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            api.WybraneAukcje = this.WybraneAukcje;


            // LastDate is used only when the account is not in update mode,
            // DownloadLastTransaction is on and LastDate is set. Otherwise a positive
            // ZamowieniaZPrzed, say 7, starts 7 days back and ignores days. Failing that, days,
            // say 10, starts 10 days back. With neither, the window is the last 4 days.
            if (!api.IsUpdate && DownloadLastTransaction && LastDate != null)
            {
                api.DataZakonczenia = (DateTime)LastDate;
            }
            else
            {
                if (uAllegro.ZamowieniaZPrzed > 0)
                {
                    api.DataZakonczenia = DateTime.Now.AddDays(uAllegro.ZamowieniaZPrzed * -1);
                }
                else if (days != null)
                {
                    api.DataZakonczenia = DateTime.Now.AddDays(Convert.ToInt32(days) * -1);
                    // Overrides the account's ZamUpdate value for this download only, because a
                    // new API object is built on every call.
                    api.IsUpdate = true;
                }
                else
                {
                    api.DataZakonczenia = DateTime.Now.AddDays(-4);
                }
            }

            return api.Download();
        }

        public emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform DownLoadId(Guid id)
        {
            var api = Fabryka.WybierzZamowienia();
            api.Program = uAllegro.Program;
            api.AllegroLogin = uAllegro.User;
            api.AppName = this.AppName;
            api.AukcjeBezMapy = uAllegro.CzyAukcjeBezMapy;
            api.ConnStrEmo = this.ConnStrEmo;
            api.PobierzTelefonZDostawy = uAllegro.PobierzTelefonAdresDostawa;
            api.uAllegro = uAllegro;
            api.PobierzEAN = uAllegro.PobierzEANPrzyZamowieniach;
            api.GetExternalId = uAllegro.GetExternalId;
            api.IsUpdate = uAllegro.ZamUpdate;
            api.IdUstawienia = IdUstawienia;
            api.evLog = evLog;
            // Same window as DownLoad without the LastDate and days options: ZamowieniaZPrzed days
            // back when positive, otherwise 4 days back from the local time.
            if (uAllegro.ZamowieniaZPrzed > 0)
            {
                api.DataZakonczenia = DateTime.Now.AddDays(uAllegro.ZamowieniaZPrzed * -1);
            }
            else
            {
                api.DataZakonczenia = DateTime.Now.AddDays(-4);
            }

            return api.Download(id);
        }
    }
    public class Zdjecia
    {
        /// <summary>
        /// Reads Zdjecie1 through Zdjecie16 by reflection on the template's runtime type and
        /// returns a field name for each one that is not null, in slot order. If a property is
        /// missing, GetProperty returns null and the call throws NullReferenceException; a null
        /// szablon throws too.
        /// </summary>
        public static List<string> ZwrocIstniejaceZdjecia(szablon szablon)
        {
            List<string> temp = new List<string>();

            for (int i = 1; i <= 16; i++)
            {
                string nazwa = string.Format("Zdjecie{0}", i.ToString());
                if (szablon.GetType().GetProperty(nazwa).GetValue(szablon, null) != null)
                {
                    // Slots 1 to 8 map to PHOTO_FID_16 to 23 and slots 9 to 16 to PHOTO_FID_342 to
                    // 349: Zdjecie3 gives PHOTO_FID_18 and Zdjecie9 gives PHOTO_FID_342.
                    if (i <= 8)
                        temp.Add(string.Format("PHOTO_FID_{0}", (i + 15)));
                    else
                        temp.Add(string.Format("PHOTO_FID_{0}", (i + 333)));
                }
            }
            return temp;
        }
    }
}
