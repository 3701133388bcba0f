/*
 * Carries the input and state for one connection: the plain SqlConnection, the ERP connection
 * object in Conn, the Trans marker, the configuration sources and flags such as TrzymajPolaczenie.
 * Navireo reads and fills these fields, and the constructor starts the object with no connections
 * and no kept connection.
 */
using bralaVik.Helpers;
using System.Data.SqlClient;
using InsERT.Moria.Sfera;
using InsERT.Moria.Dokumenty;
using valroDex.Connection.Configuration;

namespace lormeVan.Set.Connection
{
    public class Wejcie
    {
        public string GUID { get; set; } = string.Empty;
        public bool ErrorLogCmd { get; set; }
        public EventLogHelper evLog { get; set; }
        public SqlConnection sqlConn { get; set; }
        public string ErpDB { get; set; }
        public string EmoDB { get; set; }
        public string UrlAPI { get; set; } = string.Empty;

        /// <summary>
        /// Obiekt połączenia danego serwera wykorzytywany w procesach integracji z ERP
        /// </summary>
        public object Conn { get; set; }

        /// <summary>
        /// Alternitywa dla poprzedniego pola connection
        /// </summary>
        public object Trans { get; set; }
        public IDbConnectionConfigurationParameters AppConfig { get; set; }
        public IDbConnectionConfigurationParameters DefaultConfig { get ; set; }
        public bool TrzymajPolaczenie { get; set; }
        /// <summary>
        /// Static, so one ERP connection object is shared by every instance; Navireo.Open reuses it
        /// when TrzymajPolaczenie is set.
        /// </summary>
        public static object ConnStat { get; set; }
        public int IdUstawienia { get; set; }
        public bool WithOutConnection { get; set; }
        public int OrderId { get; set; }
        public bool EnableUI { get; set; }

        public Wejcie()
        {
            OrderId = 0;
            sqlConn = null;
            Conn = Trans = null;
            TrzymajPolaczenie = false;
        }
    }
}
