/*
 * One result entry with an Error flag; ErrorMsg starts empty, while Numer stays null unless set.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class ResultDocument
    {
        public int ID { get; set; }
        public string Numer { get; set; }
        public TypeDocument TypeID { get; set; }
        public bool Error { get; set; }
        public string ErrorMsg { get; set; } = string.Empty;
    }
}
