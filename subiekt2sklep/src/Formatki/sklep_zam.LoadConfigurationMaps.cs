/*
 * Reads the order-processing configuration for one shop setting, the one identified by
 * IdUstawienia, from the Entity Framework context _db. It covers delivery, status and source
 * warehouse maps, sources, multi-warehouse ids, enabled distributors, jednorazowy rows, payment
 * maps and shop state maps. Each method runs one filtered query, and ToList makes it run at once.
 * Every method catches any exception, writes a warning through evLog when it is set, and returns
 * an empty list. Callers therefore cannot tell a failed query from a setting with no rows. The
 * methods share only _db, IdUstawienia and evLog, and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Data.Entity;
using System.Windows.Forms;
using System.Data.Entity.Infrastructure;

using lormeVan.Set;

using lormeVan.Set.Zamowienia;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.Primitives;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {
        public partial class LoadConfiguration : IDisposable
        {
            public List<MapWarehouseViewModel> GetDeliveryWarehouseMap()
            {
                var list = new List<MapWarehouseViewModel>();
                try
                {
                    // The filter goes through the related Delivery row's setting, because the map
                    // row carries no setting of its own. Rows with mm_Warehouse of 0 or below are
                    // dropped, so a delivery with warehouse 0 is left out while one with 3 gives
                    // Delivery name and Warehouse 3.
                    list = _db.magazyny_maps.Where(a => a.Delivery.delivery_Setting == IdUstawienia && a.mm_Warehouse > 0).Select(x => new MapWarehouseViewModel()
                    {

                        Delivery = x.Delivery.delivery_Name,
                        Warehouse = x.mm_Warehouse
                    }).ToList();
                }
                catch (Exception ex)
                {
                    // Resetting here keeps the contract that a failure yields an empty list and
                    // never null.
                    list = new List<MapWarehouseViewModel>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetDeliveryWarehouseMap " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }

            public List<statusy> GetStatusWarehouseMap()
            {
                var list = new List<statusy>();
                try
                {
                    // Only statuses of this shop that point at a real warehouse are kept, meaning
                    // st_Warehouse is set and positive. Whole statusy entities are returned, not a
                    // projection.
                    list = _db.statusy.Where(a => a.st_Sklep == IdUstawienia && a.st_Warehouse != null && a.st_Warehouse > 0).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<statusy>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetStatusWarehouseMap " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }
                return list;
            }


            public List<Source> GetSourceWarehouseMap()
            {
                var list = new List<Source>();
                try
                {
                    // This has the same rule as the status map, applied to sources: a null, zero
                    // or negative source_Warehouse excludes the row.
                    list = _db.sources.Where(a => a.source_Sklep == IdUstawienia && a.source_Warehouse != null && a.source_Warehouse > 0).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<Source>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetSourceWarehouseMap " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }
                return list;
            }
            public List<Source> GetSources()
            {
                var list = new List<Source>();
                try
                {
                    // Unlike GetSourceWarehouseMap, this returns every source of the shop,
                    // including those with no warehouse assigned.
                    list = _db.sources.Where(a => a.source_Sklep == IdUstawienia).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<Source>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetSources " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }
                return list;
            }

            public List<int> GetMultiplicationWarehouse()
            {
                var list = new List<int>();
                try
                {
                    // Only warehouse-queue rows of this shop flagged mag_MultiWarehouse are read.
                    var r = _db.magazyny_kolejnosc.Where(a => a.mag_SklepId == IdUstawienia && a.mag_MultiWarehouse == true).ToList();

                    // With no matching rows the method returns the initial empty list, so the
                    // result is empty either way.
                    if (r.Count > 0)
                    {
                        // Only the warehouse ids are kept, one per matching queue row, so a
                        // warehouse listed twice appears twice.
                        list = r.Select(s => s.mag_MagazynId).ToList();
                    }
                }
                catch (Exception ex)
                {
                    list = new List<int>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetMultiplicationWarehouse " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }

            public List<DistributorSearch> GetDistributors()
            {
                var list = new List<DistributorSearch>();
                try
                {
                    // Disabled distributors are excluded, and only Name and TaxID are carried into
                    // DistributorSearch.
                    list = _db.distributor_maps.Where(d => d.dist_Shop == IdUstawienia && d.dist_Enable == true).Select(s => new DistributorSearch { Name = s.dist_Name, TaxID = s.dist_TaxID }).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<DistributorSearch>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetDistributors " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }

            public List<jednorazowy> GetJednorazowy()
            {
                var list = new List<jednorazowy>();
                try
                {
                    list = _db.jednorazowys.Where(d => d.jedno_Sklep == IdUstawienia).ToList();
                }
                catch (Exception ex)
                {
                    // No reset is needed here: when ToList throws, the assignment never happens,
                    // so list still holds the empty list created above.
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetJednorazowy " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }

            public List<PaymentMap> GetMapPaymets()
            {
                var list = new List<PaymentMap>();
                try
                {
                    // Every payment map row for this setting is returned unfiltered, whatever its
                    // mapped values.
                    list = _db.PaymentMaps.Where(d => d.pmap_Setting == IdUstawienia).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<PaymentMap>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetMapPaymets " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }

            public List<ShopStateMap> GetShopStateMaps()
            {
                var list = new List<ShopStateMap>();
                try
                {
                    // All shop state map rows for the setting are returned as tracked entities.
                    list = _db.ShopStateMaps.Where(d => d.ssm_Setting == IdUstawienia).ToList();
                }
                catch (Exception ex)
                {
                    list = new List<ShopStateMap>();
                    if (evLog != null)
                        evLog.WriteEntry("Sklep_zam.cs GetShopStateMaps " + ex.Message, bralaVik.Helpers.New.EventType.Warning);
                }

                return list;
            }
        }
    }
}
