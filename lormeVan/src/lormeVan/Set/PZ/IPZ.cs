/*
 * Declares document creation from drop-shipping order lines between a source connection and a
 * destination connection, each call returning a list of Message.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using System.Collections.Generic;

namespace lormeVan.Set.PZ
{
    public interface IPZ
    {

        bool ErrorLogCmd {get;set;}
        int IdUstawienia { get; set; }
        object UrlAPI { get; set; }
        ConnectionInfo SourceConnectionInfo { get; set; }
        ConnectionInfo DestinationConnectionInfo { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        Wejcie Dane { get; set; }
        /// <summary>
        /// one2one is passed with each call rather than held on the instance like the connection
        /// settings.
        /// </summary>
        List<Message> AddPZ(List<DropShippingOrder> lines, bool one2one);
        List<Message> B2BPZ(List<DropShippingOrder> lines, Dane dane);

    }
}
