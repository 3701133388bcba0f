/*
 * Parses the command-line arguments, loads a NexoDocument from JSON, opens a Connection built from
 * those arguments and passes the document to Document.AddInvoice or Document.AddWZ. A Message is
 * prepared before the try block, so read, parse, connect and creation errors still end up in the
 * output file. The finally block disposes the Sfera handle on every path through the try.
 */
using emo.NEXO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace calbetro.NEXO
{
    /// <summary>
    /// Started by 001 Set/PZ/Nexo.cs (B2BPZ) with -sqlNT -sqlServer -sqlSchema -sqlUser -sqlPwd -AppUser -AppPwd -ID -typeDoc:
    /// reads input-ID.json (a Document) from the B2B folder, creates a sales invoice (typeDoc 1) or a goods issue (any other)
    /// and writes the result as output-ID.json (a Message) beside it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Dictionary<string, string> arg = new Dictionary<string, string>();
            foreach (string a in args)
            {
                // Only "-name=value" arguments count, split at the first "="; "-typeDoc=1" gives
                // key "typeDoc" and value "1". A bare "-sqlNT" is skipped, and a repeated name
                // keeps its last value.
                if (a.StartsWith("-") && a.Contains("="))
                {
                    arg[a.Substring(1, a.IndexOf('=') - 1)] = a.Substring(a.IndexOf('=') + 1);
                }
            }

            // Without -ID the files become "input-.json" and "output-.json".
            string id = arg.ContainsKey("ID") ? arg["ID"] : string.Empty;
            string typeDoc = arg.ContainsKey("typeDoc") ? arg["typeDoc"] : string.Empty;
            string app_data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl", "subiekt2sklep", "B2B");
            Document.Message msg = new Document.Message { DocumentType = typeDoc == "1" ? 5 : 7, StackTrace = string.Empty };

            Connection conn = new Connection();
            try
            {
                Document.NexoDocument doc = JsonConvert.DeserializeObject<Document.NexoDocument>(File.ReadAllText(Path.Combine(app_data, string.Format("input-{0}.json", id))));
                msg.ShopId = doc.ShopId;
                msg.OrderNumber = doc.OrderNumber;

                // Convert.ToBoolean throws on text other than true or false, and the catch below
                // reports that failure.
                conn.IsWindowsAuthentication = arg.ContainsKey("sqlNT") && Convert.ToBoolean(arg["sqlNT"]);
                conn.Server = arg.ContainsKey("sqlServer") ? arg["sqlServer"] : string.Empty;
                conn.DatabaseName = arg.ContainsKey("sqlSchema") ? arg["sqlSchema"] : string.Empty;
                conn.UserName = arg.ContainsKey("sqlUser") ? arg["sqlUser"] : string.Empty;
                conn.Password = arg.ContainsKey("sqlPwd") ? arg["sqlPwd"] : string.Empty;
                conn.AppUserName = arg.ContainsKey("AppUser") ? arg["AppUser"] : string.Empty;
                conn.AppPassword = arg.ContainsKey("AppPwd") ? arg["AppPwd"] : string.Empty;

                if (conn.Open())
                {
                    if (typeDoc == "1")
                    {
                        // The returned Message replaces msg entirely, so ShopId and OrderNumber
                        // now come from AddInvoice.
                        msg = Document.AddInvoice(doc.Lines, doc.OrderNumber, doc.ShopId, doc.NumerWewnetrzny, doc.TaxId, doc.DistributorId, doc.Warehouse, doc.CenyNetto, doc.CennikId, doc.SkutekMagazynowy, doc.Waluta, doc.PaymentId, conn.Conn);
                    }
                    else
                    {
                        msg = Document.AddWZ(doc.Lines, doc.OrderNumber, doc.ShopId, doc.NumerWewnetrzny, doc.TaxId, doc.DistributorId, doc.Warehouse, doc.CenyNetto, doc.CennikId, doc.SkutekMagazynowy, doc.Waluta, conn.Conn);
                    }
                }
                else
                {
                    msg.Result = false;
                    msg.Msg = conn.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                msg.Result = false;
                msg.Msg = ex.Message;
                msg.StackTrace = ex.StackTrace;
            }
            finally
            {
                // Conn is null when Open failed, so there is nothing to dispose.
                if (conn.Conn != null)
                {
                    conn.Conn.Dispose();
                }
            }

            // The write is outside the try, so a failure here escapes Main.
            File.WriteAllText(Path.Combine(app_data, string.Format("output-{0}.json", id)), JsonConvert.SerializeObject(msg));
        }
    }
}
