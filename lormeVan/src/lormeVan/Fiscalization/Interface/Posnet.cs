/*
 * Drives a Posnet fiscal printer through the native ToolPosnet calls, either to print a receipt or
 * to test the connection. Both public methods follow the same path: map the connection type to a
 * device type, create a device handle, set its port or host and port parameters, open the device,
 * and finally close it and destroy the handle. AddReceipt first loads the printer's VAT table into
 * stawkiVAT through getVat. setReceipt then sends an optional header, the init request, one
 * request per line, the payment and the end, and cancels the receipt when any step fails. Results
 * come back as a Message, and caught exceptions are turned into one. stawkiVAT is shared instance
 * state, so getVat has to run before lines are priced or rates are listed.
 */
using lormeVan.Fiscalization.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace lormeVan.Fiscalization.Interface
{
    class Posnet : IKasa
    {
        /// <summary>
        /// VAT table from the most recent successful getVat call. Order is each rate's position in
        /// the printer's response and is sent as the vt id of a line. Until getVat succeeds the
        /// list is empty, so getVATId returns -1 for every rate.
        /// </summary>
        private List<VAT> stawkiVAT = new List<VAT>();

        /// <summary>
        /// Returns Error false with "OK" unless a step fails. PrintError is copied from setReceipt
        /// only when setReceipt reports true.
        /// </summary>
        public Message AddReceipt(Parametr param, List<Line> lines)
        {
            Message msg = new Message() { Error = false, Msg = "OK" };
            try
            {
                IntPtr hDevice = IntPtr.Zero;
                int devType = 0;
                // RS232 maps to 1, USB to 2, NETWORK to 3, and any other value falls back to 1,
                // like RS232.
                switch (param.TypeConnection)
                {
                    case Connection.RS232:
                        devType = 1;
                        break;
                    case Connection.USB:
                        devType = 2;
                        break;
                    case Connection.NETWORK:
                        devType = 3;
                        break;
                    default:
                        devType = 1;
                        break;
                }
                //create handle
                hDevice = ToolPosnet.POS_CreateDeviceHandle(devType);
                //set debug level
                ToolPosnet.POS_SetDebugLevel(hDevice, 0xFFFFFFFE);
                //set com params
                string comParam = string.Empty;
                // RS232, USB and the default case all set parameter 0x20001 to
                // "name,speed,8,N,1,S". For example, Name "COM3" and Speed 9600 give
                // "COM3,9600,8,N,1,S".
                switch (param.TypeConnection)
                {
                    case Connection.RS232:
                        comParam = string.Format("{0},{1},8,N,1,S", param.Name, param.Speed);
                        ToolPosnet.POS_SetDeviceParam(hDevice, 0x20001, comParam);
                        break;
                    case Connection.USB:
                        comParam = string.Format("{0},{1},8,N,1,S", param.Name, param.Speed);
                        ToolPosnet.POS_SetDeviceParam(hDevice, 0x20001, comParam);
                        break;
                    case Connection.NETWORK:
                        // Name must be "host:port". Exactly two parts after splitting on ':' are
                        // required, so a missing colon or extra colons return an error at once,
                        // before any device is opened. Here comParam only feeds the error text.
                        var ip = param.Name.Split(':');
                        if (ip.Length == 2)
                        {
                            comParam = string.Format("IP: {0} PORT: {1}", ip[0].Trim(), ip[1].Trim());
                            // The host goes into parameter 0x20005 and the port into 0x20006, each
                            // with surrounding spaces trimmed.
                            ToolPosnet.POS_SetDeviceParam(hDevice, 0x20005, ip[0].Trim());
                            ToolPosnet.POS_SetDeviceParam(hDevice, 0x20006, ip[1].Trim());
                        }
                        else
                        {
                            return new Message() { Error = true, Msg = "Przekazano błędne parametry połączenia." };
                        }
                        break;
                    default:
                        comParam = string.Format("{0},{1},8,N,1,S", param.Name, param.Speed);
                        ToolPosnet.POS_SetDeviceParam(hDevice, 0x20001, comParam);
                        break;
                }


                //open device
                IntPtr hLocalDevice = ToolPosnet.POS_OpenDevice(hDevice);
                // A zero handle means the open failed. The error text is read from the device
                // handle with language "pl" and is shown together with the connection parameters.
                if (hLocalDevice == IntPtr.Zero)
                {
                    string error = Marshal.PtrToStringAnsi(ToolPosnet.POS_GetErrorString(ToolPosnet.POS_GetError(hDevice), "pl"));
                    msg.Error = true;
                    msg.Msg = string.Format("Brak połączenia. Parametry: *{0}* .Opis: {1} ", comParam, error);
                }
                else
                {
                    // The VAT table must be loaded before setReceipt, because each line's VAT rate
                    // is turned into a printer id by looking it up in stawkiVAT.
                    var s = getVat(hLocalDevice);
                    if (s.Error)
                    {
                        msg.Error = true;
                        msg.Msg = s.Msg;
                    }
                    else
                    {
                        var r = setReceipt(hLocalDevice, lines, param.PaymentName, param.PaymentId, param.NIP, param.Number);
                        if (r.Error)
                        {
                            msg.Error = true;
                            msg.Msg = r.Msg;
                        }
                        else
                        {
                            msg.Error = false;
                            msg.Msg = r.Msg;
                            // PrintError is set only when it is true. A false or missing value
                            // leaves msg.PrintError at its default.
                            if (r.PrintError.HasValue)
                            {
                                if (r.PrintError.Value)
                                {
                                    msg.PrintError = r.PrintError;
                                }
                            }
                        }
                    }
                }
                //close device
                ToolPosnet.POS_CloseDevice(hLocalDevice);
                //destroy handle
                ToolPosnet.POS_DestroyDeviceHandle(hDevice);
            }
            catch (Exception ex)
            {
                // Any exception thrown along the way replaces the whole message, including results
                // from steps that had already finished.
                msg = new Message() { Error = true, Msg = ex.Message };
            }
            return msg;
        }

        /// <summary>
        /// Strips ",00" from each stored value and compares it with the trimmed rate text. For
        /// example, "23,00" matches "23", but "8,50" matches only "8,50". Returns the Order of the
        /// first match, or -1 when nothing matches. A null rate throws.
        /// </summary>
        private int getVATId(string stawka)
        {
            var x = stawkiVAT.Where(a => a.Value.Replace(",00", string.Empty) == stawka.Trim()).FirstOrDefault();
            if (x != null)
            {
                return x.Order;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads the Polish error text for the last error on the given handle, and returns an empty
        /// string if that lookup throws.
        /// </summary>
        private string GetError(IntPtr hRequest)
        {
            string msg = string.Empty;
            try
            {
                msg = Marshal.PtrToStringAnsi(ToolPosnet.POS_GetErrorString(ToolPosnet.POS_GetError(hRequest), "pl"));
            }
            catch (Exception)
            {
                msg = string.Empty;
            }
            return msg;
        }

        /// <summary>
        /// Runs the receipt sequence on an open device: header, trinit, trline for each line,
        /// trpayment, trend, then a status read. Any error marks the message and, at the end,
        /// triggers prncancel. keyName is sized 250 to match the length passed to
        /// POS_PopResponseValue.
        /// </summary>
        private Message setReceipt(IntPtr hLocalDevice, List<Line> lines, string paymentName, string paymentId, string NIP,string numerPA)
        {
            StringBuilder keyName = new StringBuilder(250);
            StringBuilder keyValue = new StringBuilder(16);
            Message msg = new Message() { Error = false, Msg = "OK" };
            uint opRes = 0;


            // The header "ftrcfg" carrying "sn,<numerPA>" is sent only when numerPA is given. A
            // failure here leaves Error true, so every later stage after trinit is skipped and the
            // receipt is cancelled.
            if (!string.IsNullOrEmpty(numerPA))
            {
                IntPtr hRequestNIP = ToolPosnet.POS_CreateRequestEx(hLocalDevice, "ftrcfg", string.Format("sn,{0}\n", numerPA));
                ToolPosnet.POS_PostRequest(hRequestNIP, 0);
                ToolPosnet.POS_WaitForRequestCompleted(hRequestNIP, 5000);
                opRes = ToolPosnet.POS_GetRequestStatus(hRequestNIP);
                if (opRes != 0)
                {
                    msg.Error = true;
                    msg.Msg = "Błąd przy dodawaniu nagłówka. Opis:" + ToolPosnet.GetError(opRes);
                }
                ToolPosnet.POS_DestroyRequest(hRequestNIP);
            }





            //inicjalizacja paragonu
            IntPtr hRequestINIT = ToolPosnet.POS_CreateRequest(hLocalDevice, "trinit");
            // Each request follows the same cycle: create, push or embed parameters, post, wait
            // with a timeout (2000 here, 5000 for header, payment and VAT), read the status, then
            // destroy.
            ToolPosnet.POS_PushRequestParam(hRequestINIT, "bm", "1");
            ToolPosnet.POS_PostRequest(hRequestINIT, 0);
            ToolPosnet.POS_WaitForRequestCompleted(hRequestINIT, 2000);
            opRes = ToolPosnet.POS_GetRequestStatus(hRequestINIT);
            // Status 0 means success. Any other status is turned into text by ToolPosnet.GetError
            // and replaces the message.
            if (opRes != 0)
            {
                msg = new Message() { Error = true, Msg = "Błąd podczas inicjalizacji paragonu. Opis:  " + ToolPosnet.GetError(opRes) };
            }
            if (!msg.Error)
            {
                decimal total = 0;
                // An empty line list counts as an error, so the receipt that was already opened is
                // cancelled below.
                if (lines.Count == 0)
                {
                    msg.Error = true;
                    msg.Msg = "Dodawanie paragonu. Nie przekazano żadnych linii do paragonu.";
                }
                else
                {
                    foreach (var line in lines)
                    {
                        // Prices go to the printer in grosze, cut toward zero: 2.935 becomes 293.
                        // The running total uses the same truncated price times Qty, rounded to
                        // whole grosze per line, so payment and end amounts match the sum of the
                        // lines.
                        int price = (int)(line.Price * 100), vatId = getVATId(line.VAT);
                        // For example, price 293 with Qty 0.5 gives 146.5, which rounds away from
                        // zero to 147 grosze.
                        total += Math.Round(price * line.Qty, MidpointRounding.AwayFromZero);

                        //na,Light Trans BOOK mod.CPOS-2 - zm,1.15\nvt,2\nil,8\nie,0\npr,293
                        string content = string.Format("na,{0}\nvt,{3}\nil,{1}\npr,{2}", line.Name, line.Qty, price, vatId);
                        // The content is turned into bytes with Encoding.Default and those bytes
                        // are read back as Windows-1250 before the text goes to the device.
                        IntPtr hRequestLine = ToolPosnet.POS_CreateRequestEx(hLocalDevice, "trline", Encoding.GetEncoding("Windows-1250").GetString(Encoding.Default.GetBytes(content)));
                        ToolPosnet.POS_PostRequest(hRequestLine, 0);
                        ToolPosnet.POS_WaitForRequestCompleted(hRequestLine, 2000);
                        opRes = ToolPosnet.POS_GetRequestStatus(hRequestLine);
                        // The first failing line stops the loop. The error quotes the product name
                        // and the exact request text that was sent.
                        if (opRes != 0)
                        {
                            msg.Error = true;
                            msg.Msg = string.Format("Błąd przy produkcie *{0}*. Linia: *{2}*. Opis: {1}", line.Name, ToolPosnet.GetError(opRes), content);
                            break;
                        }
                        ToolPosnet.POS_DestroyRequest(hRequestLine);
                    }

                }
                if (!msg.Error)
                {
                    //wpłata
                    //wa - suma przekazana do zapłaty (zapis w groszach)
                    //ty - typ płatności, konwersja: y*1000+konwersja):
                    //                                  1000 - gotówka,
                    //                                  2000 - reszta,
                    //                                  2001 - zwrot
                    //                                  3000 - czek,
                    //                                  4000 - karta
                    //                                  Typ płatności przekazywany jest w parametrze PaymentId
                    //na - nazwa płatności( płatność gotówką)
                    //u nas PaymentName
                    if (paymentName.Length > 11)
                    {
                        // The payment name is cut to its first 11 characters. A null payment name
                        // throws at the length check.
                        paymentName = paymentName.Substring(0, 11);
                    }


                    // The total is already whole grosze, so the int cast drops nothing. A total
                    // beyond the int range throws OverflowException, which AddReceipt catches. For
                    // example, lines of 147 and 337 grosze send "wa,484".
                    IntPtr hRequestPayment = ToolPosnet.POS_CreateRequestEx(hLocalDevice, "trpayment", string.Format("ty,{2}\nre,0\nwa,{0}\nna,{1}", (int)total, paymentName, paymentId));
                    ToolPosnet.POS_PostRequest(hRequestPayment, 0);
                    ToolPosnet.POS_WaitForRequestCompleted(hRequestPayment, 5000);
                    opRes = ToolPosnet.POS_GetRequestStatus(hRequestPayment);
                    if (opRes != 0)
                    {
                        msg.Error = true;
                        // The error repeats the payment request text, built the same way as the
                        // request, so the amounts in it match what was sent.
                        msg.Msg = string.Format("Błąd przy płatnościach paragonu. Linia: *{1}*. Opis: {0}", ToolPosnet.GetError(opRes), string.Format("ty,{2}\nre,0\nwa,{0}\nna,{1}", (int)total, paymentName, paymentId));
                    }
                    else
                    {
                        ToolPosnet.POS_DestroyRequest(hRequestPayment);
                        //finalizacja paragonu
                        IntPtr hRequestEND = ToolPosnet.POS_CreateRequestEx(hLocalDevice, "trend", string.Format("to,{0}\nfp,{0}", (int)total));
                        ToolPosnet.POS_PostRequest(hRequestEND, 0);
                        ToolPosnet.POS_WaitForRequestCompleted(hRequestEND, 2000);
                        uint lastStatus = ToolPosnet.POS_GetRequestStatus(hRequestEND);
                        if (lastStatus != 0)
                        {
                            // Only status 0x10004 leads to the "!sprn" status query. Every other
                            // nonzero status is reported as a finalization error and cancels the
                            // receipt.
                            if (lastStatus == 0x10004)
                            {
                                ToolPosnet.POS_DestroyRequest(hRequestEND);
                                //pobranie informacji o statusie
                                hRequestEND = ToolPosnet.POS_CreateRequest(hLocalDevice, "!sprn");
                                ToolPosnet.POS_PostRequest(hRequestEND, 0);
                                ToolPosnet.POS_WaitForRequestCompleted(hRequestEND, 2000);
                                if (ToolPosnet.POS_GetRequestStatus(hRequestEND) == 0)
                                {

                                    // Pops response fields until the call returns nonzero. The
                                    // code treats keyValue as the field name and keyName as its
                                    // content.
                                    while (ToolPosnet.POS_PopResponseValue(hRequestEND, keyValue, keyName, 250) == 0)
                                    {
                                        if (keyValue.ToString() == "pr")
                                        {
                                            // Each listed code sets a message and PrintError true
                                            // while Error stays false, so no cancel follows. When
                                            // several "pr" fields arrive, the last one wins. Codes
                                            // not listed, such as "4", leave the message
                                            // unchanged.
                                            switch (keyName.ToString())
                                            {
                                                //  podniesiona dźwignia/ otwarta pokrywa
                                                case "1":
                                                    msg.Msg = "Podniesiona dźwignia/ otwarta pokrywa.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  brak dostępu do mechanizmu
                                                    break;
                                                case "2":
                                                    msg.Msg = "Brak dostępu do mechanizmu.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  podniesiona pokrywa
                                                    break;
                                                case "3":
                                                    msg.Msg = "Podniesiona pokrywa.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //   brak papieru
                                                    break;
                                                case "5":
                                                    msg.Msg = "Brak papieru.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  nieodpowiednia temperatura
                                                    break;
                                                case "6":
                                                    msg.Msg = "Nieodpowiednia temperatura.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  chwilowy zanik zasilania
                                                    break;
                                                case "7":
                                                    msg.Msg = "Chwilowy zanik zasilania.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  błąd obcinacza
                                                    break;
                                                case "8":
                                                    msg.Msg = "Błąd obcinacza.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  błąd zasilacza
                                                    break;
                                                case "9":
                                                    msg.Msg = "Błąd zasilacza.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    //  podniesiona pokrywa przy obcinaniu
                                                    break;
                                                case "10":
                                                    msg.Msg = "Podniesiona pokrywa przy obcinaniu.";
                                                    msg.PrintError = true;
                                                    msg.Error = false;
                                                    break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When the status query itself fails, the receipt is treated
                                    // as failed and is cancelled.
                                    msg.Error = true;
                                    msg.Msg = "Błąd przy finalizacji paragonu";
                                }
                            }
                            else
                            {
                                msg.Msg = string.Format("Błąd przy finalizacji paragonu. Linia: *{1}*. Opis: {0} ", ToolPosnet.GetError(lastStatus), string.Format("to,{0}\nfp,{0}", (int)total));
                                msg.Error = true;
                            }
                        }
                        else
                        {
                            //pobranie informacji o statusie
                            ToolPosnet.POS_DestroyRequest(hRequestEND);
                            // After a successful end, "scnt" is read. Its failure marks an error,
                            // which also sends the cancel request below.
                            hRequestEND = ToolPosnet.POS_CreateRequest(hLocalDevice, "scnt");
                            ToolPosnet.POS_PostRequest(hRequestEND, 0);
                            ToolPosnet.POS_WaitForRequestCompleted(hRequestEND, 2000);
                            opRes = ToolPosnet.POS_GetRequestStatus(hRequestEND);
                            if (opRes != 0)
                            {
                                msg.Error = true;
                                msg.Msg = "Błąd przy odczycie statusów. Opis: " + ToolPosnet.GetError(opRes);
                            }
                            else
                            {

                                while (ToolPosnet.POS_PopResponseValue(hRequestEND, keyValue, keyName, 250) == 0)
                                {

                                    if (keyValue.ToString() == "pr")
                                    {

                                    }
                                }
                            }
                            ToolPosnet.POS_DestroyRequest(hRequestEND);
                        }
                    }
                }
                else
                {
                    msg.Error = true;
                }
            }
            // Runs whenever any stage has set Error, including the header stage.
            if (msg.Error)
            {
                //skasowanie paragonu
                IntPtr hRequestCANCEL = ToolPosnet.POS_CreateRequest(hLocalDevice, "prncancel");
                ToolPosnet.POS_PostRequest(hRequestCANCEL, 0);
                ToolPosnet.POS_WaitForRequestCompleted(hRequestCANCEL, 2000);
                opRes = ToolPosnet.POS_GetRequestStatus(hRequestCANCEL);
                if (opRes != 0)
                {
                    // When the cancel fails, its error text replaces the earlier description, and
                    // Error stays true.
                    msg.Msg = "Błąd przy kasowania paragonu. Opis: " + ToolPosnet.GetError(opRes);
                }
                ToolPosnet.POS_DestroyRequest(hRequestCANCEL);
            }
            return msg;
        }

        /// <summary>
        /// Reads the printer's VAT table with "vatget". The wait result is checked before the
        /// request status.
        /// </summary>
        private Message getVat(IntPtr hLocalDevice)
        {
            Message msg = new Message() { Error = false, Msg = "OK" };
            try
            {
                //pobranie stawek vat
                IntPtr hRequestVAT = ToolPosnet.POS_CreateRequest(hLocalDevice, "vatget");
                ToolPosnet.POS_PostRequest(hRequestVAT, 0);
                uint result = ToolPosnet.POS_WaitForRequestCompleted(hRequestVAT, 5000);
                if (result != 0)
                {
                    msg.Error = true;
                    // A nonzero wait result is reported together with its code and text, and the
                    // previous stawkiVAT is kept.
                    msg.Msg = string.Format("Nie zwrócono poprawnie stawek VAT (vatget->PostRequest). Komunikat: {0}, Opis : {1}", result, ToolPosnet.GetError(result));
                }
                else
                {
                    StringBuilder keyName = new StringBuilder(250);
                    StringBuilder keyValue = new StringBuilder(16);
                    uint opRes = ToolPosnet.POS_GetRequestStatus(hRequestVAT);
                    if (opRes != 0)
                    {
                        msg.Error = true;
                        msg.Msg = string.Format("Nie zwrócono poprawnie stawek VAT (vatget->GetRequestStatus). Komunikat: {0}, Opis : {1}", opRes, ToolPosnet.GetError(opRes));
                    }
                    else
                    {
                        // The old table is replaced only after a successful status. Popped pairs
                        // become Name and Value, trimmed, with Order counting from 0 in the order
                        // they arrive.
                        stawkiVAT = new List<VAT>();
                        int id = 0;
                        while (ToolPosnet.POS_PopResponseValue(hRequestVAT, keyValue, keyName, 250) == 0)
                        {
                            stawkiVAT.Add(new VAT() { Name = keyValue.ToString().Trim(), Value = keyName.ToString().Trim(), Order = id });
                            id++;
                        }
                    }
                }
                ToolPosnet.POS_DestroyRequest(hRequestVAT);
            }
            catch (Exception ex)
            {
                msg = new Message() { Error = false, Msg = "Exception: " + ex.Message + Environment.NewLine + "Stack: " + Environment.NewLine + ex.StackTrace };
            }
            return msg;
        }

        /// <summary>
        /// Opens and closes the device to prove the connection works, and optionally lists the VAT
        /// rates.
        /// </summary>
        public Message CheckConnection(Parametr param)
        {
            Message msg = new Message() { Error = false, Msg = "OK" };
            try
            {
                IntPtr hDevice = IntPtr.Zero;
                int devType = 0;
                switch (param.TypeConnection)
                {
                    case Connection.RS232:
                        devType = 1;
                        break;
                    case Connection.USB:
                        devType = 2;
                        break;
                    case Connection.NETWORK:
                        devType = 3;
                        break;
                    default:
                        devType = 1;
                        break;
                }



                // comParam is built for every connection type. It configures serial and USB
                // devices and appears in the error text for network ones too.
                string comParam = string.Format("{0},{1},8,N,1,S", param.Name, param.Speed);


                //create handle
                hDevice = ToolPosnet.POS_CreateDeviceHandle(devType);
                //set debug level
                ToolPosnet.POS_SetDebugLevel(hDevice, 0xFFFFFFFE);
                //set com params

                if (devType == 3)
                {
                    // The host is the text before the first ':' and the port the text after the
                    // last ':'. When there is no colon, both get the whole Name.
                    ToolPosnet.POS_SetDeviceParam(hDevice, 0x20005, param.Name.Split(':').First());
                    ToolPosnet.POS_SetDeviceParam(hDevice, 0x20006, param.Name.Split(':').Last());
                }
                else
                {
                    ToolPosnet.POS_SetDeviceParam(hDevice, 0x20001, comParam);
                }

                //open device
                IntPtr hLocalDevice = ToolPosnet.POS_OpenDevice(hDevice);
                if (hLocalDevice == IntPtr.Zero)
                {
                    string error = Marshal.PtrToStringAnsi(ToolPosnet.POS_GetErrorString(ToolPosnet.POS_GetError(hDevice), "pl"));
                    msg.Error = true;
                    msg.Msg = string.Format("Brak połączenia. Parametry: *{0}* .Opis: {1} ", comParam, error);
                }
                else
                {
                    msg = new Message() { Error = false, Msg = "OK" };
                }
                // With TestVAT set, the message is replaced by a list of the rates, one per line.
                if (param.TestVAT)
                {
                    var s = getVat(hLocalDevice);
                    if (s.Error)
                    {
                        msg.Error = true;
                        msg.Msg = s.Msg;
                    }
                    else
                    {
                        msg.Msg = string.Empty;
                        foreach (var v in stawkiVAT)
                        {
                            // Every "v" is removed from the name and the rest is upper-cased.
                            // Value "100,00" is shown as "zw." and "101,00" as "-". For example,
                            // Name "va" and Value "23,00" give "Stawka A , Wartość: 23,00"
                            // followed by a line break.
                            msg.Msg += string.Format("Stawka {0} , Wartość: {1} {2}", v.Name.Replace("v", string.Empty).ToUpper(), v.Value.Replace("100,00", "zw.").Replace("101,00", "-"), Environment.NewLine);
                        }
                    }
                }

                //close device
                ToolPosnet.POS_CloseDevice(hLocalDevice);
                //destroy handle
                ToolPosnet.POS_DestroyDeviceHandle(hDevice);
            }
            catch (Exception ex)
            {
                // Any exception turns the result into an error that carries the exception's
                // message.
                msg = new Message() { Error = true, Msg = ex.Message };
            }
            return msg;
        }
    }
}
