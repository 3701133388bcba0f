using System.Threading;

namespace Protection
{
    /// <summary>
    /// Start of the protector's runtime, called by the settings window before it builds anything
    /// (sklep_ustawienia's constructor). The protector's own body is not in the sources; this one
    /// marks the runtime as started, once per process, so repeated windows start it only once.
    /// </summary>
    public static class RuntimeGuard
    {
        private static int uruchomiony;

        public static void Initialize()
        {
            Interlocked.CompareExchange(ref uruchomiony, 1, 0);
        }
    }
}
