/*
 * Data classes for opening and closing ERP sessions over the web API. Connection wraps one Wejcie,
 * which pairs optional setting and order ids with a ConnectionParameters block of server, database
 * and credential strings. ConnectionDto carries the same parameters with a SessionId. CloseDto
 * names the session to end, a soft-connection flag and an optional lease id. Nested objects are
 * created on construction, so Current.AppConfig and AppConfig are not null on a new instance.
 */
using System;

namespace emo.SharedCode.webAPI
{
    public class Connection
    {
        public Wejcie Current
        {
            get;
            set;
        } = new Wejcie();
    }

    public class ConnectionParameters
    {
        public string Server
        {
            get;
            set;
        } = string.Empty;


        public string DatabaseName
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// A second database name kept beside DatabaseName; it starts empty.
        /// </summary>
        public string SecondDatabaseName
        {
            get;
            set;
        } = string.Empty;


        public bool IsWindowsAuthentication
        {
            get;
            set;
        }


        public string UserName
        {
            get;
            set;
        } = string.Empty;


        public string Password
        {
            get;
            set;
        } = string.Empty;


        public string AppUserName
        {
            get;
            set;
        } = string.Empty;


        public string AppPassword
        {
            get;
            set;
        } = string.Empty;


        public bool IsNavireo
        {
            get;
            set;
        }
    }

    public class Wejcie
    {
        /// <summary>
        /// Nullable with no initializer, so it is null unless set, and likewise OrderId.
        /// </summary>
        public int? IdUstawienia
        {
            get;
            set;
        }


        public int? OrderId
        {
            get;
            set;
        }


        public ConnectionParameters AppConfig
        {
            get;
            set;
        } = new ConnectionParameters();
    }

    /// <summary>
    /// Wrapper for one count, 0 by default.
    /// </summary>
    public class ResponseCountResult
    {
        public int Qty
        {
            get;
            set;
        }
    }

    public class CloseDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public bool IsSoftConnection
        {
            get;
            set;
        }


        /// <summary>
        /// Nullable to match ERPSessionManager.SoftLeaseResult.LeaseId, which StartSoftLease leaves
        /// null whenever it asks the caller to reconnect.
        /// </summary>
        public Guid? LeaseId
        {
            get;
            set;
        }
    }

    public class ConnectionDto
    {
        public int? IdUstawienia
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public ConnectionParameters AppConfig
        {
            get;
            set;
        } = new ConnectionParameters();
    }
}
