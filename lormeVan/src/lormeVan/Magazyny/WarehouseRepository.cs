using emo.Context;
using emo.SharedCode.Magazyny;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Magazyny
{
    /// <summary>
    /// Which order flag of magazyny_kolejnosc a list follows: none, orders (mag_Orders) or MM (mag_MM).
    /// </summary>
    public enum WarehouseOrderingFlag
    {
        None = 0,
        Orders = 1,
        MM = 2
    }

    /// <summary>
    /// One row of magazyny_kolejnosc. TypeId 1 is a warehouse of the ERP catalog TypeName; a row
    /// saved before the identity was explicit has an empty TypeName until Resolve assigns it.
    /// </summary>
    public class WarehouseRow
    {
        public int SklepId { get; set; }
        public byte TypeId { get; set; }
        public string TypeName { get; set; }
        public int MagazynId { get; set; }
        public string NazwaMagazynu { get; set; }
        public int Order { get; set; }
        public bool Eksport { get; set; }
        public bool Orders { get; set; }
        public bool MM { get; set; }
        public bool AlwaysMM { get; set; }
        public bool Reservation { get; set; }

        /// <summary>The warehouse id in the ERP (the same as MagazynId).</summary>
        public int WarehouseId { get { return MagazynId; } }

        /// <summary>The row's type, or -1 when it has no catalog yet.</summary>
        public int IdCatalog { get { return string.IsNullOrEmpty(TypeName) ? -1 : TypeId; } }

        /// <summary>Stock of this ERP warehouse is exported and its catalog is known.</summary>
        public bool IsExportAllowed { get { return Eksport && TypeId == 1 && !string.IsNullOrEmpty(TypeName); } }

        public WarehouseRef ToRef()
        {
            return new WarehouseRef(TypeId, TypeName, MagazynId);
        }
    }

    /// <summary>
    /// Outcome of Resolve: rows given their catalog, rows found in no catalog (left as they are)
    /// and rows found in more than one catalog other than the main one (left as well).
    /// </summary>
    public class WarehouseResolveReport
    {
        public int Resolved { get; set; }
        public int LeftUnresolved { get; set; }
        public int Conflicts { get; set; }
    }

    /// <summary>
    /// Warehouses of a shop as stored in the program's database (magazyny_kolejnosc), with their
    /// explicit identity (mag_TypeId, mag_TypeName). Databases without those columns are read as
    /// type 1 rows with no catalog.
    /// </summary>
    public class WarehouseRepository
    {
        private readonly string connStrEmo;

        public WarehouseRepository(string connStrEmo)
        {
            this.connStrEmo = connStrEmo;
        }

        public bool SourceColumnsExist()
        {
            using (dcDataContext dc = new dcDataContext(connStrEmo))
            {
                return ColumnsExist(dc);
            }
        }

        private static bool ColumnsExist(dcDataContext dc)
        {
            return dc.ExecuteQuery<int>("SELECT COUNT(1) FROM sys.columns WHERE object_id = OBJECT_ID(N'dbo.magazyny_kolejnosc') AND name IN (N'mag_TypeId', N'mag_TypeName')").Single() == 2;
        }

        /// <summary>
        /// All rows of the shop, in mag_Order.
        /// </summary>
        public List<WarehouseRow> Read(int idUstawienia)
        {
            using (dcDataContext dc = new dcDataContext(connStrEmo))
            {
                string typ = ColumnsExist(dc)
                    ? "mag_TypeId AS TypeId, ISNULL(mag_TypeName, N'') AS TypeName, "
                    : "CAST(1 AS tinyint) AS TypeId, CAST(N'' AS nvarchar(128)) AS TypeName, ";
                return dc.ExecuteQuery<WarehouseRow>("SELECT mag_SklepId AS SklepId, " + typ +
                    "mag_MagazynId AS MagazynId, mag_NazwaMagazynu AS NazwaMagazynu, mag_Order AS [Order], mag_Eskport AS Eksport, " +
                    "mag_Orders AS Orders, mag_MM AS MM, mag_AlwaysMM AS AlwaysMM, mag_Reservation AS Reservation " +
                    "FROM dbo.magazyny_kolejnosc WHERE mag_SklepId = {0} ORDER BY mag_Order", idUstawienia).ToList();
            }
        }

        /// <summary>
        /// ERP warehouses of the shop in mag_Order, of one catalog (null = every catalog), limited
        /// to those with the given order flag.
        /// </summary>
        public List<WarehouseRow> ReadOrderedForCatalog(int idUstawienia, string catalog = null, WarehouseOrderingFlag flag = WarehouseOrderingFlag.Orders)
        {
            return Read(idUstawienia)
                .Where(r => r.TypeId == 1 && (catalog == null || string.Equals(r.TypeName, catalog, StringComparison.OrdinalIgnoreCase)) && HasFlag(r, flag))
                .ToList();
        }

        /// <summary>
        /// Ids of the exported warehouses of one catalog that this catalog really has
        /// (confirmed[catalog]); rows with no catalog count as the master database's.
        /// </summary>
        public List<int> ExportIdsForCatalog(int idUstawienia, string catalog, Dictionary<string, HashSet<int>> confirmed, string masterDB, WarehouseOrderingFlag flag = WarehouseOrderingFlag.None)
        {
            HashSet<int> ids;
            if (confirmed == null || !confirmed.TryGetValue(catalog, out ids))
                return new List<int>();

            return Read(idUstawienia)
                .Where(r => r.TypeId == 1 && r.Eksport && HasFlag(r, flag)
                    && string.Equals(string.IsNullOrEmpty(r.TypeName) ? masterDB : r.TypeName, catalog, StringComparison.OrdinalIgnoreCase)
                    && ids.Contains(r.MagazynId))
                .Select(r => r.MagazynId)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Gives the rows without a catalog the catalog their warehouse id is found in
        /// (confirmed: ids read from each catalog). The main catalog wins when the id is there;
        /// otherwise the id must be in exactly one catalog.
        /// </summary>
        public WarehouseResolveReport Resolve(int idUstawienia, string mainCatalog, Dictionary<string, HashSet<int>> confirmed)
        {
            WarehouseResolveReport report = new WarehouseResolveReport();
            List<WarehouseRow> rows = Read(idUstawienia);
            List<WarehouseRow> bezKatalogu = rows.Where(r => r.TypeId == 1 && string.IsNullOrEmpty(r.TypeName)).ToList();
            if (bezKatalogu.Count == 0)
                return report;

            using (dcDataContext dc = new dcDataContext(connStrEmo))
            {
                if (!ColumnsExist(dc))
                {
                    report.LeftUnresolved = bezKatalogu.Count;
                    return report;
                }
                foreach (WarehouseRow row in bezKatalogu)
                {
                    List<string> katalogi = (confirmed ?? new Dictionary<string, HashSet<int>>())
                        .Where(c => c.Value.Contains(row.MagazynId)).Select(c => c.Key).ToList();
                    string katalog = katalogi.FirstOrDefault(k => string.Equals(k, mainCatalog, StringComparison.OrdinalIgnoreCase))
                        ?? (katalogi.Count == 1 ? katalogi[0] : null);

                    if (katalogi.Count == 0)
                        report.LeftUnresolved++;
                    // A row with the same identity already there would be a second key.
                    else if (katalog == null || rows.Any(r => r.ToRef().Equals(new WarehouseRef(1, katalog, row.MagazynId))))
                        report.Conflicts++;
                    else
                    {
                        dc.ExecuteCommand("UPDATE dbo.magazyny_kolejnosc SET mag_TypeName = {0} WHERE mag_SklepId = {1} AND mag_TypeId = 1 AND ISNULL(mag_TypeName, N'') = N'' AND mag_MagazynId = {2}",
                            katalog, idUstawienia, row.MagazynId);
                        report.Resolved++;
                    }
                }
            }
            return report;
        }

        private static bool HasFlag(WarehouseRow row, WarehouseOrderingFlag flag)
        {
            switch (flag)
            {
                case WarehouseOrderingFlag.Orders:
                    return row.Orders;
                case WarehouseOrderingFlag.MM:
                    return row.MM;
                default:
                    return true;
            }
        }
    }
}
