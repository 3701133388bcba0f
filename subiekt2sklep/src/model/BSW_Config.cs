/*
 * Entity mapped to BSW_Configs, holding one configuration row per setting: API and application
 * paths, a key and tax ID, command connection credentials, a client id and secret, and debug and
 * order-update switches.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("BSW_Configs")]
    public class BSW_Config
    {
        /// <summary>
        /// The database does not generate this key, so SettingId must be assigned before insert,
        /// and a duplicate value fails the insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int SettingId { get; set; }

        public string API { get; set; }

        public string ApplicationSource { get; set; }

        public string ApplicationPath { get; set; }

        public string Key { get; set; }

        public string TaxID { get; set; }

        public string CmdUser { get; set; }

        public string CmdAppUser { get; set; }
        public string CmdPwd { get; set; }

        public string CmdAppPwd { get; set; }

        public string CmdServer { get; set; }

        public string CmdDatabase { get; set; }

        public bool? CmdIsAuth { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public bool? Debug { get; set; }

        public bool? UpdateOrders { get; set; }
    }
}
