/*
 * Derives a session key for a connection. The connection parameters and the session id are joined
 * with '|' and hashed with SHA-256, giving 64 uppercase hex characters without dashes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using emo.SharedCode.webAPI;

namespace lormeVan.Set.Connection
{
	public static class ConnectionExtensions
	{
		private static string GetConnectionKey(this ConnectionDto dto)
		{
			ConnectionParameters appConfig = dto.AppConfig;
			// Passwords are left out of the key, and bools print as True or False. For example:
			// "srv|erp|emo|sa|False|False|app|s1".
			return $"{appConfig.Server}|{appConfig.DatabaseName}|{appConfig.SecondDatabaseName}|{appConfig.UserName}|{appConfig.IsWindowsAuthentication}|{appConfig.IsNavireo}|{appConfig.AppUserName}|{dto.SessionId}";
		}

		public static string GetHashedConnectionKey(this ConnectionDto dto)
		{
			string connectionKey = dto.GetConnectionKey();
			using (SHA256 sHA = SHA256.Create())
			{
				byte[] bytes = Encoding.UTF8.GetBytes(connectionKey);
				return BitConverter.ToString(sHA.ComputeHash(bytes)).Replace("-", "");
			}
		}
	}
}
