/*
 * A Pole and Wartosc string pair with an AddValue flag that defaults to false.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class UwagiPolaWlasne
    {
        public string Pole { get; set; }
        public string Wartosc { get; set; }
        public bool AddValue { get; set; }
    }
}
