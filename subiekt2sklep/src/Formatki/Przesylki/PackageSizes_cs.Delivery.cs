/*
 * Adds the delivery data that a caller needs to build a shipment from the chosen package. The
 * Delivery property loads the delivery settings once from the program database, keyed by
 * DeliveryID and IdUstawienia, and keeps the result. When the read fails or finds no row, it
 * builds a fallback from DeliveryID, TemplateId and ShippingId. IsCOD and IsInsurance read through
 * Delivery, so those three ids must be set before either is first read. GetManyPackages wraps the
 * choice made in the dialog as one PackagePack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bralaVik.Helpers;
using subiekt2sklep.model;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using Flag = emoToolKit.Parcel.Formatki.UniversalControl.Flag;

namespace subiekt2sklep.Formatki.Przesylki
{
    public partial class PackageSizes_cs : Telerik.WinControls.UI.RadForm
    {
        private readonly string EmoProgramu;
        private readonly string ConnStrEmo;
        private readonly int IdUstawienia;
        private readonly EventLogHelper evLog;
        /// <summary>
        /// Cache for the Delivery getter. Once filled it is never reloaded, so changing DeliveryID,
        /// TemplateId or ShippingId afterwards has no effect.
        /// </summary>
        private model.Delivery delivery;

        /// <summary>
        /// Wybór paczki dla dokumentu przy pakowaniu: program, baza programu (do odczytu ustawień
        /// dostawy DeliveryID), sklep i dziennik.
        /// </summary>
        public PackageSizes_cs(string emoProgramu, string connStrEmo, int idUstawienia, EventLogHelper evLog)
            : this()
        {
            EmoProgramu = emoProgramu;
            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
            this.evLog = evLog;
        }

        public int DeliveryID { get; set; }
        public int TemplateId { get; set; }
        public int ShippingId { get; set; }
        public int CurrierID { get; set; }
        public string DescriptionDocument { get; set; } = string.Empty;
        public decimal Amount { get; set; }
        public int FlagID { get; set; }
        public List<Flag> Flags { get; set; } = new List<Flag>();
        public string PrinterID { get; set; }

        /// <summary>Wybrano paczkę (przyciskiem albo skanerem).</summary>
        public bool IsOK => IdPackage > 0;

        /// <summary>
        /// Ustawienia dostawy DeliveryID z bazy programu; gdy ich nie ma, ustawienia z szablonu i
        /// sposobu wysyłki podanych oknu.
        /// </summary>
        public model.Delivery Delivery
        {
            get
            {
                if (delivery == null)
                {
                    try
                    {
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            // Needs both the delivery id and the setting id to match. With no
                            // matching row this leaves delivery null, and the fallback below fills
                            // it.
                            delivery = db.Deliveries.FirstOrDefault(d => d.delivery_Id == DeliveryID && d.delivery_Setting == IdUstawienia);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged, not rethrown, so a failed read also ends in the
                        // fallback. With a null evLog the message is dropped.
                        evLog?.WriteEntry("Odczyt ustawień dostawy: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    if (delivery == null)
                    {
                        // Only the three ids are set. Every other field keeps its default, so
                        // IsCOD and IsInsurance read false for a fallback delivery.
                        delivery = new model.Delivery { delivery_Id = DeliveryID, delivery_Template = TemplateId, delivery_Shipping = ShippingId };
                    }
                }
                return delivery;
            }
        }

        /// <summary>Pobranie przy doręczeniu wg ustawień dostawy.</summary>
        public bool IsCOD => Delivery.delivery_PaymentOnDelivery;

        /// <summary>Ubezpieczenie przesyłki wg ustawień dostawy.</summary>
        public bool IsInsurance => Delivery.delivery_ShipmentInsurance;

        /// <summary>Wybrana paczka (jedna) z kwotą dokumentu; pusta lista, gdy nic nie wybrano.</summary>
        public List<PackagePack> GetManyPackages()
        {
            var result = new List<PackagePack>();
            if (IsOK)
            {
                // When no entry in lPackages has this Id, typ is null and the package name falls
                // back to the SKU.
                var typ = lPackages.FirstOrDefault(p => p.Id == IdPackage);
                result.Add(new PackagePack
                {
                    IdPackage = IdPackage,
                    SKUPackage = SKUPackage,
                    TypePackage = typ?.Name ?? SKUPackage,
                    Amount = Amount
                });
            }
            // Holds at most one entry, because the dialog records a single choice.
            return result;
        }
    }
}
