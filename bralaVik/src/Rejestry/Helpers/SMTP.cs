/*
 * Holds mail-sending settings that HelperBase.Open receives in the constructor and HelperBase.Save
 * receives in Save, each time with the same registry name (from GetRegistry with the key "SMTP"),
 * connection string, settings id and Maps list. Readonly fields keep those three values fixed
 * after construction. Maps is filled by its initializer before the constructor body passes it on.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
     public class SMTP
    {
        private readonly string ConnStr;
        private readonly string Rejestry;
        private readonly int IdUstawienia;
        /// <summary>
        /// Entries without TypeValue are the six string settings, and Host is the only one of them
        /// not flagged Koduj. Port is the single entry both flagged Koduj and typed "int". The four
        /// "bool" entries carry no Koduj flag.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>() {
            new HelpersRejestry.MapRegistry() { Name = "Host", DBName = "Host" },
            new HelpersRejestry.MapRegistry() { Name = "User", DBName = "User", Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "Pwd", DBName = "Pwd",Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "Mail", DBName = "Mail",Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "To", DBName = "To",Koduj = true },
            new HelpersRejestry.MapRegistry() { Name = "Port", DBName = "Port",Koduj = true,TypeValue="int", },
            new HelpersRejestry.MapRegistry() { Name = "Handlowiec", DBName = "Handlowiec", TypeValue = "bool" },
            new HelpersRejestry.MapRegistry() { Name = "SMTPSSL", DBName = "SMTPSSL", TypeValue = "bool" },
            new HelpersRejestry.MapRegistry() { Name = "InnyPriorytetWysylkiEmail", DBName = "InnyPriorytetWysylkiEmail", TypeValue = "bool" },
             new HelpersRejestry.MapRegistry() { Name = "SMTPTLS", DBName = "SMTPTLS", TypeValue = "bool" },
            new HelpersRejestry.MapRegistry() { Name = "Signature", DBName = "Signature",Koduj = true }
        };
        public SMTP(string connStr, string programName, int idUstawienia)
        {
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "SMTP");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        public void Save()
        {
          // Passes the full Maps list, so all eleven mapped properties go to HelperBase.Save
          // together, under the same registry and id the constructor used.
          HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);

        }

        public string Host { get; set; }
        public string User { get; set; }
        public string Pwd { get; set; }
        public string Mail { get; set; }
        public string Signature { get; set; }
        public string To { get; set; }
        public bool Handlowiec { get; set; }
        public bool SMTPSSL { get; set; }
        public bool SMTPTLS { get; set; }
        public int Port { get; set; }
        public bool InnyPriorytetWysylkiEmail { get; set; }
    }
}
