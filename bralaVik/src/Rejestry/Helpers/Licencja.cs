/*
 * Holds the license settings for one program and setting id. All entries except TypSklepu and
 * IsDemo are marked for encryption. Both constructors fix the path, id and connection string, then
 * pass them with Maps and the instance to HelperBase.Open. Save hands the same values to
 * HelperBase.Save. One constructor takes the path directly, and the other derives it from the
 * program's Licencja group.
 */
using System;
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class Licencja : IDisposable
    {
        private readonly string ConnStr;
        private readonly int IdUstawienia;
        private readonly string Rejestry;

        /// <summary>
        /// Each Name matches a property below. TypSklepu is stored under "typSklepu", which differs
        /// in case, so stored rows use the lowercase form. IsDemo is the only non-text entry and is
        /// encoded as "true" or "false".
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>
        {
            new HelpersRejestry.MapRegistry { Name = "Data", DBName = "Data", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "DataSpr", DBName = "DataSpr", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "User", DBName = "User", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Pwd", DBName = "Pwd", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "Webserwis", DBName = "Webserwis", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "TypSklepu", DBName = "typSklepu", Koduj = false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "DataCheck", DBName = "DataCheck", Koduj = true, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry { Name = "IsDemo", DBName = "IsDemo", Koduj = false, WithOutTrim = false, TypeValue = "bool" },
        };

        /// <summary>
        /// Uses the rejestry path exactly as given, without calling GetRegistry, so a caller can
        /// point the license at any stored path.
        /// </summary>
        public Licencja(string connStr, string programName, int idUstawienia, string rejestry)
        {
            Rejestry = rejestry;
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

        /// <summary>
        /// Resolves the path from the Licencja group, which gives bare "Licencja" for
        /// migration.shop and Shop2Base.
        /// </summary>
        public Licencja(string connStr, string programName, int idUstawienia)
        {
            Rejestry = HelpersRejestry.GetRegistry(programName, "Licencja");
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

        /// <summary>
        /// Lets instances sit in a using block; the only work done is telling the garbage collector
        /// to skip finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion Methods

        #region Properties

        public string Data { get; set; }

        public string DataSpr { get; set; }

        public string User { get; set; }

        public string Pwd { get; set; }

        public string Webserwis { get; set; }

        public string TypSklepu { get; set; }

        public string DataCheck { get; set; }

        public bool IsDemo { get; set; }

        #endregion Properties
    }
}
