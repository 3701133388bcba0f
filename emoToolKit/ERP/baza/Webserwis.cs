using System.Collections.Generic;

namespace emoToolKit.ERP.baza
{
    public static class Webserwis
    {
        /// <summary>
        /// Rodzaje webserwisów, w których zamówienia mają tekstowe identyfikatory (porównywane
        /// jako numery, nie liczby).
        /// </summary>
        public static readonly List<string> typyGoogle = new List<string> { "google", "googleshopping" };
    }
}
