/*
 * Queues inserts and updates of product parameter values in memory and writes them to
 * allegro_produkty_pola_wartosci in one SQL transaction, and reads back the non-empty saved values
 * of one ERP product. AddToInsert and AddToUpdate only queue entries; nothing reaches the database
 * until Commit. PobierzDlaProduktu does not use the queues and opens its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using emoToolKit.DataNew;

namespace emoToolKit.objekty.Allegro
{
    /// <summary>
    /// Wartości pól dodatkowych (parametrów Allegro) produktów, tabela allegro_produkty_pola_wartosci.
    /// Zmiany są zbierane (AddToInsert/AddToUpdate) i zapisywane razem w Commit.
    /// </summary>
    public class PolaDodatkowe
    {
        /// <summary>Parametr kategorii, o którego wartość się pyta.</summary>
        public class CheckFID
        {
            public string FID { get; set; }
            public string Name { get; set; }
            public bool? requiredForProduct { get; set; }
            public bool? describesProduct { get; set; }
            public bool required { get; set; }
            public bool? multipleChoices { get; set; }
        }

        /// <summary>Zapisana wartość parametru Fid produktu; Typ to rodzaj parametru (pd_ResType).</summary>
        public class WartoscPola
        {
            public string Fid { get; set; }
            public int Typ { get; set; }
            public string Wartosc { get; set; }
            public string Pole { get; set; }
        }

        private readonly string ConnStr;
        /// <summary>
        /// Pending rows; the same object queued twice is written twice, since nothing removes
        /// duplicates.
        /// </summary>
        private readonly List<allegro_produkty_pola_wartosci> doDodania = new List<allegro_produkty_pola_wartosci>();
        /// <summary>
        /// Pending updates, matched to rows by apw_Id, which must already hold the target row's
        /// key.
        /// </summary>
        private readonly List<allegro_produkty_pola_wartosci> doZmiany = new List<allegro_produkty_pola_wartosci>();

        public PolaDodatkowe(string connStr)
        {
            ConnStr = connStr;
        }

        public void AddToInsert(allegro_produkty_pola_wartosci wartosc)
        {
            doDodania.Add(wartosc);
        }

        public void AddToUpdate(allegro_produkty_pola_wartosci wartosc)
        {
            doZmiany.Add(wartosc);
        }

        /// <summary>
        /// Zapisuje zebrane zmiany w jednej transakcji. Przy błędzie nic nie jest zapisane,
        /// opis trafia do blad; zebrane zmiany zostają do ponownej próby.
        /// </summary>
        public bool Commit(ref string blad)
        {
            // Nothing queued: returns success without opening a connection and leaves blad
            // untouched.
            if (doDodania.Count == 0 && doZmiany.Count == 0)
                return true;
            try
            {
                using (var conn = new SqlConnection(ConnStr))
                {
                    conn.Open();
                    using (SqlTransaction tr = conn.BeginTransaction())
                    {
                        foreach (var w in doDodania)
                        {
                            // All inserts run before any update, all inside transaction tr.
                            using (var cmd = new SqlCommand("INSERT INTO allegro_produkty_pola_wartosci (apw_Produkt, apw_Pole, apw_Wartosc, apw_Fid) VALUES (@produkt, @pole, @wartosc, @fid)", conn, tr))
                            {
                                cmd.Parameters.AddWithValue("@produkt", w.apw_Produkt);
                                // Null optional columns become DBNull, because a parameter with a
                                // plain null value is treated as not supplied.
                                cmd.Parameters.AddWithValue("@pole", (object)w.apw_Pole ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@wartosc", (object)w.apw_Wartosc ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@fid", (object)w.apw_Fid ?? DBNull.Value);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        foreach (var w in doZmiany)
                        {
                            using (var cmd = new SqlCommand("UPDATE allegro_produkty_pola_wartosci SET apw_Produkt = @produkt, apw_Pole = @pole, apw_Wartosc = @wartosc, apw_Fid = @fid WHERE apw_Id = @id", conn, tr))
                            {
                                // Every column except the key is overwritten, so an entry must
                                // carry all current values, not just the changed one.
                                cmd.Parameters.AddWithValue("@id", w.apw_Id);
                                cmd.Parameters.AddWithValue("@produkt", w.apw_Produkt);
                                cmd.Parameters.AddWithValue("@pole", (object)w.apw_Pole ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@wartosc", (object)w.apw_Wartosc ?? DBNull.Value);
                                cmd.Parameters.AddWithValue("@fid", (object)w.apw_Fid ?? DBNull.Value);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // Reached only if every command succeeded; on an exception the transaction
                        // is disposed uncommitted and SQL Server rolls back the whole batch.
                        tr.Commit();
                    }
                }
                // Queues are cleared only after the commit, so a failed Commit can be called again
                // with the same entries.
                doDodania.Clear();
                doZmiany.Clear();
                return true;
            }
            catch (Exception ex)
            {
                // Connection, SQL and constraint errors all end here as false with the message;
                // queued entries stay.
                blad = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Niepuste wartości parametrów fidy zapisane dla produktu subiekt (ERP) w ustawieniu
        /// idUstawienia; pomija produkty wirtualne. Typ bierze z definicji parametru.
        /// </summary>
        public List<WartoscPola> PobierzDlaProduktu(int subiekt, int idUstawienia, List<CheckFID> fidy)
        {
            var result = new List<WartoscPola>();
            // Requested FIDs as a set; a null fidy gives an empty set, so the result is then
            // always empty.
            var szukane = new HashSet<string>((fidy ?? new List<CheckFID>()).Select(f => f.FID));
            // Typ prefers a definition of the same FID for this shop: with definitions in shops 3
            // and 5 and @sklep 5, shop 5's pd_ResType is used; with only shop 3, shop 3's; with
            // none, 0.
            const string sql = @"SELECT w.apw_Fid, w.apw_Wartosc, w.apw_Pole,
    ISNULL((SELECT TOP 1 d.pd_ResType FROM allegro_pola_dodatkowe d WHERE d.pd_Allegro = w.apw_Fid ORDER BY CASE WHEN d.pd_Sklep = @sklep THEN 0 ELSE 1 END), 0)
FROM allegro_produkty_pola_wartosci w
JOIN allegro_produkty p ON p.ap_Id = w.apw_Produkt
WHERE p.ap_Subiekt = @subiekt AND p.ap_Sklep = @sklep AND ISNULL(p.ap_Wirtualny, 0) = 0 AND ISNULL(w.apw_Wartosc, '') <> ''";
            using (var conn = new SqlConnection(ConnStr))
            using (var cmd = new SqlCommand(sql, conn))
            {
                // idUstawienia filters both the product's shop (ap_Sklep) and the preferred
                // parameter definition.
                cmd.Parameters.AddWithValue("@subiekt", subiekt);
                cmd.Parameters.AddWithValue("@sklep", idUstawienia);
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        string fid = r.IsDBNull(0) ? null : r.GetString(0);
                        // FID filtering happens here, not in SQL, so every non-empty value of the
                        // product is read and unrequested ones are dropped.
                        if (fid == null || !szukane.Contains(fid))
                            continue;
                        // Wartosc is read without a null check because the query already excludes
                        // null and empty values.
                        result.Add(new WartoscPola
                        {
                            Fid = fid,
                            Wartosc = r.GetString(1),
                            Pole = r.IsDBNull(2) ? null : r.GetString(2),
                            Typ = Convert.ToInt32(r.GetValue(3))
                        });
                    }
                }
            }
            return result;
        }
    }
}
