/*
 * Opens and closes a web API session for the s2s settings, alongside a helper SQL connection. Open
 * builds a connection description from the configuration and opens Dane.sqlConn to the named or
 * default helper database. It then posts the description with a hashed session key to
 * api/Connection/open, and on HTTP 200 stores that key in Dane.Conn along with any lease id.
 * Dispose posts the stored key and lease id to api/Connection/close and then disposes
 * Dane.sqlConn, so it needs an earlier successful Open to have a session to close.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using bralaVik.Helpers.New;
using emo.SharedCode.Interfaces;
using emo.SharedCode.webAPI;

namespace lormeVan.Set.Connection
{
	internal class WebAPI : iConnection, IDisposable
	{
		public bool IsReconnect { get; set; }

		public string ErrMsg { get; set; }


		public string ConnStr { get; set; }


		public Wejcie Dane { get; set; }

		/// <summary>
		/// The lease id from the open response, sent back with the close request. It stays null
		/// when the server returns none.
		/// </summary>
		private Guid? LeaseId { get; set; }

		/// <summary>
		/// Timeout passed to every WebClient this class creates.
		/// </summary>
		private int timeout = 30;

		public WebAPI()
		{
			timeout = 30;
		}

		/// <summary>
		/// No transaction is kept for the web session, so this method, Commit and ChangeDatabase do
		/// nothing.
		/// </summary>
		public void BeginTransaction()
		{
		}

		public void ChangeDatabase(string dbName)
		{
		}

		public void Commit()
		{
		}

		/// <summary>
		/// Failures of the close request are reported only through ErrMsg and the event log.
		/// </summary>
		public void Dispose()
		{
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
				ConnStr = new ConnectionStringHelper(new DbConnectionConfiguration(Dane.AppConfig, Dane.DefaultConfig, applicationParameters), applicationParameters).BuildConnectionString();
				_ = string.Empty;
				if (Dane.ErrorLogCmd && Dane.evLog != null)
				{
					Dane.evLog.WriteEntry("Otwieranie połączenia SQL.", EventType.Information);
				}
				// SessionId is the hashed key that Open stored in Dane.Conn; if Dane.Conn is not a
				// string, the cast throws into the catch block. IsSoftConnection is true when
				// Dane.GUID is null or empty.
				CloseDto request = new CloseDto
				{
					SessionId = (string)Dane.Conn,
					LeaseId = LeaseId,
					IsSoftConnection = string.IsNullOrEmpty(Dane.GUID)
				};
				WebClient webClient = new WebClient("", Dane.UrlAPI, timeout);
				ResponseResult responseResult = webClient.DoRequest<ResponseResult>("api/Connection/close", RESTHttpClient.TypeREST.POST, request);
				// On status 200, ErrMsg gets the server's message, or the status code and body
				// when that message is empty.
				if (webClient.LastStatusCode == 200)
				{
					ErrMsg = ((!string.IsNullOrEmpty(responseResult.Msg)) ? responseResult.Msg : $"Kod połączenia: {webClient.LastStatusCode}. Odpowiedź: {webClient.LastResponseBody}");
					if (Dane.ErrorLogCmd && Dane.evLog != null)
					{
						Dane.evLog.WriteEntry("Prawidłowe otwarcie połączenie ze sferą NEXO. Opis: " + ErrMsg, EventType.Information);
					}
				}
				else
				{
					// responseResult may be null on a failed request, so it is checked before Msg
					// is read.
					if (responseResult != null && !string.IsNullOrEmpty(responseResult.Msg))
					{
						ErrMsg = responseResult.Msg;
					}
					else
					{
						ErrMsg = string.Format("Url: {2}. Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody, Dane.UrlAPI);
					}
					if (Dane.ErrorLogCmd && Dane.evLog != null)
					{
						Dane.evLog.WriteEntry("Błędne otwarcie połączenie ze sferą NEXO. Opis: " + ErrMsg, EventType.Warning);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg = string.Format("Błędne logowanie do programu Subiekt NEXO. Opis: {0}", ex.Message);
				if (Dane.evLog != null)
				{
					Dane.evLog.WriteEntry(ErrMsg, EventType.Error);
				}
			}
			// This runs outside the try, so the helper SQL connection is disposed even when the
			// close request fails.
			if (Dane?.sqlConn != null)
			{
				Dane.sqlConn.Dispose();
				Dane.sqlConn = null;
			}
		}

		public SqlConnection GetSQLConn()
		{
			return Dane.sqlConn;
		}

		public SqlConnection GetSQLConnORG()
		{
			return Dane.sqlConn;
		}

		/// <summary>
		/// Returns the server's Result flag on HTTP 200, and false on any other status or on an
		/// exception. Every path sets ErrMsg, including success.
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
				ConnectionStringHelper connectionStringHelper = new ConnectionStringHelper(dbConnectionConfiguration, applicationParameters);
				ConnStr = connectionStringHelper.BuildConnectionString();
				string error = string.Empty;
				// Without a database name the helper connection goes to ralrotro.
				dbName = ((dbName != null) ? dbName.ToString() : "ralrotro");
				// EmoDB is always ralrotro, while ErpDB is the configured ERP database name.
				Dane.EmoDB = "ralrotro";
				Dane.ErpDB = dbConnectionConfiguration.DatabaseName;
				if (Dane.ErrorLogCmd && Dane.evLog != null)
				{
					Dane.evLog.WriteEntry("Otwieranie połączeia SQL.", EventType.Information);
				}
				// If the check fails, Dane.sqlConn is left as it was and the web open still goes
				// ahead.
				if (valroDex.Connection.Helpers.ConnectionHelper.CheckConnection(connectionStringHelper.BuildConnectionString(dbName.ToString()), out error))
				{
					Dane.sqlConn = new SqlConnection(connectionStringHelper.BuildConnectionString(dbName.ToString()));
					Dane.sqlConn.Open();
				}
				// The DTO carries the configured credentials and, at first, Dane.GUID as
				// SessionId. GetHashedConnectionKey folds that GUID into the key.
				ConnectionDto connectionDto = new ConnectionDto
				{
					AppConfig = new ConnectionParameters
					{
						AppPassword = dbConnectionConfiguration.AppPassword,
						AppUserName = dbConnectionConfiguration.AppUserName,
						DatabaseName = dbConnectionConfiguration.DatabaseName,
						IsWindowsAuthentication = dbConnectionConfiguration.IsWindowsAuthentication,
						Password = dbConnectionConfiguration.Password,
						SecondDatabaseName = dbConnectionConfiguration.SecondDatabaseName,
						Server = dbConnectionConfiguration.Server,
						UserName = dbConnectionConfiguration.UserName,
						IsNavireo = dbConnectionConfiguration.IsNavireo
					},
					IdUstawienia = Dane.IdUstawienia,
					SessionId = Dane.GUID
				};
				// Replacing SessionId with the hash means the same configuration and GUID always
				// give the same 64-character hex key.
				connectionDto.SessionId = ConnectionExtensions.GetHashedConnectionKey(connectionDto);
				WebClient webClient = new WebClient("", Dane.UrlAPI, timeout);
				ResponseResult responseResult = webClient.DoRequest<ResponseResult>("api/Connection/open", RESTHttpClient.TypeREST.POST, connectionDto);
				if (webClient.LastStatusCode == 200)
				{
					// Dane.Conn now holds the session key string, which Dispose casts back for the
					// close request.
					Dane.Conn = connectionDto.SessionId;
					// An earlier LeaseId is kept when the response carries none.
					if (responseResult.LeaseId.HasValue)
					{
						LeaseId = responseResult.LeaseId;
					}
					result = responseResult.Result;
					ErrMsg = ((!string.IsNullOrEmpty(responseResult.Msg)) ? responseResult.Msg : $"Kod połączenia: {webClient.LastStatusCode}. Odpowiedź: {(string.IsNullOrEmpty(webClient.LastResponseBody) ? "(pusta)" : webClient.LastResponseBody)}");
				}
				else
				{
					result = false;
					if (responseResult != null && !string.IsNullOrEmpty(responseResult.Msg))
					{
						ErrMsg = responseResult.Msg;
					}
					else
					{
						ErrMsg = string.Format("Dane techniczne. Url: {2}. Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, string.IsNullOrEmpty(webClient.LastResponseBody) ? "(pusta)" : webClient.LastResponseBody, Dane.UrlAPI);
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				ErrMsg = string.Format("Błędne logowanie do programu Subiekt NEXO. Opis: {0}", ex.Message);
				if (Dane.evLog != null)
				{
					Dane.evLog.WriteEntry(ErrMsg, EventType.Error);
				}
			}
			return result;
		}

		/// <summary>
		/// This overload does nothing and always returns true.
		/// </summary>
		public bool Open(string ConnStr)
		{
			return true;
		}

		/// <summary>
		/// Acts only when IsReconnect is set. It closes the web session, clears the flag and opens
		/// a new session with the default helper database. Otherwise it does nothing.
		/// </summary>
		public void Rollback()
		{
			if (IsReconnect)
			{
				Dispose();
				IsReconnect = false;
				Open();
			}
		}
	}
}
