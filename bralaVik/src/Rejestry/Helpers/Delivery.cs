/*
 * Loads and saves two groups of settings, delivery and FTP, through HelperBase. Each class holds a
 * list of MapRegistry entries that names every setting with its Koduj, WithOutTrim and TypeValue
 * attributes. A constructor builds a registry name with HelpersRejestry.GetRegistry, then passes
 * an Input (connection string, IdUstawienia, Maps, registry name) and the object itself to
 * HelperBase.Open. Save passes the same Input again to HelperBase.Save. Delivery also offers
 * key-based access: SetValue only accepts keys listed in Maps, SaveObject turns an object's public
 * properties into prefixed keys through SetValue, and SetObject asks HelperBase.GetValues for a
 * typed object by prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace bralaVik.Rejestry.Helpers
{
    /// <summary>
    /// Keeps carrier credentials, shipper address data and packing or printing options as public
    /// properties. Every property name matches an entry in Maps. HelperBase receives both the list
    /// and this object, so the names are the link between storage and properties.
    /// </summary>
    public class Delivery
    {
        /// <summary>
        /// Passed unchanged into every Input that Open and Save receive.
        /// </summary>
        private readonly string ConnStr;
        /// <summary>
        /// The registry name from GetRegistry for the "Delivery" section. It is set once in a
        /// constructor and is readonly, so one instance always opens and saves the same registry
        /// name.
        /// </summary>
        private readonly string Rejestry;
        /// <summary>
        /// Nullable because the two constructors differ. The id constructor stores the given id and
        /// the marketplace constructor stores null. The value goes as it is to both Open and Save.
        /// </summary>
        private readonly int? IdUstawienia;

        /// <summary>
        /// Both path settings start as empty strings and are listed in Maps as "string" entries.
        /// </summary>
        public String PathToLabels { get; set; } = String.Empty;
        public String PathToImages { get; set; } = String.Empty;
        /// <summary>
        /// Starts at 100 before Open runs. Its Maps entry is typed "int".
        /// </summary>
        public int ImageSize { get; set; } = 100;
        /// <summary>
        /// Starts empty and is listed in Maps as a "string" entry.
        /// </summary>
        public String FieldChangeDeliveryMethod { get; set; } = string.Empty;
        /// <summary>
        /// Name and DBName are identical in every entry, and each Name matches a public property of
        /// this class with a matching C# type for TypeValue ("string", "bool", "int",
        /// "List&lt;int&gt;", "List&lt;string&gt;"). Koduj is true for the carrier credential and
        /// API entries and for all Shipper entries, and false for every Sandbox flag and option.
        /// WithOutTrim is false everywhere. The field initializer runs before any constructor body,
        /// so the full list already exists when Open gets it. A new setting needs both a property
        /// and an entry, because SetValue ignores keys with no entry.
        /// </summary>
        internal List<Helpers.HelpersRejestry.MapRegistry> Maps = new List<Helpers.HelpersRejestry.MapRegistry>() { 
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_UserName", DBName = "Fedex_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_Pwd", DBName = "Fedex_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_UserID", DBName = "Fedex_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_UserID2", DBName = "Fedex_UserID2", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_API", DBName = "Fedex_API", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Fedex_Sandbox", DBName = "Fedex_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DPD_UserName", DBName = "DPD_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DPD_Pwd", DBName = "DPD_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DPD_UserID", DBName = "DPD_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DPD_Sandbox", DBName = "DPD_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DHL_UserName", DBName = "DHL_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DHL_Pwd", DBName = "DHL_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DHL_UserID", DBName = "DHL_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DHL_Sandbox", DBName = "DHL_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Inpost_API", DBName = "Inpost_API", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Inpost_UserID", DBName = "Inpost_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Inpost_UserID2", DBName = "Inpost_UserID2", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Inpost_Sandbox", DBName = "Inpost_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Poczta_UserName", DBName = "Poczta_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Poczta_Pwd", DBName = "Poczta_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Poczta_Sandbox", DBName = "Poczta_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Poczta_UserID", DBName = "Poczta_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GLS_UserName", DBName = "GLS_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GLS_Pwd", DBName = "GLS_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GLS_Sandbox", DBName = "GLS_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "SUUS_UserName", DBName = "SUUS_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "SUUS_Pwd", DBName = "SUUS_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "SUUS_Sandbox", DBName = "SUUS_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "OrlenPaczka_UserName", DBName = "OrlenPaczka_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "OrlenPaczka_Pwd", DBName = "OrlenPaczka_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "OrlenPaczka_Sandbox", DBName = "OrlenPaczka_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GEIS_UserID", DBName = "GEIS_UserID", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GEIS_API", DBName = "GEIS_API", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "GEIS_Sandbox", DBName = "GEIS_Sandbox", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Apaczka_UserName", DBName = "Apaczka_UserName", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Apaczka_Pwd", DBName = "Apaczka_Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            

            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_country", DBName = "Shipper_country", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_name", DBName = "Shipper_name", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_postalCode", DBName = "Shipper_postalCode", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_city", DBName = "Shipper_city", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_street", DBName = "Shipper_street", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_houseNumber", DBName = "Shipper_houseNumber", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_apartmentNumber", DBName = "Shipper_apartmentNumber", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_contactPerson", DBName = "Shipper_contactPerson", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_contactPhone", DBName = "Shipper_contactPhone", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_contactEmail", DBName = "Shipper_contactEmail", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_AccountNr", DBName = "Shipper_AccountNr", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Shipper_TitleDesc", DBName = "Shipper_TitleDesc", Koduj = true, WithOutTrim = false, TypeValue = "bool" } },


            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Printer", DBName = "Printer", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PDFPath", DBName = "PDFPath", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Paragon", DBName = "Paragon", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Days", DBName = "Days", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Settings", DBName = "Settings", Koduj = false, WithOutTrim = false, TypeValue = "List<int>" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DoNotPrintLabelWhenPacking", DBName = "DoNotPrintLabelWhenPacking", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathToImages", DBName = "PathToImages", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathToLabels", DBName = "PathToLabels", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShowServices", DBName = "ShowServices", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PackServices", DBName = "PackServices", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "DefaultTemplate", DBName = "DefaultTemplate", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShowPrice", DBName = "ShowPrice", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShowImage", DBName = "ShowImage", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ImageSize", DBName = "ImageSize", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "EnableDebug", DBName = "EnableDebug", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "EnableGeneratePacking", DBName = "EnableGeneratePacking", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShowOnlyPacking", DBName = "ShowOnlyPacking", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "CreateManualWZ", DBName = "CreateManualWZ", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "CODPayments", DBName = "CODPayments", Koduj = false, WithOutTrim = false, TypeValue = "List<string>" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "CollectDataAndSuggest", DBName = "CollectDataAndSuggest", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShippingDefaultLabel", DBName = "ShippingDefaultLabel", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ShippingDefaultTemplate", DBName = "ShippingDefaultTemplate", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "LaterAddToERP", DBName = "LaterAddToERP", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ReplaceSuusReference", DBName = "ReplaceSuusReference", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "CreateDocument", DBName = "CreateDocument", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "CreatePackageNow", DBName = "CreatePackageNow", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "WithOutAlert", DBName = "WithOutAlert", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "WithOutRaport", DBName = "WithOutRaport", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "AllowChangeAddress", DBName = "AllowChangeAddress", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "NoSavePackage", DBName = "NoSavePackage", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "FlagError", DBName = "FlagError", Koduj = false, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "NoSaveGrid", DBName = "NoSaveGrid", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "SplitMultiParcelIntoSingles", DBName = "SplitMultiParcelIntoSingles", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "ReplaceDeliveryMethod", DBName = "ReplaceDeliveryMethod", Koduj = false, WithOutTrim = false, TypeValue = "bool" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "FieldChangeDeliveryMethod", DBName = "FieldChangeDeliveryMethod", Koduj = false, WithOutTrim = false, TypeValue = "string" } },

        }; 
        

        /// <summary>
        /// The five Fedex strings start as string.Empty. Other string settings such as DPD_UserName
        /// or Printer have no initializer and are null before Open runs.
        /// </summary>
        public String Fedex_UserName { get; set; } = string.Empty;
        public String Fedex_Pwd { get; set; } = string.Empty;
        public String Fedex_UserID { get; set; } = string.Empty;
        public String Fedex_UserID2 { get; set; } = string.Empty;
        public String Fedex_API { get; set; } = string.Empty;
        
        /// <summary>
        /// Rejestry, IdUstawienia and ConnStr are assigned before the Input is built, because the
        /// Input copies those fields when it is created. Calling Open first would pass null values.
        /// </summary>
        public Delivery(String connStr, String programName, int idUstawienia)
        {
            // The null third argument means no marketplace takes part in the registry name.
            this.Rejestry = Helpers.HelpersRejestry.GetRegistry(programName, "Delivery", null);
            this.IdUstawienia = idUstawienia;
            this.ConnStr = connStr;
            // Open receives this object together with Maps, so the values it finds land on the
            // properties the entries name.
            HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        /// <summary>
        /// Same flow as the id constructor, but the registry name is built with marketPlace.
        /// IdUstawienia is stored as null, so Open and every later Save on this instance receive a
        /// null id.
        /// </summary>
        public Delivery(String connStr, String programName, int idUstawienia, int marketPlace)
        {
            this.Rejestry = Helpers.HelpersRejestry.GetRegistry(programName, "Delivery", marketPlace);
            this.IdUstawienia = null;
            this.ConnStr = connStr;
            HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        /// <summary>
        /// Rebuilds the Input from the same readonly fields, so Save uses the same registry name
        /// and id that Open used. It passes the whole object, so changes made through properties,
        /// SetValue or SaveObject since construction are present when HelperBase.Save runs.
        /// </summary>
        public void Save()
        {
            HelperBase.Save(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }
        /// <summary>
        /// Turns each public property of obj into one prefixed key and sends it as text to
        /// SetValue. For example, prefix "Shipper_" and a property city = "Lodz" give key
        /// "Shipper_city", which has an entry and is set. A property zip gives "Shipper_zip", which
        /// has no entry, so it is dropped without error.
        /// </summary>
        public void SaveObject<T>(string prefix, T obj)
        {
            // Throws before any reflection, so a null object changes no setting.
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Only public instance properties are read. Static and non-public members never become
            // keys.
            foreach (var p in obj.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                var raw = p.GetValue(obj);
                // A null value is skipped rather than written as empty, so the matching setting
                // keeps whatever value it had.
                if (raw == null)
                    continue;

                string value;

                // DateTime uses the round-trip "O" format with invariant culture. The text keeps
                // full precision and the Kind marker, whatever the current culture.
                if (raw is DateTime dt)
                {
                    value = dt.ToString("O", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // Invariant culture makes the text independent of the machine's culture: a
                    // double 1.5 becomes "1.5" rather than "1,5", and bool true becomes "True".
                    value = Convert.ToString(raw, System.Globalization.CultureInfo.InvariantCulture);
                }

                // The concatenation is plain, and SetValue compares with ==, so the prefix and
                // property name must match an entry's Name exactly, including case.
                string key = prefix + p.Name;
                SetValue(key, value);
            }
        }

        /// <summary>
        /// Delegates to HelperBase.GetValue with the key and this object. The result is typed
        /// object, so callers must cast it to the setting's type.
        /// </summary>
        public object GetValue(string key)
        {
            return HelperBase.GetValue(key, this);
        }
        /// <summary>
        /// Takes the value as text and looks up the entry by exact, case-sensitive Name. An unknown
        /// key throws nothing and changes nothing. FirstOrDefault takes the first match, and the
        /// names in Maps are unique.
        /// </summary>
        public void SetValue(String key, String value)
        {
            var map = Maps.Where(a => a.Name == key).FirstOrDefault();
            if (map != null)
            {
                // GetProp is called with the key, which works because each entry's Name equals a
                // property name. The entry goes along with the property, so HelperBase.SetValue
                // gets its TypeValue, Koduj and WithOutTrim together with the text.
                var prop = HelperBase.GetProp(key, this);
                HelperBase.SetValue(map, prop, value, this);
            }
        }

        /// <summary>
        /// Passes the full Maps list, the prefix and this object to HelperBase.GetValues and
        /// returns its T unchanged. No key filtering happens here.
        /// </summary>
        public T SetObject<T>(String prefix)
        {
            return HelperBase.GetValues<T>(Maps, prefix, this);
        }


        /// <summary>
        /// The properties below have no initializers, so before Open runs reference types are null
        /// and value types are 0 or false.
        /// </summary>
        public string Printer { get; set; }
        public string PDFPath { get; set; }
        public int Days { get; set; }
        /// <summary>
        /// Typed "List&lt;int&gt;" in Maps. It is null until something assigns it, so check for
        /// null before enumerating.
        /// </summary>
        public List<int> Settings { get; set; }
        public bool Paragon { get; set; }
        public bool DoNotPrintLabelWhenPacking { get; set; }
        public int FlagError { get; set; }
        public bool ShowServices { get; set; }
        public bool PackServices { get; set; }
        public int DefaultTemplate { get; set; }
        public bool ShowPrice { get; set; }
        public bool ShowImage { get; set; }
        public bool EnableDebug { get; set; }
        public bool EnableGeneratePacking { get; set; }
        public bool ShowOnlyPacking { get; set; }
        public bool CreateManualWZ { get; set; }
        public bool AllowChangeAddress { get; set; }
        public bool SplitMultiParcelIntoSingles { get; set; }
        public bool NoSaveGrid { get; set; }
        public bool NoSavePackage { get; set; }
        public bool WithOutRaport { get; set; }
        public bool WithOutAlert { get; set; }
        public bool CreatePackageNow { get; set; }
        public bool CreateDocument { get; set; }
        /// <summary>
        /// Typed "List&lt;string&gt;" in Maps and null before Open runs, like Settings.
        /// </summary>
        public List<string> CODPayments { get; set; }
        public bool CollectDataAndSuggest { get; set; }
        public int ShippingDefaultTemplate { get; set; }
        public int ShippingDefaultLabel { get; set; }
        public bool LaterAddToERP { get; set; }
        public bool ReplaceSuusReference { get; set; }
        public bool ReplaceDeliveryMethod { get; set; }
        /// <summary>
        /// Each carrier group has credential strings whose entries have Koduj true. Most groups
        /// also have a Sandbox bool whose entry has Koduj false. Apaczka has no Sandbox entry.
        /// </summary>
        public string DPD_UserName { get; set; }
        public string DPD_Pwd { get; set; }
        public string DPD_UserID { get; set; }
        public bool DPD_Sandbox { get; set; }
        public bool Fedex_Sandbox { get; set; }
        public string DHL_UserName { get; set; }
        public string DHL_Pwd { get; set; }
        public string DHL_UserID { get; set; }
        public bool DHL_Sandbox { get; set; }
        public string Inpost_API { get; set; }
        public string Inpost_UserID2 { get; set; }
        public string Inpost_UserID { get; set; }
        public bool Inpost_Sandbox { get; set; }
        public string Poczta_UserName { get; set; }
        public string Poczta_Pwd { get; set; }
        public string Poczta_UserID { get; set; }
        public bool Poczta_Sandbox { get; set; }
        public string GLS_UserName { get; set; }
        public string GLS_Pwd { get; set; }
        public bool GLS_Sandbox { get; set; }
        public string SUUS_UserName { get; set; }
        public string SUUS_Pwd { get; set; }
        public bool SUUS_Sandbox { get; set; }
        public string OrlenPaczka_UserName { get; set; }
        public string OrlenPaczka_Pwd { get; set; }
        public bool OrlenPaczka_Sandbox { get; set; }
        public string GEIS_UserID { get; set; }
        public string GEIS_API { get; set; }
        public bool GEIS_Sandbox { get; set; }
        public string Apaczka_UserName { get; set; }
        public string Apaczka_Pwd { get; set; }
        /// <summary>
        /// The Shipper group's entries all have Koduj true. Shipper_TitleDesc is the only bool
        /// among them, and its entry is typed "bool".
        /// </summary>
        public string Shipper_country { get; set; }
        public string Shipper_name { get; set; }
        public string Shipper_postalCode { get; set; }
        public string Shipper_city { get; set; }
        public string Shipper_street { get; set; }
        public string Shipper_houseNumber { get; set; }
        public string Shipper_apartmentNumber { get; set; }
        public string Shipper_contactPerson { get; set; }
        public string Shipper_contactPhone { get; set; }
        public string Shipper_contactEmail { get; set; }
        public string Shipper_AccountNr { get; set; }
        public bool Shipper_TitleDesc { get; set; }
    }

    /// <summary>
    /// Holds FTP connection settings. An instance is built either directly from values or loaded
    /// with HelperBase.Open from the "FTP" registry section; Save sends the object back through
    /// HelperBase.Save.
    /// </summary>
    public class FTP
    {
        /// <summary>
        /// Unlike in Delivery, IdUstawienia is a non-nullable int. An instance built from values
        /// never assigns it and keeps 0.
        /// </summary>
        private readonly string ConnStr;
        private readonly string Rejestry;
        private readonly int IdUstawienia;

        /// <summary>
        /// Koduj is true for PathRap, Host, Pwd, User, Type, Port and Pasive, and false for the
        /// four path entries. The entry is spelled "Pasive" to match the public property, not the
        /// private field or constructor parameter named passive.
        /// </summary>
        internal List<Helpers.HelpersRejestry.MapRegistry> Maps = new List<Helpers.HelpersRejestry.MapRegistry>() {
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathRap", DBName = "PathRap", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Host", DBName = "Host", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Pwd", DBName = "Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "User", DBName = "User", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Type", DBName = "Type", Koduj = true, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Port", DBName = "Port", Koduj = true, WithOutTrim = false, TypeValue = "int" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathSetup", DBName = "PathSetup", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Path", DBName = "Path", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathMin", DBName = "PathMin", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "PathAvg", DBName = "PathAvg", Koduj = false, WithOutTrim = false, TypeValue = "string" } },
            { new Helpers.HelpersRejestry.MapRegistry() { Name = "Pasive", DBName = "Pasive", Koduj = true, WithOutTrim = false, TypeValue = "bool" } },

        };

        /// <summary>
        /// Fills the private fields and the matching public properties that Save writes.
        /// ConnStr and Rejestry are left null here.
        /// </summary>
        public FTP(string host,string pwd,string user,string type,int port,bool passive, String pathSetup = "",String path = "",String pathMin = "", String pathAvg = "")
        {
            // Each chained assignment writes one value into both the public property and its
            // private field. PathRap is not a parameter, so it stays null here.
            this.Host = this.host = host;
            this.Pwd = this.pwd = pwd;
            this.User = this.user = user;
            this.Type = this.type = type;
            this.Port = this.port = port;
            this.PathSetup = this.pathSetup = pathSetup;
            this.Path = this.path = path;
            this.PathMin = this.pathMin = pathMin;
            this.PathAvg = this.pathAvg = pathAvg;
            // The passive parameter is stored in the Pasive property, which is the name Maps uses.
            this.Pasive = this.passive = passive;
        }


        /// <summary>
        /// Sets the registry name for the "FTP" section with no marketplace, then stores the id and
        /// connection string. All three are set before the Input is built, because the Input copies
        /// them. The private fields keep their defaults in this path.
        /// </summary>
        public FTP(String connStr, String programName, int idUstawienia)
        {
            this.Rejestry = Helpers.HelpersRejestry.GetRegistry(programName, "FTP", null);
            this.IdUstawienia = idUstawienia;
            this.ConnStr = connStr;
            HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }
        
        /// <summary>
        /// Builds the Input from the readonly fields. For an instance made by the value
        /// constructor, that Input carries IdUstawienia 0.
        /// </summary>
        public void Save()
        {
            HelperBase.Save(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }
        /// <summary>
        /// These fields are assigned only by the value constructor. The registry constructor leaves
        /// them null, 0 or false, and no Maps entry names them.
        /// </summary>
        private string host;
        private string pwd;
        private string user;
        private string type;
        private int port;
        String pathSetup;
        String path;
        String pathMin;
        String pathAvg;
        bool passive;
        /// <summary>
        /// These public properties are the members that Maps names.
        /// </summary>
        public String Host { get; set; }
        public String Pwd { get; set; }
        public String User { get; set; }
        public String Type { get; set; }
        public int Port { get; set; }
        public String PathSetup { get; set; }
        public String Path { get; set; }
        public String PathMin { get; set; }
        public String PathAvg { get; set; }
        public Boolean Pasive { get; set; }
        /// <summary>
        /// Only has a value if something assigns it or Open fills it, because the value constructor
        /// does not set it.
        /// </summary>
        public String PathRap { get; set; }

    }
}
