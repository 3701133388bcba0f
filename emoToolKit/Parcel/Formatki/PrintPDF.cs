/*
 * Prints label and document bytes on a Windows printer by one of three routes chosen in PrintFile.
 * Raw text is sent straight to the printer. A PDF is either printed on A4 through a hidden Telerik
 * PDF viewer, or has its first page rendered to PNG, scaled, dithered to black and white and sent
 * as a ZPL ^GFA graphic. Both PDF routes write the bytes to temporary files, load them into a
 * RadPdfViewer and pump the message loop while its private rendering worker is busy, so the
 * DocumentLoaded handlers can print or export the page. Those handlers get no arguments from the
 * caller; they read the static PrinterName, DocName and ImageTempName fields, which the public
 * methods set before loading.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Drawing.Printing;
using bralaVik.Helpers;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Imaging;
using System.Net.Sockets;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>Drukuje etykiety i dokumenty (PDF, ZPL, RAW) na drukarce Windows; wspólne dla okien wysyłek programu i Allegro.</summary>
    public class PrintPDF
    {
        /// <summary>
        /// Set by PrintFile and PrintPDFToZPL before a document is loaded and read by the
        /// DocumentLoaded handlers; each call overwrites the values left by the previous one.
        /// </summary>
        static string PrinterName = string.Empty;
        static string DocName = string.Empty;
        /// <summary>
        /// Path of the PNG that RViewerImages_DocumentLoaded writes and ConvertImageToZPL reads.
        /// </summary>
        static string ImageTempName = string.Empty;
        /// <summary>
        /// Tryktuje plik binarny na wskazanej drukarce
        /// </summary>
        /// <param name="content"></param>
        /// <param name="printerName"></param>
        public static void PrintPDFToZPL(byte[] content, string printerName, bralaVik.Helpers.EventLogHelper evLog)
        {
            try
            {
                // GetTempFileName creates an empty .tmp file, and ChangeExtension only yields a
                // sibling path ending in .pdf. Both files therefore exist afterwards, and both are
                // deleted at the end.
                string pdfTempFile = Path.GetTempFileName();
                string file = Path.ChangeExtension(pdfTempFile, "pdf");
                File.WriteAllBytes(file, content);
                string tempFile = Path.GetTempFileName();
                string imagePath = Path.ChangeExtension(tempFile, "png");
                ImageTempName = imagePath;
                // Renaming the second temp file to .png means the export saves over an existing
                // empty file; the original .tmp name no longer exists after the move.
                File.Move(tempFile, imagePath);
                PrinterName = printerName;
                DocName = new FileInfo(file).Name;

                RadPdfViewer pdfViewerImages = new RadPdfViewer();
                // The handler is attached before LoadDocument so that the first-page export runs
                // when the document finishes loading.
                pdfViewerImages.DocumentLoaded += RViewerImages_DocumentLoaded;
                pdfViewerImages.LoadDocument(file);
                pdfViewerImages.LoadElementTree();
                pdfViewerImages.IsAccessible = false;

                RadPdfViewerElement pdfElement = pdfViewerImages.PdfViewerElement;
                // Reads the viewer element's non-public renderingWorker field by reflection. If
                // the field is not found, GetField returns null and the GetValue call throws,
                // landing in the catch below.
                BackgroundWorker renderingWorker = (BackgroundWorker)pdfElement.GetType().GetField("renderingWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pdfElement);

                // Pumps the message queue until the worker stops, so that events raised on the UI
                // thread, including the PNG export, can run before the image is read.
                while (renderingWorker.IsBusy)
                    Application.DoEvents();

                // Returns an empty string when the PNG cannot be read or converted. The check
                // below turns that into an event-log entry instead of a print.
                string zplImage = ConvertImageToZPL(imagePath);

                if (!string.IsNullOrWhiteSpace(zplImage))
                {
                    RawPrinterHelper.SendStringToPrinter(printerName, zplImage);
                }
                else if (evLog != null)
                    evLog.WriteEntry("Nie udało się przekonwertować obrazu do ZPL.", System.Diagnostics.EventLogEntryType.Error);

                if (File.Exists(file))
                    File.Delete(file);

                if (File.Exists(imagePath))
                    File.Delete(imagePath);

                if (File.Exists(pdfTempFile))
                    File.Delete(pdfTempFile);
            }
            catch (Exception serviceError)
            {
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Nie udało się wydrukować na drukarce: {0} ERR: {1}", PrinterName, serviceError.Message), System.Diagnostics.EventLogEntryType.Error);
            }
        }
        private static void SendZplFileNetwork(string filePath, string printerIp, int port = 9100)
        {
            try
            {
                // The string passed as filePath is itself what gets sent; no file is read.
                string zplContent = filePath;

                // Opens a TCP connection to the printer, on port 9100 by default, and writes the
                // ASCII bytes. Stream and client are closed on leaving the using blocks, and any
                // exception is swallowed.
                using (TcpClient client = new TcpClient(printerIp, port))
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] data = Encoding.ASCII.GetBytes(zplContent);
                    stream.Write(data, 0, data.Length);
                }                
            }
            catch (Exception)
            {
                
            }
        }
        public static void PrintFile(byte[] content, string printerName, bralaVik.Helpers.EventLogHelper evLog, int typePrint = (int)emoToolKit.Parcel.model.PrinterHelper.TypePrint.PdfFile)
        {
            try
            {
                // typePrint is an int compared against the PrinterHelper.TypePrint values. Any value that
                // matches neither Zpl nor RawText is printed as a PDF on A4.
                switch (typePrint)
                {
                    case (int)emoToolKit.Parcel.model.PrinterHelper.TypePrint.Zpl:
                        PrintPDFToZPL(content, printerName, evLog);
                        break;                    
                    case (int)emoToolKit.Parcel.model.PrinterHelper.TypePrint.RawText:
                        // Raw text: content is decoded as UTF-8 and sent to the printer as a
                        // string, without any rendering.
                        string zpl = System.Text.Encoding.UTF8.GetString(content);
                        RawPrinterHelper.SendStringToPrinter(printerName, zpl);
                        break;
                    default:
                        string pdfTempFile = Path.GetTempFileName();
                        string file = Path.ChangeExtension(pdfTempFile, "pdf");
                        // The finally block removes both temporary files whether printing succeeds
                        // or throws; any exception then reaches the outer catch.
                        try
                        {
                            File.WriteAllBytes(file, content);
                            PrinterName = printerName;
                            DocName = new FileInfo(file).Name;
                            RadPdfViewer pdfViewer = new RadPdfViewer();
                            pdfViewer.DocumentLoaded += RViewer_DocumentLoaded;
                            pdfViewer.LoadDocument(file);
                            pdfViewer.LoadElementTree();
                            pdfViewer.IsAccessible = false;
                            RadPdfViewerElement pdfElement = pdfViewer.PdfViewerElement;
                            BackgroundWorker renderingWorker = (BackgroundWorker)pdfElement.GetType().GetField("renderingWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pdfElement);

                            while (renderingWorker.IsBusy)
                            {
                                // Sleeps one second between message pumps, so every pass of the
                                // wait lasts at least that long.
                                Thread.Sleep(1000);
                                Application.DoEvents();
                            }
                        }
                        finally
                        {
                            if (File.Exists(file))
                                File.Delete(file);

                            if (File.Exists(pdfTempFile))
                                File.Delete(pdfTempFile);
                        }
                        break;
                }
            }
            catch (Exception serviceError)
            {
                // Errors from any branch are logged, with a fixed prefix, only when an event log
                // helper was passed.
                if (evLog != null)
                    evLog.WriteEntry("xxxx" + serviceError.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Prints the loaded PDF in A4 portrait, one copy, on the printer stored in PrinterName.
        /// System.Drawing.Printing margins are in hundredths of an inch, so a value of 10 gives a
        /// tenth of an inch on each side.
        /// </summary>
        private static void RViewer_DocumentLoaded(object sender, EventArgs e)
        {
            RadPrintDocument pd = new RadPrintDocument();
            pd.Landscape = false;
            PaperSize ps = new PaperSize();
            // Setting RawKind to A4 selects the paper by kind rather than by giving width and
            // height.
            ps.RawKind = (int)PaperKind.A4;
            pd.DocumentName = DocName;
            pd.PaperSize = ps;            
            pd.Margins = new Margins();
            pd.Margins.Bottom = 10;
            pd.Margins.Left = 10;
            pd.Margins.Right = 10;
            pd.Margins.Top = 10;
            pd.PrinterSettings.PrinterName = PrinterName;
            pd.PrinterSettings.Copies = 1;
            // If sender is not a RadPdfViewerElement, the cast gives null and AssociatedObject is
            // set to null.
            pd.AssociatedObject = sender as RadPdfViewerElement;            
            pd.Print();
        }  
        private static void RViewerImages_DocumentLoaded(object sender, EventArgs e)
        {
            try
            {
                RadPdfViewerElement pdfViewerElement = sender as RadPdfViewerElement;
                // Only page 1 is exported, and only when the document has at least one page.
                // Otherwise the PNG stays empty, and constructing a Bitmap from it in
                // ConvertImageToZPL throws, which yields an empty string.
                if (pdfViewerElement != null && pdfViewerElement.Document.Pages.Count > 0)
                    pdfViewerElement.ExportPage(1, 1.0, true, System.Drawing.Imaging.ImageFormat.Png).Save(ImageTempName);                
            }
            catch (Exception ex)
            {
                // Export errors are only written to the console, so the caller sees them only
                // through the later conversion result.
                Console.WriteLine("Błąd: " + ex.Message);
            }

        }

        private static string ConvertImageToZPL(string imagePath)
        {
            try
            {
                int dpi = 203;
                int labelWidthMm = 4;
                int labelHeightMm = 6;

                // Each size is multiplied by 203 dots per inch: 4 × 203 = 812 pixels wide and 6 ×
                // 203 = 1218 pixels high. The page image is stretched to exactly this size without
                // keeping its aspect ratio.
                int labelWidthPx = labelWidthMm * dpi;
                int labelHeightPx = labelHeightMm * dpi;

                using (Bitmap originalBitmap = new Bitmap(imagePath))
                {
                    // Tworzenie nowej mapy bitowej odpowiadającej rozmiarowi etykiety
                    Bitmap resizedBitmap = new Bitmap(labelWidthPx, labelHeightPx);
                    using (Graphics graphics = Graphics.FromImage(resizedBitmap))
                    {
                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        graphics.DrawImage(originalBitmap, 0, 0, labelWidthPx, labelHeightPx);
                    }
                    //Dithering obrazu (Floyd-Steinberg)
                    Bitmap ditheredBitmap = ApplyFloydSteinbergDithering(resizedBitmap);


                    // Konwersja obrazu na dane ZPL
                    int width = ditheredBitmap.Width; // Szerokosc obrazu
                    int height = ditheredBitmap.Height; // Wysokosc obrazu
                    // Each row is padded to whole bytes: 812 / 8 = 101.5 rounds up to 102 bytes,
                    // so the buffer holds 102 × 1218 = 124236 bytes.
                    int widthInBytes = (int)Math.Ceiling(width / 8.0); // Szerokosc obrazu w bajtach
                    byte[] zplData = new byte[widthInBytes * height]; // Tablica przechowujaca dane obrazu

                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            Color pixelColor = ditheredBitmap.GetPixel(x, y);
                            // Bits are packed most significant first. For example, x = 10 falls in
                            // byte 1 of its row at bit position 2, giving mask 1 << 5 = 0x20.
                            int bitPosition = x % 8;
                            int byteIndex = y * widthInBytes + x / 8; // Obliczenie indeksu bajtu w tablicy zplData

                            // The dithered image holds only black and white, so testing the red
                            // channel for zero is enough; white pixels leave their bit at 0.
                            if (pixelColor.R == 0) // Czarny kolor piksela
                            {
                                zplData[byteIndex] |= (byte)(1 << (7 - bitPosition));
                                // Ustawienie odpowiedniego bitu w bajcie na 1                               
                            }
                        }
                    }


                    StringBuilder zplStringBuilder = new StringBuilder(); // Konwersja tablicy zplData na ciąg ZPL
                    foreach (byte b in zplData)
                    {
                        // Each byte becomes two uppercase hex digits, so the data string is twice
                        // the buffer length: 248472 characters for the full label.
                        zplStringBuilder.Append(b.ToString("X2"));
                    }
                    string zplImageData = zplStringBuilder.ToString();

                    // Tworzenie polecenia ZPL do wydruku obrazu
                    string zplCommand = "^XA" +
                                        string.Format("^FO0,0^GFA,{0},{1},{2},", zplData.Length, zplData.Length, widthInBytes) +
                                        zplImageData +
                                        "^XZ";


                    // In the ^GFA header, the first two numbers are the binary byte count and the
                    // graphic field count, both the buffer length, and the third is bytes per row.
                    // ^FO0,0 places the graphic at the label origin, and ^XA and ^XZ start and end
                    // the label.
                    return zplCommand;

                }
            }
            catch (Exception)
            {

                // Any failure, including an unreadable PNG, yields an empty string, which
                // PrintPDFToZPL treats as a conversion failure.
                return string.Empty;
            }
        }

        /// <summary>
        /// Floyd–Steinberg dithering. Each pixel becomes luma 0.299R + 0.587G + 0.114B plus the
        /// error carried to it, and is thresholded at 127.5. The remaining error spreads to
        /// unvisited neighbours: 7/16 right, 3/16 lower left, 5/16 below and 1/16 lower right,
        /// which sum to 1.
        /// </summary>
        private static Bitmap ApplyFloydSteinbergDithering(Bitmap bitmap)
        {
            Bitmap ditheredBitmap = new Bitmap(bitmap.Width, bitmap.Height);
            // Carried error is kept in two row buffers instead of being written back into the
            // source pixels, so the input bitmap is never modified.
            float[] currentRow = new float[bitmap.Width]; // Błąd dla bieżącego wiersza
            float[] nextRow = new float[bitmap.Width];   // Błąd dla następnego wiersza

            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color pixelColor = bitmap.GetPixel(x, y);

                    // Konwersja piksela do skali szarości
                    float grayPixelValue = (pixelColor.R * 0.299f + pixelColor.G * 0.587f + pixelColor.B * 0.114f) + currentRow[x];
                    float threshold = 127.5f;

                    // Najbliższy kolor (czarny lub biały)
                    float newPixelValue = grayPixelValue < threshold ? 0 : 255;

                    // Obliczenie błędu
                    float error = grayPixelValue - newPixelValue;

                    // Zastosowanie koloru na ditheredBitmap
                    ditheredBitmap.SetPixel(x, y, newPixelValue == 0 ? Color.Black : Color.White);

                    // Rozprowadzenie błędu na sąsiadujące piksele
                    if (x + 1 < bitmap.Width)
                    {
                        // Example: a gray value of 100 becomes black with error 100, adding 43.75
                        // to the next pixel, 31.25 below, 18.75 below left and 6.25 below right.
                        // The error is negative when a pixel rounds up to white.
                        currentRow[x + 1] += error * 7f / 16f;
                    }
                    if (y + 1 < bitmap.Height)
                    {
                        nextRow[x] += error * 5f / 16f;
                        if (x - 1 >= 0)
                        {
                            nextRow[x - 1] += error * 3f / 16f;
                        }
                        if (x + 1 < bitmap.Width)
                        {
                            nextRow[x + 1] += error * 1f / 16f;
                        }
                    }
                }

                // Przechodzimy do kolejnego wiersza, przesuwając błędy
                Array.Copy(nextRow, currentRow, bitmap.Width);
                // The next row's errors become the current row's, and the buffer is zeroed so that
                // no error accumulates across two rows.
                Array.Clear(nextRow, 0, bitmap.Width);
            }

            return ditheredBitmap;
        }
        /// <summary>
        /// Limits value to the range [min, max]: Clamp(300, 0, 255) is 255 and Clamp(-5, 0, 255) is
        /// 0. Min is checked first, so if min exceeds max, a value below min still returns min.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

    }
}
