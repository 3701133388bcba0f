/*
 * Opens a SQL Server connection for the s2s settings and runs transactions on it through the
 * shared Dane object. Open builds the connection string from Dane.AppConfig, Dane.DefaultConfig
 * and IdUstawienia, verifies it with CheckConnection, opens it and stores it in Dane.Conn.
 * Transactions live in Dane.Trans. The getters and ChangeDatabase use Dane.Conn, so they need a
 * successful Open first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;

namespace lormeVan.Set.Connection
{

	public class SubiektGT : iConnection, IDisposable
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
		/// dbName is not read. If CheckConnection fails, the result is false and ErrMsg keeps its
		/// previous value.
		/// </summary>
		public bool Open(object dbName = null)
		{
			bool result = false;
			try
			{
				ApplicationParameters applicationParameters = new ApplicationParameters
				{
					AppName = "s2s",
					BazaCalbetro = "ralrotro",
					DB = "calbetro.pl\\s2s\\DB",
					dbMultiple = "dbMultiple",
					DBName = "dbName",
					IdUstawienia = Dane.IdUstawienia
				};
				DbConnectionConfiguration dbConnectionConfiguration = new DbConnectionConfiguration(Dane.AppConfig, Dane.DefaultConfig, applicationParameters);
				ConnStr = new ConnectionStringHelper(dbConnectionConfiguration, applicationParameters).BuildConnectionString();
				string error = string.Empty;
				if (valroDex.Connection.Helpers.ConnectionHelper.CheckConnection(ConnStr, out error))
				{
					SqlConnection sqlConnection = new SqlConnection(ConnStr);
					sqlConnection.Open();
					if (sqlConnection.State == ConnectionState.Open)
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
			// Without a stored SqlConnection no transaction is started. Otherwise the transaction
			// is kept in Dane.Trans.
			if (Dane.Conn != null && Dane.Conn is SqlConnection)
			{
				Dane.Trans = ((SqlConnection)Dane.Conn).BeginTransaction();
			}
		}

		public void Commit()
		{
			if (Dane.Trans != null && Dane.Trans is SqlTransaction)
			{
				((SqlTransaction)Dane.Trans).Commit();
				// Clearing Trans after commit means a later Commit or Rollback finds nothing to
				// act on.
				Dane.Trans = null;
			}
		}

		public void Rollback()
		{
			if (Dane.Trans != null && Dane.Trans is SqlTransaction)
			{
				((SqlTransaction)Dane.Trans).Rollback();
				// Rollback clears Trans the same way Commit does, so the transaction is ended only
				// once.
				Dane.Trans = null;
			}
		}

		/// <summary>
		/// Closes and disposes the connection; does nothing to it if Open never succeeded.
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
			// Returns the same object as GetSQLConnORG, or null before Open.
			return (SqlConnection)Dane.Conn;
		}

		public SqlConnection GetSQLConnORG()
		{
			return (SqlConnection)Dane.Conn;
		}

		/// <summary>
		/// Throws NullReferenceException when no connection is stored in Dane.Conn.
		/// </summary>
		public void ChangeDatabase(string dbName)
		{
			((SqlConnection)Dane.Conn).ChangeDatabase(dbName);
		}
	}
}
