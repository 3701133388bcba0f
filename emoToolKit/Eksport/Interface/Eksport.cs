using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace emoToolKit.Eksport.Interface
{
    /// <summary>Wynik operacji eksportu.</summary>
    public enum ResultStatus
    {
        OK = 0,
        Error = 1,
        Warning = 2
    }

    /// <summary>
    /// Dziennik eksportu do pliku: katalog z ustawienia aplikacji "EksportLogDir" (domyślnie
    /// "logs" obok programu), plik eksport-RRRRMMDD.log. Zapamiętuje ostatnie wyniki importu
    /// produktów i stanów do zapisania po zakończeniu.
    /// </summary>
    public static class Eksport
    {
        private static readonly object blokada = new object();

        /// <summary>Wyniki ostatniego importu produktów (do zapisania w dzienniku).</summary>
        public static string LastResultsLoggingProductImport { get; set; } = string.Empty;

        /// <summary>Wyniki ostatniego importu stanów (do zapisania w dzienniku).</summary>
        public static string LastResultsLoggingStateImport { get; set; } = string.Empty;

        public static string KatalogDziennika
        {
            get
            {
                string dir = ConfigurationManager.AppSettings["EksportLogDir"];
                return string.IsNullOrWhiteSpace(dir) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs") : dir;
            }
        }

        public static void SaveLog(string tekst)
        {
            Zapisz("INFO", tekst);
        }

        /// <summary>Zapisuje tekst z wynikiem (ResultStatus jako liczba).</summary>
        public static void SaveLog(string tekst, int wynik)
        {
            Zapisz(Enum.IsDefined(typeof(ResultStatus), wynik) ? ((ResultStatus)wynik).ToString() : wynik.ToString(), tekst);
        }

        /// <summary>Zapis wyniku w formacie dziennika modułu sklepu (DNN): wynik i tekst w jednym wierszu.</summary>
        public static void SaveLogDotnetNuke(string tekst, int wynik)
        {
            Zapisz("DNN", string.Format("{0};{1}", wynik, tekst));
        }

        public static void SaveLogException(Exception ex, int id, string tekst)
        {
            Zapisz("ERROR", string.Format("{0} [{1}] {2}{3}{4}", tekst, id, ex?.Message, Environment.NewLine, ex?.StackTrace));
        }

        private static void Zapisz(string rodzaj, string tekst)
        {
            string wiersz = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, rodzaj, tekst);
            try
            {
                lock (blokada)
                {
                    Directory.CreateDirectory(KatalogDziennika);
                    File.AppendAllText(Path.Combine(KatalogDziennika, "eksport-" + DateTime.Now.ToString("yyyyMMdd") + ".log"), wiersz + Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(wiersz + " (nie zapisano dziennika: " + e.Message + ")");
            }
        }
    }
}
