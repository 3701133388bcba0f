/*
 * Opens a database session from stored server, database and credential settings, and reports
 * failure through a Boolean result plus an error text instead of throwing. Callers fill the
 * properties, call Open, and then read Conn on success or ErrMsg on failure. Open never disposes
 * the handle; the caller does that.
 */
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using SessionHandle = InsERT.Moria.Sfera.Uchwyt;

namespace emo.Nexo.Documents
{
    class Connection
    {
         /// <summary>
         /// Chooses between Windows credentials and the SQL login in UserName and Password; when
         /// true, those two are not passed to the connection data.
         /// </summary>
         public Boolean     IsWindowsAuthentication { get; set; }
         public string      Path { get; set; } = String.Empty;
         public string      Server { get; set; } = String.Empty;
         public string      DatabaseName { get; set; } = String.Empty;
         public string      UserName { get; set; } = String.Empty;
         public string      Password { get; set; } = String.Empty;
         public string      AppUserName { get; set; } = String.Empty;
         public string      AppPassword { get; set; } = String.Empty;

         /// <summary>
         /// Set only when both connecting and operator login succeed; every failure path in Open
         /// resets it to null.
         /// </summary>
         public SessionHandle Conn { get; set; }
         private InsERT.Moria.Sfera.MenedzerPolaczen menedzerPolaczen { get; set; }
         private InsERT.Moria.Sfera.DanePolaczenia danePolaczenia { get; set; }

         public string      ErrMsg { get; set; } = String.Empty;

         /// <summary>
         /// Ryzykancka Wersja Funkcji Otwarcia połączenia.
         /// </summary>
         public Boolean Open()
         {
             // Stays false unless the operator login succeeds, so the rejected-login branch and
             // the catch both return false.
             Boolean ret = false;
             try
             {
                 if (IsWindowsAuthentication == true)
                 {
                     //Połączenie za pomocą danych z logowania Windows.
                     danePolaczenia = InsERT.Moria.Sfera.DanePolaczenia.Jawne(
                         Server, DatabaseName, true, null, null, false, null, null, null, null, null, null
                     );
                 }
                 else
                 {
                     //Połączenie za pomocą danych dostępowych MS SQL Server.
                     danePolaczenia = InsERT.Moria.Sfera.DanePolaczenia.Jawne(
                         Server, DatabaseName, false, UserName, Password, false, null, null, null, null, null, null
                     );
                 }

                 menedzerPolaczen = new InsERT.Moria.Sfera.MenedzerPolaczen()
                 {
                     DostepDoUI = false
                 };

                 // Connecting to the database and logging in the application operator are separate
                 // steps; a session that connects but whose operator login fails is not kept in
                 // Conn.
                 SessionHandle uchwyt = menedzerPolaczen.Polacz(danePolaczenia, InsERT.Mox.Product.ProductId.gm);
                 if (uchwyt.ZalogujOperatora(AppUserName, AppPassword))
                 {
                     Conn = uchwyt;
                     ErrMsg = String.Empty;
                     ret = true;
                 }
                 else
                 {
                     Conn = null;
                     ErrMsg = string.Format("Nie można zalogować operatora: \"{0}\", w bazie: \"{1}\" używając użytkownika: \"{2}\"",
                         AppUserName, DatabaseName, UserName);
                 }
             }
             catch (Exception es)
             {
                 Conn = null;
                 // Same text as the rejected-login message plus the exception message in brackets,
                 // so callers can tell an exception from a refused login.
                 ErrMsg = string.Format("Nie można zalogować operatora: \"{0}\", w bazie: \"{1}\" używając użytkownika: \"{2}\", [{3}]",
                    AppUserName, DatabaseName, UserName, es.Message);
             }
             return ret;
         }
    }
}
