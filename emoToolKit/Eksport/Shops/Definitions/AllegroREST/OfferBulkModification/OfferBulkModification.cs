/*
 * Body of one bulk command that changes price and stock of many offers, plus the id of the reply.
 * Each Modification targets one offerId, and its prices map is written to JSON as an object keyed
 * by the dictionary keys.
 */
using System.Collections.Generic;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.OfferBulkModification
{
    /// <summary>Zbiorcza zmiana ofert (POST sale/offer-bulk-modification-commands, beta.v1).</summary>
    public class OfferBulkChangeCommand
    {
        public string commandId { get; set; }
        public Modification[] modifications { get; set; }
    }

    /// <summary>
    /// Shares its name with ChangeQtyCommand.Modification, so code using both namespaces must
    /// qualify it.
    /// </summary>
    public class Modification
    {
        public string offerId { get; set; }
        public Dictionary<string, PriceModification> prices { get; set; }
        public StockModification stock { get; set; }
    }

    public class PriceModification
    {
        public string changeType { get; set; }
        public PriceValue value { get; set; }
    }

    public class PriceValue
    {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    public class StockModification
    {
        public string changeType { get; set; }
        public int value { get; set; }
    }

    public class BulkResponse
    {
        public string id { get; set; }
    }
}
