using System;
using System.Collections.Concurrent;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;

namespace emoToolKit.Eksport
{
    /// <summary>Informacje o silniku programu w usłudze licencji i o odświeżaniu tokenów webserwisów.</summary>
    public static class getEngine
    {
        public class Wejscie
        {
            /// <summary>Identyfikator aplikacji w usłudze licencji.</summary>
            public string App { get; set; }
            public int SoftID { get; set; }
            public string ConnStr { get; set; }
            public Licencja uLicencja { get; set; }
        }

        private static readonly ConcurrentDictionary<string, bool> odswiezone = new ConcurrentDictionary<string, bool>();

        internal static void ZapiszOdswiezenie(string typWebserwisu)
        {
            odswiezone[typWebserwisu ?? string.Empty] = true;
        }

        /// <summary>
        /// true, gdy od ostatniego pytania odświeżono token webserwisu tego rodzaju (połączenie
        /// warto wtedy sprawdzić ponownie); pytanie kasuje znacznik.
        /// </summary>
        public static bool GetTokenRefresh(string typWebserwisu)
        {
            return odswiezone.TryRemove(typWebserwisu ?? string.Empty, out _);
        }

        /// <summary>
        /// Zgłasza usłudze licencji nazwę i wersję programu (nazwaWersji) dla licencji z wejscie
        /// i zapisuje datę zgłoszenia w ustawieniach licencji (DataSpr). Zwraca false, gdy usługa
        /// nie przyjęła zgłoszenia; ustawienia zostają wtedy bez zmian.
        /// </summary>
        public static bool GetAndSave(string nazwaWersji, Wejscie wejscie)
        {
            string serwis = licencje.Serwis;
            if (string.IsNullOrEmpty(serwis) || wejscie == null)
                return false;
            SendHelperREST.DoRequest<string>(serwis.TrimEnd('/') + "/aplikacja", SendHelperREST.TypeREST.Post, new
            {
                wejscie.App,
                wejscie.SoftID,
                Wersja = nazwaWersji,
                wejscie.uLicencja?.User,
                wejscie.uLicencja?.Pwd
            });
            if (SendHelperREST.LastStatusCode < 200 || SendHelperREST.LastStatusCode > 299)
                return false;
            if (wejscie.uLicencja != null)
            {
                wejscie.uLicencja.DataSpr = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
                wejscie.uLicencja.Save();
            }
            return true;
        }
    }
}
