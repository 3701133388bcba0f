/*
 * Runs one batch job from the command line. It parses key=value arguments into connection settings
 * and an input file name, opens a session, reads a JSON list of invoices, and creates each entry
 * either as an invoice (with a receipt first for retail sales) or as a receipt, printing where
 * requested. Each document yields one Message in msgs, while connection, file and format errors go
 * into the single msg instead. At the end the messages are serialised as JSON and written to the
 * same path the input came from.
 */
using lormeVan.Set.Faktury;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace emo.Nexo.Documents
{
    class Program
    {
        static void Main(string[] args)
        {
            // msgs collects one result per processed document; msg carries a single status
            // (connection, file or format error, or exception) and reaches the output only when
            // msgs is otherwise empty or from the catch block.
            List<Message> msgs = new List<Message>();
            Message msg = new Message();
            string outputFilePath = String.Empty;
            string inputFilePath = String.Empty;
            // Defaults to invoice mode; any other -TypeDoc value selects the receipt branch, and
            // the comparison is case-sensitive, so "fv" also creates receipts.
            string typeDoc = "FV";
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            msg.Version = version.ToString();

            try
            {
                // SQL login is the default; -IsWindowsAuthentication=true or debug mode switches
                // it.
                Connection conn = new Connection() { IsWindowsAuthentication = false };
                string libraryFullName = String.Empty;

                // Builds the Logs directory level by level under the machine-wide application data
                // folder; input and output file names are joined to this folder, so callers place
                // their JSON files there.
                String appdata = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "lormeVan Serwer");
                if (!System.IO.Directory.Exists(appdata))
                {
                    System.IO.Directory.CreateDirectory(appdata);
                }
                appdata = System.IO.Path.Combine(appdata, "emo.Nexo.Documents");
                if (!System.IO.Directory.Exists(appdata))
                {
                    System.IO.Directory.CreateDirectory(appdata);
                }
                appdata = System.IO.Path.Combine(appdata, "Logs");
                if (!System.IO.Directory.Exists(appdata))
                {
                    System.IO.Directory.CreateDirectory(appdata);
                }

                Boolean debug = false;

                // Each argument is matched by substring, and its value is the text after the first
                // '=' and before any second one; a repeated key overwrites the earlier value.
                // Arguments are applied in order, so if one throws (e.g. "-debug=yes" in
                // Convert.ToBoolean), the error reaches a file only if -inputFilePath came
                // earlier.
                foreach (String arg in args)
                {
                    if (arg.Contains("-UserName="))
                    {
                        String[] value = arg.Split('=');
                        conn.UserName = value[1];
                    }
                    else if (arg.Contains("-Password="))
                    {
                        String[] value = arg.Split('=');
                        conn.Password = value[1];
                    }
                    else if (arg.Contains("-DatabaseName="))
                    {
                        String[] value = arg.Split('=');
                        conn.DatabaseName = value[1];
                    }
                    else if (arg.Contains("-Server="))
                    {
                        String[] value = arg.Split('=');
                        conn.Server = value[1];
                    }
                    else if (arg.Contains("-AppUserName="))
                    {
                        String[] value = arg.Split('=');
                        conn.AppUserName = value[1];
                    }
                    else if (arg.Contains("-AppPassword="))
                    {
                        String[] value = arg.Split('=');
                        conn.AppPassword = value[1];
                    }
                    else if (arg.Contains("-IsWindowsAuthentication="))
                    {
                        String[] value = arg.Split('=');
                        conn.IsWindowsAuthentication = Convert.ToBoolean(value[1]);
                    }
                    else if (arg.Contains("-libraryFullName="))
                    {
                        String[] value = arg.Split('=');
                        libraryFullName = value[1];
                    }
                    else if (arg.Contains("-inputFilePath="))
                    {
                        String[] value = arg.Split('=');
                        // Output goes to the same path as the input, so the results replace the
                        // input JSON; e.g. -inputFilePath=batch.json gives ...\Logs\batch.json for
                        // both.
                        outputFilePath = String.Format(@"{0}\{1}", appdata, value[1]);
                        inputFilePath = String.Format(@"{0}\{1}", appdata, value[1]);
                    }
                    else if (arg.Contains("-TypeDoc="))
                    {
                        String[] value = arg.Split('=');
                        typeDoc = value[1];
                    }
                    else if (arg.Contains("-debug="))
                    {
                        String[] value = arg.Split('=');
                        // Convert.ToBoolean accepts only "true" or "false" in any letter case;
                        // anything else throws into the catch block.
                        debug = Convert.ToBoolean(value[1]);

                        if (debug)
                        {
                            Console.WriteLine("Naciśnij dowolny klawisz, aby rozpocząć debugowanie!");
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Debugowanie kodu generacji faktur.
                if (debug)
                {
                    // Debug mode pauses 30 seconds so a debugger can be attached, then fills each
                    // connection setting left empty with a built-in default and keeps any values
                    // given on the command line.
                    Console.WriteLine(@"Uruchomiony jest tryb debug, możesz w tym momencie dołączyć za pomocą VisualStudio do procesu.");
                    Thread.Sleep(30000);

                    //Parametry wywołania DEBUGOWANIA!!!!
                    if (String.IsNullOrEmpty(conn.UserName))
                    {
                        conn.UserName = "Szef";
                    }
                    if (String.IsNullOrEmpty(conn.Password))
                    {
                        conn.Password = "";
                    }
                    if (String.IsNullOrEmpty(conn.DatabaseName))
                    {
                        conn.DatabaseName = "new2_subiekt_nexo";
                    }
                    if (String.IsNullOrEmpty(conn.Server))
                    {
                        conn.Server = "10.10.0.10\\SQLEXPRESS";
                    }

                    if (String.IsNullOrEmpty(conn.AppUserName))
                    {
                        conn.AppUserName = "Kasjer";
                    }
                    if (String.IsNullOrEmpty(conn.AppPassword))
                    {
                        conn.AppPassword = "mox";
                    }

                    // Windows authentication is forced in debug mode whatever the argument said,
                    // so UserName and Password are not passed to the connection data there.
                    if (conn.IsWindowsAuthentication == false)
                    {
                        conn.IsWindowsAuthentication = true;
                    }

                    // Without -inputFilePath, debug mode falls back to a fixed file name in the
                    // Logs folder, so a result file is still written.
                    if (String.IsNullOrEmpty(inputFilePath))
                    {
                        String fileName = "plikDoSubiekta.txt"; //Tutaj wskazać prawidłową ścieżkę do pliku JSON
                        outputFilePath = String.Format(@"{0}\{1}", appdata, fileName);
                        inputFilePath = String.Format(@"{0}\{1}", appdata, fileName);
                    }
                    
                    if (String.IsNullOrEmpty(typeDoc))
                    {
                        typeDoc = "FV";
                    }
                }


                // On failure Open has already put the reason in ErrMsg, which becomes the status
                // message below.
                if (conn.Open())
                {
                    if (debug)
                    {
                        Console.WriteLine(@"Połączenie z bazą nawiązane wznawiam pracę.");
                        Thread.Sleep(1000);
                    }

                    if (File.Exists(inputFilePath))
                    {
                        // The whole file must be a JSON array of invoices; content that is the
                        // literal null deserialises to null and takes the format-error branch,
                        // while malformed JSON throws into the catch block.
                        List<Invoice> invoices = JsonConvert.DeserializeObject<List<Invoice>>(File.ReadAllText(inputFilePath));

                        if (invoices != null)
                        {
                            // An empty array creates no documents and leaves msgs empty, so the
                            // status msg is written instead.
                            if (typeDoc == "FV")
                            {
                                foreach (Invoice invoice in invoices)
                                {
                                    Message msgResult = new Message();
                                    {
                                        // A document object is fetched from the factory for every
                                        // invoice and bound to the shared session, with no
                                        // transaction and a new input-data object.
                                        IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);
                                        faktura.Conn = conn.Conn;
                                        faktura.Trans = null;
                                        faktura.Dane = new lormeVan.Set.Connection.Wejcie();

                                        //Sprawdzenie czy dokument to paragon, jak tak to wykonywana jest najpierw jego procedura a następnie procedura faktury.
                                        if (invoice.IsDetal == true && String.IsNullOrEmpty(invoice.TAXID))
                                        {
                                            // The retail path runs only when IsDetal is true and
                                            // TAXID is empty; an IsDetal invoice that has a TAXID
                                            // goes straight to AddInvoice.
                                            Message msgResultPar = faktura.AddReceipt(invoice);
                                            if (msgResultPar.Result == true)
                                            {
                                                // Before the invoice is added, it is marked as
                                                // retail and its ids are shifted: the incoming ErpId
                                                // moves to OrderID and ErpId takes the new receipt's
                                                // id, e.g. ErpId 500 with receipt id 812 becomes
                                                // OrderID 500, ErpId 812.
                                                invoice.IsRetailInvoice = true;
                                                invoice.OrderID = invoice.ErpId;
                                                invoice.ErpId = msgResultPar.Id;

                                                // The receipt is printed only when a fiscal device
                                                // number above zero is given; this print uses
                                                // receipt type 1 and its returned Message is
                                                // discarded.
                                                if (invoice.FiscalDevice > 0)
                                                {
                                                    ReceiptPrintInput input_receipt = new ReceiptPrintInput()
                                                    {
                                                        DokId = msgResultPar.Id,
                                                        Printer = invoice.FiscalDevice,
                                                        Time = invoice.TimeReceipt,
                                                        PrintName = invoice.ReceiptPrinter,
                                                        ReceiptType = 1,
                                                        WybranyWzorzec = invoice.WzorceReceipt
                                                    };
                                                    //Automatyczny wydruk paragonu.
                                                    faktura.PrintReceipt(input_receipt);
                                                }

                                                msgResult = faktura.AddInvoice(invoice);
                                            }
                                            else
                                            {
                                                // A failed receipt becomes the document's result and
                                                // no invoice is attempted.
                                                msgResult = msgResultPar;
                                            }
                                        }
                                        else
                                        {
                                            //Generacja zwykłej faktury.
                                            msgResult = faktura.AddInvoice(invoice);
                                        }

                                        //Jeżeli generacja faktury zakończy się sukcesem to rozpoczyna wydruk dokumentu FS
                                        if (msgResult.Result == true)
                                        {
                                            //Parametry wywołania wydruku PDF FV.
                                            IvoicePrintInput input = new IvoicePrintInput()
                                            {
                                                IdDokumentu = msgResult.Id,
                                                PrintName = invoice.PrinterName,
                                                WybranyWzorzec = invoice.Wzorce,
                                                IsDetal = Convert.ToInt32(invoice.IsDetal)
                                            };

                                            // Only a successful print copies the PDF content into
                                            // the result; a failed print leaves Result true with
                                            // no ContentFile. IsDetal is passed as 1 for true and
                                            // 0 for false.
                                            Message msgResultPDF = faktura.PrintInvoice(input);
                                            if (msgResultPDF.Result == true)
                                            {
                                                msgResult.ContentFile = msgResultPDF.ContentFile;
                                            }
                                        }

                                        // One Message is added per invoice that completes without
                                        // an exception, in input order, whatever its outcome.
                                        msgs.Add(msgResult);
                                    }
                                }
                            }
                            else
                            {
                                //Procedura generowania paragonów.
                                foreach (Invoice invoice in invoices)
                                {
                                    Message msgResult = new Message();
                                    {
                                        IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);

                                        faktura.Conn = conn.Conn;
                                        faktura.Trans = null;
                                        faktura.Dane = new lormeVan.Set.Connection.Wejcie();

                                        // Unlike the retail path above, the receipt here is
                                        // printed whether or not a fiscal device number is set,
                                        // and the receipt type comes from the invoice data.
                                        msgResult = faktura.AddReceipt(invoice);
                                        if (msgResult.Result == true)
                                        {
                                            //Parametry wywołania
                                            ReceiptPrintInput input = new ReceiptPrintInput()
                                            {
                                                DokId = msgResult.Id,
                                                Printer = invoice.FiscalDevice,
                                                Time = invoice.TimeReceipt,
                                                PrintName = invoice.ReceiptPrinter,
                                                ReceiptType = invoice.ReceiptType,
                                                WybranyWzorzec = invoice.WzorceReceipt
                                            };
                                            Message msgResultPrint = faktura.PrintReceipt(input);
                                            // ResultPrinter is copied from the print result.
                                            msgResult.ResultPrinter = msgResultPrint.Result;

                                            // ContentFile is copied only when the print succeeded
                                            // and actually returned content.
                                            if (msgResultPrint.Result == true && msgResultPrint.ContentFile != null)
                                            {
                                                msgResult.ContentFile = msgResultPrint.ContentFile;
                                            }
                                        }
                                        msgs.Add(msgResult);
                                    }
                                }
                            }
                        }
                        else
                        {
                            msg.Msg = "Niepoprawny format danych wejściowych.";
                            msg.Result = false;
                        }
                    }
                    else
                    {
                        msg.Msg = String.Format("Nie odnaleziono pliku wejściowego o podanej ścieżce, sprawdź czy podałeś prawidłową ścieżkę do pliku json wejściowego:{0}", inputFilePath);
                        msg.Result = false;
                    }

                }
                else
                {
                    msg.Msg = conn.ErrMsg;
                    msg.Result = false;
                }

                // Version and Application are stamped on the status msg on every path that reaches
                // here; per-document messages are not changed here.
                msg.Version = version.ToString();
                msg.Application = "Faktury";

                // Conn stays null if Open failed, so the session is disposed only after a
                // successful Open and once all documents are done.
                if (conn.Conn != null)
                {
                    conn.Conn.Dispose();
                    conn.Conn = null;
                }
                conn = null;
            }
            catch (Exception ex)
            {
                // Any exception discards nothing already in msgs. The error message is appended
                // after any results of documents already processed.
                msg.Version = version.ToString();
                msg.Application = "Faktury";
                // The stack trace goes into the output so the caller can see where the job
                // stopped.
                msg.Result = false;
                msg.Msg = "ERR: " + ex.Message;
                msg.StackTrace = ex.StackTrace;
                msgs.Add(msg);
            }

            // No file is written when no input path was given and debug was off, so the results
            // and any error exist only in memory for this run.
            if (String.IsNullOrEmpty(outputFilePath) == false)
            {
                // msg is written alone only when no document produced a Message and no exception
                // occurred; after an exception msg is already in msgs, so it is not added twice.
                if (msgs.Count == 0)
                {
                    msgs.Add(msg);
                }
                string result = JsonConvert.SerializeObject(msgs);
                // The output is always a JSON array, even when it holds only the status message.
                System.IO.File.WriteAllText(outputFilePath, result);
            }
        }
    }
}
