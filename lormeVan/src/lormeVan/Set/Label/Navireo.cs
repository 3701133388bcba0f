/*
 * A label printer that does no printing. Print ignores its input and the connection properties,
 * and returns a failed Message with a fixed text.
 */
using System.Windows;
using lormeVan.Set.Zamowienia;
using lormeVan.Set.Connection;
using lormeVan.Set.Label;

namespace lormeVan.Set.Label
{
    class Navireo : ILabel
    {
        public ConnectionInfo ConnectionInfo { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        public Wejcie Dane { get; set; }

        public Message Print(InputLabel input)
        {
            Message Result = new Message { Msg = "Not implemented yet.", Result = false };
            return Result;
        }
    }
}
