/*
 * Declares the native entry points of the libposcmbth.dll fiscal printer library, one kernel32
 * call, the constants these calls take, and GetError, which turns their status codes into Polish
 * text for an operator. The calls follow a handle lifecycle. POS_CreateDeviceHandle gives a global
 * handle for an interface type, debug options and device parameters are set on it, and
 * POS_OpenDevice opens a local handle from it. Each command is a request made on the local handle:
 * it is filled with parameters, posted, waited for, checked with POS_GetRequestStatus and read
 * through the response calls before POS_DestroyRequest. POS_CloseDevice and then
 * POS_DestroyDeviceHandle release the two handles in the reverse order they were made. Every
 * handle is a bare IntPtr that the caller owns, and the class keeps no state of its own.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace lormeVan.Fiscalization.Tools
{
    /// <summary>
    /// Every member is either static or const, so callers use the class without creating an
    /// instance. No wrapper releases native handles on their behalf. Each handle a caller gets must
    /// be given back to its matching close or destroy call, or the native side keeps it.
    /// </summary>
    [global::System.Reflection.Obfuscation] // Prevent obfuscation of this class
    class ToolPosnet
    {
        // PosNet Interface
        [global::System.Reflection.Obfuscation]
        public const int POSNET_INTERFACE_RS232 = 1;
        /// <summary>
        /// The interface constants are ints, matching the int deviceType parameter of
        /// POS_CreateDeviceHandle.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public const int POSNET_INTERFACE_USB = 2;
        /// <summary>
        /// Pass this to POS_CreateDeviceHandle for a network connection. The address and the port
        /// then go onto that handle through POS_SetDeviceParam, using POSNET_DEV_PARAM_IP and
        /// POSNET_DEV_PARAM_IPPORT.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public const int POSNET_INTERFACE_ETH = 3;
        
        // PosNet Debug Level
        [global::System.Reflection.Obfuscation]
        public const uint POSNET_DEBUG_ALL = 0xFFFFFFFF;
        
        // PosNet Device Params
        [global::System.Reflection.Obfuscation]
        public const uint POSNET_DEV_PARAM_COMSETTINGS = 0x20001;
        /// <summary>
        /// IP and port values are passed as strings through POS_SetDeviceParam like every other
        /// parameter; the port is not passed as a number.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public const Int32 POSNET_DEV_PARAM_IP = 0x20005;
        /// <summary>
        /// Only this constant and POSNET_DEV_PARAM_IP are Int32; POSNET_DEV_PARAM_COMSETTINGS is
        /// uint. All of them reach the native side as the uint paramCode. In decimal, 0x20006 is
        /// 131078 (2 × 65536 + 6), and it sits next to 0x20005 (131077) for the IP address.
        /// </summary>
        [global::System.Reflection.Obfuscation]
        public const Int32 POSNET_DEV_PARAM_IPPORT = 0x20006;
        
        // PosNet Request Modes
        [global::System.Reflection.Obfuscation]
        public const int POSNET_REQMODE_SPOOL = 0;
        
        // PosNet Statuses
        [global::System.Reflection.Obfuscation]
        public const uint POSNET_STATUS_OK = 0;

        /// <summary>
        /// Per the parameter names, the handle from here is the global one. Device parameters and
        /// debug settings take it, and POS_DestroyDeviceHandle releases it last.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern IntPtr POS_CreateDeviceHandle(int deviceType);

        /// <summary>
        /// This takes the global handle, the same one POS_SetDebugLevel takes. Its string is
        /// marshalled as LPTStr, which on NT-family Windows means a UTF-16 string. The other string
        /// parameters in this class go as ANSI LPStr.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern void POS_SetDebugFileName(IntPtr hGlobalDevice, [MarshalAs(UnmanagedType.LPTStr)] string desktopName);
        
        /// <summary>
        /// This takes the global handle, so set it before POS_OpenDevice for the level to apply to
        /// the session that opens.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern void POS_SetDebugLevel(IntPtr hGlobalDevice, uint debugLevel);
        
        /// <summary>
        /// paramCode is uint. The Int32 constants POSNET_DEV_PARAM_IP and POSNET_DEV_PARAM_IPPORT
        /// are positive, so they convert to uint implicitly. A negative constant would not compile
        /// here.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_SetDeviceParam(IntPtr hDevice, uint paramCode, [MarshalAs(UnmanagedType.LPStr)] string paramValue);
        
        /// <summary>
        /// The handle this returns is the local one that requests, POS_GetError and POS_CloseDevice
        /// take. Close it before the global handle it came from is destroyed.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern IntPtr POS_OpenDevice(IntPtr hGlobalDevice);
        
        /// <summary>
        /// This takes the local handle that POS_OpenDevice returned, not the global one. Its uint
        /// result is a status code: compare it with POSNET_STATUS_OK, or give it to GetError to get
        /// text for the log or the operator.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_CloseDevice(IntPtr hLocalDevice);
        
        /// <summary>
        /// This takes the global handle, so call it after POS_CloseDevice on every local handle
        /// opened from it.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_DestroyDeviceHandle(IntPtr hGlobalDevice);
        
        /// <summary>
        /// Command parameters are added with POS_PushRequestParam on the returned request before it
        /// is posted.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern IntPtr POS_CreateRequest(IntPtr hLocalDevice, [MarshalAs(UnmanagedType.LPStr)] string command);
        
        /// <summary>
        /// This variant passes all the parameters in one string instead of pushing them one by one.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        public static extern IntPtr POS_CreateRequestEx(IntPtr hLocalDevice, [MarshalAs(UnmanagedType.LPStr)] string command, [MarshalAs(UnmanagedType.LPStr)] string parameters);
        
        /// <summary>
        /// Each call adds one named parameter, as text, to a request made by POS_CreateRequest.
        /// Numbers must be formatted to strings by the caller. GetError's 0x101nn statuses name a
        /// rejected command parameter by its position.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_PushRequestParam(IntPtr hRequest, [MarshalAs(UnmanagedType.LPStr)] string param_name, [MarshalAs(UnmanagedType.LPStr)] string param_value);
        
        /// <summary>
        /// The mode is a byte. POSNET_REQMODE_SPOOL is an int constant of 0, which converts to byte
        /// implicitly because it is in range.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_PostRequest(IntPtr hRequest, byte mode);
        
        /// <summary>
        /// Call this after POS_PostRequest and before reading any response values from the same
        /// request.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_WaitForRequestCompleted(IntPtr hRequest, uint timeout);
        
        /// <summary>
        /// Compare the result with POSNET_STATUS_OK. Feed any other value to GetError for the
        /// operator text.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_GetRequestStatus(IntPtr hRequest);
        
        /// <summary>
        /// Read all the response values before this call. The request handle must not be used after
        /// it is destroyed.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_DestroyRequest(IntPtr hRequest);
        
        /// <summary>
        /// This takes the local device handle, not a request, so it reports the device-level state.
        /// </summary>
        [DllImport(@"libposcmbth.dll")]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_GetError(IntPtr hLocalDevice);
        
        /// <summary>
        /// This returns a raw pointer to native text, not a managed string, so the caller has to
        /// read it into a string itself.
        /// </summary>
        [DllImport(@"libposcmbth.dll", CharSet = CharSet.Auto)]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern IntPtr POS_GetErrorString(uint code, [MarshalAs(UnmanagedType.LPStr)] string lang);

        /// <summary>
        /// retValLen should not exceed the capacity of retVal, because the native side writes up to
        /// retValLen characters into that buffer. A value that is too short is reported back as
        /// POSNET_STATUS_BUFFERTOOSHORT (0x10007).
        /// </summary>
        [DllImport(@"libposcmbth.dll", CharSet = CharSet.Ansi)]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_GetResponseValue(IntPtr hRequest, [MarshalAs(UnmanagedType.LPStr)] string paramName, StringBuilder retVal, uint retValLen);

        /// <summary>
        /// uSize is counted in characters. A return of 0 means failure. A return greater than uSize
        /// means the buffer was too small, and the value is the size needed.
        /// </summary>
        [DllImport(@"kernel32.dll", CharSet = CharSet.Auto)]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        /// <summary>
        /// Both retName and retVal are filled by the native side. Give each a capacity of at least
        /// retValLen.
        /// </summary>
        [DllImport(@"libposcmbth.dll", CharSet = CharSet.Ansi)]
        [global::System.Reflection.Obfuscation] // Prevent obfuscation of this method
        public static extern uint POS_PopResponseValue(IntPtr hRequest, StringBuilder retName, StringBuilder retVal, uint retValLen);

        /// <summary>
        /// Funkcja zwracająca tekstowy opis błędu
        /// </summary>
        /// <param name="klucz">kod wartości zwróconej przez funkcję komunikacyjną</param>
        /// <returns>opis błędu</returns>
        public static string GetError(uint klucz)
        {
            // The codes fall into bands by their high part: 0x0–0x71 are driver and link statuses,
            // 0x100xx are request and queue statuses, 0x101nn name a bad command parameter,
            // 0x43xxxx are errors reported by the device, and 0x44xxxx are protocol errors. Gaps
            // inside a band are not listed and fall through to the default text.
            switch (klucz)
            {
                    ///Opisy rodzajów błędów

                case 0x0: return "POSNET_STATUS_OK Brak Błędu";
                // Codes 0x1 to 0x12 concern the local side of the link: memory, the frames
                // received, opening the port and its serial settings. None of them comes from the
                // device's own error band 0x43xxxx.
                case 0x1: return "POSNET_STATUS_OUTOFMEMORY Brak pamięci";
                // 0x2, 0x3 and 0x6 all describe a frame received from the device that could not be
                // accepted: too short, badly framed, or failing its CRC. They point at the line,
                // not at the command that was sent.
                case 0x2: return "POSNET_STATUS_FRAMETOOSHORT Za krótka ramka";
                case 0x3: return "POSNET_STATUS_FRAMINGERROR Błąd ramki odebranej z kasy";
                // 0x5, 0xC and 0xD all report a failed open. 0xC adds that the port is taken and
                // 0xD that it was not found, so a caller that tests for a failed open has to check
                // all three codes.
                case 0x5: return "POSNET_STATUS_COULDNOTOPEN Nie można otworzyc wskazanego urządzenia";
                case 0x6: return "POSNET_STATUS_CRCERROR Błąd CRC w odebranej ramce";
                // 0x7 comes from the local side failing to create an event object, not from the
                // device, so retrying the same request on the device cannot clear it.
                case 0x7: return "POSNET_STATUS_IPCERROR Błąd utworzenia obiektu IPC (Event)";
                case 0x8: return "POSNET_STATUS_COMMERROR Błąd komunikacji";
                case 0x9: return "POSNET_STATUS_USBERROR Błąd krytyczny USB - urządzenie nie będzie funkcjonowa? poprawnie";
                // 0xA reports that a driver library the native side loads for USB could not be
                // imported. It therefore appears before any device is reached, for example while
                // opening a USB interface.
                case 0xA: return "POSNET_STATUS_FTLIBIMPORTFAIL Nieudany import sterownika FTDI";
                // 0xB is the general failure to apply port settings. The codes from 0xE to 0x12
                // below name the exact setting that was rejected.
                case 0xB: return "POSNET_STATUS_COULDNOTSETUPPORT Błąd ustawienia parametrów otwieranego portu";
                case 0xC: return "POSNET_STATUS_COULDNOTOPEN_ACCESSDENIED Nie można otworzyć wskazanego urządzenia - port zajęty";
                case 0xD: return "POSNET_STATUS_COULDNOTOPEN_FILENOTFOUND Nie można otworzyć wskazanego urządzenia - port nie znaleziony";
                    //POSNET_STATUS_SETUP_  Błąd dotyczący parametrów konfiguracji portu szeregowego
                case 0xE: return "POSNET_STATUS_SETUP_INVALIDBAUD Błędne parametry portu - baudrate";
                // 0xE to 0x12 each name one rejected serial setting, in this order: baud rate,
                // data bits, parity, stop bits, handshake. For example, a COMSETTINGS value whose
                // parity part is rejected gives 0x10, which is 0xE + 2.
                case 0xF: return "POSNET_STATUS_SETUP_INVALIDDATA Błędne parametry portu - databits";
                case 0x10: return "POSNET_STATUS_SETUP_INVALIDPARITY Błędne parametry portu - parity";
                case 0x11: return "POSNET_STATUS_SETUP_INVALIDSTOP\t Błędne parametry portu - stop bits";
                case 0x12: return "POSNET_STATUS_SETUP_INVALIDHANDSHAKE Błędne parametry portu - handshake";
                    //POSNET_STATUS_BUSY_  Urządzenie zgłosiło zajętość
                case 0x20: return "POSNET_STATUS_BUSY Urządzenie zajęte";
                // 0x20 is the general busy status. 0x21 to 0x27 add a cause: lever up, mechanism
                // fault, cover open, no paper, too hot, power dip, cutter fault. Most of these can
                // be cleared at the printer and the command sent again.
                case 0x21: return "POSNET_STATUS_BUSY_LEVER Urządzenie zajęte - podniesiona dźwignia";
                case 0x22: return "POSNET_STATUS_BUSY_MECHANISM Urządzenie zajęte - Błąd mechanizmu";
                case 0x23: return "POSNET_STATUS_BUSY_COVER Urządzenie zajęte - podniesiona pokrywa";
                case 0x24: return "POSNET_STATUS_BUSY_PAPER Urządzenie zajęte - brak papieru";
                case 0x25: return "POSNET_STATUS_BUSY_TEMP Urządzenie zajęte - zbyt wysoka temperatura";
                case 0x26: return "POSNET_STATUS_BUSY_POWER Urządzenie zajęte - chwilowy zanik zasilania";
                // 0x27 is the last code of the busy band. Values 0x28 to 0x2F have no case, so
                // they fall to the generic default text.
                case 0x27: return "POSNET_STATUS_BUSY_CUTTER Urządzenie zajęte - Błąd obcinacza";
                    //POSNET_STATUS_COULDNOTOPEN_WSA Błąd sieciowy 
                case 0x30: return "POSNET_STATUS_COULDNOTOPEN_WSAEINTR Błąd sieciowy - przerwane wywołanie systemowe";
                // 0x30 to 0x40 carry Winsock error names, but not Winsock's own numbers.
                // WSAETIMEDOUT is 10060 in Winsock, yet it appears here as 0x3B, which is 59.
                // Compare these codes only with this table, never with socket error values.
                case 0x31: return "POSNET_STATUS_COULDNOTOPEN_WSAEACCES Błąd sieciowy - brak dostępu";
                case 0x32: return "POSNET_STATUS_COULDNOTOPEN_WSAEINPROGRESS Błąd sieciowy - operacja w toku";
                case 0x33: return "POSNET_STATUS_COULDNOTOPEN_WSAEDESTADDRREQ Błąd sieciowy - wymagany adres docelowy";
                case 0x34: return "POSNET_STATUS_COULDNOTOPEN_WSAEADDRINUSE Błąd sieciowy - adres w użyciu";
                case 0x35: return "POSNET_STATUS_COULDNOTOPEN_WSAEADDRNOTAVAIL Błąd sieciowy - adres nieprawidłowy";
                // 0x36 to 0x38 report the network itself being down, unreachable or reset. 0x3D to
                // 0x40 report the remote host being down, unreachable or not found, which helps to
                // tell a local network fault from a missing printer.
                case 0x36: return "POSNET_STATUS_COULDNOTOPEN_WSAENETDOWN Błąd sieciowy - sieć jest wyłączona";
                case 0x37: return "POSNET_STATUS_COULDNOTOPEN_WSAENETUNREACH Błąd sieciowy - sieć jest nieosiągalna";
                case 0x38: return "POSNET_STATUS_COULDNOTOPEN_WSAENETRESET Błąd sieciowy - sieć rozłączyła połączenie";
                case 0x39: return "POSNET_STATUS_COULDNOTOPEN_WSAECONNABORTED Błąd sieciowy - połączenie zerwane przez aplikację";
                case 0x3A: return "POSNET_STATUS_COULDNOTOPEN_WSAECONNRESET Błąd sieciowy - strona zdalna zerwała połączenie";
                // 0x3B is a timeout while opening the network connection, as its COULDNOTOPEN
                // prefix shows. It is not the same as 0x10003, which ends a wait on a request.
                case 0x3B: return "POSNET_STATUS_COULDNOTOPEN_WSAETIMEDOUT Błąd sieciowy - upłynął czas oczekiwania na odpowiedź";
                // 0x3C means the connection was refused outright. Unlike 0x3B, this arrives at
                // once instead of after a wait, which usually means the address is right but the
                // port given through POSNET_DEV_PARAM_IPPORT is not served.
                case 0x3C: return "POSNET_STATUS_COULDNOTOPEN_WSAECONNREFUSED Błąd sieciowy - połączenie odrzucone";
                case 0x3D: return "POSNET_STATUS_COULDNOTOPEN_WSAEHOSTDOWN Błąd sieciowy - serwer zdalny jest wyłączony";
                case 0x3E: return "POSNET_STATUS_COULDNOTOPEN_WSAEHOSTUNREACH Błąd sieciowy - serwer zdalny jest nieosiagalny";
                case 0x3F: return "POSNET_STATUS_COULDNOTOPEN_WSAHOSTNOTFOUND Błąd sieciowy - serwer nieznaleziony";
                // 0x3F means the server was not found, and 0x40 means it was not found but the
                // attempt may be repeated. Only 0x40 suggests that a retry can succeed.
                case 0x40: return "POSNET_STATUS_COULDNOTOPEN_WSATRYAGAIN Błąd sieciowy - serwer nieznaleziony  spróbuj ponownie";
                    //POSNET_STATUS_ADVBMP_ Błąd wykonania polecenia zaprogramowania pamięci grafik
                case 0x70: return "POSNET_STATUS_ADVBMP_READERROR Błąd odczytu pliku bitmapy do zaprogramowania";
                // 0x70 and 0x71 belong to programming graphics memory: the bitmap file could not
                // be read, or its size is wrong. Both are checked on the local side before the
                // image reaches the device.
                case 0x71: return "POSNET_STATUS_ADVBMP_BADSIZE Błąd rozmiaru bitmapy";
                    //POSNET_STATUS_ defined
                case 0x10000: return "POSNET_STATUS_ALREADY_COMPLETED Rozkaz już wykonany";
                // 0x10000 to 0x1000A are request and queue statuses from the library's request
                // calls. 0x10001 means the queue holds no data, for example when there are no more
                // values to take.
                case 0x10001: return "POSNET_STATUS_EMPTY Brak danych w kolejce";
                case 0x10002: return "POSNET_STATUS_INVALIDVALUE Błędna wartość";
                // 0x10003 ends a wait at its timeout. 0x10004 says the command is still being
                // carried out, so a request that has timed out can still be pending on the device.
                case 0x10003: return "POSNET_STATUS_TIMEOUT Oczekiwanie zakończone upłynięciem czasu (timeout)";
                case 0x10004: return "POSNET_STATUS_PENDING Polecenie w trakcie wykonywania";
                case 0x10005: return "POSNET_STATUS_INVALIDCOMMAND Błędny numer polecenia";
                // 0x10006 reports a handle the library does not accept. One way to reach it is to
                // use a request after POS_DestroyRequest, or to pass a global handle where a local
                // one is expected.
                case 0x10006: return "POSNET_STATUS_INVALIDHANDLE Błędny uchwyt";
                case 0x10007: return "POSNET_STATUS_BUFFERTOOSHORT Przekazany bufor znakowy jest za mały";
                case 0x10008: return "POSNET_STATUS_OUTOFRANGE Poza zakresem licznika";
                // Among request modes, this class defines only POSNET_REQMODE_SPOOL (0). Any other
                // mode byte given to POS_PostRequest has no named constant here.
                case 0x10009: return "POSNET_STATUS_INVALIDSPOOLMODE Błędny tryb kolejkowania";
                // 0x1000A reports a cancelled command, while 0x10000 reports one that had already
                // completed. Both end the request without a device error code from the 0x43xxxx
                // band.
                case 0x1000A: return "POSNET_STATUS_CANCELLED Rozkaz anulowany";
                    //POSNET_STATUS_INVALID_PARAM Błędny parametr określony indeksem
                case 0x10101: return "POSNET_STATUS_INVALID_PARAM1 Błędny 1 parametr polecenia";
                // The parameter band is 0x10100 + n, where n is the 1-based position of the bad
                // command parameter. Here n = 2 gives 0x10102, and n = 12 gives 0x1010C.
                case 0x10102: return "POSNET_STATUS_INVALID_PARAM2 Błędny 2 parametr polecenia";
                case 0x10103: return "POSNET_STATUS_INVALID_PARAM3 Błędny 3 parametr polecenia";
                case 0x10104: return "POSNET_STATUS_INVALID_PARAM4 Błędny 4 parametr polecenia";
                case 0x10105: return "POSNET_STATUS_INVALID_PARAM5 Błędny 5 parametr polecenia";
                case 0x10106: return "POSNET_STATUS_INVALID_PARAM6 Błędny 6 parametr polecenia";
                case 0x10107: return "POSNET_STATUS_INVALID_PARAM7 Błędny 7 parametr polecenia";
                case 0x10108: return "POSNET_STATUS_INVALID_PARAM8 Błędny 8 parametr polecenia";
                case 0x10109: return "POSNET_STATUS_INVALID_PARAM9 Błędny 9 parametr polecenia";
                // From the tenth parameter the low byte is a hex value: 0x0A for 10, 0x0F for 15
                // and 0x10 for 16. A decimal reading of the low digits would be off, so count in
                // hex when matching a position.
                case 0x1010A: return "POSNET_STATUS_INVALID_PARAM10 Błędny 10 parametr polecenia";
                case 0x1010B: return "POSNET_STATUS_INVALID_PARAM11 Błędny 11 parametr polecenia";
                case 0x1010C: return "POSNET_STATUS_INVALID_PARAM12 Błędny 12 parametr polecenia";
                case 0x1010D: return "POSNET_STATUS_INVALID_PARAM13 Błędny 13 parametr polecenia";
                case 0x1010E: return "POSNET_STATUS_INVALID_PARAM14 Błędny 14 parametr polecenia";
                case 0x1010F: return "POSNET_STATUS_INVALID_PARAM15 Błędny 15 parametr polecenia";
                case 0x10110: return "POSNET_STATUS_INVALID_PARAM16 Błędny 16 parametr polecenia";
                case 0x10111: return "POSNET_STATUS_INVALID_PARAM17 Błędny 17 parametr polecenia";
                case 0x10112: return "POSNET_STATUS_INVALID_PARAM18 Błędny 18 parametr polecenia";
                case 0x10113: return "POSNET_STATUS_INVALID_PARAM19 Błędny 19 parametr polecenia";
                case 0x10114: return "POSNET_STATUS_INVALID_PARAM20 Błędny 20 parametr polecenia";
                case 0x10115: return "POSNET_STATUS_INVALID_PARAM21 Błędny 21 parametr polecenia";
                // n = 22 (0x16) is the last position listed. A code such as 0x10117, for a 23rd
                // parameter, falls to the default text.
                case 0x10116: return "POSNET_STATUS_INVALID_PARAM22 Błędny 22 parametr polecenia";
                    //Błędy zwracane przez kasę w odpowiedzi na rozkazy
                case 0x43001E: return "ERR_CANCEL Błąd nietypowy - rezygnacja  przerwanie funkcji";
                // 0x430032 to 0x430038 all return the same Polish text. Only the leading symbolic
                // name, such as ERR_ASSERT_DB or ERR_ASSERT_SALE, tells these device failures
                // apart in what the operator sees.
                case 0x430032: return "ERR_UNKN Błąd wykonywania operacji przez kasę.";
                case 0x430033: return "ERR_ASSERT_FM Błąd wykonywania operacji przez kasę.";
                case 0x430034: return "ERR_ASSERT_DB Błąd wykonywania operacji przez kasę.";
                case 0x430035: return "ERR_ASSERT_SALE Błąd wykonywania operacji przez kasę.";
                case 0x430036: return "ERR_ASSERT_UI Błąd wykonywania operacji przez kasę.";
                case 0x430037: return "ERR_ASSERT_CFG Błąd wykonywania operacji przez kasę.";
                case 0x430038: return "ERR_ASSERT_CM Błąd wykonywania operacji przez kasę.";
                // From here on, the codes are errors the device reports in reply to commands. The
                // low 16 bits are the number within that band: 0x430143 has low part 0x0143, which
                // is 323 in decimal.
                case 0x430143: return "ERR_OPER_BLOCKED Funkcja zablokowana w konfiguracji";
                // 0x430168 to 0x43016B concern the service switch and the service key. They are
                // found, not found, key data not verified, and key timed out.
                case 0x430168: return "ERR_SERVICE_SWITCH_FOUND znaleziono zworę serwisową";
                case 0x430169: return "ERR_SERVICE_SWITCH_NOT_FOUND nie znaleziono zwory";
                case 0x43016A: return "ERR_SERVICE_KEY_DATA błąd weryfikacji danych klucza";
                case 0x43016B: return "ERR_SERVICE_KEY_TIMEOUT upłynął czas na odpowiedź od klucza";
                // 0x43016C rejects a password whose syntax is wrong. 0x43016D rejects a
                // well-formed password that does not match the stored one.
                case 0x43016C: return "ERR_WRONG_PASSWORD_FORMAT Błędne hasło w sensie niezgodności z poprawnością składniową";
                case 0x43016D: return "ERR_WRONG_AUTHORIZATION Błędne hasło w sensie niezgodności z tym z bazy";
                // 0x43017E to 0x430180 concern the daily report and fiscal memory records. They
                // are a zero report refused, a daily report missing, and a memory record missing.
                case 0x43017E: return "ERR_RD_ZERO próba wykonania raportu zerowego";
                case 0x43017F: return "ERR_RD_NOT_PRINTED Brak raportu dobowego.";
                case 0x430180: return "ERR_FM_NO_REC Brak rekordu w pamięci.";
                case 0x430190: return "ERR_WRONG_VALUE błędna wartość";
                case 0x430194: return "ERR_WRONG_CONTROL_CODE Wprowadzono nieprawidłowy kod kontrolny";
                // The two clock errors differ only by mode: 0x4301CC in fiscal mode and 0x4301CD
                // in non-fiscal mode. Together they say which mode the device was in.
                case 0x4301CC: return "ERR_CLOCK_RTC_FSK błąd zegara w trybie fiskalnym";
                case 0x4301CD: return "ERR_CLOCK_RTC_NFSK błąd zegara w trybie niefiskalnym";
                // 0x4301E0 to 0x4301E7 cover time-limited authorization codes. They run from
                // already authorized for good, through wrong and repeated codes, to sales blocked
                // once the working time has run out.
                case 0x4301E0: return "ERR_AUTH_AUTHORIZED drukarka już autoryzowana  bezterminowo";
                case 0x4301E1: return "ERR_AUTH_NOT_STARTED nie rozpoczęto jeszcze autoryzacji";
                case 0x4301E2: return "ERR_AUTH_WAS_ADDED kod już wprowadzony";
                case 0x4301E3: return "ERR_AUTH_DAY_CNT próba wprowadzenia błędnych wartości";
                case 0x4301E4: return "ERR_AUTH_BLOCKED minął czas pracy kasy  sprzedaż zablokowana";
                case 0x4301E5: return "ERR_AUTH_BAD_CODE błędny kod autoryzacji";
                case 0x4301E6: return "ERR_AUTH_TOO_MANY_WRONG_CODES Blokada autoryzacji. Wprowadź kod z klawiatury.";
                case 0x4301E7: return "ERR_AUTH_ALL_CODES_USED Użyto już maksymalnej liczby kodów";
                // 0x4301F4 to 0x4301F7 are counter and cash-state limits. Per its text, a payout
                // that would make the cash state negative leaves it at zero instead (0x4301F7).
                case 0x4301F4: return "ERR_STAT_MIN_OVF przepełnienie statystyki minimalnej";
                case 0x4301F5: return "ERR_STAT_MAX_OVF przepełnienie statystyki maksymalnej";
                case 0x4301F6: return "ERR_CASH_IN_MAX_OVF Przepełnienie stanu kasy";
                case 0x4301F7: return "ERR_CASH_OUT_BELOW_0 Wartość stanu kasy po wypłacie staje się ujemna (przyjmuje się stan zerowy kasy)";
                // 0x4302BC to 0x4302F0 reject configuration values such as the IP address, VAT
                // rate, display settings, time limits, ports and communication settings. These
                // usually point at a settings command, not at a sale.
                case 0x4302BC: return "ERR_INVALID_IP_ADDR błędny adres IP";
                case 0x4302BD: return "ERR_INVALID_TONE_NUMBER błąd numeru tonu";
                case 0x4302BE: return "ERR_ILLEGAL_DRAWER_IMPULSE_LEN błąd długości impulsu szuflady";
                case 0x4302BF: return "ERR_ILLEGAL_VAT_RATE błąd stawki VAT";
                case 0x4302C0: return "ERR_INVALID_LOGOUT_TIME błąd czasu wylogowania";
                case 0x4302C1: return "ERR_INVALID_SLEEP_TIME błąd czasu uśpienia";
                case 0x4302C2: return "ERR_INVALID_TURNOFF_TIME błąd czasu wyłączenia";
                case 0x4302C9: return "ERR_CONFIG_SET Błędne parametry konfiguracji";
                case 0x4302CA: return "ERR_ILLEGAL_DSP_CONTRAST błędna wartość kontrastu wyświetlacza";
                case 0x4302CB: return "ERR_ILLEGAL_DSP_LUMIN błędna wartość podświetlenia wyświetlacza";
                case 0x4302CC: return "ERR_ILLEGAL_DSP_OFF_DELAY błędna wartość czasu zaniku podświetlenia";
                case 0x4302CD: return "ERR_LINE_TOO_LONG za długa linia nagłówka albo stopki";
                case 0x4302CE: return "ERR_ILLEGAL_COMM_CFG błędna konfiguracja komunikacji";
                case 0x4302CF: return "ERR_ILLEGAL_PROTOCOL_CFG błędna konfiguracja protokołu kom.";
                case 0x4302D0: return "ERR_ILLEGAL_PORT błędny identyfikator portu";
                case 0x4302D1: return "ERR_ILLEGAL_INFO_TXT_NUM błędny numer tekstu reklamowego";
                case 0x4302D2: return "ERR_ILLEGAL_TIME_DIFF podany czas wychodzi poza wymagany zakres";
                // 0x4302D2 to 0x4302D4 reject a date or time: out of the allowed range, invalid,
                // or an hour outside 0 to 23 in the time differences.
                case 0x4302D3: return "ERR_ILLEGAL_TIME podana data/czas niepoprawne";
                case 0x4302D4: return "ERR_ILLEGAL_HOUR_DIFF inna godzina w różnicach czasowych 0<=>23";
                case 0x4302D6: return "ERR_ILLEGAL_DSP_LINE_CONTENT błędna zawartość tekstu w linii wyświetlacza";
                case 0x4302D7: return "ERR_ILLEGAL_DSP_SCROLL_VALUE błędna wartość dla przewijania na wyświetlaczu";
                case 0x4302D8: return "ERR_ILLEGAL_PORT_CFG błędna konfiguracja portu";
                case 0x4302D9: return "ERR_INVALID_MONITOR_CFG Błędna konfiguracja monitora transakcji";
                // 0x4302DA to 0x4302DF say that a port is busy and who holds it: a computer,
                // TCP/IP, the transaction monitor, tunnelling, or electronic copy reading.
                // 0x4302DD gives no holder.
                case 0x4302DA: return "ERR_PORT_BUSY_PC Port zajęty przez komputer";
                case 0x4302DB: return "ERR_PORT_BUSY_TCPIP Port zajęty przez TCP/IP";
                case 0x4302DC: return "ERR_PORT_BUSY_SALE_MON Port zajęty przez monitor";
                case 0x4302DD: return "ERR_PORT_BUSY Port zajęty";
                case 0x4302DE: return "ERR_PORT_BUSY_TUNNEL Port zajęty przez tunelowanie";
                case 0x4302DF: return "ERR_PORT_BUSY_FSP Port zajęty przez odczyt KE";
                case 0x4302E2: return "ERR_ETH_CONFIG Nieprawidłowa konfiguracja Ethernetu";
                case 0x4302E3: return "ERR_ILLEGAL_DSP_ID Nieprawidłowy typ wyświetlacza";
                case 0x4302E4: return "ERR_ILLEGAL_DSP_ID_FOR_OFF_DELAY Dla tego typu wyświetlacza nie można ustawić czasu zaniku podświetlenia";
                case 0x4302E5: return "ERR_ILLEGAL_POWER_IND_INTERVAL Wartość czasu spoza zakresu";
                case 0x4302E9: return "ERR_ILLEGAL_CODE_PAGE_CFG Błędna numer strony kodowe";
                case 0x4302EA: return "ERR_INVALID_MONITOR_FRAME_CFG Błędna konfiguracja ramki monitora transakcji";
                // 0x4302EB refuses a function while DHCP is active. 0x4302EC refuses DHCP unless
                // the transmission runs over Ethernet.
                case 0x4302EB: return "ERR_DHCP_ACTIVE_FUNCTION_UNAVAILABLE DHCP aktywne. Funkcja niedostępna.";
                case 0x4302EC: return "ERR_DHCP_FORBIDDEN DHCP dozwolone tylko przy transmisji ethernet.";
                // Per its text, a protocol mode is not available over TCP/IP. This applies to
                // connections made with POSNET_INTERFACE_ETH.
                case 0x4302F0: return "ERR_THERMAL_OVER_TCPIP Protokół Thermal jest niedostępny po interfejsie TCP/IP.";
                // 0x430334 and 0x430335 come from device tests: a failed test, or a tested option
                // missing from the configuration. 0x430359 follows: no memory to set up the
                // printer database.
                case 0x430334: return "ERR_TEST negatywny wynik testu";
                case 0x430335: return "ERR_TEST_NO_CONF Brak testowanej opcji w konfiguracji";
                case 0x430359: return "ERR_DF_DB_NO_MEM brak pamięci na inicjalizację bazy drukarkowej";
                // 0x4303E8 to 0x430414 concern the fiscal memory module. The low parts run from
                // 0x03E8 (1000) to 0x0414 (1044), and most of them stop fiscal work, not just one
                // command.
                case 0x4303E8: return "ERR_FATAL_FM błąd fatalny modułu fiskalnego.";
                case 0x4303E9: return "ERR_FM_NCONN wypięta pamięć fiskalna";
                case 0x4303EA: return "ERR_FM_WRITE błąd zapisu";
                case 0x4303EB: return "ERR_FM_UNKN błąd nie ujęty w specyfikacji bios";
                case 0x4303EC: return "ERR_FM_CHKSUM_CNT błędne sumy kontrolne";
                case 0x4303ED: return "ERR_FM_CTRL_BLK_0 błąd w pierwszym bloku kontrolnym";
                case 0x4303EE: return "ERR_FM_CTRL_BLK_1 błąd w drugim bloku kontrolnym";
                case 0x4303EF: return "ERR_FM_BAD_REC_ID błędny id rekordu";
                case 0x4303F0: return "ERR_FM_DATA_ADDR_INIT błąd inicjalizacji adresu startowego";
                case 0x4303F1: return "ERR_FM_DATA_ADDR_INITED adres startowy zainicjalizowany";
                // 0x4303F2 to 0x4303F6 and 0x4303FB concern the unique number held in fiscal
                // memory: already written, missing in fiscal mode, write failure, full, wrong
                // language, or failed verification.
                case 0x4303F2: return "ERR_FM_NU_PRESENT numer unikatowy już zapisany";
                case 0x4303F3: return "ERR_FM_NU_NO_PRESENT_FSK brak numeru w trybie fiskalnym";
                case 0x4303F4: return "ERR_FM_NU_WRITE błąd zapisu numeru unikatowego";
                case 0x4303F5: return "ERR_FM_NU_FULL przepełnienie numerów unikatowych";
                case 0x4303F6: return "ERR_FM_NU_LANG błędny język w numerze unikatowym";
                case 0x4303F7: return "ERR_FM_TIN_CNT więcej niż jeden NIP";
                case 0x4303F8: return "ERR_FM_READ_ONLY_NFSK drukarka w trybie do odczytu bez rekordu fiskalizacji";
                // 0x4303F9 and 0x4303FA report that the allowed count of RAM clears or of daily
                // reports is used up. Per their text, these are limits, not passing faults.
                case 0x4303F9: return "ERR_FM_CLR_RAM_CNT przekroczono liczbę zerowań RAM";
                case 0x4303FA: return "ERR_FM_REP_DAY_CNT przekroczono liczbę raportów dobowych";
                case 0x4303FB: return "ERR_FM_VERIFY_NU błąd weryfikacji numeru unikatowego";
                case 0x4303FC: return "ERR_FM_VERIFY_STAT błąd weryfikacji statystyk z RD.";
                case 0x4303FD: return "ERR_FM_VERIFY_NVR_READ błąd odczytu danych z NVR do weryfikacji FM";
                case 0x4303FE: return "ERR_FM_VERIFY_NVR_WRITE błąd zapisu danych z NVR do weryfikacji FM";
                case 0x4303FF: return "ERR_FM_CTRL_BLK_2 pamięć fiskalna jest mała 1Mb zamiast 2Mb";
                case 0x430400: return "ERR_FM_DATA_ADDR_NO_INITED nie zainicjalizowany obszar danych w pamięci fiskalnej";
                case 0x430401: return "ERR_FM_NU_FORMAT błędny format numeru unikatowego";
                case 0x430402: return "ERR_FM_REC_BAD_CNT za dużo błędnych bloków w FM";
                case 0x430403: return "ERR_FM_NO_BADBLK_MARKER błąd oznaczenia błędnego bloku";
                case 0x430404: return "ERR_FM_REC_EMPTY rekord w pamięci fiskalnej nie istnieje - obszar pusty";
                case 0x430405: return "ERR_FM_REC_DATE rekord w pamięci fiskalnej z datą późniejszą od poprzedniego";
                // 0x430406 to 0x43040C concern the electronic copy's daily report hash, its
                // verification record and the medium label. 0x43040C reports data in the
                // electronic copy that do not match.
                case 0x430406: return "ERR_FM_EC_READ_SHA1 Błąd odczytu skrótu raportu dobowego.";
                case 0x430407: return "ERR_FM_EC_WRITE_SHA1 Błąd zapisu skrótu raportu dobowego";
                case 0x430408: return "ERR_FM_EC_READ_VERIFY_SHA1 Błąd odczytu informacji o weryfikacji skrótu raportu dobowego.";
                case 0x430409: return "ERR_FM_EC_WRITE_VERIFY_SHA1 Błąd zapisu informacji o weryfikacji skrótu raportu dobowego";
                case 0x43040A: return "ERR_FM_EC_READ_LABEL Błąd odczytu etykiety nośnika";
                case 0x43040B: return "ERR_FM_EC_WRITE_LABEL Błąd zapisu etykiety nośnika";
                case 0x43040C: return "ERR_FM_EC_INTEGRITY Niezgodność danych kopii elektonicznej";
                // 0x43040D to 0x430410 cover the invoice area of fiscal memory: bad data, an area
                // that is not empty, an area that is full, and invoice counts from daily reports
                // that exceed the invoice counter.
                case 0x43040D: return "ERR_FM_FV_AREA_DATA_ERROR Błędne dane w obszarze bitów faktur  brak ciągłości  zaplątany gdzieś bit lub podobne";
                case 0x43040E: return "ERR_FM_FV_AREA_NOT_EMPTY Błąd w obszarze faktur. Obszar nie jest pusty";
                case 0x43040F: return "ERR_FM_FV_AREA_FULL Brak miejsca na nowe faktury";
                case 0x430410: return "ERR_FM_FV_RD_CNT Suma faktur z raportów dobowych jest większa od licznika faktur.";
                case 0x430411: return "ERR_FM_EC_ECMID_DATA_ERROR Błąd w obszarze ID modułu kopii";
                case 0x430412: return "ERR_FM_EC_ECMID_WRITE Błąd zapisu ID modułu kopii.";
                case 0x430413: return "ERR_FM_EC_ECMID_AREA_FULL Obszar ID modułu kopii zapełniony.";
                // 0x430414, a failed fiscalization, ends the fiscal memory band. 0x43079E below
                // starts the receipt band at low part 0x079E, which is 1950 in decimal.
                case 0x430414: return "ERR_FM_INCOMPLETE_FSK nieudana fiskalizacja";
                // 0x43079E to 0x4307AA reject payments and totals that exceed the limits of a
                // receipt. 0x4307AA rejects a payment with a value of 0.
                case 0x43079E: return "ERR_TR_TOT_OVR przekroczony zakres totalizerów paragonu.";
                case 0x43079F: return "ERR_TR_PF_OVR wpłata formą płatności przekracza max. wpłatę.";
                case 0x4307A0: return "ERR_TR_PF_SUM_OVR suma form płatności przekracza max. wpłatę.";
                case 0x4307A1: return "ERR_PAYMENT_OVR formy płatności pokrywają już do zapłaty.";
                case 0x4307A2: return "ERR_TR_CHANGE_OVR wpłata reszty przekracza max. wpłatę.";
                case 0x4307A3: return "ERR_TR_CHANGE_SUM_OVR suma form płatności przekracza max. wpłatę.";
                case 0x4307A4: return "ERR_TR_TOTAL_OVR przekroczony zakres total.";
                case 0x4307A5: return "ERR_TR_FISC_OVR przekroczony maksymalny zakres paragonu.";
                case 0x4307A6: return "ERR_TR_PACK_OVR przekroczony zakres wartości opakowań.";
                case 0x4307A7: return "ERR_TR_PACK_STORNO_OVR przekroczony zakres wartości opakowań przy stornowaniu.";
                case 0x4307A9: return "ERR_TR_PF_REST_TOO_BIG wpłata reszty zbyt duża";
                case 0x4307AA: return "ERR_TR_PF_ZERO wpłata formą płatności wartości 0";
                // 0x4307BC to 0x4307C1 reject a discount or markup. The amount before or after it
                // can be out of range or not above 0, the calculation can fail, or the discount
                // itself can be zero.
                case 0x4307BC: return "ERR_TR_DISCNT_BASE_OVR przekroczony zakres kwoty bazowej rabatu/narzutu";
                case 0x4307BD: return "ERR_TR_DISCNT_AFTER_OVR przekroczony zakres kwoty po rabacie / narzucie";
                case 0x4307BE: return "ERR_TR_DISCNT_CALC błąd obliczania rabatu/narzutu";
                case 0x4307BF: return "ERR_TR_DISCNT_BASE_NEGATIVE_OR_ZERO wartość bazowa ujemna lub równa 0";
                case 0x4307C0: return "ERR_TR_DISCNT_ZERO wartość rabatu/narzutu zerowa";
                case 0x4307C1: return "ERR_TR_DISCNT_AFTER_NEGATIVE_OR_ZERO Wartość po rabacie ujemna lub równa 0";
                // 0x4307C6 and 0x4307C7 refuse a void or a discount because the transaction is in
                // the wrong state. They follow from the order of commands, not from bad values.
                case 0x4307C6: return "ERR_TR_STORNO_NOT_ALLOWED Niedozwolone stornowanie towaru. Błędny stan transakcji.";
                case 0x4307C7: return "ERR_TR_DISCNT_NOT_ALLOWED Niedozwolony rabat/narzut. Błędny stan transakcji.";
                case 0x4307D0: return "ERR_TR_FLD_VAT błąd pola VAT.";
                case 0x4307D2: return "ERR_NO_HDR brak nagłówka";
                case 0x4307D3: return "ERR_HDR zaprogramowany nagłówek";
                case 0x4307D4: return "ERR_NO_VAT brak aktywnych stawek VAT.";
                case 0x4307D5: return "ERR_NO_TRNS_MODE brak trybu transakcji.";
                // Per their texts, price and quantity must both be above zero. A price or quantity
                // of 0 or less gives 0x4307D6 or 0x4307D7.
                case 0x4307D6: return "ERR_TR_FLD_PRICE błąd pola cena ( cena <= 0 )";
                case 0x4307D7: return "ERR_TR_FLD_QUANT błąd pola ilość ( ilość <= 0 )";
                case 0x4307D8: return "ERR_TR_FLD_TOTAL błąd kwoty total";
                case 0x4307D9: return "ERR_TR_FLD_TOTAL_ZERO błąd kwoty total  równa zero";
                case 0x4307DA: return "ERR_TOT_OVR przekroczony zakres totalizerów dobowych.";
                // 0x4307E5 to 0x4307EA are clock errors. The clock was already set, the date
                // difference is too large, the hour difference is over the user limit in fiscal
                // mode, the format is bad (for example month 13), or the date is earlier than the
                // last module record.
                case 0x4307E5: return "ERR_RTC_WAS_SET próba ponownego ustawienia zegara.";
                case 0x4307E6: return "ERR_RTC_DIFF zbyt duża różnica dat";
                case 0x4307E7: return "ERR_RTC_HOUR różnica większa niż godzina w trybie użytkownika w trybie fiskalnym.";
                case 0x4307E8: return "ERR_RTC_BAD_FORMAT zły format daty (np. 13 miesiąc )";
                case 0x4307E9: return "ERR_RTC_FM_DATE data wcześniejsza od ostatniego zapisu do modułu";
                case 0x4307EA: return "ERR_RTC błąd zegara.";
                // 0x4307EB to 0x4307EE reject VAT rate changes: too many changes, identical rates,
                // bad values, or every rate inactive.
                case 0x4307EB: return "ERR_VAT_CHNG_CNT przekroczono maksymalną liczbę zmian stawek VAT";
                case 0x4307EC: return "ERR_VAT_SAME próba zdefiniowana identycznych stawek VAT";
                case 0x4307ED: return "ERR_VAT_VAL błędne wartości stawek VAT";
                case 0x4307EE: return "ERR_VAT_NO_ACTIVE próba zdefiniowania stawek VAT wszystkich nieaktywnych";
                case 0x4307EF: return "ERR_FLD_TIN błąd pola NIP.";
                case 0x4307F0: return "ERR_FM_ID błąd numeru unikatowego pamięci fiskalnej.";
                // 0x4307F1 to 0x4307F7 come in opposite pairs: fiscal and non-fiscal mode,
                // read-only and not read-only, non-zero and zero totals. Each pair means the
                // command needs the other state.
                case 0x4307F1: return "ERR_FISC_MODE urządzenie w trybie fiskalnym.";
                case 0x4307F2: return "ERR_NO_FISC_MODE urządzenie w trybie niefiskalnym.";
                case 0x4307F3: return "ERR_TOT_NOT_ZERO niezerowe totalizery.";
                case 0x4307F4: return "ERR_READ_ONLY urządzenie w stanie tylko do odczytu.";
                case 0x4307F5: return "ERR_NO_READ_ONLY urządzenie nie jest w stanie tylko do odczytu.";
                case 0x4307F6: return "ERR_TRNS_MODE urządzenie w trybie transakcji.";
                case 0x4307F7: return "ERR_TOT_ZERO zerowe totalizery.";
                case 0x4307F8: return "ERR_CURR_CALC błąd obliczeń walut  przepełnienie przy mnożeniu lub dzieleniu.";
                // 0x4307F9 refuses to end a positive receipt whose value is 0. 0x430806 refuses to
                // end one whose payments do not cover the amount due or the change.
                case 0x4307F9: return "ERR_TR_END_VAL_0 próba zakończenia pozytywnego paragonu z wartością 0";
                // 0x4307FA to 0x430802 reject the date range or number range of a periodic report.
                // Examples are a start later than today, an end before fiscalization, a number of
                // zero, or a start after the end.
                case 0x4307FA: return "ERR_REP_PER_DATE_FORMAT_FROM błędy format daty początkowej";
                case 0x4307FB: return "ERR_REP_PER_DATE_FORMAT_TO błędy format daty końcowej";
                case 0x4307FC: return "ERR_REP_PER_CURR_MONTH próba wykonania raportu miesięcznego w danym miesiącu";
                case 0x4307FD: return "ERR_REP_PER_DATE_START_GT_CURR data początkowa późniejsza od bieżącej daty";
                case 0x4307FE: return "ERR_REP_PER_DATE_END_GT_FISK data końcowa wcześniejsza od daty fiskalizacji";
                case 0x4307FF: return "ERR_REP_PER_NUM_ZERO numer początkowy lub końcowy równy zero";
                case 0x430800: return "ERR_REP_PER_NUM_FROM_GT_END numer początkowy większy od numeru końcowego";
                case 0x430801: return "ERR_REP_PER_NUM_TOO_BIG numer raportu zbyt duży";
                case 0x430802: return "ERR_REP_PER_DATE_END_GT_START data początkowa późniejsza od daty końcowej";
                // 0x430803 and 0x430804 report a full text buffer and a full transaction buffer. A
                // long receipt with many lines can reach 0x430804.
                case 0x430803: return "ERR_REP_TXT_NO_MEM brak pamięci w buforze tekstów.";
                case 0x430804: return "ERR_TR_NO_MEM brak pamięci w buforze transakcji";
                case 0x430806: return "ERR_TR_END_PAYMENT formy płatności nie pokrywają kwoty do zapłaty lub reszty";
                case 0x430807: return "ERR_LINE błędna linia";
                case 0x430808: return "ERR_EMPTY_TXT tekst pusty";
                case 0x430809: return "ERR_SIZE przekroczony rozmiar";
                case 0x43080A: return "ERR_LINE_CNT błędna liczba linii.";
                // 0x43080C reports a bad transaction state in general. 0x43080E reports that part
                // of another document is already printed, so the new one cannot start.
                case 0x43080C: return "ERR_TR_BAD_STATE błędny stan transakcji";
                case 0x43080E: return "ERR_PRN_START jest wydrukowana część jakiegoś dokumentu";
                case 0x43080F: return "ERR_PAR błąd parametru";
                case 0x430810: return "ERR_FTR_NO_HDR brak rozpoczęcia wydruku lub transakcji";
                case 0x430813: return "ERR_PRN_CFG_SET błąd ustawień konfiguracyjnych wydruków / drukarki";
                case 0x430816: return "ERR_WRONG_MAINTENANCE_TIME Data przeglądu wcześniejsza od systemowej";
                // 0x430820 rejects HEX data with an odd count of characters, since two hex digits
                // make one byte. 0x430821 rejects characters that are not valid hex.
                case 0x430820: return "ERR_HEX_ODD Nieparzysta liczba danych w formacie HEX";
                case 0x430821: return "ERR_HEX_PARAM Niepoprawna wartość dla formatu HEX";
                // 0x430835 to 0x43083C concern the printer's product database: full, not full,
                // locked, inactive or bad VAT rate, bad name, bad rate assignment, or name not
                // found.
                case 0x430835: return "ERR_DF_DB_OVR Zapełnienie bazy";
                case 0x430836: return "ERR_DF_DB_VAT_INACTIVE Stawka nieaktywna";
                case 0x430837: return "ERR_DF_DB_VAT_INVALID Nieprawidłowa stawka VAT";
                case 0x430838: return "ERR_DF_DB_NAME Błąd nazwy";
                case 0x430839: return "ERR_DF_DB_NAME_VAT Błąd przypisania stawki";
                case 0x43083A: return "ERR_DF_DB_LOCKED Zablokowany";
                case 0x43083B: return "ERR_DF_DB_NAME_NOT_FOUND Nie znaleziono w bazie drukarkowej";
                case 0x43083C: return "ERR_DF_DB_NOT_OVR baza nie jest zapełniona";
                case 0x43083E: return "ERR_AUTHORIZATION Błąd autoryzacji";
                // 0x4309C5 to 0x4309CC concern report forms: bad form, line or header identifiers,
                // too few parameters, started or not started, and a bad command.
                case 0x4309C5: return "ERR_FORM_ID Błędny identyfikator raportu";
                case 0x4309C6: return "ERR_FORM_LINE_NO Błędny identyfikator linii raportu";
                case 0x4309C7: return "ERR_FORM_HDR_NO Błędny identyfikator nagłówka raportu";
                case 0x4309C8: return "ERR_FORM_PAR_CNT Zbyt mało parametrów raportu";
                case 0x4309C9: return "ERR_FORM_NOT_STARTED Raport nie rozpoczęty";
                case 0x4309CA: return "ERR_FORM_STARTED Raport rozpoczęty";
                case 0x4309CB: return "ERR_FORM_CMD Błędny identyfikator komendy";
                // 0x4309CC refuses a wide form on 57 mm paper. The same form can print on wider
                // paper.
                case 0x4309CC: return "ERR_FORM_NOT_WIDE Próba wydrukowania szerokiej formatki na papierze 57mm";
                // 0x4309D9 to 0x4309DB concern the product report: already started, not started,
                // or a bad VAT rate. 0x4309E4 to 0x4309E6 follow for invoices: bad copy count,
                // empty number, bad print format.
                case 0x4309D9: return "ERR_DB_REP_PLU_ACTIVE Raport już rozpoczęty";
                case 0x4309DA: return "ERR_DB_REP_PLU_NOT_ACTIVE Raport nie rozpoczęty";
                case 0x4309DB: return "ERR_DB_REP_PLU_VAT_ID Błędna stawka VAT";
                case 0x4309E4: return "ERR_FV_COPY_CNT Błędna liczba kopii faktur";
                case 0x4309E5: return "ERR_FV_EMPTY_NUMBER Pusty numer faktury";
                case 0x4309E6: return "ERR_FV_FORMAT Błędny format wydruku";
                case 0x430A28: return "ERR_DISCNT_TYPE Błędny typ rabatu/narzutu";
                case 0x430A29: return "ERR_TR_DISCNT_VALUE wartość rabatu/narzutu spoza zakresu";
                case 0x430A8D: return "ERR_VAT_ID Błąd identyfikatora stawki podatkowej.";
                case 0x430A8E: return "ERR_FTRLN_ID Błędny identyfikator dodatkowej stopki.";
                case 0x430A8F: return "ERR_FTRLN_CNT Przekroczona liczba dodatkowych stopek.";
                // 0x430A90 reports a battery that is too weak, and 0x430A92 reports no power
                // supply attached. Both describe the device's power, not the command sent.
                case 0x430A90: return "ERR_ACC_LOW Zbyt słaby akumulator.";
                case 0x430A91: return "ERR_PF_TYPE Błędny identyfikator typu formy płatności.";
                case 0x430A92: return "ERR_CHARGER_NOT_CONNECTED Brak zasilacza";
                case 0x430A96: return "ERR_SERVICE_NOT_FOUND Usługa o podanym identyfikatorze nie jest uruchomiona";
                // 0x430AF1 to 0x430AF9 report that a value the device checked did not match:
                // discount, sale line, packaging, payment form, fiscal total, packaging plus or
                // minus, payments, or change.
                case 0x430AF1: return "ERR_DISCNT_VERIFY Błąd weryfikacji wartości rabatu/narzutu";
                case 0x430AF2: return "ERR_LNTOT_VERIFY Błąd weryfikacji wartości linii sprzedaży";
                case 0x430AF3: return "ERR_PACKTOT_VERIFY Błąd weryfikacji wartości opakowania";
                case 0x430AF4: return "ERR_CURRTOT_VERIFY Błąd weryfikacji wartości formy płatności";
                case 0x430AF5: return "ERR_ENDTOT_VERIFY Błąd weryfikacji wartości fiskalnej";
                case 0x430AF6: return "ERR_ENDPACKPLUS_VERIFY Błąd weryfikacji wartości opakowań dodatnich";
                case 0x430AF7: return "ERR_ENDPACKMINUS_VERIFY Błąd weryfikacji wartości opakowań ujemnych";
                case 0x430AF8: return "ERR_ENDPAYMENT_VERIFY Błąd weryfikacji wartości wpłaconych form płatności";
                case 0x430AF9: return "ERR_ENDCHANGE_VERIFY Błąd weryfikacji wartości reszt";
                // 0x430B23 and 0x430B24 reject a void because its quantity or its value is wrong.
                case 0x430B23: return "ERR_STORNO_QNT Błąd stornowania  błędna ilość";
                case 0x430B24: return "ERR_STORNO_AMT Błąd stornowania  błędna wartość";
                // 0x430B54 to 0x430B66 concern the electronic copy and its storage medium: space,
                // medium not ready, missing or not verified, too much cached data, a broken or
                // empty cache, a missing file, or a failed test.
                case 0x430B54: return "ERR_EC_NOT_ENOUGH_SPACE Stan kopii elektronicznej nie pozwala na wydrukowanie tego dokumentu";
                case 0x430B55: return "ERR_EC_EDM_NOT_READY Brak nośnika lub operacja na nośniku trwa";
                case 0x430B56: return "ERR_EC_EDM_NOT_VERIFIED Nośnik nie jest poprawnie zweryfikowany";
                case 0x430B57: return "ERR_EC_DATA_PENDING Pamięć podręczna kopii elektronicznej zawiera zbyt dużą ilość danych";
                case 0x430B5A: return "ERR_EC_CACHE_BROKEN Uszkodzony bufor kopii elektronicznej";
                case 0x430B5B: return "ERR_EC_EDM_MISSING Brak nośnika";
                case 0x430B5C: return "ERR_EC_EDM_INVALID Nośnik nieprawidłowy - nieodpowiedni dla wybranej operacji";
                case 0x430B5F: return "ERR_EC_EDM_FILE_NOT_FOUND Brak pliku na nośniku";
                case 0x430B61: return "ERR_EC_TEST_FAILED Nieprawidłowy wynik testu.";
                case 0x430B63: return "ERR_EC_NO_MEM_DATA Pusta pamięć podręczna.";
                case 0x430B64: return "ERR_EC_EDM_VERIFY_IN_PROGRESS Trwa weryfikacja nośnika";
                case 0x430B65: return "ERR_EC_DOC_TYPE Błędny typ dokumentu";
                case 0x430B66: return "ERR_EC_UNAVAILABLE Dane niedostępne (nieaktualne)";
                // 0x430BEB to 0x430BF0 concern the accounting currency: a second change after the
                // daily report, the same currency, a bad name, an automatic change, a bad rate, or
                // too many changes.
                case 0x430BEB: return "ERR_CURRENCY_ALREADY_CHANGED Nie można zmienić 2 raz waluty ewidencyjnej po RD.";
                case 0x430BEC: return "ERR_CURRENCY_SAME Próba ustawienia już ustawionej waluty";
                case 0x430BED: return "ERR_CURRENCY_INVALID_NAME Błędna nazwa waluty";
                case 0x430BEE: return "ERR_CURRENCY_SHOULD_CHANGE Automatyczna zmiana waluty.";
                case 0x430BEF: return "ERR_CURRENCY_RATE Błędna wartość przelicznika kursu";
                case 0x430BF0: return "ERR_CURRENCY_CHNG_CNT Przekroczono maksymalną liczbę zmian walut";
                // 0x430C08, 0x430C0C and 0x430C0D concern dated VAT rate definitions: a date in
                // the past, an automatic change, and a missing date field.
                case 0x430C08: return "ERR_VAT_RTC_OLD Próba zdefiniowania stawek VAT ze starą datą";
                case 0x430C0C: return "ERR_VAT_SHOULD_CHANGE Automatyczna zmiana stawek VAT";
                case 0x430C0D: return "ERR_VAT_INVALID_DATE Brak pola daty";
                // 0x430C12 to 0x430C14 concern a form that needs authorization: a wrong code,
                // authorization blocked, or the form blocked. 0x430C1C and 0x430C1D cover
                // fiscalization authorization in the same way.
                case 0x430C12: return "ERR_LOTTO_AUTH_WRONG Nieprawidłowy kod autoryzacji formatki";
                case 0x430C13: return "ERR_LOTTO_AUTH_BLOCKED Autoryzacja formatki zablokowana";
                case 0x430C14: return "ERR_LOTTO_FORM_BLOCKED Formatka zablokowana";
                case 0x430C1C: return "ERR_FISC_AUTH_MISSING Brak parametru autoryzacji fiskalizacji";
                case 0x430C1D: return "ERR_FISC_AUTH_WRONG Nieprawidłowy kod autoryzacji fiskalizacji";
                case 0x430C26: return "ERR_ILLEGAL_DRAWER_VOLTAGE Błąd napięcia szuflady";
                // 0x430C80 to 0x430C8A reject a 2D code. The code can be empty, too big for the
                // paper or memory, or have its scale, ratio, data length, column or row count,
                // error correction level or pixels per module out of range.
                case 0x430C80: return "ERR_CODE2D_NOTHING_TO_PRINT Próba wydruku pustego kodu";
                case 0x430C81: return "ERR_CODE2D_OUT_OF_PAPER Kod przekracza obszar papieru";
                case 0x430C82: return "ERR_CODE2D_SCALE Nieprawidłowa wartość skali wydruku";
                case 0x430C83: return "ERR_CODE2D_Y2X_RATIO Nieprawidłowa wartość parametru Y2X ratio";
                case 0x430C85: return "ERR_CODE2D_OUT_OF_MEMORY Kod przekracza dopuszczalny obszar pamięci";
                case 0x430C86: return "ERR_CODE2D_TOO_LONG_DATA_STREAM Strumień wejściowy przekracza dopuszczalną długość";
                case 0x430C87: return "ERR_CODE2D_COLUMN_COUNT_OVERRANGE Liczba kolumn poza zakresem";
                case 0x430C88: return "ERR_CODE2D_ROW_COUNT_OVERRANGE Liczba wierszy poza zakresem";
                case 0x430C89: return "ERR_CODE2D_ECC_LEVEL_OVERRANGE Poziom korekcji błędów poza zakresem";
                case 0x430C8A: return "ERR_CODE2D_PIXEL_PER_MODULE Liczba pikseli na moduł poza zakresem";
                // 0x430C94 to 0x430C96 concern barcodes: a type that is not supported, or a write
                // or read failure.
                case 0x430C94: return "ERR_UNSAPPORTED_BARCODE Nieobsługiwany typ kodu kreskowego";
                case 0x430C95: return "ERR_BARCODE_WRITE Błąd zapisu kodu kreskowego";
                case 0x430C96: return "ERR_BARCODE_READ Błąd odczytu kodu kreskowego";
                // 0x430CB2 to 0x430CBA concern stored images: slot number out of range, empty or
                // read-only slot, bad size, no memory, and write failures to the electronic copy
                // or to flash.
                case 0x430CB2: return "ERR_IMG_SLOT_NO_OVERRANGE numer grafiki poza zakresem";
                case 0x430CB3: return "ERR_IMG_SLOT_EMPTY brak grafiki w slocie";
                case 0x430CB4: return "ERR_IMG_READ_ONLY grafika tylko do odczytu";
                case 0x430CB5: return "ERR_IMG_SIZE_OVERRANGE niepoprawny rozmiar grafiki";
                case 0x430CB6: return "ERR_IMG_OUT_OF_MEMORY Przekroczony rozmiar pamięci przeznaczony na grafikę.";
                case 0x430CB7: return "ERR_IMG_EC błąd zapisu grafiki na kopię elektroniczną";
                case 0x430CB8: return "ERR_IMG_FLASH_OPERATION błąd zapisu grafiki";
                case 0x430CB9: return "ERR_IMG_EC_LEVEL poziom drukowalności grafik z kopii poza zakresem";
                case 0x430CBA: return "ERR_IMG_DATA_SIZE niepoprawny rozmiar danych";
                // The 0x44 high part sets the frame and protocol errors apart from the device
                // errors above. For example, 0x440001 is protocol error 1.
                case 0x440001: return "PROTO_ERR_CMD_UNKNOWN Nierozpoznana komenda";
                // A missing mandatory field, 0x440002, and a conversion failure, 0x440003, are the
                // protocol codes most tied to the parameters a request sends.
                case 0x440002: return "PROTO_ERR_CMD_MANDATORY_FIELDS Brak obowiązkowego pola";
                case 0x440003: return "PROTO_ERR_DATA_CONVERSION Błąd konwersji pola";
                case 0x440004: return "PROTO_ERR_TOKEN_INVALID Błędny token";
                case 0x440005: return "PROTO_ERR_CRC_INVALID Zła suma kontrolna";
                // Per its text, an empty field shows up as two tabs in a row. So the frame
                // separates fields with tab characters, and an empty value between them is
                // refused.
                case 0x440006: return "PROTO_ERR_FLD_INVALID Puste pole (kolejno dwa tabulatory)";
                case 0x440007: return "PROTO_ERR_CMD_LENGTH Niewłaściwa długość nazwy rozkazu";
                case 0x440008: return "PROTO_ERR_TOKEN_LENGTH Niewłaściwa długość tokena";
                case 0x440009: return "PROTO_ERR_CRC_LENGTH Niewłaściwa długość sumy kontrolnej";
                case 0x44000A: return "PROTO_ERR_DATA_LENGTH Niewłaściwa długość pola danych";
                // 0x44000B reports a full receive buffer and 0x44000E a full input queue on the
                // device. Both can follow many requests posted without waiting for them to finish.
                case 0x44000B: return "PROTO_ERR_INPUT_BUFFER_OVERRUN Zapełniony bufor odbiorczy";
                case 0x44000C: return "PROTO_ERR_CMD_IMMEDIATE_FORBIDDEN Nie można wykonać rozkazu w trybie natychmiastowym";
                case 0x44000D: return "PROTO_ERR_TOKEN_NOT_FOUND Nie znaleziono rozkazu o podanym tokenie";
                case 0x44000E: return "PROTO_ERR_INPUT_QUEUE_FULL Zapełniona kolejka wejściowa";
                // 0x44000F, a frame built wrongly, is the last protocol code listed. Codes from
                // 0x440010 up fall to the default text.
                case 0x44000F: return "PROTO_ERR_SYNTAX Błąd budowy ramki";
                default:
                    // Any code not listed gets a generic text with the number in decimal, not hex.
                    // For example, 0x430A97 is shown as 4393623 (0x43 × 65536 + 0x0A97 = 4390912 +
                    // 2711), so convert it back to hex before matching it against this table.
                    return "Brak opisanego błędu. Numer błędu: " + klucz.ToString();
            }
        }
    }
}
