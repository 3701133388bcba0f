/*
 * Holds one order or invoice record as a flat set of settable properties: customer, payment,
 * delivery, status, VAT checks, addresses and lines. XmlElement attributes fix its XML element
 * names, and DisplayName labels it for UI binding. CalculateMD5Hash turns the whole instance into
 * JSON and passes the text to HashString, giving a checksum that changes when any serialized
 * public value changes. Clone deep-copies an instance through a BinaryFormatter round trip in
 * memory. The address and line lists exist from construction and grow through their setters; the
 * other collections stay null until a caller assigns them. A few setters normalize input: name,
 * e-mail, gift card number and phone numbers.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;

namespace bralaVik.web
{
    /// <summary>
    /// Zamówienie/Faktura
    /// </summary>
    [Serializable]
    public class dok
    {
        /// <summary>
        /// Connection settings kept in private fields and reached only through ConnString, DBUser,
        /// DBPwd, DBHost and DBName below. Json.NET and XmlSerializer skip private fields but read
        /// those public properties, so once set these values appear in XML output and in the
        /// checksum input.
        /// </summary>
        private string connString, dbUser, dbPwd, dbHost, dbName;
        /// <summary>
        /// Backing field of Merged; a new dok starts with false.
        /// </summary>
        private bool merged = false;
        /// <summary>
        /// The CustomFields property reads and writes this same field. Because the field is public,
        /// Json.NET also writes it under its own name, so a set value enters the checksum input
        /// twice, as customFields and as CustomFields. It is typed as object, so the runtime type
        /// stored here must itself be serializable for Clone to succeed.
        /// </summary>
        public object customFields = null;

        /// <summary>
        /// Oblicza sumę kontrolną do wykrycia zmian
        /// </summary>
        /// <returns></returns>
        public string CalculateMD5Hash()
        {
            // Json.NET with default settings writes every public property and public field,
            // including nested items in Adresy, Linie, Payments and ManyOrders, so an edit inside
            // any of them changes this text. Null values are written as null, while F_Mail,
            // F_Nazwa and PayGiftCardNumber turn an assigned null into "", so those three appear
            // as empty strings in the JSON. Renaming or adding a public property also changes the
            // text, so checksums stored before such a change no longer match even when no data
            // changed.
            var input = Newtonsoft.Json.JsonConvert.SerializeObject(this);

            // Equal JSON always gives the same 32-character result, so comparing a value taken
            // before an edit with one taken after shows whether anything serialized changed.
            return HashString(input);

        }

        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes of the input as lowercase hex, so the 16
        /// digest bytes become 32 characters. A null input makes Encoding.GetBytes throw
        /// ArgumentNullException, while an empty string is hashed normally. Being public and
        /// static, it hashes any string with the same encoding and format that CalculateMD5Hash
        /// uses.
        /// </summary>
        public static string HashString(string _value)
        {
            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 fixes the byte form of non-ASCII text such as Polish letters, so the same
            // string gives the same digest whatever the machine's default code page is.
            byte[] inputBytes = Encoding.UTF8.GetBytes(_value);
            byte[] hashBytes = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // "x2" writes each byte as exactly two lowercase hex digits with a leading zero.
                // For example, byte 10 becomes "0a" and 255 becomes "ff". Without the padding,
                // bytes 1 and 16 followed by other bytes could produce the same text.
                sb.Append(hashBytes[i].ToString("x2"));
            }
            return sb.ToString();

        }
        
        /// <summary>
        /// A property that carries only DisplayName, like this one, gets its XML element name from
        /// the property name itself, so renaming it changes both the XML and the checksum input.
        /// DisplayName is read by TypeDescriptor-based UIs, for example as a grid column header.
        /// </summary>
        [DisplayName("Marketplace")]
        public int MarketPlace { get; set; }

        [DisplayName("Nazwa marketplace’u")]
        public string MarketPlaceName { get; set; }
        [DisplayName("Zasób")]
        public string Zasob { get; set; } //Nazwa zasobu   
        /// <summary>
        /// Deep-copies source by writing it with a BinaryFormatter into a memory stream and reading
        /// it back. The copy therefore shares no objects with the original, including list items
        /// and nested objects. Only the static type T is checked for the Serializable attribute.
        /// Every object reached through fields, such as items in Adresy and Linie or the value in
        /// customFields, must also be serializable, or Serialize throws SerializationException.
        /// Private fields are copied directly rather than through property setters, so the
        /// appending setters of Adresy and Linie are not involved.
        /// </summary>
        public static T Clone<T>(T source)
        {
            // The type check runs before the null check, so passing null for a non-serializable T
            // still throws ArgumentException instead of returning default.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                // For dok and the other reference types, default(T) is null, so Clone(null)
                // returns null.
                return default(T);
            }

            IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            Stream stream = new MemoryStream();
            // The using block disposes the memory stream after Deserialize returns, when the copy
            // is already a separate object graph.
            using (stream)
            {
                formatter.Serialize(stream, source);
                // Serialize leaves the position at the end of the written data. Rewinding to 0
                // lets Deserialize read from the start; without it, Deserialize would hit the end
                // of the stream and throw.
                stream.Seek(0, SeekOrigin.Begin);
                // The cast matches because the stream holds exactly the graph written from source,
                // with the same runtime type.
                return (T)formatter.Deserialize(stream);
            }
        }
        [DisplayName("Dokumenty MM")]
        public string MMs { get; set; }
        [DisplayName("Dokumenty ZD")]
        public string ZDs { get; set; }
        public int BankAccount { get; set; } // rachunek bankowy zasilający do sprzedających kojnkretne zamówienie
        public bool IsSendOrderFile { get; set; }  // zmienna sprawdza czy ma być zapisana plik zamówienia w folderze orders

        public bool IsBankingOperation { get; set; } // okresla czy update ma zostac wykonany z operacji bankowej
        public int AssignmentOfContract { get; set; } //czy dokument został utworzony do urzędu celnego czy nie
        public bool IsERPPayment { get; set; }
        public bool Module2Sklep { get; set; }

        [DisplayName("Numer zewnętrzny")]
        public string NumerZewnetrzny { get; set; }
        [DisplayName("Numer faktury")]
        public string NumerFaktury { get; set; }
        [DisplayName("Dodatkowa usługa przed spakowaniem")]
        public bool ServiceTension { get; set; }
        /// <summary>
        /// These five properties pass straight through to the private fields at the top and store
        /// null or any text unchanged. None has an XmlElement attribute, so XML uses the property
        /// names ConnString, DBUser, DBPwd, DBHost and DBName.
        /// </summary>
        public string ConnString { get { return connString; } set { connString = value; } }
        public string DBUser { get { return dbUser; } set { dbUser = value; } }
        public string DBPwd { get { return dbPwd; } set { dbPwd = value; } }
        public string DBHost { get { return dbHost; } set { dbHost = value; } }
        public string DBName { get { return dbName; } set { dbName = value; } }
        [DisplayName("Zamówienie grupowane")]
        [System.Xml.Serialization.XmlElement("Merged")]
        public bool Merged { get { return merged; } set { merged = value; } }
        /// <summary>
        /// Reads and writes the public customFields field, so both names always hold the same
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CustomFields")]
        public object CustomFields { get { return customFields; } set { customFields = value; } }
        [DisplayName("Atrybut z pozycji")]
        public string Attribut2Field { get; set; }
        /// <summary>
        /// AdditionalFields and Payments start as null, unlike Adresy and Linie. Code that
        /// enumerates them must check for null first, or it gets NullReferenceException on a fresh
        /// dok.
        /// </summary>
        public List<Fields> AdditionalFields { get; set; } //dodatkowe pola
        public List<Payment> Payments { get; set; } //lista wpłat
        /// <summary>
        /// Marked Serializable so that Clone can copy ManyOrders entries; the other nested classes
        /// below carry the same attribute for the same reason.
        /// </summary>
        [Serializable]
        public class GroupNumber
        {
            public long ID { get; set; }
            public string Number { get; set; }
            public string GUID { get; set; }
        }
        [Serializable]
        public class ExtendedData
        {
            public string NumberInField { get; set; }
            public string Suffix { get; set; }
        }
        /// <summary>
        /// Total, Before and After are separate decimals, and no relation between them is enforced
        /// here. Date is a non-nullable DateTime, so an unset payment date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Serializable]
        public class Payment
        {
            public bool External { get; set; }
            public string OrderID { get; set; }
            public string ID { get; set; }
            public decimal Total { get; set; }
            public decimal After { get; set; }
            public decimal Before { get; set; }
            public string Currency { get; set; }
            public string Comment { get; set; }
            public DateTime Date { get; set; }
        }
        /// <summary>
        /// The members take the implicit values 0, 1 and 2 in order, so a new dok has Action equal
        /// to AddOrders until it is set. Inserting a member anywhere but at the end shifts these
        /// numbers, which changes any value stored or sent as an integer. Json.NET writes enums as
        /// numbers by default, so the checksum sees 0, 1 or 2.
        /// </summary>
        public enum TypAction
        {
            AddOrders,
            BreakingSets,
            OnlyStatus
        }
        [Serializable]
        public class Fields
        {
            public string SKU { get; set; }
            public string ValueField { get; set; }

        }

        public TypAction Action { get; set; }
        private string guid;

        /// <summary>
        /// GUID is a plain string, not System.Guid, so any text is accepted; it is null until set
        /// and is written to XML as dok_GUID.
        /// </summary>
        [DisplayName("Identyfikator zamówienia")]
        [System.Xml.Serialization.XmlElement("dok_GUID")]
        public string GUID { get { return guid; } set { guid = value; } }
        /// <summary>
        /// Null until assigned. Unlike Adresy and Linie, its setter replaces the whole list.
        /// </summary>
        private List<GroupNumber> manyOrders; //lista zamówień w grupie
        [System.Xml.Serialization.XmlElement("ManyOrders")]
        public List<GroupNumber> ManyOrders
        {
            get { return manyOrders; }
            set { manyOrders = value; }
        }
        private long id;

        /// <summary>
        /// A new dok has Id 0, which is also the value of any record whose Id was never set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("dok_Id")]
        public long Id { get { return id; } set { id = value; } }
        /// <summary>
        /// Nullable, so an unknown delivery time (null) can be told apart from a time of zero days.
        /// </summary>
        private int? deliveryTime;

        //ile dni następuje dostarczenie
        [DisplayName("Czas dostarczenia (dni)")]
        [System.Xml.Serialization.XmlElement("dok_DeliveryTime")]
        public int? DeliveryTime { get { return deliveryTime; } set { deliveryTime = value; } }
        private string licznik;

        [DisplayName("Licznik")]
        [System.Xml.Serialization.XmlElement("dok_Licznik")]
        public string Licznik { get { return licznik; } set { licznik = value; } }
        private string numer;

        [DisplayName("Numer zamówienia")]
        [System.Xml.Serialization.XmlElement("dok_Numer")]
        public string Numer { get { return numer; } set { numer = value; } }
        private string numerReplace;

        [DisplayName("Numer zamówienia (zewnętrzny)")]
        [System.Xml.Serialization.XmlElement("dok_NumerReplace")]
        public string NumerReplace { get { return numerReplace; } set { numerReplace = value; } }
        private bool replaceNumer;

        /// <summary>
        /// Numer, NumerReplace and this flag are three independent values. No getter here consults
        /// ReplaceNumer, so choosing between Numer and NumerReplace is left to the calling code.
        /// </summary>
        [System.Xml.Serialization.XmlElement("dok_ReplaceNumer")]
        public bool ReplaceNumer { get { return replaceNumer; } set { replaceNumer = value; } }
        private string typ;

        /// <summary>
        /// Typ is free text; nothing in this class restricts its values.
        /// </summary>
        [System.Xml.Serialization.XmlElement("dok_Typ")]
        public string Typ { get { return typ; } set { typ = value; } }
        private string referencja;

        [System.Xml.Serialization.XmlElement("dok_Referencja")]
        public string Referencja { get { return referencja; } set { referencja = value; } }
        private string data;

        /// <summary>
        /// Data, DataRealizacji, DataRz and DataTransakcji are strings, not DateTime. Their format
        /// is whatever the writer supplies, so comparing or adding days to them needs parsing by
        /// the caller. ShippingDateDelayed, TimeToSend and the ship and delivery ranges are typed
        /// DateTime? instead.
        /// </summary>
        [DisplayName("Data")]
        [System.Xml.Serialization.XmlElement("dok_Data")]
        public string Data { get { return data; } set { data = value; } }

        //data plus czas realizacji
        private string dataRealizacji;

        [DisplayName("Data realizacji")]
        [System.Xml.Serialization.XmlElement("dok_DataRealizacji")]
        public string DataRealizacji { get { return dataRealizacji; } set { dataRealizacji = value; } }
        private string dataRz;

        [System.Xml.Serialization.XmlElement("dok_DataRz")]
        [DisplayName("Data rzeczywista")]
        public string DataRz { get { return dataRz; } set { dataRz = value; } }
        private int klient;

        /// <summary>
        /// Klient, User and Platnosc are int identifiers with 0 as the unset default. They hold no
        /// link to objects such as Uzytkownik or Platnik.
        /// </summary>
        [DisplayName("Id klienta")]
        [System.Xml.Serialization.XmlElement("dok_Klient")]
        public int Klient { get { return klient; } set { klient = value; } }
        private int user;

        [DisplayName("Id Użytkownika")]
        [System.Xml.Serialization.XmlElement("dok_User")]
        public int User { get { return user; } set { user = value; } }
        private int platnosc;


        [System.Xml.Serialization.XmlElement("dok_Platnosc")]
        [DisplayName("Id płatności")]
        public int Platnosc { get { return platnosc; } set { platnosc = value; } }
        private string channelId;

        [DisplayName("Identyfikator Kanału Sprzedaży")]
        [System.Xml.Serialization.XmlElement("ChannelId")]
        public string ChannelId { get { return channelId; } set { channelId = value; } }
        private string platnoscTekst;

        [DisplayName("Płatność")]
        [System.Xml.Serialization.XmlElement("dok_PlatnoscTekst")]
        public string PlatnoscTekst { get { return platnoscTekst; } set { platnoscTekst = value; } }
        private int platnoscDni;


        [System.Xml.Serialization.XmlElement("dok_PlatnoscDni")]
        [DisplayName("Płatność (dni)")]
        public int PlatnoscDni { get { return platnoscDni; } set { platnoscDni = value; } }
        private string platnoscStatus;

        [DisplayName("Status płatności")]
        [System.Xml.Serialization.XmlElement("dok_PlatnoscStatus")]
        public string PlatnoscStatus { get { return platnoscStatus; } set { platnoscStatus = value; } }
        private string platnoscTransakcja;

        [DisplayName("Transakcja płatności")]
        [System.Xml.Serialization.XmlElement("dok_PlatnoscTransakcja")]
        public string PlatnoscTransakcja { get { return platnoscTransakcja; } set { platnoscTransakcja = value; } }
        private string statusERP;


        [System.Xml.Serialization.XmlElement("dok_StatusERP")]
        [DisplayName("Status ERP")]
        public string StatusERP { get { return statusERP; } set { statusERP = value; } }
        private string statusERP2;


        [DisplayName("Status ERP (2)")]
        [System.Xml.Serialization.XmlElement("dok_StatusERP2")]
        public string StatusERP2 { get { return statusERP2; } set { statusERP2 = value; } }
        private string statusERPwithOut;


        [System.Xml.Serialization.XmlElement("dok_StatusERPwithOut")]
        public string StatusERPwithOut { get { return statusERPwithOut; } set { statusERPwithOut = value; } }
        private string bank;

        [System.Xml.Serialization.XmlElement("dok_Bank")]
        public string Bank { get { return bank; } set { bank = value; } }
        private string konto;

        [System.Xml.Serialization.XmlElement("dok_Konto")]
        public string Konto { get { return konto; } set { konto = value; } }
        private string companyOpenHours;

        [DisplayName("Godziny otwarcia")]
        [System.Xml.Serialization.XmlElement("dok_CompanyOpenHours")]
        public string CompanyOpenHours { get { return companyOpenHours; } set { companyOpenHours = value; } }
        private string host;

        [System.Xml.Serialization.XmlElement("dok_Host")]
        public string Host { get { return host; } set { host = value; } }
        private string payGiftCardNumber;

        /// <summary>
        /// The setter turns null or empty input into string.Empty, so reading the property after
        /// assigning null gives "". The XML element name is PayGitCardNumber, spelled as written in
        /// the attribute. Renaming the property keeps that name, but changing the attribute text
        /// stops older XML from mapping to this property.
        /// </summary>
        [DisplayName("Karta podarunkowa")]
        [System.Xml.Serialization.XmlElement("PayGitCardNumber")]
        public string PayGiftCardNumber { get { return payGiftCardNumber; } set { payGiftCardNumber = !string.IsNullOrEmpty(value) ? value : string.Empty; } }
        private decimal? payGiftCard;

        /// <summary>
        /// Nullable, so null and 0 are distinct values here; the DefaultValue attribute does not
        /// change what the getter returns for a new dok, which is null. The XML element name is
        /// PayGitCard.
        /// </summary>
        [DisplayName("Kwota karty podarunkowej")]
        [DefaultValue(0)]
        [System.Xml.Serialization.XmlElement("PayGitCard")]
        public decimal? PayGiftCard { get { return payGiftCard; } set { payGiftCard = value; } }
        private decimal suma;

        /// <summary>
        /// Suma is a decimal, while SumaNetto and SumaVat are strings. Arithmetic across them
        /// requires the caller to parse the strings first, minding the culture's decimal separator;
        /// for example, "12,50" parses only under a culture that uses a comma.
        /// </summary>
        [DisplayName("Kwota brutto zamówienia")]
        [System.Xml.Serialization.XmlElement("dok_Suma")]
        public decimal Suma { get { return suma; } set { suma = value; } }
        private string sumaNetto;

        [DisplayName("Suma netto")]
        [System.Xml.Serialization.XmlElement("dok_SumaNetto")]
        public string SumaNetto { get { return sumaNetto; } set { sumaNetto = value; } }
        private string sumaVat;

        [DisplayName("Suma vat")]
        [System.Xml.Serialization.XmlElement("dok_SumaVat")]
        public string SumaVat { get { return sumaVat; } set { sumaVat = value; } }
        private string statusName;

        [DisplayName("Nazwa statusu")]
        [System.Xml.Serialization.XmlElement("dok_StatusName")]
        public string StatusName { get { return statusName; } set { statusName = value; } }
        private int status;

        /// <summary>
        /// Status and StatusName are independent, so setting one does not update the other.
        /// </summary>
        [DisplayName("Status")]
        [System.Xml.Serialization.XmlElement("dok_Status")]
        public int Status { get { return status; } set { status = value; } }
        private int? flagaPriorytet;

        /// <summary>
        /// Nullable, so an unset priority (null) differs from priority 0; FlagCurrent below is a
        /// plain int that starts at 0.
        /// </summary>
        [DisplayName("FlagaPriorytet")]
        [System.Xml.Serialization.XmlElement("FlagaPriorytet")]
        public int? FlagaPriorytet { get { return flagaPriorytet; } set { flagaPriorytet = value; } }
private int flagCurrent;

        [DisplayName("Flaga w ERP")]
        [System.Xml.Serialization.XmlElement("FlagCurrent")]
        public int FlagCurrent { get { return flagCurrent; } set { flagCurrent = value; } }

        [DisplayName("Akcja automatyczna")]
        public bool IsAutomatAction { get; set; }
        /// <summary>
        /// Null until assigned, like AdditionalFields and Payments; enumerate only after a null
        /// check.
        /// </summary>
        public List<string> AutomatActions { get; set; }

        private int flaga;

        /// <summary>
        /// The property name FlagaWejscie, the backing field flaga and the XML name dok_Flaga all
        /// differ, so the mapping to XML rests on the attribute alone. FlagaWejscieAlternative
        /// below follows the same pattern with dok_FlagaAlternative.
        /// </summary>
        [DisplayName("Flaga zamówienia")]
        [System.Xml.Serialization.XmlElement("dok_Flaga")]
        public int FlagaWejscie { get { return flaga; } set { flaga = value; } }
        private int flagaAlternative;

        [DisplayName("Flaga zamówienia (alternatywa)")]
        [System.Xml.Serialization.XmlElement("dok_FlagaAlternative")]
        public int FlagaWejscieAlternative { get { return flagaAlternative; } set { flagaAlternative = value; } }
        private int widok;

        [System.Xml.Serialization.XmlElement("dok_Widok")]
        public int Widok { get { return widok; } set { widok = value; } }
        private string waluta;

        [DisplayName("Waluta")]
        [System.Xml.Serialization.XmlElement("dok_Waluta")]
        public string Waluta { get { return waluta; } set { waluta = value; } }
        private decimal kurs;

        /// <summary>
        /// A new dok has Kurs 0. Dividing a decimal by an unset rate throws DivideByZeroException,
        /// and multiplying by it gives 0.
        /// </summary>
        [DisplayName("Kurs")]
        [System.Xml.Serialization.XmlElement("dok_Kurs")]
        public decimal Kurs { get { return kurs; } set { kurs = value; } }
        private string prefix;

        [DisplayName("Prefix")]
        [System.Xml.Serialization.XmlElement("dok_Prefix")]
        public string Prefix { get { return prefix; } set { prefix = value; } }
        private string suffix;

        [DisplayName("Suffix")]
        [System.Xml.Serialization.XmlElement("dok_Suffix")]
        public string Suffix { get { return suffix; } set { suffix = value; } }
        private int realizacja;

        [System.Xml.Serialization.XmlElement("dok_Realizacja")]
        public int Realizacja { get { return realizacja; } set { realizacja = value; } }
        private string kluczObcy;

        [DisplayName("KluczObcy")]
        [System.Xml.Serialization.XmlElement("dok_KluczObcy")]
        public string KluczObcy { get { return kluczObcy; } set { kluczObcy = value; } }
        private string uwaga;

        [DisplayName("Notatka")]
        [System.Xml.Serialization.XmlElement("dok_Uwaga")]
        public string Uwaga { get { return uwaga; } set { uwaga = value; } }
        private string uwagaStatus;

        [DisplayName("Notatka z historii statusów")]
        [System.Xml.Serialization.XmlElement("dok_UwagaStatus")]
        public string UwagaStatus { get { return uwagaStatus; } set { uwagaStatus = value; } }
        private string uwagaShipping;

        [DisplayName("UwagaShipping")]
        [System.Xml.Serialization.XmlElement("dok_UwagaShipping")]
        public string UwagaShipping { get { return uwagaShipping; } set { uwagaShipping = value; } }
        private string dok_RodzajOperacjiVat;

        [DisplayName("Rodzaj operacji VAT")]
        [System.Xml.Serialization.XmlElement("dok_RodzajOperacjiVat")]
        public string Dok_RodzajOperacjiVat { get { return dok_RodzajOperacjiVat; } set { dok_RodzajOperacjiVat = value; } }
        private string uwagaHandlowiec;

        [DisplayName("Notatka_2")]
        [System.Xml.Serialization.XmlElement("dok_UwagaHandlowiec")]
        public string UwagaHandlowiec { get { return uwagaHandlowiec; } set { uwagaHandlowiec = value; } }
        private string kgo;

        [DisplayName("KGO")]
        [System.Xml.Serialization.XmlElement("dok_KGO")]
        public string KGO { get { return kgo; } set { kgo = value; } }
        private string f_Nazwa;

        [DisplayName("Nazwa kontrahenta")]
        [System.Xml.Serialization.XmlElement("f_Nazwa")]
        public string F_Nazwa
        {
            get { return f_Nazwa; }
            // Null or empty input becomes an empty string. The HTML entity &quot; is turned back
            // into a quote character; for example, Firma &quot;ABC&quot; becomes Firma "ABC".
            // Other entities are left as they are.
            set { f_Nazwa = !string.IsNullOrEmpty(value) ? value.Replace("&quot;", "\"") : string.Empty; }
        }
        private bool isCompanySymbolForced;

        [System.Xml.Serialization.XmlElement("IsCompanySymbolForced")]
        public bool IsCompanySymbolForced
        {
            get { return isCompanySymbolForced; }
            set { isCompanySymbolForced = value; }
        }

        private string f_Subiekt;

        /// <summary>
        /// F_Subiekt and F_Symbol are stored unchanged. IsCompanySymbolForced above is a separate
        /// flag, and no setter here links it to F_Symbol.
        /// </summary>
        [System.Xml.Serialization.XmlElement("f_Subiekt")]
        public string F_Subiekt { get { return f_Subiekt; } set { f_Subiekt = value; } }
        private string f_Symbol;

        [System.Xml.Serialization.XmlElement("f_Symbol")]
        public string F_Symbol { get { return f_Symbol; } set { f_Symbol = value; } }
        private string f_NIP;

        [DisplayName("NIP")]
        [System.Xml.Serialization.XmlElement("f_NIP")]
        public string F_NIP { get { return f_NIP; } set { f_NIP = value; } }
        private string vatVIES;

        /// <summary>
        /// The VIES properties from here through VIESDeliverytoPoland have no XmlElement attribute,
        /// so XmlSerializer names their elements after the properties, such as VATVIES and ISOVIES.
        /// </summary>
        [DisplayName("VAT VIES")]
        public string VATVIES { get { return vatVIES; } set { vatVIES = value; } }

        private string isoVIES;

        [DisplayName("ISO VIES")]
        public string ISOVIES { get { return isoVIES; } set { isoVIES = value; } }

        /// <summary>
        /// The field spelling externalVIESVeryfication differs from the property name; only the
        /// property name reaches XML and JSON, while Clone copies the field by its own name.
        /// </summary>
        private string externalVIESVeryfication;

        [DisplayName("Zewnętrzna weryfikacja VIES")]
        public string ExternalVIESVerification { get { return externalVIESVeryfication; } set { externalVIESVeryfication = value; } }

        /// <summary>
        /// Nullable bool with three states: null means no result was set, as distinct from false.
        /// VIESDeliverytoPoland below works the same way.
        /// </summary>
        private bool? verifiedVIES;
        [DisplayName("Zweryfikowany VIES")]
        public bool? VerifiedVIES { get { return verifiedVIES; } set { verifiedVIES = value; } }

        private string vIESIdentifier;
        [DisplayName("Identyfikator sprawdzenia w VIES")]
        public string VIESIdentifier { get { return vIESIdentifier; } set { vIESIdentifier = value; } }

        private bool? vIESDeliverytoPoland;
        [DisplayName("VIES dostawa do Polski")]
        public bool? VIESDeliverytoPoland { get { return vIESDeliverytoPoland; } set { vIESDeliverytoPoland = value; } }

        private string f_Mail;

        [DisplayName("E-mail")]
        [System.Xml.Serialization.XmlElement("f_Mail")]
        public string F_Mail
        {
            get { return f_Mail; }
            // Null and empty input both become string.Empty. Any other value, including
            // whitespace-only text such as " ", is stored unchanged.
            set { try { f_Mail = value == null || string.IsNullOrEmpty(value) ? string.Empty : value;  } catch { f_Mail=string.Empty; }; }
        }
        private int f_Id;

        [System.Xml.Serialization.XmlElement("f_Id")]
        public int F_Id { get { return f_Id; } set { f_Id = value; } }
        private string f_REGON;

        [DisplayName("REGON")]
        [System.Xml.Serialization.XmlElement("f_REGON")]
        public string F_REGON { get { return f_REGON; } set { f_REGON = value; } }
        private string f_Telefon;

        /// <summary>
        /// The setter removes parentheses, spaces and plus signs anywhere in the text, then trims
        /// other whitespace at the ends. For example, "+48 (12) 345 67 89" becomes "48123456789".
        /// Hyphens and dots are kept, so "12-345" stays "12-345". Null stays null because of ?.,
        /// unlike F_Mail, which turns null into "".
        /// </summary>
        [DisplayName("Telefon")]
        [System.Xml.Serialization.XmlElement("f_Telefon")]
        public string F_Telefon { get { return f_Telefon; } set { f_Telefon = value?.Replace("(", string.Empty).Replace(")", string.Empty).Replace(" ", string.Empty).Replace("+", string.Empty).Trim(); } }
        private string f_Telefon2;

        /// <summary>
        /// Uses the same normalization as F_Telefon; if one setter changes, the other needs the
        /// same change for both numbers to keep one format.
        /// </summary>
        [DisplayName("Telefon dostawy")]
        [System.Xml.Serialization.XmlElement("f_Telefon2")]
        public string F_Telefon2 { get { return f_Telefon2; } set { f_Telefon2 = value?.Replace("(", string.Empty).Replace(")", string.Empty).Replace(" ", string.Empty).Replace("+", string.Empty).Trim(); } }
        private string f_Faks;

        /// <summary>
        /// Unlike the two phone setters, the fax number is stored exactly as given.
        /// </summary>
        [DisplayName("Faks")]
        [System.Xml.Serialization.XmlElement("f_Faks")]
        public string F_Faks { get { return f_Faks; } set { f_Faks = value; } }
        private string f_Zrodlo;

        [System.Xml.Serialization.XmlElement("f_Zrodlo")]
        public string F_Zrodlo { get { return f_Zrodlo; } set { f_Zrodlo = value; } }
        private string f_KluczObcy;

        [System.Xml.Serialization.XmlElement("f_KluczObcy")]
        public string F_KluczObcy { get { return f_KluczObcy; } set { f_KluczObcy = value; } }
        private string f_Modyfikacja;

        [System.Xml.Serialization.XmlElement("f_Modyfikacja")]
        public string F_Modyfikacja { get { return f_Modyfikacja; } set { f_Modyfikacja = value; } }
        private string f_Dodanie;

        [System.Xml.Serialization.XmlElement("f_Dodanie")]
        public string F_Dodanie { get { return f_Dodanie; } set { f_Dodanie = value; } }
        private string dok_Kraj;

        [DisplayName("Kraj")]
        [System.Xml.Serialization.XmlElement("dok_Kraj")]
        public string Dok_Kraj { get { return dok_Kraj; } set { dok_Kraj = value; } }
        private string dok_KatId;

        [DisplayName("Kategtoria ID")]
        [System.Xml.Serialization.XmlElement("dok_KatId")]
        public string Dok_KatId { get { return dok_KatId; } set { dok_KatId = value; } }
        private string dok_Kategoria;

        [DisplayName("Katregoria nazwa")]
        [System.Xml.Serialization.XmlElement("dok_Kategoria")]
        public string Dok_Kategoria { get { return dok_Kategoria; } set { dok_Kategoria = value; } }
        private string dok_Wystawiajacy;

        [System.Xml.Serialization.XmlElement("dok_Wystawiajacy")]
        public string Dok_Wystawiajacy { get { return dok_Wystawiajacy; } set { dok_Wystawiajacy = value; } }
        /// <summary>
        /// Starts as an empty list, and the setter calls Add on this field (the assigned value is
        /// added as one item). The XML items are read as the adres type.
        /// </summary>
        private ArrayList adresy = new ArrayList();

        /// <summary>
        /// The getter hands out the live field, so Add, Remove or Clear calls made through it
        /// change this dok directly, and with it the checksum and what Clone copies. To replace the
        /// contents, call Clear and then Add on the returned list. XmlArrayItem declares only the
        /// adres type, so XmlSerializer rejects items of any other type with an exception when
        /// writing.
        /// </summary>
        [System.Xml.Serialization.XmlArray("adresy")]
        [System.Xml.Serialization.XmlArrayItem("adres", typeof(adres))]
        public ArrayList Adresy { get { return adresy; } set { adresy.Add(value); } }

        /// <summary>
        /// Platnik is a single adres held apart from Adresy; setting it does not add it to that
        /// list. It is null until set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("dok_Platnik")]
        public adres Platnik { get; set; }
        /// <summary>
        /// Starts as an empty list, and the setter calls Add on it. The XML items are read as the
        /// dok_line type.
        /// </summary>
        private ArrayList linie = new ArrayList();
        /// <summary>
        /// Same live getter and appending setter as Adresy. XmlArrayItem declares dok_line, so
        /// items of another type make XML serialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlArray("linie")]
        [System.Xml.Serialization.XmlArrayItem("linia", typeof(dok_line))]
        public ArrayList Linie { get { return linie; } set { linie.Add(value); } }
        private usr uzytkownik;

        /// <summary>
        /// The XML element here is named user, while the int User property uses dok_User. They are
        /// separate values, and neither is updated from the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("user")]
        public usr Uzytkownik { get { return uzytkownik; } set { uzytkownik = value; } }
        private string dok_Magazyn;

        [DisplayName("Magazyn")]
        [System.Xml.Serialization.XmlElement("dok_Magazyn")]
        public string Dok_Magazyn { get { return dok_Magazyn; } set { dok_Magazyn = value; } }
        private string dok_CenyPoziom;

        [System.Xml.Serialization.XmlElement("dok_CenyPoziom")]
        public string Dok_CenyPoziom { get { return dok_CenyPoziom; } set { dok_CenyPoziom = value; } }
        private string dok_PrefixNIP;

        [System.Xml.Serialization.XmlElement("dok_PrefixNIP")]
        public string Dok_PrefixNIP { get { return dok_PrefixNIP; } set { dok_PrefixNIP = value; } }
        private string dok_NIPUE;

        [System.Xml.Serialization.XmlElement("dok_NIPUE")]
        public string Dok_NIPUE { get { return dok_NIPUE; } set { dok_NIPUE = value; } }
        private DateTime? shippingDateDelayed;

        /// <summary>
        /// Null means no shipping date was set; a set value keeps whatever DateTimeKind the caller
        /// supplied.
        /// </summary>
        [DisplayName("Termin wysyłki")]
        [System.Xml.Serialization.XmlElement("ShippingDateDelayed")]
        public DateTime? ShippingDateDelayed { get { return shippingDateDelayed; } set { shippingDateDelayed = value; } }
        private string dok_DostawaTekst;

        [DisplayName("Forma dostawy")]
        [System.Xml.Serialization.XmlElement("dok_DostawaTekst")]
        public string Dok_DostawaTekst { get { return dok_DostawaTekst; } set { dok_DostawaTekst = value; } }
        private int dok_DostawaId;

        [System.Xml.Serialization.XmlElement("dok_DostawaId")]
        public int Dok_DostawaId { get { return dok_DostawaId; } set { dok_DostawaId = value; } }
        private Int64 nr_aukcji;

        [DisplayName("Numer aukcji")]
        [System.Xml.Serialization.XmlElement("nr_aukcji")]
        public Int64 Nr_aukcji { get { return nr_aukcji; } set { nr_aukcji = value; } }
        private string dok_PESEL;

        [System.Xml.Serialization.XmlElement("dok_PESEL")]
        public string Dok_PESEL { get { return dok_PESEL; } set { dok_PESEL = value; } }
        private string dok_Grupa;

        [DisplayName("Grupa")]
        [System.Xml.Serialization.XmlElement("dok_Grupa")]
        public string Dok_Grupa { get { return dok_Grupa; } set { dok_Grupa = value; } }
        private string dok_Dokument;

        [DisplayName("Dokument")]
        [System.Xml.Serialization.XmlElement("dok_Dokument")]
        public string Dok_Dokument { get { return dok_Dokument; } set { dok_Dokument = value; } }
        private decimal? dok_KwotaPobrania;

        /// <summary>
        /// Dok_KwotaPobrania and Dok_Zaplacono are nullable, so "not given" (null) is distinct from
        /// an amount of 0.
        /// </summary>
        [DisplayName("Kwota pobrania")]
        [System.Xml.Serialization.XmlElement("dok_KwotaPobrania")]
        public decimal? Dok_KwotaPobrania { get { return dok_KwotaPobrania; } set { dok_KwotaPobrania = value; } }
        private decimal? dok_Zaplacono;

        [DisplayName("Zapłacono")]
        [System.Xml.Serialization.XmlElement("dok_Zaplacono")]
        public decimal? Dok_Zaplacono { get { return dok_Zaplacono; } set { dok_Zaplacono = value; } }
        private string dok_Paczkomat;

        [DisplayName("Paczkomat")]
        [System.Xml.Serialization.XmlElement("dok_Paczkomat")]
        public string Dok_Paczkomat { get { return dok_Paczkomat; } set { dok_Paczkomat = value; } }
        private string punktOdbioruNazwa;

        [DisplayName("Nazwa punktu odbioru")]
        [System.Xml.Serialization.XmlElement("PunktOdbioruNazwa")]
        public string PunktOdbioruNazwa { get { return punktOdbioruNazwa; } set { punktOdbioruNazwa = value; } }
        private string dok_AllegroOneBox;

        [DisplayName("Allegro One Box")]
        [System.Xml.Serialization.XmlElement("dok_AllegroOneBox")]
        public string Dok_AllegroOneBox { get { return dok_AllegroOneBox; } set { dok_AllegroOneBox = value; } }
        private string dok_AllegroOnePunkt;

        [DisplayName("Allegro One Punkt")]
        [System.Xml.Serialization.XmlElement("dok_AllegroOnePunkt")]
        public string Dok_AllegroOnePunkt { get { return dok_AllegroOnePunkt; } set { dok_AllegroOnePunkt = value; } }
        private string deliveryId;

        /// <summary>
        /// DeliveryId has no XmlElement attribute, so its XML element name is DeliveryId.
        /// </summary>
        [DisplayName("Identyfikator przesyłki")]
        public string DeliveryId { get { return deliveryId; } set { deliveryId = value; } }
        private int dok_IloscPaczek;

        /// <summary>
        /// The element name starts with a capital D, unlike the lowercase dok_ names around it. XML
        /// names are case-sensitive, so an element named dok_IloscPaczek would not fill this
        /// property.
        /// </summary>
        [DisplayName("Ilość paczek")]
        [System.Xml.Serialization.XmlElement("Dok_IloscPaczek")]
        public int Dok_IloscPaczek { get { return dok_IloscPaczek; } set { dok_IloscPaczek = value; } }
        private DateTime? timeToSend;

        [DisplayName("Czas na wysłanie")]
        [System.Xml.Serialization.XmlElement("TimeToSend")]
        public DateTime? TimeToSend { get { return timeToSend; } set { timeToSend = value; } }
        private DateTime? expectedDeliveryTime;

        [DisplayName("Przewidywany czas dostawy")]
        [System.Xml.Serialization.XmlElement("ExpectedDeliveryTime")]
        public DateTime? ExpectedDeliveryTime { get { return expectedDeliveryTime; } set { expectedDeliveryTime = value; } }
        private string dok_PunktOdbioru;

        [DisplayName("Punkt odbioru")]
        [System.Xml.Serialization.XmlElement("dok_PunktOdbioru")]
        public string Dok_PunktOdbioru { get { return dok_PunktOdbioru; } set { dok_PunktOdbioru = value; } }
        private string allegro_nick;

        [DisplayName("NickAllegro")]
        [System.Xml.Serialization.XmlElement("allegro_nick")]
        public string Allegro_nick { get { return allegro_nick; } set { allegro_nick = value; } }

        private string ebay_nick;

        [DisplayName("NickEbay")]
        [System.Xml.Serialization.XmlElement("ebay_nick")]
        public string Ebay_nick { get { return ebay_nick; } set { ebay_nick = value; } }
        private string ebay_kraj;

        [DisplayName("Kraj Ebay")]
        [System.Xml.Serialization.XmlElement("ebay_kraj")]
        public string Ebay_kraj { get { return ebay_kraj; } set { ebay_kraj = value; } }
        private decimal wartoscPoRabacieBrutto;

        /// <summary>
        /// WartoscPoRabacieBrutto and WartoscBrutto are stored independently of Suma and of the
        /// lines in Linie; nothing in this class recomputes any of them.
        /// </summary>
        [DisplayName("Wartość po rabacie")]
        [System.Xml.Serialization.XmlElement("dok_WartoscPoRabacieBrutto")]
        public decimal WartoscPoRabacieBrutto { get { return wartoscPoRabacieBrutto; } set { wartoscPoRabacieBrutto = value; } }
        private decimal wartoscBrutto;

        [System.Xml.Serialization.XmlElement("dok_WartoscBrutto")]
        public decimal WartoscBrutto { get { return wartoscBrutto; } set { wartoscBrutto = value; } }
        private string dok_Dieta;

        [DisplayName("Dieta")]
        [System.Xml.Serialization.XmlElement("dok_Dieta")]
        public string Dok_Dieta { get { return dok_Dieta; } set { dok_Dieta = value; } }
        private DateTime? shipDateFrom;

        /// <summary>
        /// ShipDateFrom, ShipDateTo, DeliveryDateFrom and DeliveryDateTo are nullable dates without
        /// XmlElement attributes. Each is set on its own, and the setters do not compare a From
        /// value with its To value.
        /// </summary>
        [DisplayName("Data wysyłki od")]
        public DateTime? ShipDateFrom { get { return shipDateFrom; } set { shipDateFrom = value; } }
        private DateTime? shipDateTo;

        [DisplayName("Data wysyłki do")]
        public DateTime? ShipDateTo { get { return shipDateTo; } set { shipDateTo = value; } }
        private DateTime? deliveryDateFrom;

        [DisplayName("Data dostawy od")]
        public DateTime? DeliveryDateFrom { get { return deliveryDateFrom; } set { deliveryDateFrom = value; } }
        private DateTime? deliveryDateTo;

        [DisplayName("Data dostawy do")]
        public DateTime? DeliveryDateTo { get { return deliveryDateTo; } set { deliveryDateTo = value; } }
        private string dok_NumerPrzesylki;

        [DisplayName("Numer listu")]
        [System.Xml.Serialization.XmlElement("dok_NumerPrzesylki")]
        public string Dok_NumerPrzesylki { get { return dok_NumerPrzesylki; } set { dok_NumerPrzesylki = value; } }
        private int sellerId;

        [DisplayName("Identyfikator sprzedawcy")]
        [System.Xml.Serialization.XmlElement("dok_SellerId")]
        public int SellerId { get { return sellerId; } set { sellerId = value; } }
        private string sellerInfo;

        [DisplayName("Sprzedawca")]
        [System.Xml.Serialization.XmlElement("dok_SellerInfo")]
        public string SellerInfo { get { return sellerInfo; } set { sellerInfo = value; } }
        private bool kompensata;

        [DisplayName("Kompensata")]
        [System.Xml.Serialization.XmlElement("dok_Kompensata")]
        public bool Kompensata { get { return kompensata; } set { kompensata = value; } }
        private string kodKreskowy;

        [DisplayName("Kod kreskowy")]
        [System.Xml.Serialization.XmlElement("dok_KodKreskowy")]
        public string KodKreskowy { get { return kodKreskowy; } set { kodKreskowy = value; } }
    /// <summary>
    /// Backing fields for NumerTransakcji, ZrodloDokumentuId and ZrodloDokumentu, declared together
    /// in that order.
    /// </summary>
    private string numertransakcji,zrodlodokumentuId,zrodlodokumentu;

    [DisplayName("Numer transakcji")]
    [System.Xml.Serialization.XmlElement("dok_NumerTransakcji")]
    public string NumerTransakcji { get { return numertransakcji; } set { numertransakcji = value; } }
    [DisplayName("Źrodło dokumentu Id")]
    [System.Xml.Serialization.XmlElement("dok_ZrodloDokumentuId")]
    public string ZrodloDokumentuId { get { return zrodlodokumentuId; } set { zrodlodokumentuId = value; } }
    [DisplayName("Źrodło dokumentu")]
    [System.Xml.Serialization.XmlElement("dok_ZrodloDokumentu")]
    public string ZrodloDokumentu { get { return zrodlodokumentu; } set { zrodlodokumentu = value; } }
    /// <summary>
    /// Nullable, so a missing delivery cost (null) differs from a free delivery recorded as 0.
    /// </summary>
    private decimal? kosztydostawy;

        [DisplayName("Koszty dostawy zamówienia")]
        [System.Xml.Serialization.XmlElement("dok_KosztyDostawy")]
        public decimal? KosztyDostawy
        {
            get { return kosztydostawy; }
            set { kosztydostawy = value; }
        }
        private int idUstawienia;

        /// <summary>
        /// IdUstawienia has no XmlElement attribute, so XML names its element after the property; a
        /// new dok starts with 0.
        /// </summary>
        [DisplayName("Identyfikator ustawienia")]
        public int IdUstawienia { get { return idUstawienia; } set { idUstawienia = value; } }
        private long idkontasprzedajcego;

        [DisplayName("Id konta sprzedawcy")]
        [System.Xml.Serialization.XmlElement("dok_IdKontaSprzedajacego")]
        public long IdKontaSprzedajacego { get { return idkontasprzedajcego; } set { idkontasprzedajcego = value; } }
        private string datatransakcji;

        /// <summary>
        /// Stored as text like Data, so the caller chooses and parses the date format.
        /// </summary>
        [DisplayName("Data transakcji")]
        [System.Xml.Serialization.XmlElement("dok_DataTransakcji")]
        public string DataTransakcji { get { return datatransakcji; } set { datatransakcji = value; } }
        private string poledodatkowe1;

        [DisplayName("Pole dodatkowe 1")]
        [System.Xml.Serialization.XmlElement("dok_PoleDodatkowe1")]
        public string PoleDodatkowe1 { get { return poledodatkowe1; } set { poledodatkowe1 = value; } }
        private string poledodatkowe2;

        [DisplayName("Pole dodatkowe 2")]
        [System.Xml.Serialization.XmlElement("dok_PoleDodatkowe2")]
        public string PoleDodatkowe2 { get { return poledodatkowe2; } set { poledodatkowe2 = value; } }
        private string czydostawapobranie;

        /// <summary>
        /// This is a string, not a bool, so its value is whatever text the writer supplies, and
        /// checks against it are string comparisons.
        /// </summary>
        [DisplayName("Dostawa za pobraniem")]
        [System.Xml.Serialization.XmlElement("dok_CzyDostawaPobranie")]
        public string CzyDostawaPobranie { get { return czydostawapobranie; } set { czydostawapobranie = value; } }
        private string vouchers;

        /// <summary>
        /// Holds coupons as a single string rather than a list; how several codes are joined is
        /// left to whoever writes it.
        /// </summary>
        [DisplayName("Kupony rabatowe")]
        [System.Xml.Serialization.XmlElement("Vouchers")]
        public string Vouchers { get { return vouchers; } set { vouchers = value; } }

        private string discountCode;

        [DisplayName("Kod rabatowy")]
        [System.Xml.Serialization.XmlElement("DiscountCode")]
        public string DiscountCode { get { return discountCode; } set { discountCode = value; } }

        private string fieldFromName;

        /// <summary>
        /// FieldFromName is stored unchanged and appears in XML as FieldFromName.
        /// </summary>
        [DisplayName("Pole z nazwy")]
        [System.Xml.Serialization.XmlElement("FieldFromName")]
        public string FieldFromName { get { return fieldFromName; } set { fieldFromName = value; } }
    }
}
