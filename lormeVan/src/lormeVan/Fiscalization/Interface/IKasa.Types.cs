/*
 * Data passed between callers and the IKasa implementations. Parametr holds connection and receipt
 * options, Line holds one receipt item and Message holds the outcome. The Elzab code fills Message
 * with Error and Msg, and after a printed receipt also with the receipt number, the device's
 * unique number and the payment name. VAT pairs an order with name and value texts.
 */
using System.Security.Principal;

namespace lormeVan.Fiscalization.Interface
{
    [System.Reflection.Obfuscation()]
    public class Parametr
    {
        [System.Reflection.Obfuscation()]
        public Connection TypeConnection { get; set; }
        [System.Reflection.Obfuscation()]
        public string Name { get; set; }
        [System.Reflection.Obfuscation()]
        public int Speed { get; set; }
        [System.Reflection.Obfuscation()]
        public string PaymentName { get; set; }
        [System.Reflection.Obfuscation()]
        public string PaymentId { get; set; }
        [System.Reflection.Obfuscation()]
        public string NIP { get; set; }
        [System.Reflection.Obfuscation()]
        public string Number { get; set; }
        [System.Reflection.Obfuscation()]
        public bool TestVAT { get; set; }
    }

    [System.Reflection.Obfuscation()]
    public class Line
    {
        [System.Reflection.Obfuscation()]
        public string Name { get; set; }
        [System.Reflection.Obfuscation()]
        public string SKU { get; set; }
        /// <summary>
        /// Whole-percent text such as "23", or "zw" for the slot holding 10000.
        /// </summary>
        [System.Reflection.Obfuscation()]
        public string VAT { get; set; }
        /// <summary>
        /// Output: set to a letter A to G when the line is sent.
        /// </summary>
        [System.Reflection.Obfuscation()]
        public string VATABC { get; set; }
        /// <summary>
        /// Elzab sends this in hundredths, truncated, and sends Qty rounded to two places.
        /// </summary>
        [System.Reflection.Obfuscation()]
        public decimal Price { get; set; }
        [System.Reflection.Obfuscation()]
        public decimal Qty { get; set; }
        [System.Reflection.Obfuscation()]
        public string JM { get; set; }
    }
    [System.Reflection.Obfuscation()]
    public class Message
    {
        [System.Reflection.Obfuscation()]
        public string PaymentName { get; set; }
        [System.Reflection.Obfuscation()]
        public string Numer { get; set; }
        [System.Reflection.Obfuscation()]
        public string DeviceSerial { get; set; }
        [System.Reflection.Obfuscation()]
        public string DeviceName { get; set; }
        [System.Reflection.Obfuscation()]
        public string DeviceType { get; set; }
        [System.Reflection.Obfuscation()]
        public string Msg { get; set; }
        [System.Reflection.Obfuscation()]
        public bool Error { get; set; }
        [System.Reflection.Obfuscation()]
        public bool? PrintError { get; set; }

    }
    [System.Reflection.Obfuscation()]
    public class VAT
    {
        [System.Reflection.Obfuscation()]
        public int Order { get; set; }
        [System.Reflection.Obfuscation()]
        public string Name { get; set; }
        [System.Reflection.Obfuscation()]
        public string Value { get; set; }
    }

}
