/*
 * Keeps a program's database settings, dbMultiple and dbName. The constructor passes them to
 * Helpers.HelperBase.Open, and Save passes them to HelperBase.Save. Both calls get an Input
 * holding the same connection string, registry key, settings id and Maps, plus this instance.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class DB
    {
        private readonly string ConnStr = null;
        private readonly string Rejestry = null;
        private readonly int IdUstawienia = 0;

        /// <summary>
        /// Each entry links a property to its NameOfMap name and to a TypeValue that matches the
        /// property's C# type. A new setting needs its own entry here to be included in the Maps
        /// list that Input carries. The field initializer runs before the constructor body, so Open
        /// already gets the filled list.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>()
        {
            new HelpersRejestry.MapRegistry(){Name=nameof(dbMultiple), DBName = HelpersRejestry.NameOfMap<DB>.Property(a=>a.dbMultiple), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(dbName), DBName = HelpersRejestry.NameOfMap<DB>.Property(a=>a.dbName), Koduj=false, WithOutTrim = false, TypeValue = "string"}
        };

        /// <summary>
        /// The key, id and connection string are assigned before Open, so the Input it receives
        /// holds the values passed in rather than the null and zero defaults.
        /// </summary>
        public DB(string connStr, string programName, int idUstawienia)
        {
            Rejestry = HelpersRejestry.GetRegistry(programName, "DB");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;

            Helpers.HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        public void Save()
        {
            Helpers.HelperBase.Save(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        public bool dbMultiple { get; set; }
        public string dbName { get; set; }
    }
}
