using System.ComponentModel;
using System.Reflection;

namespace valroDex
{
    /// <summary>
    /// Names of the databases the program connects to by role.
    /// </summary>
    public static class teConnSettings
    {
        /// <summary>
        /// Connections to the program's own database ("ralrotro", as ApplicationParameters.BazaCalbetro).
        /// </summary>
        public enum MsSQLConn2Database
        {
            [Description("ralrotro")]
            emo_conn,
            [Description("ralrotro")]
            emo_InsERT,
            [Description("ralrotro")]
            emo1
        }

        /// <summary>
        /// The database name of the connection (its Description).
        /// </summary>
        public static string toString(this MsSQLConn2Database database)
        {
            FieldInfo field = typeof(MsSQLConn2Database).GetField(database.ToString());
            DescriptionAttribute description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : database.ToString();
        }
    }
}
