/*
 * Declares label printing from an InputLabel, returning a Message, with connection data and input
 * held as properties on the instance.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;

namespace lormeVan.Set.Label
{
    public interface ILabel
    {
        ConnectionInfo ConnectionInfo { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        Wejcie Dane { get; set; }

        Message Print(InputLabel input);

    }
}
