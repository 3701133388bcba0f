/*
 * Creates courier shipments for packing jobs, or reprints labels for waybills that already exist,
 * and records the results in the database. TheEnd walks the form's Jobs list inside one database
 * context. It loads all delivery addresses in one query, then handles each job by its type. For
 * each job it resolves the carrier implementation and account settings from the shipping template.
 * It then calls the carrier to send the parcel or fetch a label, and saves, prints and logs the
 * outcome. Each job's message ends up in job.ReturnMsg, and changes are saved once per job.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using subiekt2sklep.model;
using static emoToolKit.Parcel.Shipping;
using System.Data.Entity;
using bralaVik.Rejestry;
using bralaVik.Helpers.New;
using emoToolKit.Parcel;
using lormeVan.Set.Zamowienia;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System.Net.Http;
using emoToolKit.Parcel.model;
using Newtonsoft.Json.Linq;
using bralaVik.Helpers;
using emoToolKit.typlogow;
using emoToolKit.Parcel.Formatki;
using Telerik.WinControls;
using System.Configuration;
using Telerik.WinControls.UI.Localization;
using HtmlAgilityPack;
using Telerik.Data.Core;
using Telerik.WinControls.UI;
using System.Collections;
using Telerik.WinControls.Primitives;
using System.Reflection;
using MiejsceDostawy = subiekt2sklep.Formatki.Przesylki.UniversalControl.MiejsceDostawy;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Wszystko co dotyczy pakowania wysyłek
    /// </summary>
    public partial class s_pakuj_item_cs : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Processes every job in Jobs in order and reports back by setting fields on each job:
        /// ReturnMsg, IsWayBill, TrackingNumber, CheckService and PrintType. Simple jobs are
        /// skipped. WayBill jobs reprint stored waybills. Every other type creates a new shipment
        /// with the carrier. It relies on lItems, lTemplates, IdUstawienia, ConnStrEmo,
        /// uDeliveryMain and evLog already being set up on the form.
        /// </summary>
        public void TheEnd()
        {
            // Groups the checked items by their Id. Id.Value throws if a checked item has no Id,
            // and that exception stops the whole run through the catch below. ToList evaluates the
            // grouping right away.
            IEnumerable<IGrouping<int, ItemPack>> iItems = lItems
                .Where(item => item.CheckPack)
                .GroupBy(i => i.Id.Value)
                .ToList();

            // A single try covers the whole loop. The first exception from any job stops
            // processing of all later jobs. Jobs handled before it keep their saved changes,
            // because SaveChanges runs per job.
            try
            {


                // One context serves every job and is disposed when the loop ends. Waybills, log
                // rows and addresses all go through this same mgr.
                using (ralrotro mgr = new ralrotro(ConnStrEmo))
                {
                    // Builds the address query from a comma-separated list of every job's OrderID,
                    // for example orders 5 and 9 give "5,9". ERPDB fills the second placeholder.
                    string queryZamowienia = string.Format(QueryDeliveryAddress,
                            string.Join(",", Jobs.Select(x => x.OrderID)),
                            string.Format(ERPDB)
                            );

                    // Fetches delivery addresses for all jobs in one round trip, with IdUstawienia
                    // as the query parameter. Jobs are matched to these rows later by
                    // MiejsceDostawyId.
                    List<MiejsceDostawy> lAddress = mgr.Database.SqlQuery<MiejsceDostawy>(queryZamowienia, IdUstawienia).ToList();

                    foreach (var job in Jobs)
                    {
                        // Simple jobs get no carrier call, no message and no SaveChanges.
                        if (job.Type != JobType.Simple)
                        {
                            // b64 carries the text that is written to the event log and copied to
                            // job.ReturnMsg. Each later message replaces the previous one.
                            string b64 = string.Empty;
                            var order = mgr.zamowienia.Where(x => x.lz_Sklep == IdUstawienia && x.lz_Zamowienie == job.OrderID).FirstOrDefault();
                            ShipperName shipper = null;
                            IParcel imgParcel = null;
                            DeliveryType checkService = null;

                            string currier = string.Empty;
                            emoToolKit.Parcel.Shipping.CurrierPrefix cPrx = null;

                            // Reprint path: the job lists the ids of waybills that were created
                            // earlier, and their labels are fetched again from the carrier.
                            if (job.Type == JobType.WayBill)
                            {
                                // Reprinting needs at least one waybill id and a printer name
                                // other than empty or "PDF". Otherwise the else branch reports
                                // that no printer was chosen, even when the only problem is an
                                // empty waybill list.
                                if (job.WayBills.Count > 0 && !string.IsNullOrEmpty(job.Printer.Name) && job.Printer.Name != "PDF")
                                {
                                    // Loads the stored waybill rows whose Id is in job.WayBills.
                                    // Ids with no matching row are silently ignored.
                                    List<waybill> lWaybill = mgr.Waybills.Where(x => job.WayBills.Contains(x.Id)).ToList();
                                    foreach (var wayBill in lWaybill)
                                    {
                                        // The print type is taken from the first waybill's
                                        // TypeLabel only when the job has none. Later waybills of
                                        // the same job reuse it.
                                        if (job.PrintType == null)
                                            job.PrintType = GetLabels().Where(x => x.TypeLabel == wayBill.TypeLabel).FirstOrDefault();
                                        // With no matching label definition, break abandons this
                                        // job's remaining waybills. SaveChanges still runs for the
                                        // job.
                                        if (job.PrintType == null)
                                        {
                                            job.ReturnMsg = $"nie odnaleziono rodzaju druku " + job.Printer.Name;
                                            evLog.WriteEntry(job.ReturnMsg, EventType.Error);
                                            break;
                                        }
                                        // Maps the label's print type to the mode passed to
                                        // PrintFile. Types 1 and 3 pass through unchanged. Type 2
                                        // stays 2 only if the printer's TypPrinter matches it, and
                                        // 0 or any unknown type stays 0 only on a match; otherwise
                                        // both fall back to 1. Example: TypePrint 2 on a printer
                                        // with TypPrinter 0 gives 1.
                                        int typePrint = 0;
                                        switch ((int)job.PrintType.TypePrint)
                                        {
                                            case 1: typePrint = 1; break;
                                            case 2:
                                                typePrint = 2;
                                                if (job.PrintType.TypePrint != job.Printer.TypPrinter)
                                                    typePrint = 1;

                                                break;
                                            case 3: typePrint = 3; break;
                                            case 0:
                                            default:
                                                typePrint = 0;
                                                if (job.PrintType.TypePrint != job.Printer.TypPrinter)
                                                    typePrint = 1;

                                                break;
                                        }

                                        // Finds the shipping template by the waybill's Shipment
                                        // id. If none matches, checkService is null and
                                        // checkService.Id throws, which ends the whole run.
                                        checkService = lTemplates.Where(x => x.Id == wayBill.Shipment).FirstOrDefault();

                                        // The factory returns the carrier implementation for the
                                        // template id. GetCurrierName and ChooseCurrier then give
                                        // the carrier name used in messages and the prefix used to
                                        // read the account.
                                        imgParcel = Fabryka.WybierzSpedytora(checkService.Id, ConnStrEmo);
                                        currier = GetCurrierName(checkService.Currier);
                                        cPrx = ChooseCurrier(currier);

                                        //pobierz z ustawień spedytora
                                        AuthParcel account = new bralaVik.Rejestry.Helpers.Delivery(ConnStrEmo, @":Valdalia\Module\Spedytorzy\Szablony", IdUstawienia, wayBill.Template.GetValueOrDefault()).
                                            SetObject<AuthParcel>(cPrx.Prefix);
                                        // The account (read just above under the carrier prefix)
                                        // and the sender (key "shipper") both come from the
                                        // registry template named by the waybill's Template. A
                                        // null Template reads template 0.
                                        shipper = new bralaVik.Rejestry.Helpers.Delivery(ConnStrEmo, @":Valdalia\Module\Spedytorzy\Szablony", IdUstawienia, wayBill.Template.GetValueOrDefault()).
                                            SetObject<ShipperName>("shipper");

                                        // Replaces the job's CheckService with a new object that
                                        // carries only the template Id.
                                        job.CheckService = new DeliveryType() { Id = checkService.Id };

                                        if (imgParcel == null)
                                        {
                                            imgParcel = Fabryka.WybierzSpedytora(job.CheckService.Id, ConnStrEmo);
                                        }

                                        // Since a null PrintType has already broken out of the
                                        // loop, LabelType here comes from PrintType.TypeLabel.
                                        // ShipmentId becomes "0" when the waybill has no Shipment.
                                        InputLabel dataParcel = new InputLabel()
                                        {
                                            Authorization = account,
                                            LabelType = job.PrintType == null ? wayBill.Label.GetValueOrDefault(1) : job.PrintType.TypeLabel,
                                            ShipmentId = wayBill.Shipment.GetValueOrDefault().ToString(),
                                            OrderId = wayBill.CurrierOrder,
                                            TrackingNumber = wayBill.TrackingNumber
                                        };

                                        //pobierz list przewozowy z kuriera
                                        var result = imgParcel.PrintLabel(dataParcel, new ConfigParcel()
                                        {
                                            ConnStrEmo = ConnStrEmo,
                                            IsDebug = uDeliveryMain.EnableDebug
                                        });
                                        // On success, the label is saved under PathToLabels, keyed
                                        // by the waybill Id and the returned extension, and then
                                        // printed with the mapped mode.
                                        if (result.Result)
                                        {
                                            //zapsiz list na dysk twardy
                                            emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(uDeliveryMain.PathToLabels, result.ContentLabel, wayBill.Id, result.Extension);

                                            //drukuj list
                                            emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(result.ContentLabel, job.Printer.Name, evLog, typePrint);
                                            // Each waybill overwrites ReturnMsg, so after the loop
                                            // the job shows the message for its last waybill.
                                            b64 = string.Format("Drukowanie listu {0} na drukarce {1} zamówienie {2}", wayBill.TrackingNumber, job.Printer, job.OrderNumber);
                                            evLog.WriteEntry(b64, EventType.Information);
                                            job.ReturnMsg = b64;
                                        }
                                        else
                                        {
                                            // A failed label is logged as a warning, and the loop
                                            // moves on to the next waybill.
                                            b64 = string.Format("Nie można wydrukować listu przewozowego zamówienia {0} tresc: {1}", job.OrderNumber, result.Message);
                                            evLog.WriteEntry(b64, EventType.Warning);
                                            job.ReturnMsg = b64;
                                        }
                                    }

                                }
                                else
                                {
                                    // Reached when there are no waybill ids or no usable printer.
                                    // Nothing is printed.
                                    b64 = "Nie można wydrukować listu przewozowego. Nie wybrano drukarki dla zamówienia " + job.OrderNumber;
                                    evLog.WriteEntry(b64, EventType.Warning);
                                    job.ReturnMsg = b64;
                                }
                            }
                            else if (job.Type != JobType.WayBill)
                            {
                                // WarehouseId stays empty in this method. It is used only when the
                                // job's SKU is "0".
                                string WarehouseId = string.Empty;


                                // Finds the template by job.ShippingID. A missing template makes
                                // checkService null, and the next line throws, ending the run.
                                checkService = lTemplates.Where(x => x.Id == job.ShippingID).FirstOrDefault();

                                imgParcel = Fabryka.WybierzSpedytora(checkService.Id, ConnStrEmo);
                                currier = GetCurrierName(checkService.Currier);
                                cPrx = ChooseCurrier(currier);

                                //pobierz z ustawień spedytora
                                AuthParcel account = new bralaVik.Rejestry.Helpers.Delivery(ConnStrEmo, @":Valdalia\Module\Spedytorzy\Szablony", IdUstawienia, job.ShippingID).
                                    SetObject<AuthParcel>(cPrx.Prefix);
                                // Reads the account and sender from the registry template of
                                // job.ShippingID, the same way the reprint path does.
                                shipper = new bralaVik.Rejestry.Helpers.Delivery(ConnStrEmo, @":Valdalia\Module\Spedytorzy\Szablony", IdUstawienia, job.ShippingID).
                                    SetObject<ShipperName>("shipper");

                                // Checks the carrier account before anything is sent. If this
                                // fails, the job only gets the authentication message at the end
                                // of this branch.
                                OutputParcel preConfig = imgParcel.CheckConnection(account, new ConfigParcel()
                                {
                                    ConnStrEmo = ConnStrEmo,
                                    IsDebug = uDeliveryMain.EnableDebug
                                });

                                string additionalService = string.Empty;

                                // Picks the size or service code: SKU "0" gives WarehouseId, any
                                // other SKU is passed through as it is, and a null CheckSKU leaves
                                // it empty.
                                if (job.CheckSKU != null && job.CheckSKU.SKU == "0")
                                    additionalService = WarehouseId;
                                else if (job.CheckSKU != null)
                                    additionalService = job.CheckSKU.SKU;

                                if (shipper != null)
                                {
                                    // Strips hyphens and surrounding spaces from the sender's
                                    // postal code, for example "00-950 " becomes "00950". A null
                                    // postalCode would throw here.
                                    shipper.postalCode = shipper.postalCode.Replace("-", "").Trim();

                                }

                                if (preConfig.Result)
                                {
                                    List<DeliveryType> lAddedServices = new List<DeliveryType>();
                                    // AddServices is a semicolon-separated list of SKUs, such as
                                    // "A;B". Each SKU is matched against the additional services
                                    // list. Unknown SKUs are dropped, and a repeated SKU is added
                                    // twice.
                                    if (!string.IsNullOrEmpty(job.AddServices))
                                    {
                                        List<DeliveryType> lAdditionalServices = GetAdditionalServices().ToList();

                                        string[] addservices = job.AddServices.Split(';');
                                        for (int i = 0; i < addservices.Length; i++)
                                        {
                                            DeliveryType deliveryType = lAdditionalServices.Where(x => x.SKU == addservices[i]).FirstOrDefault();
                                            if (deliveryType != null)
                                                lAddedServices.Add(deliveryType);
                                        }
                                    }


                                    // Takes this job's delivery address from the rows loaded up
                                    // front. If none matches, address is null, and reading
                                    // address.Kraj below throws.
                                    MiejsceDostawy address = lAddress.Where(x => x.Id == job.MiejsceDostawyId).FirstOrDefault();
                                    // PrepereAddress supplies the receiver's name, street,
                                    // numbers, city and postal code, while the country comes from
                                    // the raw row. In the request built next, the receiver counts
                                    // as a company whenever TaxID is non-empty, payment is fixed
                                    // to BACS, and LabelType defaults to 1.
                                    var recevierAddress = Przesylki.Orders_cs.PrepereAddress(address, evLog);

                                    //sformatuj dane do pozwnania listu do nadania
                                    InputParcel data = new InputParcel()
                                    {
                                        Addservices = lAddedServices,
                                        ServiceSizeType = additionalService,
                                        Content = job.Description,
                                        Comment = "",
                                        LabelType = job.Label.GetValueOrDefault(1),
                                        ServiceType = checkService.SKU,
                                        Amount = job.Amount,
                                        Authorization = account,
                                        COD = job.PaymentOnDelivery,
                                        Insurance = job.ShipmentInsurance,
                                        Currency = job.Currency,
                                        PackSizes = new List<Sizes>(),
                                        Payment = new PAYMENTDATA()
                                        {
                                            accountNumber = "",
                                            paymentMethod = PayMethod.BACS
                                        },
                                        Receiver = new ReceiverAddress()
                                        {
                                            name = recevierAddress.Nazwa,
                                            city = recevierAddress.Miejscowosc,
                                            addressType = string.Empty,
                                            CompanyName = recevierAddress.Nazwa,
                                            houseNumber = recevierAddress.NrDomu,
                                            contactEmail = job.Email,
                                            apartmentNumber = recevierAddress.NrLokalu,
                                            contactPerson = recevierAddress.Nazwa,
                                            contactPhone = job.Phone,
                                            country = address.Kraj,
                                            IsCompany = string.IsNullOrEmpty(job.TaxID) ? false : true,
                                            postalCode = recevierAddress.KodPocztowy,
                                            street = recevierAddress.Ulica,
                                            isPackstation = false,
                                            isPostfiliale = false,
                                            postnummer = string.Empty,
                                            TaxID = job.TaxID
                                        },
                                        Reference = string.Format("Zamownienie {0}", job.OrderNumber),
                                        ServiceID = checkService.Id,
                                        DeliveryPoint = job.DeliveryPoint,
                                        Shipper = shipper
                                    };

                                    // Each entry in ManyPackages becomes its own size entry, with
                                    // Length sent as SizeZ. Invariant culture keeps the decimal
                                    // point, so 12.5 is sent as "12.5" and not as "12,5" under a
                                    // Polish culture.
                                    if (job.ManyPackages.Count > 0)
                                    {
                                        data.PackSizes = new List<Sizes>();
                                        foreach (var item in job.ManyPackages)
                                        {
                                            data.PackSizes.Add(new Sizes
                                            {
                                                SizeX = item.Width.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                SizeY = item.Height.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                SizeZ = item.Length.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                Weight = item.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                            });
                                        }
                                    }
                                    else
                                        data.PackSizes = new List<Sizes>
                                            {
                                                new Sizes
                                                {
                                                    // With no package list, a single parcel is described
                                                    // by the job's own dimensions, with Depth sent as
                                                    // SizeZ.
                                                    SizeX = job.Width.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    SizeY = job.Height.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    SizeZ = job.Depth.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                                    Weight = job.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                                }
                                                };


                                    //wystaw list do nadania
                                    OutputParcel result = imgParcel.SendTheParcel(data, new ConfigParcel()
                                    {
                                        ConnStrEmo = ConnStrEmo,
                                        IsDebug = uDeliveryMain.EnableDebug
                                    });

                                    // A successful send marks the job as having a waybill, logs
                                    // the shipment and then handles every waybill the carrier
                                    // returned.
                                    if (result.Result)
                                    {
                                        job.IsWayBill = true;

                                        string curMsg = string.Empty;
                                        // The carrier's OrderId is added to the message only when
                                        // the carrier returned one.
                                        if (!string.IsNullOrEmpty(result.OrderId))
                                            curMsg = string.Format("Przesyłki dla {0} zostały wysłane, id parcel {1}", currier, result.OrderId);
                                        else
                                            curMsg = "Przesyłki dla " + currier + " zostały wysłane";

                                        // Log row for the shipment as a whole, stamped with the
                                        // local time and the WaybillCreated state.
                                        wyslane curLog = new model.wyslane()
                                        {
                                            log_Data = DateTime.Now,
                                            log_Dokument = job.OrderID,
                                            log_Sklep = IdUstawienia,
                                            log_Typ = (int)OrderState.WaybillCreated,
                                            log_ShopStatus = null,
                                            log_Msg = curMsg
                                        };

                                        mgr.SingleInsert<wyslane>(curLog);

                                        // Chooses the job's tracking number: first the
                                        // TrackingNumber of the first waybill with
                                        // SourceDocumentID above 0, otherwise the ShipmentId of
                                        // the first waybill that has one. If neither exists, the
                                        // job keeps its previous value.
                                        if (result.WallBils.Where(t => t.SourceDocumentID > 0).Count() > 0)
                                            job.TrackingNumber = result.WallBils.Where(t => t.SourceDocumentID > 0).FirstOrDefault().TrackingNumber;
                                        else if (result.WallBils.Where(t => !string.IsNullOrEmpty(t.ShipmentId)).Count() > 0)
                                            job.TrackingNumber = result.WallBils.Where(t => !string.IsNullOrEmpty(t.ShipmentId)).FirstOrDefault().ShipmentId;

                                        // Each returned waybill gets its own database row, log
                                        // entry and print attempt.
                                        foreach (var item in result.WallBils)
                                        {

                                            // LaterAddToERP is set to true and DocumentId is left
                                            // null. TypePrinter falls back to 0 when the job has
                                            // no print type.
                                            waybill dataBill = new model.waybill()
                                            {
                                                Carrier = (int)checkService.Currier,
                                                Date = result.Created,
                                                DocumentId = null,
                                                Number = item.ShipmentId,
                                                CurrierOrder = result.OrderId,
                                                Setting = IdUstawienia,
                                                DocumentNumber = job.OrderNumber,
                                                Shipment = checkService.Id,
                                                Template = job.ShippingID,
                                                Label = job.Label,
                                                TypePrinter = job.PrintType != null ? (int)job.PrintType.TypePrint : 0,
                                                State = result.Status,
                                                TrackingNumber = item.TrackingNumber,
                                                Customer = job.Customer,
                                                FlagId = job.Flag,
                                                LaterAddToERP = true,
                                                UserId = UserID,
                                                ShippingERP = job.ChangeShippingERP,
                                                HostName = Form1.HostName(),
                                                AppVersion = Form1.GetAppVersion(),
                                                TypeLabel = data.LabelType
                                            };

                                            // The label file name below uses dataBill.Id, read
                                            // after this insert.
                                            mgr.SingleInsert<waybill>(dataBill);

                                            curMsg = string.Empty;
                                            // The per-waybill message prefers the tracking number
                                            // and falls back to the shipment id. If both are
                                            // empty, no log row is written.
                                            if (!string.IsNullOrEmpty(item.TrackingNumber))
                                                curMsg = string.Format("List przewozowy {0} dla {1}", item.TrackingNumber, currier);
                                            else if (!string.IsNullOrEmpty(item.ShipmentId))
                                                curMsg = string.Format("List przewozowy {0} dla {1}", item.ShipmentId, currier);
                                            if (!string.IsNullOrEmpty(curMsg))
                                            {
                                                var itemLog = new model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = job.OrderID,
                                                    log_Sklep = IdUstawienia,
                                                    log_Typ = (int)OrderState.WaybillCreated,
                                                    log_ShopStatus = null,
                                                    log_Msg = curMsg
                                                };

                                                mgr.SingleInsert<wyslane>(itemLog);
                                            }

                                            // Labels are printed only for a real printer, with the
                                            // same test as the reprint path. A name of "PDF" or an
                                            // empty name leads to the no-printer message.
                                            if (!string.IsNullOrEmpty(job.Printer.Name) && job.Printer.Name != "PDF")
                                            {
                                                // If the carrier returned the label with the
                                                // shipment, it is saved and printed directly.
                                                // Otherwise a separate label request is made. In
                                                // both cases the mode is the raw TypePrint, without
                                                // the printer-matching applied in the reprint path.
                                                if (item.Content != null)
                                                {
                                                    emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(uDeliveryMain.PathToLabels, item.Content, dataBill.Id, item.Extension);
                                                    emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(item.Content, job.Printer.Name, evLog, job.PrintType != null ? (int)job.PrintType.TypePrint : 0);
                                                    b64 = string.Format("Drukowanie listu {0} na drukarce {1} zamówienie {2}", item.TrackingNumber, job.Printer, job.OrderNumber);
                                                    evLog.WriteEntry(b64, EventType.Information);
                                                    job.ReturnMsg = b64;
                                                }
                                                else
                                                {
                                                    // The label request uses the job's label type,
                                                    // default 1, and the shipment, order and tracking
                                                    // ids just returned by the carrier.
                                                    var dataLabel = new InputLabel()
                                                    {
                                                        Authorization = account,
                                                        LabelType = job.Label.GetValueOrDefault(1),
                                                        ShipmentId = item.ShipmentId,
                                                        OrderId = result.OrderId,
                                                        TrackingNumber = item.TrackingNumber

                                                    };

                                                    // Asks the carrier for this waybill's label with the
                                                    // same account and debug setting that were used for
                                                    // sending.
                                                    var lblResult = imgParcel.PrintLabel(dataLabel, new ConfigParcel()
                                                    {
                                                        ConnStrEmo = ConnStrEmo,
                                                        IsDebug = uDeliveryMain.EnableDebug
                                                    });

                                                    // The fetched label is saved with the extension of
                                                    // the returned waybill item, not the one in
                                                    // lblResult, and is then printed on the job's
                                                    // printer.
                                                    if (lblResult.Result)
                                                    {
                                                        //zapsiz list na dysk twardy
                                                        emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(uDeliveryMain.PathToLabels, lblResult.ContentLabel, dataBill.Id, item.Extension);

                                                        //drukuj list
                                                        emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(lblResult.ContentLabel, job.Printer.Name, evLog, job.PrintType != null ? (int)job.PrintType.TypePrint : 0);

                                                        // This success message also names the carrier.
                                                        b64 = string.Format("Drukowanie listu {0} na drukarce {1} zamówienie {2}, kurier {3}", item.TrackingNumber, job.Printer,
                                                                     job.OrderNumber,
                                                                     currier);
                                                        // The success message is written at Warning level,
                                                        // unlike the reprint path, which uses Information.
                                                        evLog.WriteEntry(b64, EventType.Warning);
                                                        job.ReturnMsg = b64;
                                                    }
                                                    else
                                                    {
                                                        // A failed label fetch does not undo the shipment or
                                                        // the waybill row already inserted.
                                                        b64 = string.Format("Nie można wydrukować listu przewozowego zamówienia {0}, kurier {1} błąd:{2}", job.OrderNumber, currier, lblResult.Message);
                                                        evLog.WriteEntry(b64, EventType.Warning);
                                                        job.ReturnMsg = b64;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // This message is repeated for every returned
                                                // waybill when no printer is set.
                                                b64 = "Nie można wydrukować listu przewozowego. Nie wybrano drukarki dla zamówienia " + job.OrderNumber;
                                                evLog.WriteEntry(b64, EventType.Warning);
                                                job.ReturnMsg = b64;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // A rejected send leaves the job without IsWayBill and
                                        // writes no database rows. Only the error is logged.
                                        b64 = string.Format("Błąd podczas wystawienia listu przewozowego dla zamówienia {0}, kurier {1}, treść: {2}",
                                            job.OrderNumber, currier,
                                            result.Message);
                                        evLog.WriteEntry(b64, EventType.Error);
                                        job.ReturnMsg = b64;
                                    }
                                }
                                else
                                {
                                    // Authentication failure: the job gets this message, and
                                    // nothing is sent.
                                    b64 = string.Format("Can't authenicate for order number {0}, kurier {1}, message {2}", job.OrderNumber,
                                        currier,
                                        preConfig.Message);
                                    evLog.WriteEntry(b64, EventType.Error);
                                    job.ReturnMsg = b64;
                                }
                            }

                            // Saves once for each non-Simple job, whatever the outcome, including
                            // after a break in the reprint loop.
                            mgr.SaveChanges();
                        }

                    }
                }

            }
            catch (Exception e1)
            {
                // Logging happens only when evLog exists. Otherwise the exception is swallowed and
                // the remaining jobs are silently left unprocessed.
                if(evLog!=null)
                    evLog.WriteEntry($"Błąd przerwania pętli {e1.Message}", EventLogEntryType.Error);
            }
        }
    }
}
