/*
 * Static helpers for turning a gross price into a net price and for converting objects to and from
 * XML and JSON. XML reading from a file or a string lets exceptions from the file or the
 * serializer reach the caller. XML writing swallows every failure and returns an empty string. The
 * JSON wrappers return an empty string or default(T) on failure and keep the exception message in
 * a shared static property.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace AllegroDescriptionEditor.Helpers
{
    public static class ConversionHelper
    {
        public static decimal grossToNet(decimal gross, int vat)
        {
            // The VAT part is gross*vat/100 rounded, divided by (1 + vat/100), then subtracted;
            // e.g. gross 100, vat 23: 23.00 / 1.23 = 18.699…, 100 − 18.699… = 81.30 after
            // rounding.
            return decimal.Round(gross - decimal.Round(gross * (vat / 100m), 2) / (1 + vat / 100m), 2);
        }

        public static T XMLToObject<T>(string path)
        {
            var serializer = new XmlSerializer(typeof(T));

            // FileMode.Open throws if the file does not exist; the stream is closed even when
            // Deserialize throws.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public static T XMLStringToObject<T>(string content)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var stream = new StringReader(content))
            {
                return (T)serializer.Deserialize(stream);
            }
        }
        /// <summary>
        /// Konwertuje obiekt do stringa XML
        /// </summary>
        public static string ConvertToXMLString(this object @object)
        {
            string XMLString = "";

            try
            {
                // A null argument throws at GetType, which the empty catch turns into an empty
                // result.
                XmlSerializer xmlSerializer = new XmlSerializer(@object.GetType());

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = Encoding.UTF8;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
                    {
                        xmlSerializer.Serialize(xmlWriter, @object);
                        XMLString = Encoding.UTF8.GetString(memoryStream.ToArray());
                    }
                }
                // The UTF-8 writer emits a byte order mark, which decodes to a leading U+FEFF
                // character; removing it makes the string start with the XML declaration.
                if (XMLString.StartsWith(Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble()))) 
                {
                    XMLString = XMLString.Remove(0, Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble()).Length);
                }
            }
            catch
            {
            }
            return XMLString;
        }

        public static class JsonSerializator
        {
            /// <summary>
            /// One value shared by both methods and every caller; it is reset at the start of each
            /// call, so read it right after the call it concerns.
            /// </summary>
            public static string ErrMsg { get; set; }

            public static string SerializeObject(object @object)
            {
                try
                {
                    ErrMsg = string.Empty;
                    return JsonConvert.SerializeObject(@object);
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    return string.Empty;
                }
            }

            public static T DeserializeObject<T>(string @string)
            {
                try
                {
                    ErrMsg = string.Empty;
                    return JsonConvert.DeserializeObject<T>(@string);
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    // For reference types this is null, the same as deserializing the JSON text
                    // "null", so only ErrMsg tells a failure apart.
                    return default(T);
                }
            }
        }
    }

}
