/*
 * Holds shipment commands and label data. CancelLabel sends a cancel command for one shipment and
 * reads its status, and GetLabel asks for the labels of several shipments. Label returns the file
 * as base64, and LabelStatuses lists tracking statuses per waybill.
 */
using System;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment
{
    /// <summary>Polecenie anulowania przesyłki (POST shipment-management/shipments/cancel-commands).</summary>
    public class CancelLabel
    {
        /// <summary>
        /// The same class is both sent and read back, so status only has meaning in a reply.
        /// </summary>
        public string commandId { get; set; }
        public Input input { get; set; }
        public string status { get; set; }
    }

    public class Input
    {
        public string shipmentId { get; set; }
    }

    /// <summary>Zapytanie o etykiety (POST shipment-management/label).</summary>
    public class GetLabel
    {
        /// <summary>
        /// Takes several shipment ids at once, so one request can cover many labels.
        /// </summary>
        public string[] shipmentIds { get; set; }
        /// <summary>
        /// Sent as a string, so whatever the caller sets goes out unchecked.
        /// </summary>
        public string pageSize { get; set; }
        public bool cutLine { get; set; }
    }

    /// <summary>Etykieta: plik odpowiedzi zapisany w base64.</summary>
    public class Label
    {
        /// <summary>
        /// Has to be decoded, for example with Convert.FromBase64String, to get the bytes of the
        /// label file.
        /// </summary>
        public string base64Content { get; set; }
    }

    /// <summary>Historia statusów przesyłek (GET order/carriers/{id}/tracking).</summary>
    public class LabelStatuses
    {
        public Waybill[] waybills { get; set; }
    }

    public class Waybill
    {
        public string waybill { get; set; }
        public Trackingdetails trackingDetails { get; set; }
    }

    public class Trackingdetails
    {
        public Status[] statuses { get; set; }
    }

    public class Status
    {
        /// <summary>
        /// Not nullable, so a missing time reads as DateTime.MinValue.
        /// </summary>
        public DateTime occurredAt { get; set; }
        public string code { get; set; }
        public string description { get; set; }
    }
}
