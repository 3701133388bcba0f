/*
 * Holds the reply to a quantity change command: the command id and how many of its tasks there
 * were in total, how many succeeded and how many failed.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.QtyCommandResponse
{
    /// <summary>Odpowiedź na polecenie zmiany liczby sztuk.</summary>
    public class Qty
    {
        public string id { get; set; }
        public Taskcount taskCount { get; set; }
    }

    public class Taskcount
    {
        public int total { get; set; }
        public int success { get; set; }
        public int failed { get; set; }
    }
}
