using System.Reflection;

namespace emoToolKit.Engines
{
    public static class SharedEngine
    {
        public static class TxtEngine
        {
            /// <summary>Nazwa programu (źródło wpisów dziennika): nazwa uruchomionego pliku programu.</summary>
            public static readonly string cProgramName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
        }
    }
}
