/*
 * Update request for the product TowarId, with supplier fields, a status string, and optional
 * price, stock and flag values. CenaZakupu, SumaStan, Stan, CenaRoznica and Internet are nullable
 * and stay null unless set. A reader can therefore tell an omitted value from zero or false.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class UpdateDto
    {
        public int TowarId
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string Dostawca
        {
            get;
            set;
        } = string.Empty;


        public string SymbolDostawcy
        {
            get;
            set;
        } = string.Empty;


        public string SymbolDostawcywERP
        {
            get;
            set;
        } = string.Empty;


        public string Status
        {
            get;
            set;
        } = string.Empty;


        public decimal? CenaZakupu
        {
            get;
            set;
        }


        /// <summary>
        /// A separate bool beside the nullable CenaZakupu; nothing here ties the two together.
        /// </summary>
        public bool UpdateCena
        {
            get;
            set;
        }


        public decimal? SumaStan
        {
            get;
            set;
        }


        public decimal? Stan
        {
            get;
            set;
        }


        public decimal? CenaRoznica
        {
            get;
            set;
        }


        public bool? Internet
        {
            get;
            set;
        }


        /// <summary>
        /// Plain int with no initializer, so it reads 0 when unset.
        /// </summary>
        public int A2S_ID
        {
            get;
            set;
        }
    }
}
