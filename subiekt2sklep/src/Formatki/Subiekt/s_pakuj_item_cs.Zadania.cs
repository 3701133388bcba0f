/*
 * Declares the data that describes packing work for one order. JobType says what should happen to
 * the order after packing, and JobPrinter names the label printer. JobOrder gathers the order and
 * delivery identifiers, package dimensions and weight, payment and insurance flags, label and
 * service options, collected waybill numbers and packages, and the messages kept for the order.
 * These types are nested in the partial form class, so they are reached through s_pakuj_item_cs.
 */
using System.Collections.Generic;
using Telerik.WinControls.UI;
using static emoToolKit.Parcel.Formatki.UniversalControl;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Zadania pakowania: jedno zlecenie na zamówienie (PrepareTheEnd), wykonywane po spakowaniu
    /// (list przewozowy, wydruk etykiet) i pokazywane w raporcie przesyłek (Raport_cs).
    /// </summary>
    public partial class s_pakuj_item_cs : RadForm
    {
        /// <summary>Co ma się stać z zamówieniem po spakowaniu.</summary>
        public enum JobType
        {
            Simple,
            NoCarrier,
            PrintCarriersLabels,
            PacketCompleted,
            PacketConventional,
            WayBill,
            PACKAGE,
            ERROR,
            FINAL
        }

        /// <summary>Drukarka etykiet zlecenia; w tekście występuje jej nazwa.</summary>
        public class JobPrinter
        {
            public string Name { get; set; } = string.Empty;
            public int TypPrinter { get; set; }

            /// <summary>
            /// Returning Name lets a printer show as its name wherever the object is turned into
            /// text, such as a list item or a grid cell.
            /// </summary>
            public override string ToString() => Name;
        }

        /// <summary>Zlecenie dla jednego zamówienia (wiersz raportu przesyłek).</summary>
        public class JobOrder : Przesylki.UniversalControl.Order
        {
            /// <summary>
            /// A new job counts as Simple until another type is set.
            /// </summary>
            public JobType Type { get; set; } = JobType.Simple;
            public int OrderID { get; set; }
            public string OrderNumber { get; set; }
            public int Flag { get; set; }
            public int DeliveryID { get; set; }
            public int TemplateID { get; set; }
            public int ShippingID { get; set; }
            public int? Label { get; set; }
            public bool PaymentOnDelivery { get; set; }
            public bool ShipmentInsurance { get; set; }
            public string AddServices { get; set; } = string.Empty;
            public decimal Width { get; set; }
            public decimal Height { get; set; }
            public decimal Depth { get; set; }
            public decimal Weight { get; set; }
            public int DeliveryAdrressID { get; set; }
            /// <summary>
            /// MiejsceDostawyId is a second name for the same value: reading or setting it reads or
            /// sets DeliveryAdrressID, so the two can never differ.
            /// </summary>
            public int MiejsceDostawyId { get => DeliveryAdrressID; set => DeliveryAdrressID = value; }
            public string Currency { get; set; }
            public decimal Amount { get; set; }
            public string Description { get; set; }
            public string DescriptionDocument { get; set; }
            /// <summary>
            /// The new modifier hides the Printer inherited from Order with a JobPrinter. Code that
            /// sees the object as an Order reaches the base member instead, so the two can hold
            /// different values.
            /// </summary>
            public new JobPrinter Printer { get; set; } = new JobPrinter();
            public emoToolKit.Parcel.Shipping.LabelType PrintType { get; set; }
            public emoToolKit.Parcel.Shipping.DeliveryType CheckService { get; set; }
            public emoToolKit.Parcel.Shipping.PackageType CheckSKU { get; set; }
            /// <summary>
            /// WayBills and ManyPackages start as empty lists, so waybill numbers and packages can
            /// be added without a null check.
            /// </summary>
            public List<long> WayBills { get; set; } = new List<long>();
            public List<PackagePack> ManyPackages { get; set; } = new List<PackagePack>();
            public string SKUPackage { get; set; } = string.Empty;
            public bool IsWayBill { get; set; }
            public bool isPrinted { get; set; }
            public string Msg { get; set; }
            public string ReturnMsg { get; set; }
        }
    }
}
