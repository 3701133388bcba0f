/*
 * Holds web-service connection and token settings and exchanges them with HelperBase through the
 * Maps list. One constructor takes a settings id and resolves the registry name for the key
 * "Webserwis". The other also passes a marketplace number to GetRegistry and leaves IdUstawienia
 * null. Both call HelperBase.Open with the full map; Online repeats Open with a subset of entries,
 * and Save passes the full map to HelperBase.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace bralaVik.Rejestry.Helpers
{
    public class Webserwis
    {
        private readonly string ConnStr;
        private readonly string Rejestry;
        /// <summary>
        /// Nullable so that the marketplace constructor can pass no settings id; the plain
        /// constructor's int argument converts implicitly.
        /// </summary>
        private readonly int? IdUstawienia;
        private readonly string prefiks = String.Empty;
        /// <summary>The PrestaShop web service type (typWebserwisu).</summary>
        public const string PrestaWS = "WebserwisPresta";
        /// <summary>
        /// TypeValue follows each property's type: "long" for MagazynId and Magazyn2, "DateTime?"
        /// for UpdateToken and RefresTokenDate, "int" for StoreId and KatGlownaId, and none for
        /// string entries. Sandbox is stored under "SandBox", the only Name/DBName difference here.
        /// TokenDate is a Koduj string, while the two DateTime? entries are not flagged Koduj.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>()
        {
            new HelpersRejestry.MapRegistry() { Name = "Sandbox", DBName = "SandBox", TypeValue = "bool" },
            new HelpersRejestry.MapRegistry() { Name = "typWebserwisu", DBName = "typWebserwisu" },
            new HelpersRejestry.MapRegistry() { Name = "Source", DBName = "Source" },
            new HelpersRejestry.MapRegistry() { Name = "Serwis", DBName = "Serwis", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "Login", DBName = "Login", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "Pwd", DBName = "Pwd", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "BasicLogin", DBName = "BasicLogin", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "BasicPwd", DBName = "BasicPwd", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "TokenDate", DBName = "TokenDate", Koduj = true },

            new HelpersRejestry.MapRegistry() { Name = "ClientID", DBName = "ClientID", Koduj = true},
            new HelpersRejestry.MapRegistry() { Name = "CodeAuth", DBName = "CodeAuth", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "ClientSecret", DBName = "ClientSecret", Koduj = true},
            new HelpersRejestry.MapRegistry() { Name = "BasicAuth", DBName = "BasicAuth", TypeValue = "bool" },


            new HelpersRejestry.MapRegistry() { Name = "StoreId", DBName = "StoreId", Koduj = true, TypeValue = "int" },
            new HelpersRejestry.MapRegistry() { Name = "KatGlownaId", DBName = "KatGlownaId", Koduj = true, TypeValue = "int" },
            new HelpersRejestry.MapRegistry() { Name = "MagazynId", DBName = "MagazynId", Koduj = true, TypeValue = "long"  },
            new HelpersRejestry.MapRegistry() { Name = "Magazyn2", DBName = "Magazyn2",Koduj = true, TypeValue = "long"  },
            new HelpersRejestry.MapRegistry() { Name = "dataInstalacjiWebserwisu", DBName = "dataInstalacjiWebserwisu"},
              new HelpersRejestry.MapRegistry() { Name = "UpdateToken", DBName = "UpdateToken", TypeValue = "DateTime?" },
              new HelpersRejestry.MapRegistry() { Name = "LockChanges", DBName = "LockChanges", TypeValue = "bool"},
              new HelpersRejestry.MapRegistry() { Name = "RefresTokenDate", DBName = "RefresTokenDate", TypeValue = "DateTime?"}
        };
        public Webserwis(string connStr, string programName, int idUstawienia)
        {
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Webserwis");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }
        /// <summary>
        /// Sets IdUstawienia to default, which for int? is null, so the Input handed to Open and
        /// later to Save carries no settings id. The marketPlace value is used only in the registry
        /// name from GetRegistry.
        /// </summary>
        public Webserwis(string connStr, string programName, int idUstawienia, int marketPlace)
        {
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Webserwis", marketPlace);
            IdUstawienia = default;
            ConnStr = connStr;
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        /// <summary>
        /// Picks the map entries whose Name appears in variableOnline. Contains on a string array
        /// uses case-sensitive equality, and all 11 listed names match entries exactly; "MagazynId"
        /// matches, but a "magazynid" would be skipped. Where keeps the order of Maps, and the
        /// subset goes to HelperBase.Open with the same connection string, id and registry the
        /// constructor used.
        /// </summary>
        public void Online()
        {
            string[] variableOnline = new[] { "ClientID", "ClientSecret", "TokenDate", "CodeAuth", "Serwis", "Login", "Pwd", "Source", "typWebserwisu", "MagazynId","Magazyn2" };
            var registrys = Maps.Where(a => variableOnline.Contains(a.Name)).ToList();
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = registrys, Rejestry = Rejestry }, this);
        }




        /// <summary>
        /// Always passes the full Maps list, even after Online used a subset, so every mapped
        /// property goes to HelperBase.Save.
        /// </summary>
        public void Save()
        {
           HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        public string typWebserwisu { get; set; }
        public string Source { get; set; }
        public string Serwis { get; set; }
        public string Login { get; set; }
        public string Pwd { get; set; }
        public string BasicLogin { get; set; }
        public string BasicPwd { get; set; }
        public string TokenDate { get; set; }

        public DateTime? RefresTokenDate { get; set; }
        public string ClientID { get; set; }
        public string CodeAuth { get; set; }
        public string ClientSecret { get; set; }
        public bool BasicAuth { get; set; }
        public int StoreId { get; set; }
        public int KatGlownaId { get; set; }
        public long MagazynId { get; set; }
        public long Magazyn2 { get; set; }
        public string dataInstalacjiWebserwisu { get; set; }

        public bool Sandbox { get; set; }
        public DateTime? UpdateToken { get; set; }
        public bool LockChanges { get; set; }
    }
}
