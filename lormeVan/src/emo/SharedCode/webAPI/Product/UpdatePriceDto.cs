/*
 * Price update request for one ID. The five level selectors and Field are strings that default to
 * "0" rather than empty. Ceny, the Cena holding the amounts, has no initializer and is null until
 * set.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class UpdatePriceDto
    {
        public int ID
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string PoziomCenyDetal
        {
            get;
            set;
        } = "0";


        public string PoziomCenyHurt
        {
            get;
            set;
        } = "0";


        public string Poziom3
        {
            get;
            set;
        } = "0";


        public string Poziom4
        {
            get;
            set;
        } = "0";


        public string Poziom5
        {
            get;
            set;
        } = "0";


        public Cena Ceny
        {
            get;
            set;
        }


        /// <summary>
        /// CzyAktualizowac and TylkoZakupuNarzut are plain flags, both false by default.
        /// </summary>
        public bool CzyAktualizowac
        {
            get;
            set;
        }


        public bool TylkoZakupuNarzut
        {
            get;
            set;
        }


        public string Field
        {
            get;
            set;
        } = "0";
    }
}
