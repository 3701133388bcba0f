/*
 * Keeps shop orders tied to ERP documents in the tables zamowienia (header) and zamowienia_lines
 * (items), and reads single header columns back. Dodaj writes the header and its items in one
 * transaction: a row with the same document and shop is overwritten, otherwise a new one is
 * inserted. Pole is the shared reader: it returns one column of the newest header for a document
 * and shop, and GetNumerSklepu and GetIdSklepu convert that value. Dodaj reads its connection
 * string from ConnStrEmo, while the static readers take theirs as an argument.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace emoToolKit.ERP.baza
{
    /// <summary>
    /// Zamówienia sklepu zapisane w bazie programu (tabele zamowienia i zamowienia_lines),
    /// powiązane z dokumentami ERP (lz_Zamowienie).
    /// </summary>
    public class zamowienia
    {
        /// <summary>Pozycja zamówienia.</summary>
        public class Lines
        {
            public long Produkt { get; set; }
            public string SKU { get; set; }
            public decimal Qty { get; set; }
            public decimal Price { get; set; }
        }

        /// <summary>
        /// Must be set before Dodaj is called; the static readers ignore it and use their own
        /// connStr.
        /// </summary>
        public string ConnStrEmo { get; set; }
        /// <summary>
        /// Defaults to the moment the object is created, not the moment Dodaj saves it.
        /// </summary>
        public DateTime Lz_data { get; set; } = DateTime.Now;
        public string Lz_numersklepu { get; set; } = string.Empty;
        public int Lz_sklep { get; set; }
        public int Lz_zamowienie { get; set; }
        public string Lz_email { get; set; } = string.Empty;
        public bool Lz_wyslano { get; set; }
        public string lz_Paczkomat { get; set; } = string.Empty;
        public string Lz_dostawa { get; set; } = string.Empty;
        public string Lz_Platnosc { get; set; } = string.Empty;
        public decimal? lz_Zaplacono { get; set; }
        public long? lz_IdSklepu { get; set; }
        public int? lz_Status { get; set; }
        public decimal? lz_Suma { get; set; }

        /// <summary>
        /// Zapisuje zamówienie (albo zastępuje dane zamówienia o tym samym dokumencie ERP
        /// i sklepie) razem z pozycjami; zwraca lz_Id.
        /// </summary>
        public long Dodaj(List<Lines> lines)
        {
            // Header and items share one connection and one transaction, so either both are saved
            // or neither is. If any command throws, the transaction is disposed without Commit and
            // rolled back.
            using (var conn = new SqlConnection(ConnStrEmo))
            {
                conn.Open();
                using (SqlTransaction tr = conn.BeginTransaction())
                {
                    long id;
                    // The batch looks up the newest lz_Id for this document and shop. When none
                    // exists, it inserts a header with lz_Usunieto = 0 and takes the new identity.
                    // When one exists, it overwrites every header field except the document and
                    // shop keys and deletes that header's old items, so the loop below rebuilds
                    // them. If duplicate rows exist, only the one with the highest lz_Id is
                    // touched.
                    using (var cmd = new SqlCommand(@"DECLARE @id bigint = (SELECT TOP 1 lz_Id FROM zamowienia WHERE lz_Zamowienie = @zam AND lz_Sklep = @sklep ORDER BY lz_Id DESC);
IF @id IS NULL
BEGIN
    INSERT INTO zamowienia (lz_Zamowienie, lz_NumerSklepu, lz_Sklep, lz_Data, lz_Wyslano, lz_eMail, lz_Dostawa, lz_Platnosc, lz_Paczkomat, lz_Zaplacono, lz_IdSklepu, lz_Status, lz_Suma, lz_Usunieto)
    VALUES (@zam, @numer, @sklep, @data, @wyslano, @mail, @dostawa, @platnosc, @paczkomat, @zaplacono, @idSklepu, @status, @suma, 0);
    SET @id = SCOPE_IDENTITY();
END
ELSE
BEGIN
    UPDATE zamowienia SET lz_NumerSklepu = @numer, lz_Data = @data, lz_Wyslano = @wyslano, lz_eMail = @mail, lz_Dostawa = @dostawa, lz_Platnosc = @platnosc,
        lz_Paczkomat = @paczkomat, lz_Zaplacono = @zaplacono, lz_IdSklepu = @idSklepu, lz_Status = @status, lz_Suma = @suma WHERE lz_Id = @id;
    DELETE FROM zamowienia_lines WHERE lzl_Document = @id;
END
SELECT @id;", conn, tr))
                    {
                        cmd.Parameters.AddWithValue("@zam", Lz_zamowienie);
                        // Null strings are sent as DBNull. The string properties default to empty,
                        // so NULL is stored only when a caller sets them to null.
                        cmd.Parameters.AddWithValue("@numer", (object)Lz_numersklepu ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@sklep", Lz_sklep);
                        cmd.Parameters.AddWithValue("@data", Lz_data);
                        cmd.Parameters.AddWithValue("@wyslano", Lz_wyslano);
                        cmd.Parameters.AddWithValue("@mail", (object)Lz_email ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@dostawa", (object)Lz_dostawa ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@platnosc", (object)Lz_Platnosc ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@paczkomat", (object)lz_Paczkomat ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@zaplacono", (object)lz_Zaplacono ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@idSklepu", (object)lz_IdSklepu ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@status", (object)lz_Status ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@suma", (object)lz_Suma ?? DBNull.Value);
                        // The value comes from the final SELECT @id. SCOPE_IDENTITY returns a
                        // numeric, which is why the result is converted rather than cast.
                        id = Convert.ToInt64(cmd.ExecuteScalar());
                    }
                    // A null list saves only the header. On an update, the old items were already
                    // deleted, so the order ends up with no items.
                    foreach (Lines l in lines ?? new List<Lines>())
                    {
                        // Inserts one row per item in the same transaction, each marked lzl_Remove
                        // = 0 and linked to the header through lzl_Document = id.
                        using (var cmd = new SqlCommand("INSERT INTO zamowienia_lines (lzl_Document, lzl_Product, lzl_SKU, lzl_Qty, lzl_Price, lzl_Remove) VALUES (@doc, @prod, @sku, @qty, @price, 0)", conn, tr))
                        {
                            cmd.Parameters.AddWithValue("@doc", id);
                            cmd.Parameters.AddWithValue("@prod", l.Produkt);
                            cmd.Parameters.AddWithValue("@sku", (object)l.SKU ?? DBNull.Value);
                            cmd.Parameters.AddWithValue("@qty", l.Qty);
                            cmd.Parameters.AddWithValue("@price", l.Price);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Commit runs only after every item has been inserted. The returned id is the
                    // lz_Id of the inserted or updated header.
                    tr.Commit();
                    return id;
                }
            }
        }

        /// <summary>Numer zamówienia w sklepie dla dokumentu ERP dok w ustawieniu idUstawienia; pusty, gdy brak.</summary>
        public static string GetNumerSklepu(int dok, int idUstawienia, string connStr)
        {
            // Returns an empty string for a missing row, a NULL column or dok <= 0, because Pole
            // returns null in each of these cases.
            object v = Pole("lz_NumerSklepu", dok, idUstawienia, connStr);
            return v == null ? string.Empty : Convert.ToString(v);
        }

        /// <summary>Id zamówienia w sklepie dla dokumentu ERP dok w ustawieniu idUstawienia; 0, gdy brak.</summary>
        public static long GetIdSklepu(int dok, int idUstawienia, string connStr)
        {
            // Returns 0 in the same cases. For example, a header whose lz_IdSklepu is NULL gives
            // 0.
            object v = Pole("lz_IdSklepu", dok, idUstawienia, connStr);
            return v == null ? 0 : Convert.ToInt64(v);
        }

        /// <summary>Wartość kolumny (z listy stałych nazw) ostatniego zamówienia dokumentu dok; null, gdy brak.</summary>
        internal static object Pole(string kolumna, int dok, int idUstawienia, string connStr)
        {
            // No query is run for a zero or negative document id; the caller gets null.
            if (dok <= 0)
                return null;
            using (var conn = new SqlConnection(connStr))
            using (var cmd = new SqlCommand("SELECT TOP 1 " + kolumna + " FROM zamowienia WHERE lz_Zamowienie = @dok AND lz_Sklep = @sklep ORDER BY lz_Id DESC", conn))
            {
                cmd.Parameters.AddWithValue("@dok", dok);
                cmd.Parameters.AddWithValue("@sklep", idUstawienia);
                conn.Open();
                // ExecuteScalar gives null when there is no row and DBNull when the column is
                // NULL. Both are returned as null, so callers test for a single case.
                object v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }
    }
}
