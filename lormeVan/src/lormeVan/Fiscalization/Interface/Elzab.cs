/*
 * Drives a fiscal register through the native calls in Tools.Elzab, over a serial port or a
 * network link chosen from Parametr. AddReceipt opens the link, reads the register's VAT rate
 * table, prefills the payment with the receipt total, prints the optional number line and each
 * item with its rate slot, opens the drawer and ends the receipt. On success it then reads back
 * the receipt number and the device's unique number and closes the link. CheckConnection opens and
 * closes the same link and can list the rate table as text. The code treats a return of 0 from a
 * native call as success, and pErrMessage turns any other code into the text of the returned
 * Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lormeVan.Fiscalization.Interface;
using lormeVan.Fiscalization.Tools;
using System.Security.Principal;

namespace lormeVan.Fiscalization.Interface
{
    class Elzab : IKasa
    {
        private string PolskieZnaki(string wejscie)
        {
            string wyjscie = wejscie.Replace("ę", "e").Replace("Ę", "E").Replace("ó", "o").Replace("Ó", "O")
                    .Replace("ą", "a").Replace("Ą", "A").Replace("ś", "s").Replace("Ś", "S")
                    .Replace("ł", "l").Replace("Ł", "L").Replace("ż", "z").Replace("Ż", "Z")
                    .Replace("ź", "z").Replace("Ź", "Z").Replace("ć", "c").Replace("Ć", "C");
            return wyjscie;
        }

        /// <summary>
        /// Each step runs only when the one before returned 0, and rc holds the code of the last
        /// step run, so the error path after the nested ifs reports the step that failed. The lines
        /// are changed in place: each line sent to the register gets its VATABC letter, which the
        /// caller can read afterwards.
        /// </summary>
        public unsafe Message AddReceipt(Parametr param, List<Line> lines)
        {
            int rc;
            // pErrMessage writes the text for a failing code into this buffer, sized 255.
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder(255);

            int numer_portu = 0;
            string adres_ip = string.Empty;
            int numer_portu_ip = 0;
            // For NETWORK, Name is read as "host:port"; for anything else, as "COMn". This parsing
            // runs before the try, so a null Name throws to the caller instead of becoming a
            // Message. A NETWORK Name without exactly one colon leaves adres_ip empty, and the
            // serial init below then runs with port 0.
            if (param.TypeConnection == Connection.NETWORK)
            {
                // Wska  IP
                string[] _adresy = param.Name.Split(':');
                if (_adresy.Length == 2)
                {
                    adres_ip = _adresy[0].Trim();
                    // A port text that fails to parse leaves numer_portu_ip at 0.
                    int.TryParse(_adresy[1].Trim(), out numer_portu_ip);
                }
            }
            else
            {
                // Wska COM
                if (param.Name.Contains("COM"))
                {
                    // Every "COM" is removed and the rest is parsed, so "COM3" gives 3 and "COM10"
                    // gives 10. Text that is not a number leaves the port at 0.
                    int.TryParse(param.Name.Replace("COM", String.Empty), out numer_portu);
                }
            }


            // On the network path this stays 0, but it is only used when adres_ip is empty.
            int HN_PORT = numer_portu;
            int HN_PORT_SPEED = 9600;
            int PRZERWA = 5;            
            // Starts as success and is replaced on every failure path.
            Message msg = new Message { Error = false, Msg = "OK" };
            // Slots 0 to 6 stand for rate letters A to G. Slots the register does not report keep
            // the 0 they get when the array is created.
            int[] VATTAB = new int[7];

            try
            {
                // A non-empty address selects the network init. Every other case, including a
                // failed host:port split, uses the serial port.
                if (!String.IsNullOrEmpty(adres_ip))
                {
                    rc = Tools.Elzab.CommunicationInit2(adres_ip, numer_portu_ip, PRZERWA);
                }
                else
                {
                    rc = Tools.Elzab.CommunicationInit(HN_PORT, HN_PORT_SPEED, PRZERWA);
                }
                if (rc == 0)
                {
                    // Out-values for ReadVAT, passed by address in this unsafe method: the number
                    // of rates, then the rates for slots A to G.
                    int LPARAM, PVAT, PVATb, PVATc, PVATd, PVATe, PVATf, PVATg;
                    // Only the first LPARAM rates are copied into the table. The rc from ReadVAT
                    // is tested only after the switch.
                    rc = Tools.Elzab.ReadVAT(&LPARAM, &PVAT, &PVATb, &PVATc, &PVATd, &PVATe, &PVATf, &PVATg);
                    // A count from 3 to 7 copies that many leading rates. Any other count zeroes
                    // the whole table, so getVAT then matches a 0 rate to slot 1 and finds no
                    // match for any other rate.
                    switch (LPARAM)
                    {
                        case 7:
                            VATTAB[0] = PVAT;
                            VATTAB[1] = PVATb;
                            VATTAB[2] = PVATc;
                            VATTAB[3] = PVATd;
                            VATTAB[4] = PVATe;
                            VATTAB[5] = PVATf;
                            VATTAB[6] = PVATg;
                            break;
                        case 6:
                            VATTAB[0] = PVAT;
                            VATTAB[1] = PVATb;
                            VATTAB[2] = PVATc;
                            VATTAB[3] = PVATd;
                            VATTAB[4] = PVATe;
                            VATTAB[5] = PVATf;
                            break;
                        case 5:
                            VATTAB[0] = PVAT;
                            VATTAB[1] = PVATb;
                            VATTAB[2] = PVATc;
                            VATTAB[3] = PVATd;
                            VATTAB[4] = PVATe;
                            break;
                        case 4:
                            VATTAB[0] = PVAT;
                            VATTAB[1] = PVATb;
                            VATTAB[2] = PVATc;
                            VATTAB[3] = PVATd;
                            break;
                        case 3:
                            VATTAB[0] = PVAT;
                            VATTAB[1] = PVATb;
                            VATTAB[2] = PVATc;
                            break;
                        default:
                            VATTAB[0] = 0;
                            VATTAB[1] = 0;
                            VATTAB[2] = 0;
                            VATTAB[3] = 0;
                            VATTAB[4] = 0;
                            VATTAB[5] = 0;
                            VATTAB[6] = 0;
                            break;
                    }
                    // On a failed ReadVAT the table is ignored and control goes straight to the
                    // shared error path.
                    if (rc == 0)
                    {
                        decimal suma = 0;
                        // Example: Price 1.99 and Qty 1.5 give 199 * 1.50 / 100 = 2.985, which
                        // rounds away from zero to 2.99, so 299 goes into the payment.
                        foreach (Line linia in lines)
                            suma += Math.Round((int)(linia.Price * 100) * Math.Round(linia.Qty, 2) / 100, 2, MidpointRounding.AwayFromZero);
                        // The payment is filled before ReceiptBegin; each line uses the price in
                        // grosze as sent with the item below and is already rounded to whole
                        // grosze, so (int) drops nothing.
                        if ((rc = Tools.Elzab.pFillPayment(1, param.PaymentName, (int)(suma * 100), 0)) == 0)
                        {
                            // If ReceiptBegin fails, no receipt is open, so the cancel below is
                            // skipped and control goes straight to the error text and
                            // CommunicationEnd.
                            if ((rc = Tools.Elzab.ReceiptBegin()) == 0)
                            {
                                // The number line is printed only when Number is non-empty.
                                // Otherwise rc is still 0 from ReceiptBegin and the items follow
                                // directly.
                                if (!String.IsNullOrEmpty(param.Number))
                                {
                                    int zero = 0;
                                    rc = Tools.Elzab.pFillLines(12, param.Number, &zero);

                                }
                                if (rc == 0)
                                {

                                    // Stays true only if every line was accepted. The first
                                    // refusal stops the loop with rc holding its code, and the
                                    // lines after it keep their old VATABC.
                                    bool OK = true;
                                    foreach (Line linia in lines)
                                    {
                                        int vatR = 0;
                                        // The VAT text is read as a whole percent and scaled to
                                        // hundredths to match the table: "23" gives 2300. Text
                                        // such as "zw" or "5.5" does not parse, so it gives 0.
                                        int.TryParse(linia.VAT, out vatR);
                                        // Returns the slot number, 1 to 7, which picks the letter
                                        // below. When no slot matches, getVAT returns 8, and the
                                        // default case labels that A.
                                        int vat = getVAT(vatR * 100, linia.VAT, VATTAB);
                                        switch (vat)
                                        {
                                            case 1:
                                                linia.VATABC = "A"; break;
                                            case 2:
                                                linia.VATABC = "B"; break;
                                            case 3:
                                                linia.VATABC = "C"; break;
                                            case 4:
                                                linia.VATABC = "D"; break;
                                            case 5:
                                                linia.VATABC = "E"; break;
                                            case 6:
                                                linia.VATABC = "F"; break;
                                            case 7:
                                                linia.VATABC = "G"; break;
                                            default:
                                                linia.VATABC = "A"; break;
                                        }
                                        // Quantity is sent in hundredths and price in grosze: Qty
                                        // 1.5 gives 150 and Price 1.99 gives 199. The cast
                                        // truncates, so Price 1.999 also gives 199.
                                        if ((rc = Tools.Elzab.pReceiptItemEx(1, linia.Name, vat, 0, (int)(Math.Round(linia.Qty, 2) * 100), 2, linia.JM, (int)(linia.Price * 100))) != 0)
                                        {
                                            OK = false;
                                            break;
                                        }
                                    }
                                    if (OK)
                                    {
                                        // The drawer is opened before the receipt is ended, and a
                                        // failure here cancels the receipt instead of ending it.
                                        if ((rc = Tools.Elzab.OpenDrawer(1)) == 0)
                                        {
                                            // The receipt and device numbers are read only after
                                            // ReceiptEnd has succeeded.
                                            if ((rc = Tools.Elzab.ReceiptEnd(0)) == 0)
                                            {
                                                // The number from ReceiptNumber is the default, and
                                                // the text from xReceiptNumber replaces it only when
                                                // that call returns 0. If ReceiptNumber throws,
                                                // paragonR stays empty. If only xReceiptNumber
                                                // throws, the plain number is kept.
                                                int numerR;
                                                string paragonR = string.Empty;
                                                try
                                                {
                                                    Tools.Elzab.ReceiptNumber(&numerR);
                                                    paragonR = numerR.ToString();
                                                    // sprawdzenie czy nadruk jest ustawiony na XReceiptNumber
                                                    StringBuilder docNo = new StringBuilder(128);
                                                    if (Tools.Elzab.xReceiptNumber(docNo, docNo.Capacity) == 0)
                                                        paragonR = docNo.ToString();
                                                }
                                                catch
                                                {

                                                } // in case of exceptions when it's not supported, the default value will be "", that's fine


                                                StringBuilder fiscalMemoryDetails = new StringBuilder(1024);
                                                string numerUrzadzenia = string.Empty;
                                                string nazwaUrzadzenia = string.Empty;
                                                string typUrzadzenia = string.Empty;
                                                // Each read uses a fresh buffer and keeps its text
                                                // only when the call returns 0. Otherwise the value
                                                // stays empty.
                                                try
                                                {                                                    
                                                    int iRetVal = Tools.Elzab.sReadUniqueNumber(fiscalMemoryDetails, fiscalMemoryDetails.Capacity);
                                                    if (iRetVal == 0) numerUrzadzenia = fiscalMemoryDetails.ToString();
                                                    
                                                    fiscalMemoryDetails = new StringBuilder(128);
                                                    iRetVal = Tools.Elzab.xDeviceName(fiscalMemoryDetails, fiscalMemoryDetails.Capacity);
                                                    if (iRetVal == 0)
                                                        nazwaUrzadzenia = fiscalMemoryDetails.ToString();
                                                    else
                                                    {
                                                        StringBuilder deviceNameError = new StringBuilder(256);
                                                        Tools.Elzab.pErrMessage(iRetVal, deviceNameError);                                                        
                                                    }

                                                    fiscalMemoryDetails = new StringBuilder(128);
                                                    iRetVal = Tools.Elzab.xDeviceType(fiscalMemoryDetails, fiscalMemoryDetails.Capacity);
                                                    if (iRetVal == 0)
                                                        typUrzadzenia = fiscalMemoryDetails.ToString();
                                                    else
                                                    {
                                                        StringBuilder deviceNameError = new StringBuilder(256);
                                                        Tools.Elzab.pErrMessage(iRetVal, deviceNameError);
                                                    }

                                                }
                                                catch
                                                {   // this doesn't work on Elzab not compatibile with NOT-O DO, but that's fine
                                                    // A throw from any of the three calls clears all
                                                    // three values, including a unique number that was
                                                    // already read.
                                                    numerUrzadzenia = string.Empty;
                                                    nazwaUrzadzenia = string.Empty;
                                                    typUrzadzenia = string.Empty;
                                                }

                                                // The link is closed here only on the success path.
                                                // If CommunicationEnd returns non-zero, control
                                                // continues below to ReceiptCancel and the error
                                                // path with that code.
                                                if ((rc = Tools.Elzab.CommunicationEnd()) == 0)
                                                    return new Message { Error = false, Msg = "OK", DeviceSerial = numerUrzadzenia, Numer = paragonR, PaymentName=param.PaymentName };
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Returns without CommunicationEnd, so the link is left as it
                                    // was opened; the begun receipt is cancelled first.
                                    Tools.Elzab.ReceiptCancel();
                                    return new Message { Error = true, Msg = "Błąd przy dodawaniu linii z numerem." };
                                }
                                // Any failure after ReceiptBegin reaches here; the begun receipt is
                                // cancelled so the register is not left with it open, and rc keeps
                                // the failed step's code.
                                Tools.Elzab.ReceiptCancel();
                            }
                        }
                    }
                    // Shared error path for a failed ReadVAT, the payment fill and every later
                    // step except the number line. The failing code is turned into text and the
                    // link is closed.
                    Tools.Elzab.pErrMessage(rc, errorMessage);
                    Tools.Elzab.CommunicationEnd();
                    msg = new Message { Error = true, Msg = errorMessage.ToString() };

                }
                else
                {
                    // Init failed, so there is no link to close and only the text for the code is
                    // returned.
                    Tools.Elzab.pErrMessage(rc, errorMessage);
                    msg = new Message { Error = true, Msg = errorMessage.ToString() };

                }
            }
            catch (Exception err)
            {
                // Any exception thrown inside the try becomes an error Message that carries the
                // exception text.
                msg = new Message { Error = true, Msg = err.Message };
            }
            return msg;
        }

        /// <summary>
        /// Walks the table in order, so duplicate rates map to the first letter. Example: table
        /// {2300, 800, ...} with vatRate 800 returns 2, which is "B". With vatRate 0 and a name other than "zw" the first slot
        /// holding 0 matches, and that includes unfilled slots.
        /// </summary>
        private int getVAT(int vatRate, string vatName, int[] stawkaVat)
        {
            // Slot numbers start at 1, so a match in the first slot returns 1. No match returns
            // the table length plus one, which is 8 for the seven-slot table.
            int numerStawki = 1;
            foreach (int sv in stawkaVat)
            {
                int stawka = 0;
                int.TryParse(sv.ToString(), out stawka);
                // A "zw" name ignores vatRate and matches only the slot holding 10000. Any other
                // name compares vatRate. Example: VAT "zw" gives vatRate 0, and the table {2300,
                // 800, 10000, ...} returns 3.
                if ((sv == 10000 && vatName=="zw") || (vatName!="zw" && stawka == vatRate))
                    break;
                numerStawki++;
            }

            return numerStawki;
        }

        /// <summary>
        /// Opens the link chosen from Name in the same way as AddReceipt and then closes it again.
        /// Error is set only when the init fails. This method has no try/catch, so a null Name or a
        /// throwing native call reaches the caller.
        /// </summary>
        public unsafe Message CheckConnection(Parametr param)
        {
            int rc;
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder(255);



            int numer_portu = 0;
            string adres_ip = string.Empty;
            int numer_portu_ip = 0;
            if (param.TypeConnection == Connection.NETWORK)
            {
                // Wska  IP
                string[] _adresy = param.Name.Split(':');
                if (_adresy.Length == 2)
                {
                    adres_ip = _adresy[0].Trim();
                    int.TryParse(_adresy[1].Trim(), out numer_portu_ip);
                }
            }
            else
            {
                // Wska COM
                if (param.Name.Contains("COM"))
                {
                    int.TryParse(param.Name.Replace("COM", String.Empty), out numer_portu);
                }
            }


            int HN_PORT = numer_portu;
            int HN_PORT_SPEED = 9600;
            int PRZERWA = 5;

            if (!String.IsNullOrEmpty(adres_ip))
            {
                rc = Tools.Elzab.CommunicationInit2(adres_ip, numer_portu_ip, PRZERWA);
            }
            else
            {
                rc = Tools.Elzab.CommunicationInit(HN_PORT, HN_PORT_SPEED, PRZERWA);
            }
            Message msg = new Message { Error = false, Msg = "OK" };
            if (rc == 0)
            {
                // Without TestVAT, the result is the "OK" Message and the register is only opened
                // and closed.
                if (param.TestVAT)
                {
                    // Clears "OK" so the rate lines start from an empty text.
                    msg.Msg = string.Empty;

                    int LPARAM, PVAT, PVATb, PVATc, PVATd, PVATe, PVATf, PVATg;
                    // The text is chosen by LPARAM alone, and the rc from ReadVAT is not tested.
                    rc = Tools.Elzab.ReadVAT(&LPARAM, &PVAT, &PVATb, &PVATc, &PVATd, &PVATe, &PVATf, &PVATg);
                    // Slots up to the count show their rate, and later slots print "-" without
                    // reading their value. A rate of 25500 prints "-", 10000 prints "zw.", and any
                    // other rate is divided by 100 as an integer and formatted with N2 in the
                    // current culture. For example, 2300 shows as 23.00 or 23,00. Each entry ends
                    // with a space and a newline.
                    switch (LPARAM)
                    {
                        case 7:
                            msg.Msg += string.Format("Stawka A , Wartość: {0} {1}"
                                , (PVAT == 25500 ? "-" : ((PVAT == 10000) ? "zw." : (PVAT / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka B , Wartość: {0} {1}"
                                , (PVATb == 25500 ? "-" : ((PVATb == 10000) ? "zw." : (PVATb / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka C , Wartość: {0} {1}"
                                , (PVATc == 25500 ? "-" : ((PVATc == 10000) ? "zw." : (PVATc / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka D , Wartość: {0} {1}"
                                , (PVATd == 25500 ? "-" : ((PVATd == 10000) ? "zw." : (PVATd / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka E , Wartość: {0} {1}"
                                , (PVATe == 25500 ? "-" : ((PVATe == 10000) ? "zw." : (PVATe / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka F , Wartość: {0} {1}"
                                , (PVATf == 25500 ? "-" : ((PVATf == 10000) ? "zw." : (PVATf / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka G , Wartość: {0} {1}"
                                , (PVATg == 25500 ? "-" : ((PVATg == 10000) ? "zw." : (PVATg / 100).ToString()))
                                , Environment.NewLine);
                            break;
                        case 6:
                            msg.Msg += string.Format("Stawka A , Wartość: {0} {1}"
                                , (PVAT == 25500 ? "-" : ((PVAT == 10000) ? "zw." : (PVAT / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka B , Wartość: {0} {1}"
                                , (PVATb == 25500 ? "-" : ((PVATb == 10000) ? "zw." : (PVATb / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka C , Wartość: {0} {1}"
                                , (PVATc == 25500 ? "-" : ((PVATc == 10000) ? "zw." : (PVATc / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka D , Wartość: {0} {1}"
                                , (PVATd == 25500 ? "-" : ((PVATd == 10000) ? "zw." : (PVATd / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka E , Wartość: {0} {1}"
                                , (PVATe == 25500 ? "-" : ((PVATe == 10000) ? "zw." : (PVATe / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka F , Wartość: {0} {1}"
                                , (PVATf == 25500 ? "-" : ((PVATf == 10000) ? "zw." : (PVATf / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka G , Wartość: - {1}"
                                , (PVATg), Environment.NewLine);
                            break;
                        case 5:
                            msg.Msg += string.Format("Stawka A , Wartość: {0} {1}"
                                , (PVAT == 25500 ? "-" : ((PVAT == 10000) ? "zw." : (PVAT / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka B , Wartość: {0} {1}"
                                , (PVATb == 25500 ? "-" : ((PVATb == 10000) ? "zw." : (PVATb / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka C , Wartość: {0} {1}"
                                , (PVATc == 25500 ? "-" : ((PVATc == 10000) ? "zw." : (PVATc / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka D , Wartość: {0} {1}"
                                , (PVATd == 25500 ? "-" : ((PVATd == 10000) ? "zw." : (PVATd / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka E , Wartość: {0} {1}"
                                , (PVATe == 25500 ? "-" : ((PVATe == 10000) ? "zw." : (PVATe / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka F , Wartość: - {1}"
                                , (PVATf), Environment.NewLine);
                            msg.Msg += string.Format("Stawka G , Wartość: - {1}"
                                , (PVATg), Environment.NewLine);
                            break;
                        case 4:
                            msg.Msg += string.Format("Stawka A , Wartość: {0} {1}"
                                , (PVAT == 25500 ? "-" : ((PVAT == 10000) ? "zw." : (PVAT / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka B , Wartość: {0} {1}"
                                , (PVATb == 25500 ? "-" : ((PVATb == 10000) ? "zw." : (PVATb / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka C , Wartość: {0} {1}"
                                , (PVATc == 25500 ? "-" : ((PVATc == 10000) ? "zw." : (PVATc / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka D , Wartość: {0} {1}"
                                , (PVATd == 25500 ? "-" : ((PVATd == 10000) ? "zw." : (PVATd / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka E , Wartość: - {1}"
                                , (PVATe), Environment.NewLine);
                            msg.Msg += string.Format("Stawka F , Wartość: - {1}"
                                , (PVATf), Environment.NewLine);
                            msg.Msg += string.Format("Stawka G , Wartość: - {1}"
                                , (PVATg), Environment.NewLine);
                            break;
                        case 3:
                            msg.Msg += string.Format("Stawka A , Wartość: {0} {1}"
                                , (PVAT == 25500 ? "-" : ((PVAT == 10000) ? "zw." : (PVAT / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka B , Wartość: {0} {1}"
                                , (PVATb == 25500 ? "-" : ((PVATb == 10000) ? "zw." : (PVATb / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka C , Wartość: {0} {1}"
                                , (PVATc == 25500 ? "-" : ((PVATc == 10000) ? "zw." : (PVATc / 100).ToString("N2")))
                                , Environment.NewLine);
                            msg.Msg += string.Format("Stawka D , Wartość: - {1}"
                                , (PVATd), Environment.NewLine);
                            msg.Msg += string.Format("Stawka E , Wartość: - {1}"
                                , (PVATe), Environment.NewLine);
                            msg.Msg += string.Format("Stawka F , Wartość: - {1}"
                                , (PVATf), Environment.NewLine);
                            msg.Msg += string.Format("Stawka G , Wartość: - {1}"
                                , (PVATg), Environment.NewLine);
                            break;
                        // A count outside 3 to 7 produces only this text, and Error stays false.
                        default:
                            msg.Msg += "Problem z pobranie stawek VAT.";
                            break;
                    }
                }
                // The link is closed whether or not the rates were read.
                Tools.Elzab.CommunicationEnd();
            }
            else
            {
                Tools.Elzab.pErrMessage(rc, errorMessage);
                // No link was opened, so only the text for the failing code is returned.
                msg = new Message { Error = true, Msg = errorMessage.ToString() };
            }

            return msg;
        }
    }
}
