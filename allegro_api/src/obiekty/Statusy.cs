/*
 * Maps Allegro order status codes to negative internal ids and back, and supplies the fixed list
 * of statuses with display names and SKUs. GetStatus and GetStatusRevers are separate switches
 * that mirror the ids in AllegroStatus, and GetStatusId looks a display name up in that list.
 * Changing or adding an id means changing all three places, or the mappings drift apart.
 */
using System.Collections.Generic;
using System.Linq;

namespace allegro_api.obiekty
{
    public class Statusy
    {
        public class status
        {
            public string name { get; set; }

            public string code { get; set; }

            public string SKU { get; set; }

            public int id { get; set; }
            /// <summary>Statuses synced into the shop's status table (Form1, Allegro orders); every listed one is.</summary>
            public bool enabled { get; set; } = true;
            /// <summary>"ARCHIVE" marks a status the settings window no longer syncs; none in the list is.</summary>
            public string type { get; set; } = string.Empty;
        }

        public static int GetStatus(string status)
        {
            // Codes are matched case-sensitively. Any unknown code, including null, falls through
            // to -15, the id that AllegroStatus lists with code "Brak". For example, "new" in
            // lower case gives -15.
            switch (status)
            {
                case "NEW":
                    return -10;
                case "PROCESSING":
                    return -11;
                case "READY_FOR_SHIPMENT":
                    return -12;
                case "SENT":
                    return -13;
                case "CANCELLED":
                    return -14;
                default:
                    return -15;
            }
        }

        public static string GetStatusRevers(int status)
        {
            // -15 and every unlisted id return the same string. So GetStatus(GetStatusRevers(x))
            // gives x back only for -10 through -15; any other id, 0 included, comes back as -15.
            switch (status)
            {
                case -10:
                    return "NEW";
                case -11:
                    return "PROCESSING";
                case -12:
                    return "READY_FOR_SHIPMENT";
                case -13:
                    return "SENT";
                case -14:
                    return "CANCELLED";
                case -15:
                    return "KTOTOWIE:";
                default:
                    return "KTOTOWIE:";
            }
        }

        public static string GetStatusId(int status)
        {
            // Builds a fresh list on each call and takes the first entry with a matching id. Id 0
            // gives "Brak obsługi", while an id outside 0 and -10 to -15 gives "-".
            var result = AllegroStatus().Where(a => a.id == status).FirstOrDefault();

            if (result != null)
            {
                return result.name;
            }
            else
            {
                return "-";
            }
        }

        public static List<status> AllegroStatus()
        {
            // A new list is built on every call, so callers may change it without affecting later
            // calls. The id 0 entry has an empty code and a null SKU.
            return new List<status>()
            {
                new status() { code = string.Empty, name = "Brak obsługi", id = 0 },
                new status() { code = "NEW", name = "Allegro - NEW", id = -10, SKU = "Allegro-NEW" },
                new status() { code = "PROCESSING", name = "Allegro - PROCESSING", id = -11, SKU = "Allegro-PROCESSING" },
                new status() { code = "READY_FOR_SHIPMENT", name = "Allegro - READY_FOR_SHIPMENT", id = -12, SKU = "Allegro-READY_FOR_SHIPMENT" },
                new status() { code = "SENT", name = "Allegro - SENT", id = -13, SKU = "Allegro-SENT" },
                new status() { code = "CANCELLED", name = " Allegro - CANCELLED", id = -14, SKU = "Allegro-CANCELLED" },
                new status() { code = "Brak", name = "Allegro - Nierozpoznany", id = -15, SKU = "Allegro-Nierozpoznany" }
            };
        }
    }
}
