/*
 * Search criteria made of a Name and a TaxID, both null until set.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class DistributorSearch
    {
        public string Name { get; set; }
        public string TaxID { get; set; }
    }
}
