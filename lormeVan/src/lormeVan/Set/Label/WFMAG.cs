/*
 * Label printer with the same ILabel properties as the others; Print never touches its input,
 * connection or transaction and always returns Result false with a fixed message.
 */
using InsERT.Moria.Sfera;
using System.Windows.Forms;

namespace lormeVan.Set.Label
{
    class WFMAG : ILabel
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
