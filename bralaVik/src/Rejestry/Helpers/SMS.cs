/*
 * Holds five SMS settings and hands them, with a registry name, connection string, settings id and
 * the Maps list, to HelperBase.Open on construction and to HelperBase.Save on Save. The three
 * private fields are readonly, so every Save reuses the registry and id that Open received.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
     public class SMS
    {
        private readonly string ConnStr;
        private readonly string Rejestry;
        private readonly int IdUstawienia;
        /// <summary>
        /// Field initializers run before the constructor body, so this list is complete when Open
        /// receives it; On and Eco are typed "bool" like their properties, and only Login is
        /// flagged Koduj.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>() {
              new HelpersRejestry.MapRegistry() { Name = "Name", DBName = "Name" },
            new HelpersRejestry.MapRegistry() { Name = "Numer", DBName = "Numer" },
            new HelpersRejestry.MapRegistry() { Name = "Login", DBName = "Login",Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "On", DBName = "On", TypeValue = "bool" },
            new HelpersRejestry.MapRegistry() { Name = "Eco", DBName = "Eco", TypeValue = "bool" },
        };

        public SMS(string connStr, string programName, int idUstawienia)
        {
            // The registry name comes from GetRegistry with the key "MySQL", not "SMS".
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "MySQL");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        public void Save()
        {
            HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        public string Name { get; set; }
        public string Numer { get; set; }
        public string Login { get; set; }
        public bool On { get; set; }
        public bool Eco { get; set; }
    }
}
