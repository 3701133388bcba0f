/*
 * Maps the unit words "godzin", "minut" and "sekund" to "hour", "minute" or "second", and adds a
 * count of that unit to a DateTime. Both methods match those words exactly and case-sensitively,
 * and they treat any other value, including null, as minutes.
 */
using System;

namespace lormeVan.Get.Produkty
{
    public class Pomoc
    {

        public static string WybierzCzas(string _jednostka)
        {
            string _sJednostka = "";
            switch (_jednostka)
            {
                case "godzin":
                    _sJednostka = "hour";
                    break;
                case "minut":
                    _sJednostka = "minute";
                    break;
                case "sekund":
                    _sJednostka = "second";
                    break;
                default:
                    _sJednostka = "minute";
                    break;
            }
            return _sJednostka;
        }

        /// <summary>
        /// DodajCzas(2, "godzin", 10:00) gives 12:00. DodajCzas(2, "Godzin", 10:00) falls to the
        /// default and gives 10:02. A negative ile moves the time back.
        /// </summary>
        public static DateTime DodajCzas(int ile, string jednostka, DateTime czas)
        {
            DateTime _data = czas;
            switch (jednostka)
            {
                case "godzin":
                    _data = czas.AddHours(ile);
                    break;
                case "minut":
                    _data = czas.AddMinutes(ile);
                    break;
                case "sekund":
                    _data = czas.AddSeconds(ile);
                    break;
                default:
                    _data = czas.AddMinutes(ile);
                    break;
            }
            return _data;
        }
    }
}
