/*
 * Sends sales receipts to a Novitus fiscal printer through the NFPDrv native driver, and reports
 * the printer's VAT rate table. Both public methods follow the same sequence: initialise the
 * driver, open a USB, serial or TCP link chosen by param.TypeConnection, read the rate table into
 * stawkiVAT with StawkaVat, then either print through PrintReceipt or list the rates, and finally
 * close the driver. Each ndrv_ioctrl call takes a structure copied into unmanaged memory with
 * Marshal.StructureToPtr, plus a numeric command code. StawkaVat must run before PrintReceipt,
 * because item tax letters are looked up in stawkiVAT.
 */
using Novitus.NFPDrv;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using bralaVik;

namespace lormeVan.Fiscalization.Interface
{
    /// <summary>
    /// Instances keep the rate table in stawkiVAT between calls, so both public methods work on the
    /// same list.
    /// </summary>
    class Novitius : IKasa
    {
        /// <summary>
        /// Only StawkaVat adds to this list, and nothing in this class clears it. Each successful
        /// connection on the same instance appends another seven entries, and FirstOrDefault
        /// lookups then match the earliest ones.
        /// </summary>
        private List<VAT> stawkiVAT = new List<VAT>();

        /// <summary>
        /// Reads the seven tax rates A–G from the printer. It sends an InfoType with infoType 0
        /// using command 8, then passes a ReadSTATUS buffer with command 9. The structure is read
        /// back from that same unmanaged memory, so the values are whatever the driver wrote there.
        /// </summary>
        private void StawkaVat()
        {
            InfoType infoType = new InfoType();
            infoType.infoType = 0;
            var ptrToInfoDay = Marshal.AllocHGlobal(
                Marshal.SizeOf(infoType));
            Marshal.StructureToPtr(
                infoType,
                ptrToInfoDay,
                false);

            var readSTATUS = new ReadSTATUS();
            var ptrToReadSTATUS = Marshal.AllocHGlobal(
                Marshal.SizeOf(readSTATUS));
            Marshal.StructureToPtr(
                readSTATUS,
                ptrToReadSTATUS,
                false);

            var retVal = Api.ndrv_ioctrl(
                8,
                ptrToInfoDay,
                       Marshal.SizeOf(infoType), 0);
            retVal = Api.ndrv_ioctrl(
               9,
               ptrToReadSTATUS,
                      Marshal.SizeOf(readSTATUS), 0);
            readSTATUS = (ReadSTATUS)Marshal.PtrToStructure(
            ptrToReadSTATUS, typeof(ReadSTATUS));
            // If all seven rates are zero, nothing is added and stawkiVAT stays as it was. With an
            // empty list, every item later falls back to letter A.
            if (readSTATUS.ptuA != 0 ||
                readSTATUS.ptuB != 0 ||
                readSTATUS.ptuC != 0 ||
                readSTATUS.ptuD != 0 ||
                readSTATUS.ptuE != 0 ||
                readSTATUS.ptuF != 0 ||
                readSTATUS.ptuG != 0)
            {
                // Each Value is the raw integer as text; for example, a rate reported as 2300 is
                // stored as "2300". PrintReceipt compares against this form, and CheckConnection
                // divides it by 100.
                stawkiVAT.Add(new VAT { Order = 1, Name = "A", Value = readSTATUS.ptuA.ToString() });
                stawkiVAT.Add(new VAT { Order = 2, Name = "B", Value = readSTATUS.ptuB.ToString() });
                stawkiVAT.Add(new VAT { Order = 3, Name = "C", Value = readSTATUS.ptuC.ToString() });
                stawkiVAT.Add(new VAT { Order = 4, Name = "D", Value = readSTATUS.ptuD.ToString() });
                stawkiVAT.Add(new VAT { Order = 5, Name = "E", Value = readSTATUS.ptuE.ToString() });
                stawkiVAT.Add(new VAT { Order = 6, Name = "F", Value = readSTATUS.ptuF.ToString() });
                stawkiVAT.Add(new VAT { Order = 7, Name = "G", Value = readSTATUS.ptuG.ToString() });
            }
        }

