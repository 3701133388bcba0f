/*
 * Picks a warehouse holding free stock (stock minus reserved) of an item, searching the current
 * database and the other databases named in Warehouses. Entries whose Nazwa contains "db::" are
 * stripped from JakieMagazyny. Each of them instead adds one UNION branch against the database
 * named after the marker, using a local id derived from the stored number. The result carries the
 * chosen row's warehouse id, company and database name. Conn, Trans, Warehouses and JakieMagazyny
 * must be set before the call, and JakieMagazyny is rewritten in place.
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
    public class WFMAG : IMagazyn
    {
        public object UrlAPI { get; set; }
        public List<Warehouse> Warehouses { get; set; }
        public string ErrMsg { get; set; }
        public string PoCzymSzukac { get; set; }
        public string JakieMagazyny { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }

        /// <summary>
        /// Sums the character codes of the name. Example: "A db::B" gives 65+32+100+98+58+58+66 =
        /// 477.
        /// </summary>
        private int GetNumber(string dbName)
        {
            int result = 0;
            char[] dane = dbName.ToCharArray();
            foreach (var item in dane)
            {
                result += Convert.ToInt32(item);
            }

            return result;
        }

        public CheckMagazyn GetMagazyn(MagazynInput input)
        {
            CheckMagazyn Result = new CheckMagazyn { Firma = input.Firma, Magazyn = input.Magazyn, NazwaBazy = string.Empty };

            try
            {
                string query = string.Empty;

                // Warehouses must not be null: a null throws here, and the catch returns the input
                // values.
                var wfmagazyny = Warehouses.Where(a => a.Nazwa.Contains("db::")).ToList();
                // Usuwamy wyjątek.
                if(wfmagazyny != null)
                {
                    foreach (var item in wfmagazyny)
                    {
                        // Each remote id is removed together with a comma so the list stays valid
                        // SQL. "143100003,1,2" loses "143100003," and "1,2,143100003" loses
                        // ",143100003", both leaving "1,2". Because the property itself changes,
                        // later calls on this instance see the shortened list.
                        string czym = $"{item.Magazyn},";
                        if(JakieMagazyny.Contains(czym))
                        {
                            JakieMagazyny = JakieMagazyny.Replace(czym, string.Empty);
                        }
                        else
                        {
                            czym = $",{item.Magazyn}";
                            JakieMagazyny = JakieMagazyny.Replace(czym, string.Empty);
                        }
                    }
                }

                // Free stock is STAN minus ZAREZERWOWANO, with nulls counted as 0, and must be
                // above zero. The current database name is returned as a constant column so that
                // rows from different branches can be told apart.
                query = $"Select Artykul.ID_ARTYKULU, {PoCzymSzukac}, Artykul.KOD_KRESKOWY , (ISNULL(Artykul.STAN,0) - ISNULL(ARTYKUL.ZAREZERWOWANO,0)) as Stan, Artykul.ID_MAGAZYNU, MAGAZYN.[ID_FIRMY], '{((SqlConnection)Conn).Database}' as [dbName] from Artykul INNER JOIN MAGAZYN on (MAGAZYN.ID_MAGAZYNU=Artykul.ID_MAGAZYNU) Where ({PoCzymSzukac}=@sku or (LEN(Artykul.KOD_KRESKOWY)>0 AND Artykul.KOD_KRESKOWY=@ean)) and Artykul.ID_MAGAZYNU in ({JakieMagazyny}) and (ISNULL(Artykul.STAN,0) - ISNULL(ARTYKUL.ZAREZERWOWANO,0))> 0";

                string tablica = string.Empty;

                if (wfmagazyny != null)
                {
                    foreach (var mag in wfmagazyny)
                    {
                        // The text after the first "db::" is the database name: "A db::B" splits
                        // into "A " and "B", so ser[1] is "B".
                        var ser = mag.Nazwa.Split(new string[] { "db::" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (ser != null)
                        {
                            // Integer division turns the stored number into the id used in the
                            // other database. With the sum 477 from GetNumber the divisor is
                            // 47,700,000, so a stored Magazyn of 143,100,003 gives 3.
                            var magId = (mag.Magazyn / (GetNumber(mag.Nazwa) * 100000));
                            tablica = $"{ser[1]}.dbo.";
                            // Tables are qualified as "<db>.dbo." and aliased so that the same
                            // column references as in the local branch still resolve. UNION also
                            // drops duplicate rows.
                            query += $" Union Select Artykul.ID_ARTYKULU, {PoCzymSzukac}, Artykul.KOD_KRESKOWY , (ISNULL(Artykul.STAN,0) - ISNULL(ARTYKUL.ZAREZERWOWANO,0)) as Stan, Artykul.ID_MAGAZYNU, MAGAZYN.[ID_FIRMY], '{ser[1]}' as [dbName] from {tablica}Artykul as artykul INNER JOIN {tablica}MAGAZYN as Magazyn on (MAGAZYN.ID_MAGAZYNU=Artykul.ID_MAGAZYNU) Where ({PoCzymSzukac}=@sku or (LEN(Artykul.KOD_KRESKOWY)>0 AND Artykul.KOD_KRESKOWY=@ean)) and Artykul.ID_MAGAZYNU in ({magId.ToString()}) and (ISNULL(Artykul.STAN,0) - ISNULL(ARTYKUL.ZAREZERWOWANO,0)) > 0";
                        }
                    }
                }

                using (SqlCommand cmd = new SqlCommand(query, (SqlConnection)Conn))
                {
                    cmd.Transaction = (SqlTransaction)Trans;
                    cmd.Parameters.AddWithValue("@sku", input.SKU ?? string.Empty);
                    cmd.Parameters.AddWithValue("@ean", input.EAN ?? string.Empty);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        using (DataTable dt = new DataTable())
                        {
                            adapter.Fill(dt);
                            // When the requested warehouse has stock, only Magazyn is set and
                            // NazwaBazy stays empty. Otherwise the first other row with a positive
                            // id supplies the warehouse, its ID_FIRMY and its dbName, and with no
                            // ORDER BY the row order decides.
                            if (dt.Select($"ID_MAGAZYNU={input.Magazyn}").Length <= 0)
                            {
                                foreach (DataRow dr in dt.Select($"ID_MAGAZYNU<>{input.Magazyn}"))
                                {
                                    int id_magazynu = 0;
                                    int firma = 0;
                                    string nazwaBazy = string.Empty;

                                    int.TryParse(dr["ID_MAGAZYNU"].ToString(), out id_magazynu);
                                    int.TryParse(dr["ID_FIRMY"].ToString(), out firma);
                                    nazwaBazy = dr["dbName"].ToString();

                                    if (id_magazynu > 0)
                                    {
                                        Result.Magazyn = id_magazynu;
                                        Result.Firma = firma;
                                        Result.NazwaBazy = nazwaBazy;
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
                // This fallback leaves NazwaBazy null, while the normal path starts it as an empty
                // string.
                Result = new CheckMagazyn { Firma = input.Firma, Magazyn = input.Magazyn };
            }
            return Result;
        }
    }
}
