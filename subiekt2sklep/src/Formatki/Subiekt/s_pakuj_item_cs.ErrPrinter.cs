/*
 * Adds a carrier-matching predicate to the packing form, plus a nested result holder pairing a
 * printer name, a message and an error flag.
 */
using static emoToolKit.Parcel.Shipping;

namespace subiekt2sklep.Formatki.Subiekt
{

    public partial class s_pakuj_item_cs : Telerik.WinControls.UI.RadForm
    {
        bool MatchesCarrier(CurrierList a) => a.Id == CarrierId;

        public class ErrPrinter
        {
            public string Printer { get; set; }
            public string Msg { get; set; }
            public bool IsError { get; set; }

            /// <summary>
            /// Starts both strings empty rather than null, while IsError keeps its default of
            /// false.
            /// </summary>
            public ErrPrinter()
            {
                Printer = string.Empty;
                Msg = string.Empty;
            }
        }
    }
}
