/*
 * Plain data holder for an event's id, name and queue-removal flag.
 */
namespace lormeVan.Set.Zamowienia
{
    public class Event
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool RemoveQueue { get; set; }
    }

}
