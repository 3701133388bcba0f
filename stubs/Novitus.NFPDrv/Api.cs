// Stand-in for the Novitus fiscal printer driver wrapper (Novitus.NFPDrv.Api), written from its callers
// (lormeVan.Fiscalization.Interface.Novitius). It reaches no device: no port, USB link or network printer
// is attached to this machine, so every open answers 0 (no connection) and every command answers -1 (failed),
// which the callers report with their own messages.
using System;

namespace Novitus.NFPDrv
{
    public static class Api
    {
        private static bool initialised;
        private static bool open;

        /// <summary>Prepares the driver; the argument selects the protocol.</summary>
        public static int ndrv_init(int protocol)
        {
            initialised = true;
            open = false;
            return 0;
        }

        /// <summary>Opens a serial port described by a <see cref="SerialPortParameters"/> block; 0 = not opened.</summary>
        public static int ndrv_open_serial_ex(IntPtr parameters)
        {
            return Open();
        }

        /// <summary>Opens a serial port at the given speed; 0 = not opened.</summary>
        public static int ndrv_open_serial(IntPtr parameters, int baudRate, int flags)
        {
            return Open();
        }

        /// <summary>Opens a TCP/IP connection to the printer (ANSI host name, port); 0 = not opened.</summary>
        public static int ndrv_open_tcpip(IntPtr host, int port)
        {
            return Open();
        }

        /// <summary>Sends one command with its data block to the open printer; -1 = failed.</summary>
        public static int ndrv_ioctrl(int command, IntPtr data, int size, int timeout)
        {
            // Nothing is open (see Open), so no command reaches a printer.
            return open && initialised ? 0 : -1;
        }

        public static int ndrv_close()
        {
            open = false;
            return 0;
        }

        private static int Open()
        {
            // No printer is attached here, so no link opens whatever the parameters.
            open = false;
            return 0;
        }
    }
}
