/*
 * Holds the login setting for one program and setting id, stored under the program's Logowanie
 * path. The constructor passes the connection string, id, path, Maps list and the instance to
 * HelperBase.Open. Save passes the current path to HelperBase.Save. Here Rejestry is a public
 * settable property, so a path assigned after construction is the one Save uses.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class Logowanie
    {
        private readonly string ConnStr;
        private readonly int IdUstawienia;

        /// <summary>
        /// A single plain-text entry whose Name matches the UMatterhorn property.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>
        {
            new HelpersRejestry.MapRegistry { Name = "UMatterhorn", DBName = "UMatterhorn", Koduj = false, WithOutTrim = false, TypeValue = "string" },
        };

        /// <summary>
        /// GetRegistry maps Logowanie only for Action2sGT and Action2osCommerce; for other programs
        /// the path starts out empty.
        /// </summary>
        public Logowanie(string connStr, string programName, int idUstawienia)
        {
            Rejestry = HelpersRejestry.GetRegistry(programName, "Logowanie");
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

        /// <summary>
        /// Settable from outside, unlike the readonly Rejestry field in the other settings classes,
        /// and read by Save at call time.
        /// </summary>
        public string Rejestry { get; set; }

        public string UMatterhorn { get; set; }

        #endregion Properties
    }
}
