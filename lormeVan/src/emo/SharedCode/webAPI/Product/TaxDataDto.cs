/*
 * Request with a session, a country, a symbol, a tax rate and a warehouse. Country defaults to
 * "PL" and the other strings start empty. TaxRate is a plain decimal with no range check.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class TaxDataDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string Country
        {
            get;
            set;
        } = "PL";


        public string Symbol
        {
            get;
            set;
        } = string.Empty;


        public decimal TaxRate
        {
            get;
            set;
        }


        public int Magazyn
        {
            get;
            set;
        }
    }
}
