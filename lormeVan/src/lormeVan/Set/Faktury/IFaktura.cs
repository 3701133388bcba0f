/*
 * Declares invoice-side document calls over connection data and input set as properties. Each call
 * returns a Message, except ProcessAll, which returns a list of them.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using System.Collections.Generic;

namespace lormeVan.Set.Faktury
{
    public interface IFaktura
    {
        object UrlAPI { get; set; }
        ConnectionInfo ConnectionInfo { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        Wejcie Dane { get; set; }

        Message SetPZ(int dokID);
        /// <summary>
        /// AddInvoice and AddReceipt take the same Invoice type, so which method is called, not the
        /// input, decides the document produced.
        /// </summary>
        Message AddInvoice(Invoice doc);
        Message AddReceipt(Invoice doc);
        Message PrintReceipt(ReceiptPrintInput input);
        Message PrintInvoice(IvoicePrintInput input);
        Message AddFlag(FlagInput input);
        List<Message> ProcessAll(string guid, string pathToFile, string typeDoc);
        Message MakeKSeF(KSeFInput input);
    }
}
