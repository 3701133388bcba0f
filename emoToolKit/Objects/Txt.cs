namespace emoToolKit.Objects
{
    /// <summary>Teksty komunikatów programu.</summary>
    public static class Txt
    {
        public static class Strings
        {
            /// <summary>{0}: symbol kompletu, {1}: symbol składnika, którego nie wysłano do sklepu.</summary>
            public const string ErrSubiektWeWsylajaListyProduktowZKtorychNieWyslanoMozePrzyczynicSieDoTegoKodywKoszyku =
                "Komplet {0} zawiera produkt {1}, którego nie wysłano do sklepu; może to spowodować błędne kody w koszyku. ";

            public const string ErrbladPodczasSprawdzaniaOdpowiedzi = "Błąd podczas sprawdzania odpowiedzi. Opis: ";
        }
    }
}
