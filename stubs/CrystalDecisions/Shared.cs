// Stand-in for CrystalDecisions.Shared (Crystal Reports runtime), written from its callers
// (lormeVan.Set.Faktury.WFMAG): connection and parameter descriptions, export formats.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ConnectionInfoType
    {
        SQL
    }

    public enum ExportFormatType
    {
        PortableDocFormat
    }

    public enum ParameterType
    {
        ReportParameter,
        StoreProcedureParameter
    }

    public enum ParameterFieldUsage
    {
        NotInUse,
        InUse
    }

    /// <summary>Database logon of a report table.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }
        public ConnectionInfoType Type { get; set; }
    }

    public class TableLogOnInfo
    {
        public TableLogOnInfo()
        {
            ConnectionInfo = new ConnectionInfo();
        }

        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    /// <summary>Current values of a parameter.</summary>
    public class ParameterValues : List<ParameterDiscreteValue>
    {
    }
}
