/*
 * Holds shop connection settings under the registry name GetRegistry returns for the key "Shop".
 * The constructor hands the connection string, settings id, Maps and this object to
 * HelperBase.Open, and Save hands the same values to HelperBase.Save. The connection string,
 * registry and id are readonly, so every Save uses what Open was given.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class Shop
    {
        private readonly string ConnStr;
        private readonly string Rejestry;
        private readonly int IdUstawienia;
        /// <summary>
        /// Every entry here is flagged Koduj and spells out WithOutTrim = false and a TypeValue.
        /// Port is the only "int" entry, and Schema is the one entry whose DBName ("Baza") differs
        /// from its Name.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>() {
            new HelpersRejestry.MapRegistry() { Name = "Host", DBName = "Host",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "Schema", DBName = "Baza",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "Pwd", DBName = "Pwd",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "User", DBName = "User",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "Prefix", DBName = "Prefix",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "KluczSote", DBName = "KluczSote",Koduj = true, WithOutTrim = false, TypeValue = "string"  },
            new HelpersRejestry.MapRegistry() { Name = "Port", DBName = "Port",Koduj = true, WithOutTrim = false, TypeValue = "int"  },
        };
        public Shop(string connStr, string programName, int idUstawienia)
        {
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Shop");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            // All three readonly fields are assigned before this call because the Input built here
            // takes its ConnStr, IdUstawienia and Rejestry from them; until assigned they would
            // still be null and 0.
            HelperBase.Open(new HelperBase.Input()
            {
                IdUstawienia = IdUstawienia,
               ConnStr = ConnStr,
                Maps = Maps, Rejestry = Rejestry,

            }, this);
        }
        public void Save()
        {
            HelperBase.Save(new HelperBase.Input()
            {
                IdUstawienia = IdUstawienia,
                ConnStr = ConnStr,
                Maps = Maps, Rejestry = Rejestry,

            }, this);
        }
        
        /// <summary>
        /// These auto-properties have no initializers, so the strings start null, ShopEngine,
        /// FTPPort and SQLPort start at 0, and FTPPassiveMode and ShopDisableModRewrite start false
        /// until something assigns them.
        /// </summary>
        public int ShopEngine { get; set; }
        public string ShopLogin { get; set; }
        public string ShopPwd { get; set; }
        public string ShopUrl { get; set; }

        public string FTPType { get; set; }
        public string FTPImagePath { get; set; }
        public string FTPImageAvgPath { get; set; }
        public string FTPImageMinPath { get; set; }

        public string FTPServer { get; set; }
        public string FTPUser { get; set; }
        public string FTPPwd { get; set; }
        public string FTPWebPath { get; set; }
        public int FTPPort { get; set; }
        public int SQLPort { get; set; }
        public string SQLServer { get; set; }
        public string SQLUser { get; set; }
        public string SQLPwd { get; set; }
        public string SQLDBName { get; set; }
        public string SQLPrefix { get; set; }
        public bool FTPPassiveMode { get; set; }
        public bool ShopDisableModRewrite { get; set; }
    }
}
