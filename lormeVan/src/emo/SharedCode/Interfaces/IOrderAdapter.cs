/*
 * Declares the order-side operations an adapter exposes. Each method takes one request DTO and
 * returns a matching response DTO. Warehouse order, session id, event id, error text and new lines
 * are settable properties on the instance, so every call made through that instance shares them.
 */
using emo.SharedCode.webAPI.Invoice;
using emo.SharedCode.webAPI.Order;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System.Collections.Generic;

namespace emo.SharedCode.Interfaces
{
    public interface IOrderAdapter
    {
        List<WarehouseOrder> KolejnoscMagazynow { get; set; }
        string SessionId { get; set; }
        int EventID { get; set; }
        string ErrMsg { get; set; }
        List<Linia> NoweLinie { get; set; }

        webAPI.Order.ResponseDto AddOrder(webAPI.Order.DataDto input);
        FlagResponseDto SetFlag(FlagDataDto input);
        FlagResponseDto GetFlag(FlagDataDto input);
        ShipmentResponseDto SetShipmentNumber(ShipmentDataDto input);
        ShipmentResponseDto SetOrderDelivery(SetOrderDeliveryDataDto input);
        PaymentResponseDto SetPayment(PaymentDataDto input);
        SetDeliveryPointResponseDto SetDeliveryPoint(SetDeliveryPointDataDto input);
        StateResponseDto SetState(StateDataDto input);
        CheckResponseDto CheckOrder(CheckDataDto input);
        NumberResponseDto GetOrderNumber(NumberDataDto input);
        NumberInvoiceResponseDto GetInvoiceNumber(NumberDataDto input);
        MMResponseDto AddMM(MMDataDto input);
        MMResponseDto AddZD(MMDataDto input);
        /// <summary>
        /// Both imported namespaces supply a ResponseDto, so an unqualified name here or on
        /// AddOrder would be ambiguous and would not compile.
        /// </summary>
        webAPI.Invoice.ResponseDto AssembleSets(AssembleSetsDataDto input);
    }
}
