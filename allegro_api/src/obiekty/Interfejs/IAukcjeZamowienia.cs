/*
 * A contract for order and shipping calls. The implementer is given a connection string, login,
 * IdUstawienia, uAllegro and several bool switches. It then downloads orders, changes their
 * status, creates packages, fetches or cancels labels and tracks statuses. It also lists delivery
 * services and carriers and downloads invoices.
 */
using System;
using System.Collections.Generic;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers;

namespace allegro_api.obiekty.Interfejs
{
    interface IAukcjeZamowienia
    {
        bralaVik.Helpers.EventLogHelper evLog { get; set; }
        string ConnStrEmo { get; set; }
        string AppName { get; set; }
        string AllegroLogin { get; set; }
        List<string> WybraneAukcje { get; set; }
        string ErrMsg { get; set; }
        int Program { get; set; }
        int IdUstawienia { get; set; }
        bool AukcjeBezMapy { get; set; }
        bool PobierzTelefonZDostawy { get; set; }
        bool WithOutDeliveryPoint { get; set; }
        bool IsUpdate { get; set; }
        DateTime DataZakonczenia { get; set; }
        bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        bool PobierzEAN { get; set; }
        bool GetExternalId { get; set; }

        bralaVik.web.zamowienia Download();        
        /// <summary>
        /// Returns raw Checkoutform items rather than the bralaVik.web.zamowienia result of the
        /// parameterless Download.
        /// </summary>
        List<Checkoutform> DownloadAllegro(int days, List<int> status);
        bool ChangeStatus(string id, string status);
        Package CreatePackage(emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.NewParcel package);
        /// <summary>
        /// shipmentIds is an array, so one call can request labels for several shipments in the
        /// given format.
        /// </summary>
        Message GetLabel(string[] shipmentIds, string format, bool cutLine);
        Message CancelLabel(string shipmentId);
        Message GetStatuses(string shipmentId, string currierId);
        /// <summary>
        /// An overload of Download that takes an order Guid and returns a single Checkoutform.
        /// </summary>
        Checkoutform Download(Guid id);
        List<Service> GetDeliveries();
        bool DownloadInvoice(InvoiceDate inv);
        List<Carrier> GetCurriers();
    }
}
