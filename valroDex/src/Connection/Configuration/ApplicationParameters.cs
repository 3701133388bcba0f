/*
 * Settings read by ConnectionStringHelper: AppName becomes the SQL application name, and the other
 * values locate the stored setting that names the working database.
 */
namespace valroDex.Connection.Configuration
{
    public class ApplicationParameters
    {
        public string AppName { get; set; }
        public string DBName { get; set; }
        public string DB { get; set; }
        public string dbMultiple { get; set; }
        public int IdUstawienia { get; set; }
        public string BazaCalbetro { get; set; }
        /// <summary>The program's own database; the same value as BazaCalbetro.</summary>
        public string BazaEmo { get => BazaCalbetro; set => BazaCalbetro = value; }
    }
}
