/*
 * Sends a byte buffer or a UTF-8 string to a named Windows printer as one RAW spool job through
 * winspool.drv. SendStringToPrinter encodes the text and hands it to SendBytesToPrinter.
 * SendBytesToPrinter opens the printer, starts a document and a page, and writes the whole buffer.
 * It then ends the page, the document and the printer handle in reverse order. The result is true
 * only when the write call succeeds and reports every byte as written.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>
    /// Wysyła dane bez sterownika (RAW) prosto do kolejki drukarki Windows (winspool), np. ZPL
    /// na drukarkę etykiet.
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Laid out sequentially with Unicode strings to match DOC_INFO_1, the level-1 structure
        /// StartDocPrinter expects. Because it is a class, it is passed by reference, so the native
        /// side receives a pointer to it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            /// <summary>
            /// Left null in SendBytesToPrinter, so the job goes to the printer's port rather than
            /// to a file.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Wysyła bajty jako jeden dokument RAW; false, gdy drukarka go nie przyjęła w całości.
        /// </summary>
        public static bool SendBytesToPrinter(string printerName, byte[] bytes)
        {
            if (!OpenPrinter(printerName, out IntPtr hPrinter, IntPtr.Zero))
                return false;
            bool ok = false;
            try
            {
                // Each End call runs only when its matching Start succeeded, and none of their
                // results change ok. ClosePrinter sits in finally, so the handle is released even
                // if WritePrinter throws.
                if (StartDocPrinter(hPrinter, 1, new DOCINFO { pDocName = "RAW", pDataType = "RAW" }))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        // A partial write fails the call: a 500-byte label that reports 480 bytes
                        // written leaves ok false.
                        ok = WritePrinter(hPrinter, bytes, bytes.Length, out int written) && written == bytes.Length;
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
            }
            finally
            {
                ClosePrinter(hPrinter);
            }
            return ok;
        }

        /// <summary>
        /// Tekst (np. ZPL) idzie na drukarkę w kodowaniu UTF-8.
        /// </summary>
        public static bool SendStringToPrinter(string printerName, string text)
        {
            // Null text becomes zero bytes. GetBytes adds no byte-order mark, and a non-ASCII
            // character such as "ł" takes two bytes.
            return SendBytesToPrinter(printerName, Encoding.UTF8.GetBytes(text ?? string.Empty));
        }
    }
}
