/*
 * Opens a SQL Server connection for the Wapro2sklep settings, or from a ready connection string,
 * and runs transactions on it through the shared Dane object. Both Open overloads check the string
 * with CheckConnection before opening. The parameterless one also keeps its connection in
 * connOrginal, which GetSQLConnORG returns even if Dane.Conn is later replaced. Transactions go
 * through Dane.Trans, and Dispose closes the connection and clears Dane.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;

namespace lormeVan.Set.Connection
{
	public class WFMAG : iConnection, IDisposable
	{
		/// <summary>
		/// Set only by Open(object). After Open(string) it stays null, so GetSQLConnORG returns
		/// null.
		/// </summary>
		private object connOrginal;

		public bool IsReconnect { get; set; }

		public string ErrMsg { get; set; }

		public string ConnStr { get; set; }

		public Wejcie Dane { get; set; }

		/// <summary>
		/// Brak używania Dane.AppConfig i Dane.DefaultConfig - jest zdefiniowany connString.
		/// </summary>
		public bool Open(string connString)
		{
			bool result = false;
			try
			{
				string error = string.Empty;
				// A failed check returns false, leaves ErrMsg as it was and does not update
				// ConnStr.
				if (valroDex.Connection.Helpers.ConnectionHelper.CheckConnection(connString, out error))
				{
					ConnStr = connString;
					SqlConnection sqlConnection = new SqlConnection(ConnStr);
					sqlConnection.Open();
					if (sqlConnection.State == global::System.Data.ConnectionState.Open)
					{
						Dane.Conn = sqlConnection;
						result = true;
					}
				}
			}
			catch (global::System.Exception ex)
			{
				result = false;
				ErrMsg = ex.Message;
			}
			return result;
		}

		public bool Open(object dbName = null)
		{
			bool result = false;
			try
			{
				ApplicationParameters applicationParameters = new ApplicationParameters
				{
					AppName = "Wapro2sklep",
					BazaCalbetro = "emow2s",
					DB = "calbetro.pl\\w2s\\DB",
					dbMultiple = "dbMultiple",
					DBName = "dbName",
					IdUstawienia = Dane.IdUstawienia
				};
				// The string comes from Dane.AppConfig and DefaultConfig with these parameters;
				// dbName is not read.
				ConnStr = new ConnectionStringHelper(new DbConnectionConfiguration(Dane.AppConfig, Dane.DefaultConfig, applicationParameters), applicationParameters).BuildConnectionString();
				string error = string.Empty;
				if (valroDex.Connection.Helpers.ConnectionHelper.CheckConnection(ConnStr, out error))
				{
					SqlConnection sqlConnection = new SqlConnection(ConnStr);
					sqlConnection.Open();
					if (sqlConnection.State == ConnectionState.Open)
					{
						connOrginal = sqlConnection;
						Dane.Conn = sqlConnection;
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				ErrMsg = ex.Message;
			}
			return result;
		}

		public void BeginTransaction()
		{
			// Starts a transaction only when a SqlConnection is stored, and keeps it in
			// Dane.Trans.
			if (Dane.Conn != null && Dane.Conn is SqlConnection)
			{
				Dane.Trans = ((SqlConnection)Dane.Conn).BeginTransaction();
			}
		}

		public void Commit()
		{
			// Trans is cleared after commit, so a later Rollback does not act on a transaction
			// that has already finished.
			if (Dane.Trans != null && Dane.Trans is SqlTransaction)
			{
				((SqlTransaction)Dane.Trans).Commit();
				Dane.Trans = null;
			}
		}

		public void Rollback()
		{
			if (Dane.Trans != null && Dane.Trans is SqlTransaction)
			{
				((SqlTransaction)Dane.Trans).Rollback();
			}
		}

		/// <summary>
		/// The null-conditional calls leave the connection alone when Open never succeeded.
		/// Dane.Conn and Dane.Trans are cleared either way.
		/// </summary>
		public void Dispose()
		{
			((SqlConnection)Dane.Conn)?.Close();
			((SqlConnection)Dane.Conn)?.Dispose();
			Dane.Conn = null;
			Dane.Trans = null;
			GC.SuppressFinalize(this);
		}

		public SqlConnection GetSQLConn()
		{
			return (SqlConnection)Dane.Conn;
		}

		public SqlConnection GetSQLConnORG()
		{
			// Returns the connection opened by Open(object), not whatever Dane.Conn holds now.
			return (SqlConnection)connOrginal;
		}

		public void ChangeDatabase(string dbName)
		{
			((SqlConnection)Dane.Conn).ChangeDatabase(dbName);
		}
	}
}
