/*
 * Search request with session, symbol, EAN, supplier, warehouse, a PoCzymSzukac string and a
 * SearchEAN flag. All strings start empty and SearchEAN false. Nothing here enforces which of
 * Symbol or EAN must be filled.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class SearchDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string Symbol
        {
            get;
            set;
        } = string.Empty;


        public string EAN
        {
            get;
            set;
        } = string.Empty;


        public string PoCzymSzukac
        {
            get;
            set;
        } = string.Empty;


        public string Dostawca
        {
            get;
            set;
        } = string.Empty;


        public int Magazyn
        {
            get;
            set;
        }


        public bool SearchEAN
        {
            get;
            set;
        }
    }
}
