/*
 * Thin wrappers over Newtonsoft.Json with default settings; blank or null text reads back as the
 * type's default instead of throwing.
 */
using Newtonsoft.Json;

namespace emoToolKit.Helpers
{
    public static class ConversionHelper
    {
        /// <summary>Zapis obiektów w raportach jako JSON i odczyt z powrotem.</summary>
        public static class JsonSerializator
        {
            public static string SerializeObject(object value)
            {
                return JsonConvert.SerializeObject(value);
            }

            public static T DeserializeObject<T>(string json)
            {
                return string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
}
