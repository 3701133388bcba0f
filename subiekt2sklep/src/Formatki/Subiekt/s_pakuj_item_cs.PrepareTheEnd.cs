/*
 * Builds one label-printing job per order in the packed items and keeps them in Jobs, with the
 * printer status or error in errPrinters. For each order it finds or creates the zamowienia row
 * and picks the delivery template by delivery method, falling back to the default template. It
 * copies the template's parcel settings and the packing's customer data into the job. It then
 * chooses a printer through user, computer and setting fallbacks, asks for the label type, and
 * sets the job type. All database work goes through one ralrotro context opened with ConnStrEmo.
 */
using static emoToolKit.Parcel.Formatki.UniversalControl;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_pakuj_item_cs : RadForm
    {

        // G E N E R A C J A   P A R A M E T R O W   D O   G E N E R O W A N I A   E T Y K I E T
        public void PrepareTheEnd()
        {


            // Both are replaced on every call, so jobs and printer status from an earlier run are
            // not carried over.
            Jobs = new List<JobOrder>();
            errPrinters = new ErrPrinter();
            try
            {

                // Items are grouped by OrderID, so an order with several packed lines still yields
                // a single job.
                var gList = lItems.GroupBy(x => x.OrderID).ToList();

                // Called before the carrier list is read; cList is used only to name the carrier
                // in the missing-label-type message.
                emoToolKit.Parcel.Shipping.GetLabelsWithCurriers();
                var cList = emoToolKit.Parcel.Shipping.GetCurriers();

                // One context serves every group, so rows inserted for one order can be seen by
                // later queries in the same run.
                using (var dc = new ralrotro(ConnStrEmo))
                {
                    foreach (var group in gList)
                    {
                        JobOrder pushOrder = new JobOrder();
                        pushOrder.OrderID = group.Key;

                        // The order is matched both by shop setting and by order id; the same
                        // order id under another setting counts as not found.
                        var order = dc.zamowienia.FirstOrDefault(x => x.lz_Sklep == IdUstawienia && x.lz_Zamowienie == group.Key);
                        if (order == null)
                        {
                            // If Orders has no Packing with this LOrderId, packing is null and the
                            // initializer below throws. That lands in the catch and stops every
                            // later group.
                            s_spakuj_cs.Packing packing = Orders.Where(x => x.LOrderId == group.Key).FirstOrDefault();
                            order = new zamowienia
                            {
                                lz_NumerSklepu = dc.zamowienia.Count(x => x.lz_Sklep == -1).ToString(),
                                lz_NumerListu = string.Empty,
                                lz_Zamowienie = group.Key,
                                lz_Sklep = IdUstawienia,
                                lz_Data = DateTime.Now,
                                lz_Dostawa = packing.DeliveryMethod,
                                lz_NumerERP = packing.Number,
                                lz_Platnosc = packing.PaymentName,
                            };

                            // Inserted at once, so the rest of the loop works with a stored row.
                            dc.SingleInsert(order);
                        }

                        // Delivery names are compared after Trim and ToLower, so " Kurier DPD"
                        // matches "kurier dpd".
                        var delTemplate = dc.Deliveries.FirstOrDefault(x => x.delivery_Setting == order.lz_Sklep && x.delivery_Name.Trim().ToLower() == order.lz_Dostawa.Trim().ToLower());
                        // A template counts as unusable when it is missing or has a null or zero
                        // template or shipping id. Only then is the default tried, and only if
                        // DefaultTemplate is positive. Otherwise an incomplete template found here
                        // is kept and is later sorted out as NoCarrier.
                        if (delTemplate == null || (!delTemplate.delivery_Template.HasValue || !delTemplate.delivery_Shipping.HasValue || (delTemplate.delivery_Template.Value == 0 || delTemplate.delivery_Shipping.Value == 0)))
                        {
                            if (uDeliveryMain.DefaultTemplate > 0)
                            {
                                delTemplate = dc.Deliveries.FirstOrDefault(x => x.delivery_Id == uDeliveryMain.DefaultTemplate);
                            }
                        }


                        // If no template was found and there is no usable default, the order is
                        // added as a job without a carrier.
                        if (delTemplate == null)
                        {
                            pushOrder.OrderNumber = order.lz_NumerERP;
                            pushOrder.Type = JobType.NoCarrier;
                            Jobs.Add(pushOrder);
                            continue;
                        }
                        var delShipping = dc.Shippings.FirstOrDefault(x => x.Id == delTemplate.delivery_Shipping);
                        
                        // When the shipping row is missing, Flag and ChangeShippingERP both fall
                        // back to 0.
                        pushOrder.Flag = delShipping == null ? 0 : delShipping.Flag;
                        pushOrder.ChangeShippingERP = delShipping == null ? 0 : delShipping.ShippingERP;
                        pushOrder.OrderNumber = order.lz_NumerERP;
                        pushOrder.DeliveryID = delTemplate.delivery_Id;
                        // Null template values become 0 through GetValueOrDefault, including the
                        // parcel dimensions and weight below.
                        pushOrder.TemplateID = delTemplate.delivery_Template.GetValueOrDefault();
                        pushOrder.ShippingID = delTemplate.delivery_Shipping.GetValueOrDefault();
                        pushOrder.Label = delTemplate.delivery_Label.GetValueOrDefault();
                        pushOrder.PaymentOnDelivery = delTemplate.delivery_PaymentOnDelivery;
                        pushOrder.ShipmentInsurance = delTemplate.delivery_ShipmentInsurance;
                        pushOrder.AddServices = delTemplate.delivery_AddServices;
                        pushOrder.Width = delTemplate.delivery_ShipmentWidth.GetValueOrDefault();
                        pushOrder.Height = delTemplate.delivery_ShipmentHeight.GetValueOrDefault();
                        pushOrder.Depth = delTemplate.delivery_ShipmentDepth.GetValueOrDefault();
                        pushOrder.Weight = delTemplate.delivery_ShipmentWeight.GetValueOrDefault();

                        // Customer data is matched by DocumentId, while the packing used for a new
                        // order row was matched by LOrderId.
                        var delAdrress = Orders.Where(x => x.DocumentId == group.Key).FirstOrDefault();
                        if (delAdrress != null)
                        {
                            // A missing delivery address id becomes 0.
                            pushOrder.DeliveryAdrressID = delAdrress.DeliveryAddressId.GetValueOrDefault();
                            pushOrder.DeliveryPoint = delAdrress.DeliveryPoint;
                            pushOrder.Email = delAdrress.Email;
                            pushOrder.Phone = delAdrress.Phone;
                            pushOrder.TaxID = delAdrress.TaxID;
                            pushOrder.Currency = delAdrress.Currency;
                            pushOrder.Amount = delAdrress.Amount;
                            pushOrder.Customer = delAdrress.Customer;
                            pushOrder.DescriptionDocument = delAdrress.DescriptionDocument;
                        }

                        var zapisOpis = Orders.Where(x => x.DocumentId == group.Key).FirstOrDefault();
                        if (zapisOpis != null)
                        {
                            // Description gets the same DescriptionDocument value that was copied
                            // into DescriptionDocument above.
                            pushOrder.Description = zapisOpis.DescriptionDocument;
                        }

                        // Existing waybills for the order decide below whether labels are only
                        // reprinted or new parcels are made.
                        var waybills = dc.Waybills.Where(x => x.DocumentId == order.lz_Zamowienie).ToList();
                        string drukarka = delTemplate.delivery_Printer;
                        // -1 means the printer type is not known yet; later steps fill it only
                        // while it stays -1.
                        int typePrinter = -1;

                        // Per-user printers are looked at only when a user id is set; otherwise
                        // the template's printer stands.
                        if (EmoUserID.HasValue)
                        {
                            var appUser = dc.AppUsers.FirstOrDefault(x => x.Id == EmoUserID);
                            // A printer on the user account wins and also gives the type. Failing
                            // that, a delivery-user entry for this computer's host name is used,
                            // then the first entry for this user and template. These give only a
                            // name, so the type stays -1.
                            if (appUser != null && !string.IsNullOrEmpty(appUser.Printer))
                            {
                                drukarka = appUser.Printer;
                                typePrinter = appUser.TypePrinter;
                            }
                            else
                            {
                                var dUsers = dc.DeliveryUsers.Where(x => x.UserId == EmoUserID && x.DeliveryId == delTemplate.delivery_Id).ToList();
                                if (dUsers != null)
                                {
                                    string host = Dns.GetHostName();
                                    var dUser = dUsers.Where(x => x.ComputerId == host).FirstOrDefault();
                                    if (dUser != null)
                                    {
                                        drukarka = dUser.PrintId;
                                    }
                                    else
                                    {
                                        var firstUser = dUsers.FirstOrDefault();
                                        if (firstUser != null)
                                        {
                                            drukarka = firstUser.PrintId;
                                        }
                                    }
                                }
                            }
                        }

                        var printers = dc.Printers.Where(x => x.Setting == IdUstawienia).ToList();
                        // "---" is treated like an empty printer name. The setting's printers are
                        // then searched, first the one for this host, else the first one, and both
                        // name and type are taken.
                        if (string.IsNullOrEmpty(drukarka) || drukarka == "---")
                        {
                            if (printers != null)
                            {
                                string host = Dns.GetHostName();
                                var hostPrinter = printers.Where(x => x.ComputerId == host).FirstOrDefault();
                                if (hostPrinter != null)
                                {
                                    drukarka = hostPrinter.PrintId;
                                    typePrinter = hostPrinter.TypePrint;
                                }
                                else
                                {
                                    var firstPrinter = printers.FirstOrDefault();
                                    if (firstPrinter != null)
                                    {
                                        drukarka = firstPrinter.PrintId;
                                        typePrinter = firstPrinter.TypePrint;
                                    }
                                }
                            }
                        }
                        else if (typePrinter == -1)
                        {
                            var namedPrinter = printers.Where(x => x.PrintId == drukarka).FirstOrDefault();
                            if (namedPrinter != null)
                            {
                                drukarka = namedPrinter.PrintId;
                                typePrinter = namedPrinter.TypePrint;
                            }
                            else
                            {
                                var firstPrinter = printers.FirstOrDefault();
                                if (firstPrinter != null)
                                {
                                    drukarka = firstPrinter.PrintId;
                                    typePrinter = firstPrinter.TypePrint;
                                }
                            }
                        }

                        // When no other source gave a type, the template's printer type is used.
                        if (typePrinter == -1)
                        {
                            typePrinter = delTemplate.delivery_TypePrinter;
                        }

                        // The label type depends on the carrier, setting and chosen printer; a
                        // problem text may come back through errMsg.
                        pushOrder.PrintType = emoToolKit.Parcel.Shipping.GetLabelType(CarrierId, IdUstawienia, drukarka, ConnStrEmo, ref errMsg);
                        // errPrinters is shared by all groups, so each order overwrites Msg and
                        // IsError and only the last order's status is left. The printer name is
                        // stored only on the error path.
                        if (pushOrder.PrintType == null && CarrierId.HasValue)
                        {
                            var carrier = cList.Where(x => x.Id == CarrierId).FirstOrDefault();
                            errPrinters.Printer = drukarka;
                            errPrinters.Msg = string.Format("Przewoźnik {0}: brak typu etykiety dla drukarki {1}.", carrier.Name, drukarka);
                            errPrinters.IsError = true;
                        }
                        else if (pushOrder.PrintType != null)
                        {
                            errPrinters.Msg = string.Format("Drukarka {0}: typ etykiety {1}.", drukarka, pushOrder.PrintType.Name);
                            errPrinters.IsError = false;
                        }

                        // Job type order: no shipping id means NoCarrier; existing waybills mean
                        // reprinting them; otherwise a new parcel is made.
                        if (!delTemplate.delivery_Shipping.HasValue || delTemplate.delivery_Shipping.Value == 0)
                        {
                            pushOrder.Type = JobType.NoCarrier;
                        }
                        else if (waybills.Count > 0)
                        {
                            // Waybill ids are added only when a real printer was chosen. Without
                            // one, the job keeps the type but has no waybills and carries the
                            // message instead.
                            pushOrder.Type = JobType.PrintCarriersLabels;
                            if (!string.IsNullOrEmpty(drukarka) && drukarka != "---")
                            {
                                pushOrder.Printer.Name = drukarka;
                                pushOrder.Printer.TypPrinter = typePrinter;
                                foreach (var wb in waybills)
                                {
                                    pushOrder.WayBills.Add(wb.Id);
                                }
                            }
                            else
                            {
                                pushOrder.Printer.Name = string.Empty;
                                pushOrder.Msg = "Brak przypisanej drukarki, skontaktuj się z administratorem!";
                            }
                        }
                        else
                        {
                            // The package type is the one whose asInteger equals the template's
                            // package size; it may be null.
                            var pTypeSSC = emoToolKit.Parcel.Shipping.GetPackageTypes(ConnStrEmo).FirstOrDefault(x => x.asInteger == delTemplate.delivery_PackageSize);
                            // The template id may be null here even though delivery_Shipping
                            // passed the check above; a null id is treated as 0.
                            pushOrder.CheckService = lTemplates.FirstOrDefault(x => x.Id == delTemplate.delivery_Template.GetValueOrDefault());
                            pushOrder.CheckSKU = pTypeSSC;


                            // Same printer rule as for reprints: an empty name or "---" leaves the
                            // printer blank and sets the message for the user.
                            if (!string.IsNullOrEmpty(drukarka) && drukarka != "---")
                            {
                                pushOrder.Printer.Name = drukarka;
                                pushOrder.Printer.TypPrinter = typePrinter;
                            }
                            else
                            {
                                pushOrder.Printer.Name = string.Empty;
                                pushOrder.Msg = "Brak przypisanej drukarki, skontaktuj się z administratorem!";
                            }
                            // Only a package type with SKU "Z" gives PacketCompleted; no match or
                            // any other SKU gives PacketConventional.
                            if (pTypeSSC != null && pTypeSSC.SKU == "Z")
                            {
                                // Paczkomat
                                pushOrder.Type = JobType.PacketCompleted;
                            }
                            else
                            {
                                // Paczka
                                pushOrder.Type = JobType.PacketConventional;
                            }
                        }

                        // Orders that reach this point are added once here; NoCarrier orders
                        // without a template were already added and skipped above.
                        Jobs.Add(pushOrder);
                    }
                }
            }
            catch (Exception ex)
            {

                // Errors are logged when evLog exists and kept in errPrinters as an error, which
                // the load's completion shows, since Jobs then holds only the orders done so far.
                if (evLog != null)
                {
                    // The exception ends the whole loop; its message is also kept in errPrinters
                    // with IsError set.
                    evLog.WriteEntry("Drukowanie etykiet: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
                errPrinters.Msg = "Drukowanie etykiet: " + ex.Message;
                errPrinters.IsError = true;
            }
        }

    }
}
