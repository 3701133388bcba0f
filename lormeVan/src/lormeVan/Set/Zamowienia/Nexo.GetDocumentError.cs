/*
 * Builds one text report from the messages Rozszerzenia.PodajBledy returns for a business object,
 * keeping just error-level entries.
 */
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using System;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        public static string GetDocumentError(Uchwyt Conn, IObiektBiznesowy dok)
        {
            string strError = string.Empty;
            foreach (var blad in Rozszerzenia.PodajBledy(Conn, dok))
            {
                // Severity is matched by its lowercased name, so entries whose level reads other
                // than "error" are skipped.
                if (blad.Waznosc.ToString().ToLower() == "error")
                {
                    if (!string.IsNullOrEmpty(blad.Symbol))
                    {
                        // Line breaks in the message become spaces, so each entry is one line plus
                        // a dashed separator line.
                        strError += string.Format("Symbol: {2}, Kod: {0}, Opis: {1}{3}---------{3}", 
                            blad.Waznosc.ToString(), blad.Tresc.Replace(Environment.NewLine, " "), blad.Symbol, Environment.NewLine);
                    }
                    else
                    {
                        strError += string.Format("Kod: {0}, Opis: {1}{2}---------{2}", 
                            blad.Waznosc.ToString(), blad.Tresc.Replace(Environment.NewLine, " "), Environment.NewLine);
                    }
                }
            }

            // Returns an empty string when no error-level entries exist.
            return strError;
        }
    }
}
