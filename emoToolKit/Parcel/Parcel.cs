/*
 * Declares the contract every carrier handler implements and the data types passed into and out of
 * it. IParcel has five operations; each takes request data plus an optional ConfigParcel and
 * answers with OutputParcel. InputParcel describes a new shipment with credentials, shipper,
 * receiver, payment and package sizes. InputLabel points at an existing shipment for label
 * printing, state checks or cancellation. CheckWaybills fills InputLabel from a waybills row and
 * reads Result, Status, TrackingNumber and Message from the answer.
 */
using System;
using System.Collections.Generic;

namespace emoToolKit.Parcel
{
    /// <summary>Obsługa jednego przewoźnika: połączenie, nadanie przesyłki, etykieta, stan, anulowanie.</summary>
    public interface IParcel
    {
        /// <summary>
        /// config defaults to null, so implementations receive null when the caller passes none.
        /// </summary>
        OutputParcel CheckConnection(AuthParcel authorization, ConfigParcel config = null);
        OutputParcel SendTheParcel(InputParcel data, ConfigParcel config = null);
        OutputParcel PrintLabel(InputLabel label, ConfigParcel config = null);
        OutputParcel CheckPackage(InputLabel label, ConfigParcel config = null);
        OutputParcel DeletePackage(InputLabel label, ConfigParcel config = null);
    }

    /// <summary>Dane konta przewoźnika z ustawień spedytora (klucze "&lt;Przewoźnik&gt;_&lt;Pole&gt;").</summary>
    public class AuthParcel
    {
        public string UserName { get; set; }
        public string Pwd { get; set; }
        public string UserID { get; set; }
        public string UserID2 { get; set; }
        public string API { get; set; }
        public string AccountNr { get; set; }
        public string TitleDesc { get; set; }
        public bool Sandbox { get; set; }
    }

    /// <summary>Nadawca z ustawień spedytora (klucze "Shipper_&lt;Pole&gt;").</summary>
    public class ShipperName
    {
        public string name { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string apartmentNumber { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string contactPerson { get; set; }
        public string contactPhone { get; set; }
        public string contactEmail { get; set; }
    }

    public class ReceiverAddress
    {
        public string name { get; set; }
        public string CompanyName { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string apartmentNumber { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string addressType { get; set; }
        public string contactPerson { get; set; }
        public string contactPhone { get; set; }
        public string contactEmail { get; set; }
        public bool IsCompany { get; set; }
        public bool isPackstation { get; set; }
        public bool isPostfiliale { get; set; }
        public string postnummer { get; set; }
        public string TaxID { get; set; }
    }

    /// <summary>
    /// The values are 0, 1 and 2 in declaration order, so BACS is the default of
    /// PAYMENTDATA.paymentMethod.
    /// </summary>
    public enum PayMethod
    {
        BACS,
        BankTransfer,
        Cash
    }

    public class PAYMENTDATA
    {
        public string accountNumber { get; set; }
        public PayMethod paymentMethod { get; set; }
    }

    /// <summary>Wymiary (cm) i waga (kg) paczki, zapisane tekstem.</summary>
    public class Sizes
    {
        /// <summary>
        /// Kept as text; nothing here checks that the values are numbers.
        /// </summary>
        public string SizeX { get; set; }
        public string SizeY { get; set; }
        public string SizeZ { get; set; }
        public string Weight { get; set; }

        /// <summary>Jedna paczka podana tam, gdzie oczekuje się listy paczek.</summary>
        public static implicit operator List<Sizes>(Sizes size)
        {
            // Lets a single Sizes be assigned where a list is expected, such as PackSizes. One
            // package becomes a one-element list, and a null Sizes becomes a list holding one
            // null.
            return new List<Sizes> { size };
        }
    }

    /// <summary>Dane nadania przesyłki.</summary>
    public class InputParcel
    {
        public AuthParcel Authorization { get; set; }
        public ShipperName Shipper { get; set; }
        public ReceiverAddress Receiver { get; set; }
        public PAYMENTDATA Payment { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set.
        /// </summary>
        public List<Sizes> PackSizes { get; set; }
        public List<Shipping.DeliveryType> Addservices { get; set; }
        public int ServiceID { get; set; }
        public string ServiceType { get; set; }
        public string ServiceSizeType { get; set; }
        public int LabelType { get; set; }
        public string Content { get; set; }
        public string Comment { get; set; }
        public string Reference { get; set; }
        public string DeliveryPoint { get; set; }
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public bool COD { get; set; }
        public bool Insurance { get; set; }
    }

    /// <summary>Wskazanie przesyłki dla etykiety, sprawdzenia stanu lub anulowania.</summary>
    public class InputLabel
    {
        public AuthParcel Authorization { get; set; }
        public int LabelType { get; set; }
        public string OrderId { get; set; }
        /// <summary>
        /// CheckWaybills puts the waybill Number here and CurrierOrder in OrderId.
        /// </summary>
        public string ShipmentId { get; set; }
        public string TrackingNumber { get; set; }
    }

    public class ConfigParcel
    {
        /// <summary>
        /// CheckWaybills sets ConnStrEmo here and takes IsDebug from InputCheckWaybill.EnableDebug.
        /// </summary>
        public string ConnStrEmo { get; set; }
        public bool IsDebug { get; set; }
    }

    /// <summary>List przewozowy jednej paczki z odpowiedzi przewoźnika.</summary>
    public class WallBil
    {
        public long SourceDocumentID { get; set; }
        public string ShipmentId { get; set; }
        public string TrackingNumber { get; set; }
        public byte[] Content { get; set; }
        public string Extension { get; set; }
    }

    public class OutputParcel
    {
        public bool Result { get; set; }
        /// <summary>
        /// Message starts empty and WallBils starts as an empty list, so a fresh result can be read
        /// or appended to without null checks. Result starts false.
        /// </summary>
        public string Message { get; set; } = string.Empty;
        public string OrderId { get; set; }
        public string ShipmentId { get; set; }
        public string TrackingNumber { get; set; }
        /// <summary>
        /// CheckWaybills compares this with waybills.State to decide whether to record a change.
        /// </summary>
        public string Status { get; set; }
        public DateTime? Created { get; set; }
        public byte[] Content { get; set; }
        public byte[] ContentLabel { get; set; }
        public string Extension { get; set; }
        public List<WallBil> WallBils { get; set; } = new List<WallBil>();
    }

    /// <summary>Typ wpisu w historii dokumentu (wyslane.log_Typ); 12 to spakowanie zamówienia.</summary>
    public enum OrderState
    {
        /// <summary>
        /// The only declared member; any other number cast to OrderState matches no named value.
        /// </summary>
        WaybillCreated = 13
    }
}
