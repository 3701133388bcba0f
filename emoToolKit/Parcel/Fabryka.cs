/*
 * Picks the IParcel handler for a delivery service id or a carrier. Every overload returns a
 * BrakIntegracji for the resolved carrier, and all of its operations return a failed OutputParcel
 * whose message names that carrier.
 */
namespace emoToolKit.Parcel
{
    /// <summary>Wybór obsługi przewoźnika dla usługi (Shipping.DeliveryTypes.Id) lub przewoźnika.</summary>
    public static class Fabryka
    {
        public static IParcel WybierzSpedytora(int id)
        {
            // Delegates to the overload below with no connection string.
            return WybierzSpedytora(id, null);
        }

        public static IParcel WybierzSpedytora(int id, string connStrEmo)
        {
            var service = Shipping.DeliveryTypes.Find(a => a.Id == id);
            // An id that matches a DeliveryTypes entry resolves to that service's carrier.
            // Otherwise the id is cast to Curriers directly, so id 5 with no matching service
            // becomes Curriers value 5, even if no member has that value.
            return new BrakIntegracji(service != null ? service.Currier : (Shipping.Curriers)id);
        }

        public static IParcel WybierzSpedytora(Shipping.Curriers currier)
        {
            return new BrakIntegracji(currier);
        }

        /// <summary>
        /// Przewoźnik bez integracji w tej instalacji: każda operacja kończy się komunikatem, przesyłka nie
        /// jest nadawana.
        /// </summary>
        private class BrakIntegracji : IParcel
        {
            private readonly Shipping.Curriers currier;

            public BrakIntegracji(Shipping.Curriers currier)
            {
                this.currier = currier;
            }

            /// <summary>
            /// Builds a new result on each call: Result is false and the message carries the name
            /// from Shipping.GetCurrierName.
            /// </summary>
            private OutputParcel Odmowa()
            {
                return new OutputParcel
                {
                    Result = false,
                    Message = string.Format("Brak integracji z przewoźnikiem {0}.", Shipping.GetCurrierName(currier))
                };
            }

            /// <summary>
            /// All five operations ignore their arguments and return the refusal, so no parcel is
            /// sent, labelled, checked or deleted.
            /// </summary>
            public OutputParcel CheckConnection(AuthParcel authorization, ConfigParcel config = null) { return Odmowa(); }
            public OutputParcel SendTheParcel(InputParcel data, ConfigParcel config = null) { return Odmowa(); }
            public OutputParcel PrintLabel(InputLabel label, ConfigParcel config = null) { return Odmowa(); }
            public OutputParcel CheckPackage(InputLabel label, ConfigParcel config = null) { return Odmowa(); }
            public OutputParcel DeletePackage(InputLabel label, ConfigParcel config = null) { return Odmowa(); }
        }
    }
}
