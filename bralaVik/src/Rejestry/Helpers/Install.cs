/*
 * Holds the installation settings for one program and setting id, stored under the program's
 * Install path. The constructor resolves the path once. It then passes the connection string, id,
 * path and Maps list, together with the instance itself, to HelperBase.Open. Save passes the same
 * bundle to HelperBase.Save. Each Maps entry pairs one of the three properties below with its
 * stored name, type label and encryption flag.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class Install
    {
        private readonly string ConnStr;
        private readonly int IdUstawienia;
        private readonly string Rejestry;

        /// <summary>
        /// Field initializers run before the constructor body, so this list is already filled when
        /// the constructor passes it to HelperBase.Open. czyNowaInstalacja is typed "bool", so
        /// Encode writes it as "true" or "false".
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>
        {
            new HelpersRejestry.MapRegistry { Name = "Sciezka", DBName = "Sciezka", Koduj = false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "SciezkaDLL", DBName = "SciezkaDLL", Koduj = false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "czyNowaInstalacja", DBName = "czyNowaInstalacja", Koduj = false, WithOutTrim = false, TypeValue = "bool" },
        };

        /// <summary>
        /// For a program name that GetRegistry does not know, Rejestry is empty, and that empty
        /// path is what Open and Save receive.
        /// </summary>
        public Install(string connStr, string programName, int idUstawienia)
        {
            Rejestry = HelpersRejestry.GetRegistry(programName, "Install");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;

            HelperBase.Open(new HelperBase.Input
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            },
                            this);
        }

        #region Methods

        public void Save()
        {
            HelperBase.Save(new HelperBase.Input
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            },
                            this);
        }

        #endregion Methods

        #region Properties

        public string Sciezka { get; set; }

        public string SciezkaDLL { get; set; }

        public bool czyNowaInstalacja { get; set; }

        #endregion Properties
    }
}
