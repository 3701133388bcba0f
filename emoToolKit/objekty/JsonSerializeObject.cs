using Newtonsoft.Json;

namespace emoToolKit.objekty
{
    public static class JsonSerializeObject
    {
        /// <summary>
        /// Skrót MD5 obiektu zapisanego w JSON. Służy do wykrywania zmian danych: inny skrót
        /// znaczy, że zmieniła się któraś z wartości.
        /// </summary>
        public static string CalculateMD5Hash(object input)
        {
            return AB.plik.HashString(JsonConvert.SerializeObject(input));
        }
    }
}
