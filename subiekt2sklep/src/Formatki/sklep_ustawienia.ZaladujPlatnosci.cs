/*
 * Loads shop-side payment, delivery, channel and series lists for the settings form, copies newly
 * reported entries into the local database, and binds delivery-mapping grid columns.
 * ZaladujPlatnosci reads the payment, delivery and channel lists through statusy. Entries whose
 * Color is "lightpink" (case-insensitive) are inserted or updated in ralrotro, and channel entries
 * are also added to lChannels. ZaladujDeliveryMap binds lShopDeliveries and lDeliveries as combo
 * sources, so it needs them filled first, by ZaladujPlatnosci and by other code.
 * LadowanieOddzialow fills a table from a caller-owned connection, and RekurencjaPath builds a
 * ">"-joined category path by following parent links.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get;
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Eksport.Interface.Status;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using subiekt2sklep.model;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        private void ZaladujDeliveryMap()
        {
            // The PayType column gets the shop deliveries (Name shown, Id stored), and the
            // DeliveryType column gets the local deliveries (delivery_Name shown, id stored); the
            // grid rows then choose values from these two lists.
            GridViewComboBoxColumn gridViewComboBoxColumn = (GridViewComboBoxColumn)RGVDeliveryMap.Columns["gridViewComboBoxColumn_PayType"];
            if (uWebserwis.typWebserwisu == "3")
            {
                // For typWebserwisu "3" the column gets a new list with the same elements, not the
                // lDeliveries field reference itself; the other branch binds the field directly.
                gridViewComboBoxColumn.DataSource = lShopDeliveries.Select((ShopStatus x) => x).ToList();
            }
            else
            {
                gridViewComboBoxColumn.DataSource = lShopDeliveries;
            }
            gridViewComboBoxColumn.DisplayMember = "Name";
            gridViewComboBoxColumn.ValueMember = "Id";
            GridViewComboBoxColumn gridViewComboBoxColumn2 = (GridViewComboBoxColumn)RGVDeliveryMap.Columns["gridViewComboBoxColumn_DeliveryType"];
            gridViewComboBoxColumn2.DataSource = lDeliveries;
            gridViewComboBoxColumn2.DisplayMember = "delivery_Name";
            gridViewComboBoxColumn2.ValueMember = "id";
            // With a marketplace selected only its delivery maps are shown; otherwise all of
            // lDeliveryMaps.
            if (MarketPlaceId > 0)
            {
                // CzyMapaMarketplace decides membership; the filtered result is a fresh list, so
                // edits to lDeliveryMaps after binding do not show in this view.
                List<DeliveryMap> source = (from x in lDeliveryMaps
                    where CzyMapaMarketplace(x)
                    select x).ToList();
                RGVDeliveryMap.DataSource = source;
            }
            else
            {
                RGVDeliveryMap.DataSource = lDeliveryMaps;
            }
        }

        private void ZaladujPlatnosci()
        {
            try
            {
                // A single statusy instance supplies all three shop lists; every later step reads
                // lShopPays, lShopDeliveries and lShopChannels, not the service.
                emoToolKit.Eksport.statusy statusy = new emoToolKit.Eksport.statusy("emoProgram", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                lShopPays = statusy.GetPayments();
                lShopDeliveries = statusy.GetDeliveries();
                lShopChannels = statusy.GetChannels();
                // Database sync runs only when at least one of the three lists has an entry
                // coloured "lightpink"; otherwise the code goes straight to adding the placeholder
                // channel.
                if (lShopPays.Where((ShopStatus x) => x.Color.ToLower() == "lightpink").Count() > 0 || lShopDeliveries.Where((ShopStatus x) => x.Color.ToLower() == "lightpink").Count() > 0 || lShopChannels.Where((ShopStatus x) => x.Color.ToLower() == "lightpink").Count() > 0)
                {
                    try
                    {
                        List<Payment> nowePlatnosci = new List<Payment>();
                        List<Payment> zmienionePlatnosci = new List<Payment>();
                        List<subiekt2sklep.model.Delivery> noweDostawy = new List<subiekt2sklep.model.Delivery>();
                        List<subiekt2sklep.model.Source> noweKanaly = new List<subiekt2sklep.model.Source>();
                        List<subiekt2sklep.model.Source> zmienioneKanaly = new List<subiekt2sklep.model.Source>();
                        // Payments, deliveries and channels each sit in their own try block on the
                        // same context, so a failure in one is logged and the next still runs.
                        using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
                        {
                            try
                            {
                                // Existing payments for this setting are keyed by trimmed,
                                // lower-cased name. When several rows share a key only the first
                                // is kept, so "Cash " and "cash" map to one row.
                                Dictionary<string, Payment> dictionary = (from x in ralrotro.Payments.Where((Payment x) => x.payment_Setting == IdUstawienia).ToList()
                                    group x by x.payment_Name.Trim().ToLower()).ToDictionary((IGrouping<string, Payment> x) => x.Key, (IGrouping<string, Payment> x) => x.First());
                                // Tracks normalized names already queued for insert, so two shop
                                // entries such as "PayPal" and " paypal" create only one new
                                // Payment in a single run.
                                HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                                foreach (ShopStatus item in lShopPays.Where((ShopStatus x) => x.Color.ToLower() == "lightpink"))
                                {
                                    string text = item.Name.Trim().ToLower();
                                    if (dictionary.TryGetValue(text, out var value))
                                    {
                                        // A name match rewrites the stored name with the shop's
                                        // exact spelling and refreshes the shop id, then queues
                                        // the row for bulk update.
                                        value.payment_Name = item.Name;
                                        value.payment_ShopId = item.Id;
                                        zmienionePlatnosci.Add(value);
                                    }
                                    else if (!hashSet.Contains(text))
                                    {
                                        nowePlatnosci.Add(new Payment
                                        {
                                            payment_OrderType = null,
                                            payment_Name = item.Name,
                                            payment_Setting = IdUstawienia,
                                            payment_ShopId = item.Id
                                        });
                                        hashSet.Add(text);
                                    }
                                }
                                if (nowePlatnosci.Count > 0)
                                {
                                    // Inserts run before updates; both are skipped when empty, so
                                    // no empty bulk call is made.
                                    ralrotro.BulkInsert(nowePlatnosci);
                                }
                                if (zmienionePlatnosci.Count > 0)
                                {
                                    ralrotro.BulkUpdate(zmienionePlatnosci);
                                }
                            }
                            catch (Exception ex5)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry("Wystąpił błąd (Payments): " + ex5.Message, EventType.Error);
                                }
                            }
                            try
                            {
                                foreach (ShopStatus d in lShopDeliveries.Where((ShopStatus x) => x.Color.ToLower() == "lightpink"))
                                {
                                    // Queries the database once per flagged delivery, matching on
                                    // exact delivery_Name for this setting; only deliveries with
                                    // no match are queued, and existing ones are never updated.
                                    if (ralrotro.Deliveries.Where((subiekt2sklep.model.Delivery x) => x.delivery_Setting == IdUstawienia && x.delivery_Name == d.Name).FirstOrDefault() == null)
                                    {
                                        noweDostawy.Add(new subiekt2sklep.model.Delivery
                                        {
                                            delivery_Name = d.Name,
                                            delivery_Setting = IdUstawienia
                                        });
                                    }
                                }
                                if (noweDostawy.Count > 0)
                                {
                                    ralrotro.BulkInsert(noweDostawy);
                                }
                            }
                            catch (Exception ex6)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry("Wystąpił błąd (Deliveries): " + ex6.Message, EventType.Error);
                                }
                            }
                            try
                            {
                                foreach (ShopStatus c in lShopChannels.Where((ShopStatus x) => x.Color.ToLower() == "lightpink"))
                                {
                                    // Existing channels are found by source_ShopId equal to the
                                    // shop SKU.
                                    subiekt2sklep.model.Source source = ralrotro.sources.Where((subiekt2sklep.model.Source x) => x.source_Sklep == IdUstawienia && x.source_ShopId == c.SKU).FirstOrDefault();
                                    if (source == null)
                                    {
                                        // A new channel starts with source_Exclude false,
                                        // source_Category 0, an empty symbol and null merge,
                                        // warehouse, reservation and category-rep values.
                                        noweKanaly.Add(new subiekt2sklep.model.Source
                                        {
                                            source_Sklep = IdUstawienia,
                                            source_Exclude = false,
                                            source_Category = 0,
                                            source_Name = c.Name,
                                            source_Symbol = string.Empty,
                                            source_CategoryRep = null,
                                            source_Merge = null,
                                            source_Warehouse = null,
                                            source_Reservation = null,
                                            source_ShopId = c.Id.ToString()
                                        });
                                    }
                                    else
                                    {
                                        source.source_Name = c.Name;
                                        zmienioneKanaly.Add(source);
                                    }
                                    // Each flagged channel is added to lChannels whether it was
                                    // inserted or updated. If an exception stops the loop,
                                    // channels already added stay in the list.
                                    lChannels.Add(new Record
                                    {
                                        Id = c.Id,
                                        Name = c.Name,
                                        SKU = c.SKU
                                    });
                                }
                                if (noweKanaly.Count > 0)
                                {
                                    ralrotro.BulkInsert(noweKanaly);
                                }
                                if (zmienioneKanaly.Count > 0)
                                {
                                    ralrotro.BulkUpdate(zmienioneKanaly);
                                }
                            }
                            catch (Exception ex7)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry("Wystąpił błąd (Channels): " + ex7.Message, EventType.Error);
                                }
                            }
                        }
                    }
                    catch (Exception ex8)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Wystąpił błąd (connection): " + ex8.Message, EventType.Error);
                        }
                    }
                }
                // The placeholder entry with Id -1 is added on every successful run, even when no
                // sync happened.
                lChannels.Add(new Record
                {
                    Id = -1,
                    Name = "-- [kanał sprzedaży] --",
                    SKU = "bd523da (warning)"
                });
                // Sorting ascending by Id puts the -1 placeholder before every channel with a
                // larger Id.
                lChannels = lChannels.OrderBy((Record x) => x.Id).ToList();
                statusy = null;
            }
            catch (Exception ex)
            {
                // Catches failures from statusy construction, the three Get calls and the colour
                // checks, for example a null Color, which are outside the inner handlers.
                evLog.WriteEntry("Wystąpił błąd: " + ex.Message, EventType.Error);
            }
        }

        private void ZaladujSerie()
        {
            // Series are fetched once into lSeries; the zamowienia instance is not used after
            // this.
            emoToolKit.Eksport.zamowienia zamowienia = new emoToolKit.Eksport.zamowienia("emoProgram", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
            lSeries = zamowienia.GetSeries();
            zamowienia = null;
        }

        /// <summary>
        /// Returns a table named "Departments", filled by the query from Fabryka for IdProgramu.
        /// Conn belongs to the caller and is not closed here.
        /// </summary>
        private DataTable LadowanieOddzialow(SqlConnection Conn)
        {
            DataTable dataTable = new DataTable("Departments");
            try
            {
                // A CommandTimeout of 0 makes the ADO.NET command wait with no time limit.
                using (SqlCommand selectCommand = new SqlCommand(Fabryka.GetQuery(IdProgramu).Oddzialy(), Conn)
                {
                    CommandTimeout = 0
                })
                {
                    using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand))
                    {
                        sqlDataAdapter.Fill(dataTable);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the message goes to ErrMsg and the table is still returned, empty or
                // partly filled, so callers must check ErrMsg to tell an error from no rows.
                ErrMsg = ex.Message;
            }
            return dataTable;
        }

        /// <summary>
        /// Returns the path from the root to category slave, with names joined by "&gt;". Example:
        /// id 5 "B" whose parent is 2, and id 2 "A" whose parent is 0, gives "A&gt;B". An unknown
        /// id gives an empty string.
        /// </summary>
        private string RekurencjaPath(long slave, List<subiekt2sklep.model.kategorie> nodKategorie)
        {
            string result = string.Empty;
            try
            {
                // When several entries share the id, each overwrites result, so the last one in
                // nodKategorie wins.
                foreach (subiekt2sklep.model.kategorie item in nodKategorie.Where((subiekt2sklep.model.kategorie x) => x.kat_SklepId == slave))
                {
                    long? sklepId = item.kat_SklepId;
                    long? rodzic = item.kat_Rodzic;
                    if (sklepId == slave)
                    {
                        string text = string.Empty;
                        // Recursion stops at a parent of 0, a null parent or a parent equal to the
                        // entry itself. A parent id missing from the list yields an empty prefix,
                        // so only the item's own name is used.
                        if (rodzic > 0 && rodzic != sklepId)
                        {
                            text = RekurencjaPath(rodzic.Value, nodKategorie);
                        }
                        if (!string.IsNullOrEmpty(text))
                        {
                            result = $"{text}>{item.kat_Nazwa}";
                        }
                        else
                        {
                            result = item.kat_Nazwa;
                        }
                    }
                }
            }
            catch (StackOverflowException ex)
            {
                evLog.WriteEntry($"Wystąpił błąd - {slave}: {ex.Message}", EventType.Error);
            }
            return result;
        }
    }
}
