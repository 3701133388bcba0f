/*
 * Pairs an integer ID with a SKU string that is null until set.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class AtrybutSKU
    {
        public int ID { get; set; }
        public string SKU { get; set; }
    }
}
