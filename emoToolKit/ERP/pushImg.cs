using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace emoToolKit.ERP
{
    /// <summary>Operacje na zdjęciach produktów.</summary>
    public static class pushImg
    {
        /// <summary>
        /// Zapisuje do plikDocelowy pomniejszoną (albo powiększoną) kopię obrazka plikZrodlowy o
        /// szerokości rozmiar, z zachowaniem proporcji. naKwadrat: obrazek wyśrodkowany na
        /// przezroczystym kwadracie rozmiar x rozmiar. Zapis w PNG (zachowuje przezroczystość).
        /// </summary>
        public static void makeMiniatura2(string plikZrodlowy, string plikDocelowy, int rozmiar, bool naKwadrat)
        {
            using (Image src = Image.FromFile(plikZrodlowy))
            {
                if (rozmiar <= 0)
                    rozmiar = src.Width;
                int w = rozmiar;
                int h = Math.Max(1, (int)Math.Round(src.Height * (double)rozmiar / src.Width));
                int bw = naKwadrat ? rozmiar : w;
                int bh = naKwadrat ? rozmiar : h;
                if (naKwadrat && h > rozmiar)
                {
                    h = rozmiar;
                    w = Math.Max(1, (int)Math.Round(src.Width * (double)rozmiar / src.Height));
                }
                using (var bmp = new Bitmap(bw, bh, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Transparent);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        g.DrawImage(src, (bw - w) / 2, (bh - h) / 2, w, h);
                    }
                    bmp.Save(plikDocelowy, ImageFormat.Png);
                }
            }
        }
    }
}
