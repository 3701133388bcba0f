/*
 * Finds a warehouse holding positive stock of an item. It queries stock rows joined to items,
 * matching either a configurable item column against the SKU or a non-empty barcode against the
 * EAN, and keeps only warehouse ids listed in JakieMagazyny. Conn must hold an open SQL
 * connection, and Trans its transaction or null, before GetMagazyn is called. An error anywhere
 * yields the input warehouse and company unchanged.
 */
using lormeVan.Set.Magazyny;
using lormeVan.Set.Narzedzia;
using lormeVan.Set.Zamowienia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Magazyny
{
    public class SubiektGT : IMagazyn
    {
        public object UrlAPI { get; set; }
        public List<Warehouse> Warehouses { get; set; }
        public string ErrMsg { get; set; }
        public string PoCzymSzukac { get; set; }
        public string JakieMagazyny { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }

        public CheckMagazyn GetMagazyn(MagazynInput input)
        {
            CheckMagazyn Result = new CheckMagazyn { Firma = input.Firma, Magazyn = input.Magazyn };

            try
            {
                // PoCzymSzukac and JakieMagazyny are pasted into the SQL text, so they must hold a
                // column name of the item table and a comma-separated id list such as "1,2,5". If
                // the statement fails, the catch below returns the input values.
                using (SqlCommand cmd = new SqlCommand($"Select * from tw_Stan as s INNER JOIN tw__Towar as t on (t.tw_Id= s.st_TowId and (t.{PoCzymSzukac} = @sku or ( t.tw_PodstKodKresk is not null and LEN(t.tw_PodstKodKresk)> 0 and t.tw_PodstKodKresk=@ean)))Where s.st_Stan > 0 and s.st_MagId in ({JakieMagazyny})", (SqlConnection)Conn))
                {
                    cmd.Transaction = (SqlTransaction)Trans;
                    // A null SKU or EAN becomes an empty string. The length test in the query
                    // keeps an empty EAN from matching items that have no barcode.
                    cmd.Parameters.AddWithValue("@sku", input.SKU ?? string.Empty);
                    cmd.Parameters.AddWithValue("@ean", input.EAN ?? string.Empty);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        using (DataTable dt = new DataTable())
                        {
                            adapter.Fill(dt);
                            // The requested warehouse wins when it has stock; otherwise the first
                            // other row with a positive id is used. Example: input 2 with rows for
                            // warehouses 4 and 7 gives 4 if that row comes first, and with no
                            // ORDER BY the row order decides. If there are no rows at all, the
                            // input values stay.
                            if (dt.Select($"st_MagId={input.Magazyn}").Length <= 0)
                            {
                                foreach (DataRow dr in dt.Select($"st_MagId<>{input.Magazyn}"))
                                {
                                    int id_magazynu = 0;
                                    int firma = 0;

                                    int.TryParse(dr["st_MagId"].ToString(), out id_magazynu);

                                    if (id_magazynu > 0)
                                    {
                                        Result.Magazyn = id_magazynu;
                                        Result.Firma = firma;
                                        break;
                                    }
                                }
                            }
                            else
                                Result.Magazyn = input.Magazyn;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The result is rebuilt so that no partial change from the try block survives.
                Result = new CheckMagazyn { Firma = input.Firma, Magazyn = input.Magazyn };
            }
            return Result;
        }
    }
}
