/*
 * Contract for a fiscal cash register: print a receipt from lines, or test the connection.
 */
using bralaVik;
using lormeVan.Fiscalization.Tools;
using lormeVan.Models;
using System.Collections.Generic;

namespace lormeVan.Fiscalization.Interface
{
    interface IKasa
    {
        Message AddReceipt(Parametr param, List<Line> lines);
        Message CheckConnection(Parametr param);
    }
}
