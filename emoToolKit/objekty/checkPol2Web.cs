using System;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport;

namespace emoToolKit.objekty
{
    /// <summary>Sprawdzenie połączenia programu z webserwisem sklepu (autoryzacja kluczami z ustawień).</summary>
    public static class checkPol2Web
    {
        /// <summary>
        /// Łączy się z webserwisem (metoda "ping") kluczami z uWebserwis. Gdy w ustawieniach nie ma
        /// adresu, używa adresu przypisanego do licencji. czasPostoju: czas oczekiwania w sekundach
        /// (0: domyślny). logujBlad: zapis nieudanego połączenia do dziennika; errorLogCmd: zapis
        /// także udanego.
        /// </summary>
        public static bool Sprawdz(Webserwis uWebserwis, Licencja uLicencja, int idUstawienia, int soft, bool logujBlad, string programName, int czasPostoju, EventLogHelper evLog, string connStr, bool errorLogCmd)
        {
            if (uWebserwis == null)
                return false;
            if (string.IsNullOrWhiteSpace(uWebserwis.Serwis) && uLicencja != null && !string.IsNullOrWhiteSpace(uLicencja.Webserwis))
                uWebserwis.Serwis = uLicencja.Webserwis;

            int timeout = SendHelperREST.Timeout;
            try
            {
                if (czasPostoju > 0)
                    SendHelperREST.Timeout = czasPostoju;
                var pol = new Polaczenie(uWebserwis);
                pol.Wyslij<string>("ping", SendHelperREST.TypeREST.Get);
                bool ok = pol.Udane;
                if (!ok && logujBlad && evLog != null)
                    evLog.WriteEntry(string.Format("Brak połączenia z webserwisem {0} (ustawienie {1}): {2}", uWebserwis.Serwis, idUstawienia, pol.ErrMsg), EventType.Error);
                else if (ok && errorLogCmd && evLog != null)
                    evLog.WriteEntry(string.Format("Połączono z webserwisem {0} (ustawienie {1}).", uWebserwis.Serwis, idUstawienia), EventType.Info);
                return ok;
            }
            catch (Exception ex)
            {
                if (logujBlad && evLog != null)
                    evLog.WriteEntry("Błąd sprawdzania połączenia z webserwisem: " + ex.Message, EventType.Error);
                return false;
            }
            finally
            {
                SendHelperREST.Timeout = timeout;
            }
        }
    }
}
