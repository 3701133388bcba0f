/*
 * Synchronises the CacheShops table for one settings id with an in-memory list of shop dictionary
 * entries. The entries are split into category, inventory and relation groups. Each group is
 * matched against stored rows on settings, product, target type, value and parent, and rows whose
 * text changed are bulk-updated and flagged. Stored inventory rows that are unflagged and absent
 * from the input are then deleted, new category rows are inserted, and relation rows are inserted
 * or rewritten in a final pass. Before inserting, entries sharing value, parent and target type
 * are cut down to their first occurrence, and any failure is caught and logged when a log helper
 * is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing.Imaging;
using bralaVik.Helpers.New;
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using emoToolKit.Helpers;
using Z.EntityFramework.Extensions;
using Task = System.Threading.Tasks.Task;
using asId = System.Int32;
using asOstatniOP = System.Int64;
using System.Security.Cryptography;
using System.Runtime;
using Newtonsoft.Json;
using emoToolKit.Eksport.Interface.Produkt;
using Newtonsoft.Json.Linq;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// The steps run in a fixed order on one context: the three updates, then the inventory
        /// delete, then category inserts, then the relation pass. The relation pass reads the
        /// update flag written by the earlier relation update, so reordering the steps changes
        /// which rows it picks. Bulk calls write straight to the database with a table lock, so
        /// each later query sees the earlier writes.
        /// </summary>
        public static void UpdateCache(List<DictionaryShop> currentCache, int idUstawienia, bralaVik.Helpers.EventLogHelper evLog)
        {
            // An exception at any step ends the whole sync there, and this method does not revert
            // writes already made by earlier bulk calls.
            try
            {
                // The context is disposed when the block ends, including when an exception leaves
                // it.
                using (ralrotro db = new ralrotro(Form1.GetConnStr("SubiektGT", 10)))
                {
                    // Both category kinds get Typ Kategoria, while Target_type keeps the original
                    // kind, so Kategoria and Kategoria_Prod entries with the same value stay
                    // distinct rows. Every projected row starts with update false and no Id set.
                    List<CacheShop> cacheShops = currentCache
                        .Where(x => x.type == (int)CacheType.Kategoria || x.type == (int)CacheType.Kategoria_Prod)
                        .Select(x => new CacheShop
                        {
                            Settings = idUstawienia,
                            TowarId = x.TowarId,
                            Typ = (int)CacheType.Kategoria,
                            Target_type = (int)x.type,
                            Value = x.value_id,
                            Value_string = x.value,
                            Value_parent = x.parent,
                            update = false,
                        }).ToList();

                    // Inventory entries get both Typ and Target_type Inwentaryzacja. This list
                    // also decides which stored inventory rows survive the delete step.
                    List<CacheShop> cacheShops_Inwentaryzacja = currentCache
                        .Where(x => x.type == (int)CacheType.Inwentaryzacja)
                        .Select(x => new CacheShop
                        {
                            Settings = idUstawienia,
                            TowarId = x.TowarId,
                            Typ = (int)CacheType.Inwentaryzacja,
                            Target_type = (int)x.type,
                            Value = x.value_id,
                            Value_string = x.value,
                            Value_parent = x.parent,
                            update = false,
                        }).ToList();

                    // Relation entries feed both the change-detection update and the final
                    // insert-or-rewrite pass.
                    List<CacheShop> cacheShops_Relacje = currentCache
                        .Where(x => x.type == (int)CacheType.Relacja)
                        .Select(x => new CacheShop
                        {
                            Settings = idUstawienia,
                            TowarId = x.TowarId,
                            Typ = (int)CacheType.Relacja,
                            Target_type = (int)x.type,
                            Value = x.value_id,
                            Value_string = x.value,
                            Value_parent = x.parent,
                            update = false,
                        }).ToList();

                    // Scratch lists reused across the passes, where each assignment replaces the
                    // previous result.
                    List<CacheShop> updateTmp;
                    List<CacheShop> deleteTmp;
                    List<CacheShop> insertTmp;

                    // The left source is an in-memory list, so the join runs in memory: every
                    // stored row for this settings id is loaded and matched on the five-part key.
                    // A match is emitted when the stored Value_string differs from the new one.
                    // TowarId is part of the key, so the same category under two products gives
                    // two separate rows.
                    updateTmp = (from a in cacheShops
                                 join b in db.CacheShops.Where(x => x.Settings == idUstawienia)
                                     on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                     equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent }
                                 where a.Value_string != b.Value_string || (a.Value_parent != b.Value_parent && a.Target_type != (int)CacheType.Kategoria_Prod) // Sprawdzamy, czy nazwa się zmieniła
                                 select new CacheShop
                                 {
                                     // Carrying the stored Id lets BulkUpdate target the existing
                                     // row, and update true marks it as refreshed.
                                     Id = b.Id,
                                     Settings = idUstawienia,
                                     TowarId = a.TowarId,
                                     Typ = (int)CacheType.Kategoria,
                                     Target_type = (int)a.Target_type,
                                     Value = a.Value,
                                     Value_string = a.Value_string,
                                     Value_parent = a.Value_parent,
                                     update = true
                                 }).ToList();

                    // An empty list skips the bulk call entirely.
                    if (updateTmp.Count > 0)
                    {
                        // Aktualizacja w bazie danych
                        db.BulkUpdate(updateTmp, options => options.UseTableLock = true);
                    }


                    // The same change detection for inventory rows. Rows updated here get update
                    // true, which also exempts them from the delete step below.
                    updateTmp = (from a in cacheShops_Inwentaryzacja
                                 join b in db.CacheShops.Where(x => x.Settings == idUstawienia)
                                     on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                     equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent }
                                 where a.Value_string != b.Value_string || (a.Value_parent != b.Value_parent && a.Target_type != (int)CacheType.Kategoria_Prod) // Sprawdzamy, czy nazwa się zmieniła
                                 select new CacheShop
                                 {
                                     Id = b.Id,
                                     Settings = idUstawienia,
                                     TowarId = a.TowarId,
                                     Typ = (int)CacheType.Inwentaryzacja,
                                     Target_type = (int)a.Target_type,
                                     Value = a.Value,
                                     Value_string = a.Value_string,
                                     Value_parent = a.Value_parent,
                                     update = true
                                 }).ToList();

                    if (updateTmp.Count > 0)
                    {
                        // Aktualizacja w bazie danych
                        db.BulkUpdate(updateTmp, options => options.UseTableLock = true);
                    }

                    // The same change detection for relations. Rows flagged here carry update true
                    // into the final relation pass, which then skips them unless a condition there
                    // still selects them.
                    updateTmp = (from a in cacheShops_Relacje
                                 join b in db.CacheShops.Where(x => x.Settings == idUstawienia)
                                     on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                     equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent }
                                 where a.Value_string != b.Value_string || (a.Value_parent != b.Value_parent && a.Target_type != (int)CacheType.Kategoria_Prod) // Sprawdzamy, czy nazwa się zmieniła
                                 select new CacheShop
                                 {
                                     Id = b.Id,
                                     Settings = idUstawienia,
                                     TowarId = a.TowarId,
                                     Typ = (int)CacheType.Relacja,
                                     Target_type = (int)a.Target_type,
                                     Value = a.Value,
                                     Value_string = a.Value_string,
                                     Value_parent = a.Value_parent,
                                     update = true
                                 }).ToList();

                    if (updateTmp.Count > 0)
                    {
                        // Aktualizacja w bazie danych
                        db.BulkUpdate(updateTmp, options => options.UseTableLock = true);
                    }

                    // Only stored inventory rows whose update flag is false are candidates, and
                    // the left join keeps those with no counterpart in the current inventory list.
                    // Example: a stored row for product 4 with value 9 that is missing from the
                    // input is deleted. A row whose stored flag is true is kept even when it is
                    // missing.
                    deleteTmp = (from a in db.CacheShops.Where(x => x.Settings == idUstawienia && x.Typ == (int)CacheType.Inwentaryzacja && x.update == false).ToList()
                                 join b in cacheShops_Inwentaryzacja
                                     on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                     equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent } into bGroup
                                 from b in bGroup.DefaultIfEmpty()
                                 where b == null
                                 select new CacheShop
                                 {
                                     // Only the Id is filled, because the bulk delete only needs
                                     // the key to find the row.
                                     Id = a.Id
                                 }).ToList();

                    if (deleteTmp.Count > 0)
                    {
                        // Usuwanie w bazie danych
                        db.BulkDelete(deleteTmp, options => options.UseTableLock = true);
                    }


                    // This left join re-reads stored rows after the updates and delete, and keeps
                    // only category entries with no stored match on the full key. The earlier
                    // steps write the same key values they matched on, so they do not change which
                    // entries count as new.
                    insertTmp = (from a in cacheShops
                                 join b in db.CacheShops.Where(x => x.Settings == idUstawienia)
                                     on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                     equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent } into gj
                                 from subItem in gj.DefaultIfEmpty()
                                 where subItem == null
                                 select a).ToList();

                    // The dedup key leaves out TowarId and Settings, so entries for different
                    // products with the same value, parent and target type collapse to one.
                    // Example with one target type: A (product 1, value 5, parent 2), B (product
                    // 7, value 5, parent 2) and C (product 3, value 6) form one group of two. B is
                    // dropped, and A and C are inserted.
                    if (insertTmp.Count() > 0)
                    {
                        // Grupowanie obiektów w `insertTmp` według klucza złożonego
                        var groupedItems = insertTmp
                            .GroupBy(x => new
                            {
                                x.Value,
                                x.Value_parent,
                                x.Target_type
                            })
                            .Where(g => g.Count() > 1) // Wybieramy tylko grupy, które mają więcej niż 1 element
                            .ToList();

                        // Usuwanie wszystkich obiektów w grupie z wyjątkiem pierwszego
                        foreach (var group in groupedItems)
                        {
                            // Pobranie wszystkich elementów w grupie
                            var itemsToRemove = insertTmp
                                .Where(x => x.Value == group.Key.Value &&
                                            x.Value_parent == group.Key.Value_parent &&
                                            x.Target_type == group.Key.Target_type)
                                .ToList();

                            // Keeps the first item of the group and removes every later one from
                            // insertTmp.
                            bool first = true;

                            foreach (var item in itemsToRemove)
                            {
                                if (!first)
                                {
                                    insertTmp.Remove(item);
                                }
                                first = false;
                            }
                        }
                        // Inserted rows keep update false from the projection.
                        db.BulkInsert(insertTmp, options => options.UseTableLock = true);
                    }

                    // Relations pass: a left join adds rows missing from storage. For rows with
                    // Target_type Relacja it also takes stored matches whose update flag is not
                    // true. New rows get Id 0; matched ones keep the stored Id. New rows go
                    // through BulkInsert, matched ones through BulkUpdate.
                    updateTmp = (from a in cacheShops_Relacje
                                 join b in db.CacheShops.Where(x => x.Settings == idUstawienia)
                                 on new { a.Settings, a.TowarId, a.Target_type, a.Value, a.Value_parent }
                                 equals new { b.Settings, b.TowarId, b.Target_type, b.Value, b.Value_parent } into gj
                                 from subItem in gj.DefaultIfEmpty()
                                 where subItem == null ||
                                 (a.Target_type == (int)CacheType.Relacja && (subItem.update != true
                                 || subItem.Value_parent != a.Value_parent))
                                 select new CacheShop
                                 {
                                     // The projection sets no update value, so a rewritten row is
                                     // stored with the property's default instead of true.
                                     Id = (subItem != null ? subItem.Id : 0),
                                     Settings = idUstawienia,
                                     TowarId = a.TowarId,
                                     Typ = (int)CacheType.Relacja,
                                     Target_type = (int)a.Target_type,
                                     Value = a.Value,
                                     Value_string = a.Value_string,
                                     Value_parent = a.Value_parent
                                 }).ToList();

                    // This is the same first-wins dedup as for categories, applied to new and
                    // matched rows together. The key ignores Id, so a matched row can be dropped
                    // in favour of an earlier new row with the same value, parent and target type,
                    // or the reverse.
                    if (updateTmp.Count() > 0)
                    {
                        // Grupowanie obiektów w `updateTmp` według klucza złożonego
                        var groupedItems = updateTmp
                            .GroupBy(x => new
                            {
                                x.Value,
                                x.Value_parent,
                                x.Target_type
                            })
                            .Where(g => g.Count() > 1) // Wybieramy tylko grupy, które mają więcej niż 1 element
                            .ToList();

                        // Usuwanie wszystkich obiektów w grupie z wyjątkiem pierwszego
                        foreach (var group in groupedItems)
                        {
                            // Pobranie wszystkich elementów w grupie
                            var itemsToRemove = updateTmp
                                .Where(x => x.Value == group.Key.Value &&
                                            x.Value_parent == group.Key.Value_parent &&
                                            x.Target_type == group.Key.Target_type)
                                .ToList();

                            bool first = true;

                            foreach (var item in itemsToRemove)
                            {
                                if (!first)
                                {
                                    updateTmp.Remove(item);
                                }
                                first = false;
                            }
                        }

                        // Rows with a nonzero Id taken from storage are sent to BulkUpdate;
                        // the rest go through BulkInsert.
                        var existingRows = updateTmp.Where(x => x.Id != 0).ToList();
                        if (existingRows.Count > 0)
                            db.BulkUpdate(existingRows, options => options.UseTableLock = true);
                        db.BulkInsert(updateTmp.Where(x => x.Id == 0).ToList(), options => options.UseTableLock = true);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller sees a normal return. With a null
                // evLog, nothing is recorded.
                if (evLog != null)
                    evLog.WriteEntry("Błąd pobierania kategori z bazy: " + e.Message, EventType.Error);
            }
        }

        /// <summary>
        /// An instance-level log helper. The static UpdateCache cannot reach it, so it takes its
        /// own evLog parameter, which hides this name inside the method.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
    }
}
