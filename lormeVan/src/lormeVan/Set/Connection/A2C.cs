/*
 * Opens a SQL Server connection for the Action2osCommerce settings and runs transactions on it,
 * keeping the connection and the transaction in the shared Dane object. Open builds a connection
 * string from Dane's configuration and IdUstawienia, checks it, then opens it and stores it in
 * Dane.Conn. BeginTransaction, Commit, Rollback, ChangeDatabase and the SQL getters all act on
 * that stored connection, so Open must succeed first. Dispose closes it and clears Dane.Conn and
 * Dane.Trans.
 */
using System;
using System.Data.SqlClient;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;

namespace lormeVan.Set.Connection
{
	internal class A2C : iConnection, IDisposable
	{
		public bool IsReconnect { get; set; }

		public string ErrMsg { get; set; }

		public string ConnStr { get; set; }

		public Wejcie Dane { get; set; }

		/// <summary>
		/// This overload always returns false with a not-implemented message.
		/// </summary>
		public bool Open(string ConnStr)
		{
			ErrMsg = "Nie zaimplementowano";
			return false;
		}

		/// <summary>
		/// dbName is not read; the database comes from the configuration. When CheckConnection
		/// fails, the method returns false and ErrMsg keeps its earlier value.
		/// </summary>
		public bool Open(object dbName = null)
		{
			bool result = false;
			try
			{
				ApplicationParameters applicationParameters = new ApplicationParameters
				{
					AppName = "Action2osCommerce",
					BazaCalbetro = "emoa2c",
					DB = "calbetro.pl\\Action2sklep\\DB",
					dbMultiple = "dbMultiple",
					DBName = "emoa2c",
					IdUstawienia = Dane.IdUstawienia
				};
				DbConnectionConfiguration dbConnectionConfiguration = new DbConnectionConfiguration(Dane.AppConfig, Dane.DefaultConfig, applicationParameters);
				ConnStr = new ConnectionStringHelper(dbConnectionConfiguration, applicationParameters).BuildConnectionString();
				string error = string.Empty;
				if (valroDex.Connection.Helpers.ConnectionHelper.CheckConnection(ConnStr, out error))
				{
					SqlConnection sqlConnection = new SqlConnection(ConnStr);
					sqlConnection.Open();
					if (sqlConnection.State == global::System.Data.ConnectionState.Open)
					{
						Dane.Conn = sqlConnection;
						result = true;
					}
					else
					{
						ErrMsg = "Brak połączenia z bazą danych:" + dbConnectionConfiguration.DatabaseName;
						result = false;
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
			// Does nothing when no SqlConnection is stored. The new transaction goes into
			// Dane.Trans for Commit or Rollback to finish.
			if (Dane.Conn != null && Dane.Conn is SqlConnection)
			{
				Dane.Trans = ((SqlConnection)Dane.Conn).BeginTransaction();
			}
		}

		public void Commit()
		{
			if (Dane.Trans != null && Dane.Trans is global::System.Data.SqlClient.SqlTransaction)
			{
				((global::System.Data.SqlClient.SqlTransaction)Dane.Trans).Commit();
				// Clearing Trans stops a later Rollback from acting on the committed transaction.
				Dane.Trans = null;
			}
		}

		public void Rollback()
		{
			if (Dane.Trans != null && Dane.Trans is global::System.Data.SqlClient.SqlTransaction)
			{
				((global::System.Data.SqlClient.SqlTransaction)Dane.Trans).Rollback();
				Dane.Trans = null;
			}
		}

		/// <summary>
		/// Throws if Dane.Conn is not a SqlConnection; when Dane.Conn is null there is nothing to
		/// close.
		/// </summary>
		public void Dispose()
		{
			if (Dane.Conn != null)
			{
				((SqlConnection)Dane.Conn).Close();
			}
			Dane.Conn = null;
			Dane.Trans = null;
		}

		public SqlConnection GetSQLConn()
		{
			// Returns null before Open, and throws InvalidCastException if Dane.Conn holds
			// anything other than a SqlConnection.
			return (SqlConnection)Dane.Conn;
		}

		public SqlConnection GetSQLConnORG()
		{
			return (SqlConnection)Dane.Conn;
		}

		/// <summary>
		/// Switches the open connection to dbName. It throws NullReferenceException when Dane.Conn
		/// is null.
		/// </summary>
		public void ChangeDatabase(string dbName)
		{
			((SqlConnection)Dane.Conn).ChangeDatabase(dbName);
		}
	}
}
