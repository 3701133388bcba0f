namespace emoToolKit.formatki
{
    /// <summary>Dane dostawców (spedytorów) w oknach ustawień: rodzaje pól edycyjnych.</summary>
    public class DaneDystrybutorow
    {
        public enum RodzajKontrolki
        {
            Text,
            Tekst = Text,
            TextMultiLine,
            Liczba,
            CheckBox,
            Combo,
            ListaRozwijana,
            Radio
        }
    }
}
