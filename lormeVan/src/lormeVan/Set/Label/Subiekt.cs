/*
 * Label printer whose Print ignores its input and properties and always returns a failed Message
 * with a fixed not-implemented text.
 */
namespace lormeVan.Set.Label
{
    class Subiekt : ILabel
    {
        public Zamowienia.ConnectionInfo ConnectionInfo { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        public Connection.Wejcie Dane { get; set; }

        public Message Print(InputLabel input)
        {
            return new Message() { Msg = "Not implemented yet.", Result = false };
        }


    }
}
