/*
 * Stores database and operator credentials set through properties; Open then builds explicit
 * connection data, connects through a connection manager and logs the operator in on the returned
 * handle. On success Conn holds that handle and ErrMsg is emptied. On a refused login or any
 * exception, Conn becomes null and ErrMsg gets a formatted message. Callers set the properties
 * first, then call Open and check its result or ErrMsg.
 */
using InsERT.Moria.Sfera;
using InsERT.Mox.Product;
using System;

namespace calbetro.NEXO
{
	public class Connection
	{
		private bool isWindowsAuthentication;
		private string path;
		private string server;
		private string databaseName;
		private string userName;
		private string password;
		private string appUserName;
		private string appPassword;
		private Uchwyt conn;
		private MenedzerPolaczen connectionManager;
		private DanePolaczenia connectionData;
		private string errMsg;

		public bool IsWindowsAuthentication
		{
			get
			{
				return this.isWindowsAuthentication;
			}
			set
			{
				this.isWindowsAuthentication = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		public string Server
		{
			get
			{
				return this.server;
			}
			set
			{
				this.server = value;
			}
		}

		public string DatabaseName
		{
			get
			{
				return this.databaseName;
			}
			set
			{
				this.databaseName = value;
			}
		}

		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public string AppUserName
		{
			get
			{
				return this.appUserName;
			}
			set
			{
				this.appUserName = value;
			}
		}

		public string AppPassword
		{
			get
			{
				return this.appPassword;
			}
			set
			{
				this.appPassword = value;
			}
		}

		/// <summary>
		/// Null until an Open succeeds, and set back to null by any failed Open.
		/// </summary>
		public Uchwyt Conn
		{
			get
			{
				return this.conn;
			}
			set
			{
				this.conn = value;
			}
		}

		private MenedzerPolaczen menedzerPolaczen
		{
			get
			{
				return this.connectionManager;
			}
			set
			{
				this.connectionManager = value;
			}
		}

		private DanePolaczenia danePolaczenia
		{
			get
			{
				return this.connectionData;
			}
			set
			{
				this.connectionData = value;
			}
		}

		/// <summary>
		/// Empty after construction and after a successful Open.
		/// </summary>
		public string ErrMsg
		{
			get
			{
				return this.errMsg;
			}
			set
			{
				this.errMsg = value;
			}
		}

		public bool Open()
		{
			bool result = false;
			try
			{
				// The Windows branch passes true with null credentials, so UserName and Password
				// are ignored there.
				if (this.IsWindowsAuthentication)
				{
					this.danePolaczenia = DanePolaczenia.Jawne(this.Server, this.DatabaseName, true, null, null, false, null, null, null, null, null, null);
				}
				else
				{
					this.danePolaczenia = DanePolaczenia.Jawne(this.Server, this.DatabaseName, false, this.UserName, this.Password, false, null, null, null, null, null, null);
				}
				this.menedzerPolaczen = new MenedzerPolaczen
				{
					DostepDoUI = false
				};
				Uchwyt uchwyt = this.menedzerPolaczen.Polacz(this.danePolaczenia, ProductId.Subiekt, null, null, null, null, null);
				// Both the connect and the login must succeed before the handle is kept; a false
				// login result leaves Conn null.
				if (uchwyt.ZalogujOperatora(this.AppUserName, this.AppPassword))
				{
					this.Conn = uchwyt;
					this.ErrMsg = string.Empty;
					result = true;
				}
				else
				{
					this.Conn = null;
					this.ErrMsg = string.Format(Strings.Get(0), this.AppUserName, this.DatabaseName, this.UserName);
				}
			}
			catch (Exception ex)
			{
				this.Conn = null;
				// Any exception from building the data, connecting or logging in lands here, and
				// its text is the fourth format argument, where a refused login supplies only
				// three.
				this.ErrMsg = string.Format(Strings.Get(206), new object[]
				{
					this.AppUserName,
					this.DatabaseName,
					this.UserName,
					ex.Message
				});
			}
			return result;
		}

		/// <summary>
		/// With isWindowsAuthentication defaulting to false, a new instance uses user-name
		/// authentication; the handle, manager and connection data stay null until Open.
		/// </summary>
		public Connection()
		{
			this.path = string.Empty;
			this.server = string.Empty;
			this.databaseName = string.Empty;
			this.userName = string.Empty;
			this.password = string.Empty;
			this.appUserName = string.Empty;
			this.appPassword = string.Empty;
			this.errMsg = string.Empty;
		}
	}
}
