/*
 * Decodes product photo bytes, draws an optional logo in the lower right corner and an optional
 * text line in the lower left, then re-encodes the image and fills Base64, MD5_file and Size from
 * the new bytes. The drawing settings come from the public properties when Make runs, so they must
 * be set beforehand; ErrMsg explains a failed decode.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace emoToolKit.Interfejsy.Obrazki
{
    /// <summary>
    /// Przygotowanie zdjęcia produktu do wysłania: opcjonalne logo (w prawym dolnym rogu, rozmiar w % szerokości,
    /// z przezroczystością) i napis. Wynik: obraz, jego treść w base64, skrót MD5 i rozmiar w bajtach.
    /// </summary>
    public class MakeImage
    {
        public bool CzyPrzezroczyste { get; set; }
        /// <summary>Przezroczystość logo w procentach (0 - nieprzezroczyste).</summary>
        public int Przezroczystosc { get; set; }
        public string FileLogo { get; set; }
        /// <summary>Szerokość logo w procentach szerokości zdjęcia.</summary>
        public int RozmiarLoga { get; set; }
        public string TekstImage { get; set; }
        public string Kolor { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public string FileName { get; set; }

        public string Base64 { get; private set; } = string.Empty;
        public string MD5_file { get; private set; } = string.Empty;
        public long Size { get; private set; }
        public string ErrMsg { get; private set; } = string.Empty;

        /// <summary>
        /// Tworzy obraz z bajtów zdjęcia. brakUstawien: true, gdy nie ustawiono ani logo, ani napisu
        /// (zdjęcie przechodzi bez zmian). Null, gdy bajty nie są obrazem.
        /// </summary>
        public Bitmap Make(byte[] zdjecie, ref bool brakUstawien)
        {
            if (zdjecie == null || zdjecie.Length == 0)
                return null;

            Bitmap bitmap;
            ImageFormat format;
            try
            {
                using (var stream = new MemoryStream(zdjecie))
                using (var source = Image.FromStream(stream))
                {
                    format = source.RawFormat;
                    // Copying into a new Bitmap frees the result from the source stream, which
                    // GDI+ needs kept open for an image loaded from it, so both can be disposed
                    // here.
                    bitmap = new Bitmap(source);
                }
            }
            catch (ArgumentException ex)
            {
                ErrMsg = "Dane nie są obrazem: " + ex.Message;
                return null;
            }

            // A logo file that does not exist, or a size of 0, counts as no logo, with no error.
            bool logo = !string.IsNullOrEmpty(FileLogo) && File.Exists(FileLogo) && RozmiarLoga > 0;
            bool tekst = !string.IsNullOrEmpty(TekstImage);
            // brakUstawien is written only after a successful decode; on a null return it keeps
            // the caller's value.
            brakUstawien = !logo && !tekst;

            if (logo || tekst)
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    if (logo)
                        RysujLogo(g, bitmap.Size);
                    if (tekst)
                        RysujTekst(g, bitmap.Size);
                }
            }

            byte[] bytes;
            using (var output = new MemoryStream())
            {
                var codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == format.Guid);
                // The image is re-encoded even when nothing was drawn, so Base64, MD5_file and
                // Size describe the new bytes, not the input; a format without an encoder, such as
                // an in-memory bitmap, is saved as JPEG.
                bitmap.Save(output, codec != null ? format : ImageFormat.Jpeg);
                bytes = output.ToArray();
            }

            Base64 = Convert.ToBase64String(bytes);
            Size = bytes.Length;
            using (var md5 = MD5.Create())
                MD5_file = string.Concat(md5.ComputeHash(bytes).Select(b => b.ToString("x2")));

            using (var stream = new MemoryStream(bytes))
                return new Bitmap(stream);
        }

        private void RysujLogo(Graphics g, Size size)
        {
            using (var logo = Image.FromFile(FileLogo))
            {
                // Logo width is a share of the photo width and height keeps the logo's aspect: an
                // 800 px photo at 25 gives 200 px, and a 400 x 100 logo becomes 200 x 50 at the
                // bottom right; Math.Max keeps sizes at least 1 and avoids division by zero.
                int width = Math.Max(1, size.Width * RozmiarLoga / 100);
                int height = Math.Max(1, logo.Height * width / Math.Max(1, logo.Width));
                var rect = new Rectangle(size.Width - width, size.Height - height, width, height);
                using (var attributes = new ImageAttributes())
                {
                    if (CzyPrzezroczyste)
                    {
                        // Matrix33 scales alpha, so Przezroczystosc 30 gives 0.7, clamped to
                        // 0..100; without CzyPrzezroczyste the logo keeps its own alpha.
                        var matrix = new ColorMatrix { Matrix33 = 1f - Math.Max(0, Math.Min(100, Przezroczystosc)) / 100f };
                        attributes.SetColorMatrix(matrix);
                    }
                    g.DrawImage(logo, rect, 0, 0, logo.Width, logo.Height, GraphicsUnit.Pixel, attributes);
                }
            }
        }

        private void RysujTekst(Graphics g, Size size)
        {
            Color color;
            try
            {
                // An HTML form such as "#FF0000" is tried first; if parsing throws, the text is
                // looked up as a named colour.
                color = string.IsNullOrEmpty(Kolor) ? Color.Black : ColorTranslator.FromHtml(Kolor);
            }
            catch (Exception)
            {
                color = Color.FromName(Kolor);
            }
            // Defaults are Arial at 12 points; the text starts 5 px from the left and its line
            // ends 5 px above the bottom edge.
            using (var font = new Font(string.IsNullOrEmpty(Font) ? "Arial" : Font, FontSize > 0 ? FontSize : 12))
            using (var brush = new SolidBrush(color))
                g.DrawString(TekstImage, font, brush, new PointF(5, size.Height - font.GetHeight(g) - 5));
        }
    }
}
