/*
 * Static helpers for the sklep_zam order form. They store a VIES identifier on an order and log
 * it, read ERP payments through a stored procedure, read an order's document type, pick a
 * warehouse from the delivery, status and source mappings, test a delivery against an exclusion
 * list, copy ERP lines into order-line rows and format flag labels. Each method that touches the
 * database opens and disposes its own ralrotro context, so the methods share no state and need no
 * call order.
 */
using bralaVik.Helpers;
using lormeVan.Set.Faktury;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {
        public static bool SetVies(string identifier, long dok_Id, int OrderERP, int IdUstawienia, string ConnStrEmo)
        {
            bool result = true;
            try
            {
                // The order is found by its shop id (lz_IdSklepu). An identifier that is already
                // stored is never overwritten, and the log row is written only together with a new
                // identifier.
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    var zamowienie = db.zamowienia.FirstOrDefault(w => w.lz_IdSklepu == dok_Id);

                    if (zamowienie != null && String.IsNullOrEmpty(zamowienie.lz_ViesIdentifier))
                    {
                        zamowienie.lz_ViesIdentifier = identifier;
                        db.SingleUpdate(zamowienie);

                        // The log row has type 32 and refers to the ERP document and the shop
                        // setting that were passed in.
                        db.SingleInsert(new wyslane()
                        {
                            log_Data = DateTime.Now, log_Dokument = OrderERP, log_Sklep = IdUstawienia, log_Typ = 32, log_Msg = $"[Potwierdzenie przyjęcia VIES. Nadano nr: {identifier}"
                        });
                    }
                }
                // Returns true also when no order matches or an identifier was already set. False
                // comes only from an exception.
                return result;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }


        public static List<ERPPayment> GetGTPayments(string dbName, EventLogHelper evLog, string ConnStr)
        {
            List<ERPPayment> result = new List<ERPPayment>();

            using (ralrotro db = new ralrotro(ConnStr))
            {
                try
                {
                  // A timeout of 0 lets Entity Framework wait on the procedure without limit.
                  db.Database.CommandTimeout = 0;
                  // The doubled braces leave a literal {0}, which SqlQuery binds to the parameter
                  // true. The database name is placed straight into the text. For dbName "X" the
                  // command is "exec X.normal.gt_PrzyjmijBazeZewnetrzna @ERP = {0}".
                  string q = $"exec {dbName}.normal.gt_PrzyjmijBazeZewnetrzna @ERP = {{0}}";
				result = db.Database.SqlQuery<ERPPayment>(q, true).ToList();
                }
                catch (Exception ex)
                {
                    // On failure the exception is logged only when a log helper is given, and the
                    // caller gets the list that is still empty instead of an exception.
                    if (evLog != null)
                    {
                        evLog.WriteEntry( "sposyb platnoscy web | GetGTPayments:" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }

            }
            
            return result;
        }


        /// <summary>
        /// Defaults to 1 when the guid is malformed, the query fails or no row matches; a row
        /// whose zam_Typ is 0 still gives 0.
        /// </summary>
        public static int GetTypDokumentu(string guid, string ConnStr)
        {
            int sourceTypZamowienia = 1;
            string sql = @"SELECT [zam_Typ] FROM [zamowienia] WHERE [zam_GIDNumer]={0}";
            try
            {
                using (ralrotro db = new ralrotro(ConnStr))
                {
                    // new Guid throws on a malformed string, which the catch turns into 1. If
                    // several rows match, the first one is used.
                    sourceTypZamowienia = db.Database.SqlQuery<int>(sql, new Guid(guid)).DefaultIfEmpty(1).First();
                }
            }
            catch (Exception)
            {
                sourceTypZamowienia = 1;
            }
            return sourceTypZamowienia;
        }
        public static int GetWarehouseID(SetWarehouse input)
        {
            // 0 is returned when no mapping yields a warehouse.
            int result = 0;

            MapWarehouseViewModel mapWarehouseViewModel = null;
            statusy mapStatusViewModel = null;
            Source mapSourceViewModel = null;

            // Delivery names are trimmed and lower-cased on both sides, so "DPD " matches "dpd".
            if (input.MapDelivery.Count() > 0  && !String.IsNullOrEmpty(input.DeliveryName))
            {
                mapWarehouseViewModel = input.MapDelivery.Where(delivery => delivery.Delivery.ToLower().Trim() == input.DeliveryName.ToLower().Trim()).FirstOrDefault();
            }
            // A state of 0 or less skips the status lookup.
            if (input.MapStatus.Count() > 0 && input.State > 0)
            {
                // The state is matched against the shop-side status id (st_SklepId).
                mapStatusViewModel = input.MapStatus.Where(status => status.st_SklepId == input.State).FirstOrDefault();
            }

            if (!String.IsNullOrEmpty(input.Source) && input.MapSource.Count() > 0)
            {
                // When a source id is given, both the name and the shop id must match. A row that
                // matches on name alone is not used as a fallback.
                if (!String.IsNullOrWhiteSpace(input.SourceId))
                {
                    mapSourceViewModel = input.MapSource.Where(source => source.source_Name.Trim().ToLower() == input.Source.Trim().ToLower() && !String.IsNullOrEmpty(source.source_ShopId) && source.source_ShopId.Trim().ToLower() == input.SourceId.Trim().ToLower()).FirstOrDefault();
                }
                else
                {
                    mapSourceViewModel = input.MapSource.Where(source => source.source_Name.Trim().ToLower() == input.Source.Trim().ToLower()).FirstOrDefault();
                }
            }

            // The delivery mapping wins even if its Warehouse is 0. Next comes a status whose
            // st_Warehouse is set, then the source. For example, with no delivery match, a status
            // with a null warehouse and a source with warehouse 3, the result is 3.
            if (mapWarehouseViewModel != null)
            {
                result = mapWarehouseViewModel.Warehouse;
            }
            else
            {
                if (mapStatusViewModel != null && mapStatusViewModel.st_Warehouse.HasValue)
                {
                    result = mapStatusViewModel.st_Warehouse.Value;
                }
                else if (mapSourceViewModel != null)
                {
                    if (mapSourceViewModel.source_Warehouse.HasValue) {
                        result = mapSourceViewModel.source_Warehouse.Value;
                    }
                }
            }

            return result;

        }


        /// <summary>
        /// Sprawdza czy podana metoda dostawy jest na liście do pominięcia.
        /// </summary>
        private static bool IsDeliveryExcludedFromFullPay(string dostawaTekst, List<string> excluded)
        {
            // A null or empty list, or a blank delivery text, counts as not excluded.
            if (excluded == null || excluded.Count == 0 || string.IsNullOrWhiteSpace(dostawaTekst))
                return false;

            // The comparison ignores case but does not trim, so "dpd" matches "DPD" while "DPD "
            // does not.
            return excluded.Any(x => string.Equals(x, dostawaTekst, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A line of the imported ERP document as the order line kept with the order: product id,
        /// SKU, quantity and gross price (the price ChangeOfLines compares).
        /// </summary>
        private static zamowienia_lines ToSubiektLineModel(emo.SharedCode.webAPI.Order.Dokumenty.Linia linia)
        {
            // Only these four fields are set. All other fields keep their default values.
            return new zamowienia_lines
            {
                lzl_Product = linia.Produkt,
                lzl_SKU = linia.Symbol,
                lzl_Qty = linia.Ilosc,
                lzl_Price = linia.CenaBrutto
            };
        }

        public static string GetFlagName(List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> xFlags, int flagID)
        {
            // Falls back to the bare id. For example, id 5 with no matching flag gives "5".
            string result = flagID.ToString();
            var flag = xFlags.Where(x => x.Id == flagID).FirstOrDefault();
            if (flag != null)
            {
                // A matched flag named "Paid" with id 5 gives "Paid (5)". If several flags share
                // the id, the first one is used.
                result = $"{flag.Name} ({flagID})";
            }
            return result;
        }
    }
}
