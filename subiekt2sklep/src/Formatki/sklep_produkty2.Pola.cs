/*
 * Holds settings fields used by the export, a set of web-service kind names as constants, and a
 * nested image helper. The helper accepts a picture as Base64 text, a file path or a URL. Both of
 * its entry points pass the bytes to Resize, which writes a JPEG no larger than the requested
 * size. On any decode, read or drawing failure the helper returns an empty array instead of
 * throwing. GetBytesCRC32 gives a checksum over such bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Pola ustawień eksportu do ERP przepisywane z uProdukty oraz pomocnicy eksportu zdjęć.
    /// </summary>
    public partial class sklep_produkty2 : RadForm
    {
        private bool tylkoNazwa;
        private bool AddOnlyModel;
        private bool nowaKat;
        private string poziom_cen = string.Empty;

        /// <summary>Rodzaje webserwisów sklepu, dla których zdjęcia są wysyłane z adresów sklepu.</summary>
        private static class Ustawienia_erp
        {
            public const string Winsolutions = "Winsolutions";
            public const string Berg = "Berg";
            public const string Prestashop = "Prestashop";
            public const string Galactus = "Galactus";
            public const string WooCommerce = "WooCommerce";
            public const string Afrodyta = "Afrodyta";
            public const string Magento2 = "Magento2";
            public const string Solidea = "Solidea";
            public const string RR = "RR";
            public const string Realsoft = "Realsoft";
            public const string Synerise = "Synerise";
            public const string Nopcommerce = "Nopcommerce";
            public const string WebAsystent = "WebAsystent";
        }

        /// <summary>
        /// Zdjęcie produktu do zapisu w ERP: pobrane (plik albo URL) lub zdekodowane z Base64,
        /// zmniejszone tak, by dłuższy bok miał najwyżej rozmiar pikseli, i zapisane jako JPEG.
        /// Pusta tablica, gdy obrazu nie da się odczytać.
        /// </summary>
        private static class ImageMiniaturizer
        {
            public static byte[] ResizeFromBytes(string base64, int rozmiar)
            {
                try
                {
                    // Null is treated as empty text, which decodes to no bytes, so Resize returns
                    // an empty array; malformed Base64 is caught here.
                    return Resize(Convert.FromBase64String(base64 ?? string.Empty), rozmiar);
                }
                catch (FormatException)
                {
                    return new byte[0];
                }
            }

            public static byte[] ResizeFromUrl(string adres, int rozmiar)
            {
                try
                {
                    byte[] dane;
                    // An existing local path is read from disk; anything else goes to WebClient as
                    // an address. Any I/O or network error ends in an empty array.
                    if (File.Exists(adres))
                        dane = File.ReadAllBytes(adres);
                    else
                        using (WebClient wc = new WebClient())
                            dane = wc.DownloadData(adres);
                    return Resize(dane, rozmiar);
                }
                catch (Exception)
                {
                    return new byte[0];
                }
            }

            private static byte[] Resize(byte[] dane, int rozmiar)
            {
                if (dane == null || dane.Length == 0)
                    return new byte[0];
                try
                {
                    using (MemoryStream wejscie = new MemoryStream(dane))
                    using (Image obraz = Image.FromStream(wejscie))
                    {
                        // The scale is capped at 1, so small images are never enlarged, and
                        // rozmiar of zero or less keeps the original size. E.g. 1600×900 with
                        // rozmiar 800: scale 0.5, result 800×450.
                        double skala = rozmiar > 0 ? Math.Min(1.0, (double)rozmiar / Math.Max(obraz.Width, obraz.Height)) : 1.0;
                        // Each side is at least one pixel, so a very thin image still gives a
                        // valid bitmap. E.g. 4000×2 at 800: scale 0.2, height 0.4 rounds to 0 and
                        // becomes 1.
                        int w = Math.Max(1, (int)Math.Round(obraz.Width * skala));
                        int h = Math.Max(1, (int)Math.Round(obraz.Height * skala));
                        using (Bitmap mala = new Bitmap(w, h))
                        {
                            using (Graphics g = Graphics.FromImage(mala))
                            {
                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                // A white fill comes first because JPEG has no alpha; transparent
                                // parts of the source come out white instead of the new bitmap's
                                // transparent black.
                                g.Clear(Color.White);
                                g.DrawImage(obraz, 0, 0, w, h);
                            }
                            using (MemoryStream wyjscie = new MemoryStream())
                            {
                                // The output is always JPEG, whatever format the input was.
                                mala.Save(wyjscie, ImageFormat.Jpeg);
                                return wyjscie.ToArray();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return new byte[0];
                }
            }

            /// <summary>Suma kontrolna CRC-32 (IEEE) bajtów obrazu.</summary>
            public static uint GetBytesCRC32(byte[] dane)
            {
                // Bitwise CRC without a lookup table: it starts from all ones, does eight shift
                // steps per byte and inverts the result at the end. An empty array gives 0.
                uint crc = 0xFFFFFFFF;
                foreach (byte b in dane)
                {
                    crc ^= b;
                    for (int i = 0; i < 8; i++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
                return ~crc;
            }
        }
    }
}
