/*
 * Product values keyed by ID and A2S_ID. Internet, SumaStan, CenaRoznica, Stan and CenaZakupu are
 * nullable, so null differs from false or 0; the strings start empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class UpdProduct
    {
        public int A2S_ID { get; set; }
        public int ID { get; set; }
        public bool? Internet { get; set; }
        public string Status { get; set; } = string.Empty;
        public decimal? SumaStan { get; set; }
        public decimal? CenaRoznica { get; set; }
        public string Dostawca { get; set; } = string.Empty;
        public decimal? Stan { get; set; }
        public decimal? CenaZakupu { get; set; }
        public string SymbolDostawcy { get; set; } = string.Empty;
        public string SymbolDostawcywERP { get; set; } = string.Empty;
    }
}