        /// <summary>
        /// Prints one receipt and returns 0. It returns -1 when a line has price 0, when the
        /// receipt cannot be opened, or when closing it with payment fails.
        /// </summary>
        private int PrintReceipt(List<Line> lines, string numer, int paymentID, string paymentName)
        {
            // This check runs before anything is sent to the printer, so a zero-price line never
            // leaves an opened receipt behind.
            if (lines.Where(a => a.Price == 0).Count() > 0)
            {
                return -1;
            }

            var startReceipt = new StartReceipt();
            startReceipt.numberOfLines = 0;
            var ptrToStartReceipt = Marshal.AllocHGlobal(Marshal.SizeOf(startReceipt));
            Marshal.StructureToPtr(startReceipt, ptrToStartReceipt, false);
            // Opening uses a StartReceipt with numberOfLines 0. A -1 from the driver ends the
            // method here, before any item is sent.
            if (Api.ndrv_ioctrl(200, ptrToStartReceipt, Marshal.SizeOf(startReceipt), 4) == -1)
            {
                return -1;
            }

            // n numbers the items from 1 in the order they are sent. sum totals the brutto values
            // in grosz and becomes both the receipt sum and the paid amount.
            int n = 1;
            long sum = 0;
            IntPtr ptrToItem;
            // Gives a fixed quantity format: en-US supplies a dot as the decimal separator, with
            // four decimals and no group separator. For example, quantity 1234.5 becomes
            // "1234.5000" whatever the machine's culture.
            var numberFormat = new CultureInfo("en-US", false).NumberFormat;
            numberFormat.NumberDecimalDigits = 4;
            numberFormat.NumberGroupSeparator = "";

            // Items are sent from cheapest to most expensive. OrderBy is stable, so lines with
            // equal prices keep their input order.
            lines = lines.OrderBy(x => x.Price).ToList();

            // Only positive prices are sent. Zero was rejected above, and lines with a negative
            // price are skipped without an error.
            foreach (var line in lines.Where(a => a.Price > 0))
            {
                var item = new Item();
                item.numberOfLine = n;               // (int) number of line - must be sequential
                item.name = line.Name;  // (char[48]) name or item    
                item.unit = line.JM;              // (char[6]) unit of pruchase (e.g. kilo, box, p.)
                item.qtty = line.Qty.ToString("N", numberFormat);                 // (char[12]) quantity indicated in string 12-9-9 ie: '123456789012' or  '123456789.123456789' or '12345.12345' (x.y -> 13,4) 

                // Turns the VAT text into the printer's integer form: "23" becomes 2300 and "zw"
                // becomes 10000. Any other unparsable text leaves 0, which matches only a rate
                // stored as "0".
                int vat = 0;
                if (int.TryParse(line.VAT, out vat))
                {
                    vat *= 100;
                }
                else if (line.VAT == "zw")
                {
                    vat = 10000;
                }

                // The first rate whose stored text equals the converted value wins; for example,
                // 2300 matches a rate stored as "2300".
                VAT v = stawkiVAT.Where(x => x.Value == vat.ToString()).FirstOrDefault();

                // Falls back to "A" when no configured rate matches, and item.ptu on the next line
                // takes the same letter.
                line.VATABC = v != null ? v.Name : "A";
                item.ptu = line.VATABC;                    // (char[1]) taxation type ie. "A" or "a"
                // The scaled price is rounded to a whole grosz before the cast.
                item.price = (long)Math.Round(line.Price * 100);        // (int) price expressed in maian currency integer ie. USD 1.5 wiil be expressed as 150 
                // The line total is rounded to two decimals before scaling, so it can differ from
                // item.price times the quantity. For example, price 0.333 and quantity 3 give
                // 0.999, which rounds to 1.00 and becomes 100, while item.price is 33.
                item.brutto = (long)(Math.Round(line.Price * line.Qty, 2) * 100); // item sum of price expressed in maian currency integer ie. USD 1.5 wiil be expressed as 150 
                sum += item.brutto;

                ptrToItem = Marshal.AllocHGlobal(Marshal.SizeOf(item));
                Marshal.StructureToPtr(item, ptrToItem, false);

                // Each item is sent with command 201 as soon as it is built.
                Api.ndrv_ioctrl(201, ptrToItem, Marshal.SizeOf(item), 0);

                n++;
            }

            var endReceiptWithPaymentMethods1 = new EndReceiptWithPaymentMethods1();
            endReceiptWithPaymentMethods1.sum = sum;
            // The whole sum goes to a single payment method: 2 is card, 3 is cheque, 4 is bon, and
            // anything else is cash. Card, cheque and bon also carry paymentName; cash does not.
            switch (paymentID)
            {
                case 2:
                    endReceiptWithPaymentMethods1.fCard = 1;
                    endReceiptWithPaymentMethods1.cardName = paymentName;
                    endReceiptWithPaymentMethods1.card = sum;
                    break;
                case 3:
                    endReceiptWithPaymentMethods1.fCheque = 1;
                    endReceiptWithPaymentMethods1.chequeName = paymentName;
                    endReceiptWithPaymentMethods1.cheque = sum;
                    break;
                case 4:
                    endReceiptWithPaymentMethods1.fBon = 1;
                    endReceiptWithPaymentMethods1.bonName = paymentName;
                    endReceiptWithPaymentMethods1.bon = sum;
                    break;
                default:
                    endReceiptWithPaymentMethods1.fCash = 1;
                    endReceiptWithPaymentMethods1.cash = sum;
                    break;
            }

            var ptrToEndReceiptWithPaymentMethods1 = Marshal.AllocHGlobal(Marshal.SizeOf(endReceiptWithPaymentMethods1));
            Marshal.StructureToPtr(endReceiptWithPaymentMethods1, ptrToEndReceiptWithPaymentMethods1, false);
            // If closing with command 211 returns -1, an AbortTransaction is sent with command 203
            // and -1 is returned.
            if (Api.ndrv_ioctrl(211, ptrToEndReceiptWithPaymentMethods1, Marshal.SizeOf(endReceiptWithPaymentMethods1), 0) == -1)
            {
                var abortTransaction = new AbortTransaction();
                var ptrToAbortTransaction = Marshal.AllocHGlobal(
                    Marshal.SizeOf(abortTransaction));
                Marshal.StructureToPtr(
                    abortTransaction,
                    ptrToAbortTransaction,
                    false);
                Api.ndrv_ioctrl(
                    203,
                    ptrToAbortTransaction,
                    Marshal.SizeOf(abortTransaction),
                    0);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Connects, prints lines as one receipt, closes the driver and returns a Message. Error
        /// false with Msg "OK" means the receipt was printed.
        /// </summary>
        public Message AddReceipt(Parametr param, List<Line> lines)
        {
            var message = new Message();
            message.Error = false;
            message.Msg = "OK";
            try
            {
                // The driver is initialised inside the try block, so ndrv_close runs on both the
                // normal path and the exception path.
                Api.ndrv_init(1);

                int retVal = 0;
                String interfaceName = "";
                switch (param.TypeConnection)
                {
                    case Connection.USB:
                        // No open call is made for USB. retVal is set to a nonzero value, so the
                        // check below treats the link as open.
                        retVal = 2;
                        interfaceName = "USB";
                        break;
                    case Connection.RS232:
                        var port = new SerialPortParameters();
                        port.BaudRate = Convert.ToInt32(9600);
                        port.com_name = param.Name;
                        port.Thread = 0;
                        port.mTimeout = 10000;
                        port.ByteSize = 8;
                        port.StopBits = 0;
                        port.Parity = 0;
                        port.ReadTimeout = 100;
                        port.WriteTimeout = 10000;
                        port.FlowControl = 0;

                        var ptrToPort = Marshal.AllocHGlobal(Marshal.SizeOf(port));
                        Marshal.StructureToPtr(port, ptrToPort, false);
                        // The extended serial open is tried first. Only when it returns 0 is the
                        // plain open attempted, with the same port structure at 9600 baud.
                        retVal = Api.ndrv_open_serial_ex(ptrToPort);
                        if (retVal == 0)
                        {
                            retVal = Api.ndrv_open_serial(ptrToPort, Convert.ToInt32(9600), 0);
                        }
                        interfaceName = "RS232";
                        break;
                    case Connection.NETWORK:
                        // Name must have the form "host:port". Without a colon, lanAddres[1]
                        // throws and the catch block reports the exception text. A non-numeric
                        // port leaves port1 at 0.
                        String[] lanAddres = param.Name.Split(new char[] { ':' });
                        interfaceName = "NETWORK";
                        int port1 = 0;
                        int.TryParse(lanAddres[1], out port1);
                        retVal = Api.ndrv_open_tcpip(Marshal.StringToHGlobalAnsi(lanAddres[0]), port1);
                        break;
                    // retVal stays 0 on this path, so the check below replaces this text with the
                    // no-connection message.
                    default:
                        message.Error = true;
                        message.Msg = "Nie obsługujemy tego tupu połączenia z drukarką fiskalną.";
                        break;
                }

                // A 0 from any open call counts as a failed connection, and no receipt is
                // attempted.
                if (retVal == 0)
                {
                    message.Error = true;
                    message.Msg = String.Format("Brak połączenia z drukarką. Intefrace: {0}. Parametry: {1}", interfaceName, param.Name);
                }
                else
                {
                    StawkaVat();

                    int paymentId = 0;
                    // A missing or non-numeric PaymentId gives 0, which PrintReceipt treats as
                    // cash.
                    int.TryParse(param.PaymentId, out paymentId);

                    if (PrintReceipt(lines, String.Empty, paymentId, param.PaymentName) == -1)
                    {
                        // On any -1 result, PaymentName gets the label of the chosen method. For
                        // cheque (3), it is the name passed in the parameters.
                        switch (paymentId)
                        {
                            case 2:
                                message.PaymentName = "KARTA";
                                break;
                            case 3:
                                message.PaymentName = param.PaymentName;
                                break;
                            case 4:
                                message.PaymentName = "BON";
                                break;
                            default:
                                message.PaymentName = "Gotówka";
                                break;
                        }
                        message.Error = true;
                        message.Msg = "Na paragonie znajdują się pozycje z ceną 0. Nie można wydrukować paragonu.";
                    }
                }

                Api.ndrv_close();
            }
            catch (Exception ex)
            {
                message.Error = true;
                message.Msg = ex.Message;
                Api.ndrv_close();
            }
            return message;
        }

        /// <summary>
        /// Opens the same kind of connection as AddReceipt and, when it succeeds, appends the
        /// printer's rate table to Msg after "OK".
        /// </summary>
        public Message CheckConnection(Parametr param)
        {
            var message = new Message();
            message.Error = false;
            message.Msg = "OK";
            try
            {
                Api.ndrv_init(1);

                int retVal = 0;
                String interfaceName = "";
                switch (param.TypeConnection)
                {
                    case Connection.USB:
                        retVal = 2;
                        interfaceName = "USB";
                        break;
                    case Connection.RS232:
                        var port = new SerialPortParameters();
                        port.BaudRate = Convert.ToInt32(9600);
                        port.com_name = param.Name;
                        port.Thread = 0;
                        port.mTimeout = 10000;
                        port.ByteSize = 8;
                        port.StopBits = 0;
                        port.Parity = 0;
                        port.ReadTimeout = 100;
                        port.WriteTimeout = 10000;
                        port.FlowControl = 0;

                        var ptrToPort = Marshal.AllocHGlobal(Marshal.SizeOf(port));
                        Marshal.StructureToPtr(port, ptrToPort, false);
                        retVal = Api.ndrv_open_serial_ex(ptrToPort);
                        if (retVal == 0)
                        {
                            retVal = Api.ndrv_open_serial(
                                       ptrToPort,
                                       Convert.ToInt32(9600),
                                       0);
                        }
                        interfaceName = "RS232";
                        break;
                    case Connection.NETWORK:
                        String[] lanAddres = param.Name.Split(new char[] { ':' });
                        interfaceName = "NETWORK";
                        int port1 = 0;
                        int.TryParse(lanAddres[1], out port1);
                        retVal = Api.ndrv_open_tcpip(
                                       Marshal.StringToHGlobalAnsi(lanAddres[0]),
                                       port1);
                        break;
                    default:
                        message.Error = true;
                        message.Msg = "Nie obsługujemy tego tupu połączenia z drukarką fiskalną.";
                        break;
                }

                if (retVal == 0)
                {
                    message.Error = true;
                    message.Msg = String.Format("Brak połączenia z drukarką. Intefrace: {0}. Parametry: {1}", interfaceName, param.Name);
                }
                else
                {
                    StawkaVat();
                    // Each rate is appended as one line. "10100" is shown as "-" and "10000" as
                    // "zw."; other values are divided by 100 and formatted with two decimals in
                    // the current culture, so "2300" becomes 23.00. The first entry follows "OK"
                    // directly, with no separator.
                    foreach (var v in stawkiVAT)
                    {
                        decimal val = 0;
                        decimal.TryParse(v.Value, out val);
                        message.Msg += String.Format("Stawka {0} , Wartość: {1} {2}",
                            v.Name,
                            v.Value == "10100" ? "-" :
                            v.Value == "10000" ? "zw." :
                            (val / 100).ToString("N2"),
                            Environment.NewLine);
                    }
                }

                Api.ndrv_close();
            }
            catch (Exception ex)
            {
                message.Error = true;
                message.Msg = ex.Message;
                Api.ndrv_close();
            }
            return message;
        }
    }
}
