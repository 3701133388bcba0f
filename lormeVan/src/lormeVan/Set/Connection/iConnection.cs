/*
 * Declares a disposable SQL connection wrapper with open, transaction and database-switch calls.
 */
using System;
using System.Data.SqlClient;


namespace lormeVan.Set.Connection
{
    public interface iConnection : IDisposable
    {
        bool IsReconnect { get; set; }
        string ErrMsg { get; set; }
        string ConnStr { get; set; }
        Wejcie Dane { get; set; }


        bool Open(object dbName = null);
        void BeginTransaction();
        void Commit();
        void Rollback();

        SqlConnection GetSQLConn();
        SqlConnection GetSQLConnORG();

        void ChangeDatabase(string dbName);
        /// <summary>
        /// A string argument binds to this overload, not to Open(object dbName), and Open(null)
        /// also lands here because string beats object. A database name must be cast to object to
        /// reach the other overload.
        /// </summary>
        bool Open(string ConnStr);
    }
}
