/*
 * Finds one product of the source shop (Produkty.Sklep_Source) in the local CacheShop table by SKU
 * and maps the first matching row to a DictionaryShop. Each call opens and disposes its own
 * connection.
 */
using System.Data.SqlClient;
using bralaVik.web.ProduktyPomoc;

namespace emoToolKit.Eksport
{
    /// <summary>Wymiana produktów między sklepami (sklep źródłowy z ustawień Produkty.Sklep_Source).</summary>
    public static class s2s
    {
        /// <summary>
        /// Produkt o symbolu w sklepie źródłowym, z pamięci sklepu (tabela CacheShop, wpisy
        /// produktów); null, gdy go tam nie ma.
        /// </summary>
        public static DictionaryShop GetProduct(string connStr, bralaVik.Rejestry.Helpers.Produkty uProdukty, string symbol)
        {
            const string sql = "SELECT TOP 1 ShopId, Name, SKU, ParentId, ParentSKU, AdditionalInformation FROM CacheShop WHERE Settings = @sklep AND Typ = @typ AND SKU = @sku";
            using (var conn = new SqlConnection(connStr))
            using (var cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@sklep", uProdukty.Sklep_Source);
                // The enum is stored and compared as its integer value.
                cmd.Parameters.AddWithValue("@typ", (int)TypDictionary.Product);
                // A null symbol is searched as an empty SKU.
                cmd.Parameters.AddWithValue("@sku", symbol ?? string.Empty);
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    // No matching row gives null, which callers must handle.
                    if (!r.Read())
                        return null;
                    // Each column is checked with IsDBNull before its typed read. A null ParentSKU
                    // becomes an empty string, as produkt does for products without a parent.
                    // GetInt64 requires the id columns to be 64-bit integers.
                    return new DictionaryShop
                    {
                        Id = r.IsDBNull(0) ? (long?)null : r.GetInt64(0),
                        Name = r.IsDBNull(1) ? null : r.GetString(1),
                        SKU = r.IsDBNull(2) ? null : r.GetString(2),
                        ParentId = r.IsDBNull(3) ? (long?)null : r.GetInt64(3),
                        ParentSKU = r.IsDBNull(4) ? string.Empty : r.GetString(4),
                        AdditionalInformation = r.IsDBNull(5) ? null : r.GetString(5),
                        Typ = TypDictionary.Product
                    };
                }
            }
        }
    }
}
