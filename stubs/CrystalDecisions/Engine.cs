// Stand-in for CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime), written from its callers
// (lormeVan.Set.Faktury.WFMAG). The .rpt template format cannot be read here, so a loaded report knows no
// tables, sections, subreports, parameters or formulas of its own; it keeps the logon and the values it is
// given, checks the database logon on VerifyDatabase, and ExportToDisk renders a one-page PDF naming the
// template and listing those values.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public enum ReportObjectKind
    {
        SubreportObject
    }

    public class ReportDocument : IDisposable
    {
        private string fileName;
        private readonly ConnectionInfo logon = new ConnectionInfo { Type = ConnectionInfoType.SQL };

        public ReportDocument()
        {
            Database = new Database();
            ReportDefinition = new ReportDefinition();
            DataDefinition = new DataDefinition();
            Subreports = new ReportDocuments();
            Name = string.Empty;
        }

        public string Name { get; private set; }
        public Database Database { get; private set; }
        public ReportDefinition ReportDefinition { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public ReportDocuments Subreports { get; private set; }

        /// <summary>Opens the template file; a missing file throws.</summary>
        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Nie znaleziono pliku raportu.", filename);
            }
            // This stub only checks that the file exists and keeps its path and name. Crystal
            // Reports reads the .rpt and fills tables, sections, subreports, parameter and formula
            // fields, but here they all stay empty.
            fileName = Path.GetFullPath(filename);
            Name = Path.GetFileNameWithoutExtension(filename);
        }

        public void SetDatabaseLogon(string user, string password, string server, string database)
        {
            logon.UserID = user;
            logon.Password = password;
            logon.ServerName = server;
            logon.DatabaseName = database;
            logon.IntegratedSecurity = string.IsNullOrEmpty(user);
        }

        /// <summary>Checks that the report's database can be reached with the logon given.</summary>
        public void VerifyDatabase()
        {
            EnsureLoaded();
            // This stub only opens a SQL connection with the stored logon and skips even that when
            // no server was given; it compares no report tables with the database.
            if (string.IsNullOrEmpty(logon.ServerName))
            {
                return;
            }
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = logon.ServerName,
                InitialCatalog = logon.DatabaseName ?? string.Empty,
                IntegratedSecurity = logon.IntegratedSecurity
            };
            if (!logon.IntegratedSecurity)
            {
                builder.UserID = logon.UserID;
                builder.Password = logon.Password ?? string.Empty;
            }
            using (var connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
            }
        }

        public void SetParameterValue(string name, object value)
        {
            SetParameterValue(name, value, string.Empty);
        }

        /// <summary>Sets the value of a parameter of the main report or of the named subreport.</summary>
        public void SetParameterValue(string name, object value, string subreport)
        {
            EnsureLoaded();
            ParameterFieldDefinition definition = DataDefinition.ParameterFields.FirstOrDefault(p =>
                string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(p.ReportName ?? string.Empty, subreport ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            // With ParameterFields empty after Load, every name throws in this stub unless a
            // caller added the definition itself.
            if (definition == null)
            {
                throw new ArgumentException("Nieprawidłowa nazwa parametru: " + name, nameof(name));
            }
            definition.CurrentValues.Clear();
            definition.CurrentValues.Add(new ParameterDiscreteValue { Value = value });
        }

        /// <summary>Writes the report to a file in the given format.</summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            EnsureLoaded();
            // The format is ignored. The file is a one-page PDF listing the name, template path,
            // logon target, set parameter values and formula texts, where Crystal Reports renders
            // the report's layout and data.
            var lines = new List<string>
            {
                "Raport: " + Name,
                "Szablon: " + this.fileName,
                "Baza: " + logon.ServerName + " / " + logon.DatabaseName
            };
            foreach (ParameterFieldDefinition p in DataDefinition.ParameterFields.Where(p => p.HasCurrentValue))
            {
                lines.Add(string.Format("{0}{1} = {2}", string.IsNullOrEmpty(p.ReportName) ? string.Empty : p.ReportName + ".", p.Name, p.CurrentValues[0].Value));
            }
            foreach (FormulaFieldDefinition f in DataDefinition.FormulaFields)
            {
                lines.Add(string.Format("@{0} = {1}", f.Name, f.Text));
            }
            PdfPage.Write(fileName, lines);
        }

        public void Close()
        {
            fileName = null;
        }

        public void Dispose()
        {
            Close();
        }

        private void EnsureLoaded()
        {
            if (fileName == null)
            {
                throw new InvalidOperationException("Raport nie został wczytany.");
            }
        }
    }

    public class ReportDocuments : List<ReportDocument>
    {
    }

    public class Database : IDisposable
    {
        public Database()
        {
            Tables = new Tables();
        }

        public Tables Tables { get; private set; }

        public void Dispose()
        {
        }
    }

    public class Tables : List<Table>
    {
    }

    public class Table : IDisposable
    {
        public Table()
        {
            LogOnInfo = new TableLogOnInfo();
        }

        public string Name { get; set; }
        public string Location { get; set; }
        public TableLogOnInfo LogOnInfo { get; private set; }

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            // This stub only swaps the stored object; no connection changes.
            LogOnInfo = logOnInfo;
        }

        public void Dispose()
        {
        }
    }

    public class ReportDefinition
    {
        public ReportDefinition()
        {
            Sections = new Sections();
        }

        public Sections Sections { get; private set; }
    }

    public class Sections : List<Section>
    {
    }

    public class Section
    {
        public Section()
        {
            ReportObjects = new ReportObjects();
        }

        public ReportObjects ReportObjects { get; private set; }
    }

    public class ReportObjects : List<ReportObject>
    {
    }

    public class ReportObject
    {
        public ReportObjectKind Kind { get; protected set; }
    }

    public class SubreportObject : ReportObject
    {
        private readonly ReportDocument subreport;

        internal SubreportObject(ReportDocument subreport, string name)
        {
            Kind = ReportObjectKind.SubreportObject;
            SubreportName = name;
            this.subreport = subreport;
        }

        public string SubreportName { get; private set; }

        public ReportDocument OpenSubreport(string subreportName)
        {
            if (!string.Equals(subreportName, SubreportName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Nie ma podraportu o nazwie " + subreportName, nameof(subreportName));
            }
            return subreport;
        }
    }

    public class DataDefinition
    {
        public DataDefinition()
        {
            ParameterFields = new ParameterFieldDefinitions();
            FormulaFields = new FormulaFieldDefinitions();
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
        public FormulaFieldDefinitions FormulaFields { get; private set; }
    }

    public class ParameterFieldDefinitions : List<ParameterFieldDefinition>
    {
    }

    public class ParameterFieldDefinition
    {
        public ParameterFieldDefinition()
        {
            CurrentValues = new ParameterValues();
            ReportName = string.Empty;
        }

        public string Name { get; set; }
        /// <summary>Empty for a parameter of the main report, else the subreport's name.</summary>
        public string ReportName { get; set; }
        public ParameterType ParameterType { get; set; }
        public ParameterFieldUsage ParameterFieldUsage { get; set; }
        public bool IsOptionalPrompt { get; set; }
        public ParameterValues CurrentValues { get; private set; }
        public bool HasCurrentValue => CurrentValues.Count > 0;
        internal bool Linked { get; set; }

        public bool IsLinked()
        {
            return Linked;
        }
    }

    public class FormulaFieldDefinitions : List<FormulaFieldDefinition>
    {
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
