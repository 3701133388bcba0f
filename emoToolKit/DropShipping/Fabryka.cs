namespace emoToolKit.DropShipping
{
    /// <summary>Obsługa zamówień u dostawcy (dropshipping) dla dostawcy z tabeli sl_dystrybutor.</summary>
    public interface IDropShipping
    {
        int DystrybutorId { get; }

        /// <summary>Czy dla dostawcy jest integracja zamówień.</summary>
        bool IsImplemented();
    }

    public static class Fabryka
    {
        /// <summary>Obsługa dostawcy o podanym identyfikatorze; dostawca bez integracji jej nie ma.</summary>
        public static IDropShipping Wybierz(int dystrybutorId)
        {
            return new BezIntegracji(dystrybutorId);
        }

        private class BezIntegracji : IDropShipping
        {
            public BezIntegracji(int dystrybutorId)
            {
                DystrybutorId = dystrybutorId;
            }

            public int DystrybutorId { get; private set; }

            public bool IsImplemented()
            {
                return false;
            }
        }
    }
}
