/*
 * Internal class whose static Initialize method and constructor have empty bodies.
 */
namespace Bootstrap
{
    internal class StartupState
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }

        public StartupState()
        {
        }
    }
}
