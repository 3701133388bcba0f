/*
 * Holds the MySQL connection settings for one program and setting id, stored under the program's
 * MySQL path. Every entry is marked for encryption. The constructor resolves the path, then passes
 * it with the connection string, id, Maps list and the instance to HelperBase.Open. Save passes
 * the same bundle to HelperBase.Save.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class MySQL
    {
        private readonly string ConnStr;
        private readonly int IdUstawienia;
        private readonly string Rejestry;

        /// <summary>
        /// Schema is stored under the name "Baza". Port is typed "int", so Encode turns it into
        /// decimal text before encrypting it; a null port becomes "0".
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>
        {
            new HelpersRejestry.MapRegistry { Name = "Host", DBName = "Host", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Schema", DBName = "Baza", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Pwd", DBName = "Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "User", DBName = "User", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Prefix", DBName = "Prefix", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "KluczSote", DBName = "KluczSote", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Port", DBName = "Port", Koduj = true, WithOutTrim = false, TypeValue = "int" },
        };

        /// <summary>
        /// GetRegistry has no MySQL case for Action2sGT, so for that program Rejestry is empty.
        /// </summary>
        public MySQL(string connStr, string programName, int idUstawienia)
        {
            Rejestry = HelpersRejestry.GetRegistry(programName, "MySQL");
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

        public string Host { get; set; }

        public string Schema { get; set; }

        public string Pwd { get; set; }

        public string User { get; set; }

        public string Prefix { get; set; }

        public string KluczSote { get; set; }

        /// <summary>
        /// Defaults to 0 until a value is assigned.
        /// </summary>
        public int Port { get; set; }

        #endregion Properties
    }
}
