/*
 * Ceny stays null unless set. The five price-level strings and Field default to the text "0",
 * unlike the same-named levels in Ustawienia, which default to empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class UpdProductPrice
    {
        public int ID { get; set; }
        public Cena Ceny { get; set; }
        public bool CzyAktualizowac { get; set; }
        public string PoziomCenyDetal { get; set; } = "0";
        public string PoziomCenyHurt { get; set; } = "0";
        public string Poziom3 { get; set; } = "0";
        public string Poziom4 { get; set; } = "0";
        public string Poziom5 { get; set; } = "0";
        public bool TylkoZakupuNarzut { get; set; }
        public string Field { get; set; } = "0";
    }
}
