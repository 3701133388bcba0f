using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Reads the errors a business object got when nexo refused to save it, one BladInfo per
    /// error, for the messages the writers build after a failed Zapisz.
    /// </summary>
    public static class Rozszerzenia
    {
        public enum WaznoscBledu
        {
            Error,
            Warning
        }

        public class BladInfo
        {
            /// <summary>Entity, or entity fields, the error concerns.</summary>
            public string Symbol { get; set; } = string.Empty;
            public WaznoscBledu Waznosc { get; set; }
            public string Tresc { get; set; } = string.Empty;
        }

        public static BladInfo[] PodajBledy(Uchwyt uchwyt, IObiektBiznesowy obiekt)
        {
            List<BladInfo> bledy = new List<BladInfo>();
            if (obiekt == null || obiekt.Bledy == null)
                return bledy.ToArray();

            foreach (var encja in obiekt.Bledy)
            {
                string nazwaEncji = encja.GetType().Name;
                foreach (var blad in encja.Errors)
                    bledy.Add(new BladInfo { Symbol = nazwaEncji, Waznosc = WaznoscBledu.Error, Tresc = blad.ToString() });

                foreach (var blad in encja.MemberErrors)
                    bledy.Add(new BladInfo { Symbol = string.Join(", ", blad.Select(pole => nazwaEncji + "." + pole)), Waznosc = WaznoscBledu.Error, Tresc = blad.Key.ToString() });
            }
            return bledy.ToArray();
        }
    }
}
