/*
 * Caches the string result of every IQuery method on the object Fabryka.GetQuery returns for a
 * program, keyed by method name, in one static list. GetWartosc fills the list on first use, or
 * when it holds no entries for the requested program, then answers lookups from it.
 */
namespace lormeVan.Get.Query
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class ConfigurationManager
    {
        public static List<Zapytania> Wartosc;
        public static void Ustawienia(int program)
        {
            // A new list replaces the old one, so entries loaded for an earlier program are
            // dropped.
            Wartosc = new List<ConfigurationManager.Zapytania>();
            IQuery a = Fabryka.GetQuery(program);
            foreach (System.Reflection.MethodInfo m in typeof(IQuery).GetMethods())
            {
                // Each IQuery method is called with no arguments, and its result is stored via
                // ToString.
                object res = m.Invoke(a, null);
                Wartosc.Add(new Zapytania()
                {
                    program = program,
                    name = m.Name,
                    query = res.ToString()
                });
            }
        }

        public static string GetWartosc(int program, string name)
        {
            if (Wartosc == null) Ustawienia(program);
            else if (Wartosc != null && Wartosc.Where(a => a.program == program).Count() == 0) Ustawienia(program);

            string w = string.Empty;
            // Returns the empty string unless exactly one entry matches both name and program.
            if (Wartosc.Where(a => a.name == name && a.program == program).Count() == 1)
            {
                w = Wartosc.Where(a => a.name == name).Take(1).Single().query;
            }
            return w;
        }

        public class Zapytania
        {
            public string name { get; set; }
            public string query { get; set; }
            public int program { get; set; }
        }
    }
}
