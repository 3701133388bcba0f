/*
 * Declares a warehouse check from MagazynInput, with PoCzymSzukac, JakieMagazyny and a Warehouse
 * list held on the instance.
 */
using System.Collections.Generic;

namespace lormeVan.Set.Magazyny
{
    public interface IMagazyn
    {
        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        string PoCzymSzukac { get; set; }
        string JakieMagazyny { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        CheckMagazyn GetMagazyn(MagazynInput input);
        List<Warehouse> Warehouses { get; set; }

    }
}
