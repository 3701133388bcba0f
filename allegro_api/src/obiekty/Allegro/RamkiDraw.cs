/*
 * Decorates product photos from encoded image bytes and returns them re-encoded as PNG. Load
 * copies settings into shared static fields, and MakeImage reads them to choose what to do:
 * overlay or append a logo with AddLogo, pad the picture into a coloured frame with AddStrips, and
 * write side captions with the first AddString overload. Load has to run before MakeImage, and the
 * most recent Load applies to every later call. When no step applies, the input bytes are returned
 * unchanged. The other AddString overloads, wielkosc and ColorToHexS read none of the static
 * fields and work only from their parameters.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing;
using bralaVik;
using bralaVik.Rejestry.Helpers;
namespace allegro_api.obiekty.Allegro
{
    public class RamkiDraw
    {
        #region Metody


        // 7 wczytaj ustawienia
        public static void Load(bralaVik.Rejestry.Helpers.Allegro uAllegro, int sklepId)
        {
            // Copies the frame, logo and caption settings into the static fields that MakeImage
            // reads; they stay in force until Load runs again.
            Wlacz = uAllegro.ImgRamkiWlacz;
            WlaczLogo = uAllegro.ImgRamkiLogoWlacz;
            LogoFile = uAllegro.ImgRamkiLogoFile;
            Poziom = uAllegro.ImgRamkiLogoPrzezroczystosc;
            Rozmiar = uAllegro.ImgRamkiLogoRozmiar;
            Przezroczyste = uAllegro.ImgRamkiLogoTyp;
            LewaStrona = uAllegro.ImgRamkiLewaStrona;
            PrawaStrona = uAllegro.ImgRamkiPrawaStrona;
            Horyzont = uAllegro.ImgRamkiHoryzont;
            Wertykalny = uAllegro.ImgRamkiWertykal;
            Bold = uAllegro.ImgRamkiBold;
            Italic = uAllegro.ImgRamkiItalic;
            Underline = uAllegro.ImgRamkiUnderline;
            TylkoGlowne = uAllegro.ImgRamkiLogoMainImg;
            Czcionka = uAllegro.ImgRamkiCzcionka;
            WielkoscTekstu = uAllegro.ImgRamkiCzcionkaWielkosc;
            KolorRamki = uAllegro.ImgRamkiKolorRamki;
            KolorTekstu = uAllegro.ImgRamkiKolorTekst;
        }

        //uzyte do krawedzi// 1
        public static Image AddString(System.Drawing.Image imgPhoto, Brush pedzel, Font czcionka, int wielkoscCzcionki, string lewyTxt, string prawyTxt, bool rotate, int borderWidth)
        {
            // Writes the left and right captions into the side borders of a copy of imgPhoto and
            // returns that copy, leaving the input image as it was.
            string lewytekstVertical = String.Empty, prawyTekstVertical = String.Empty;

            int gfxW, gfxH;
            gfxW = imgPhoto.Width; gfxH = imgPhoto.Height;

            Bitmap imgGfx = new Bitmap(imgPhoto);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;


            Graphics gfx = Graphics.FromImage(imgGfx);
            gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // When rotate is false, each caption is stacked one character per line, so "ABC"
            // becomes "A\nB\nC\n" and reads top to bottom with upright letters. When rotate is
            // true, the whole string is drawn with the vertical direction flag, which turns the
            // glyphs sideways.
            if (!rotate)
            {

                for (int i = 0; i < lewyTxt.Length; i++)
                {
                    lewytekstVertical += (lewyTxt[i]) + "\n";
                }
                for (int i = 0; i < prawyTxt.Length; i++)
                {
                    prawyTekstVertical += (prawyTxt[i]) + "\n";
                }
                // Integer division puts each text centre borderWidth/4 in from its edge, at half
                // the height; a 400 border gives x 100 and width minus 100. MakeImage passes the
                // total added width, so each side strip is roughly half of it and this point lands
                // near the strip's middle.
                gfx.DrawString(lewytekstVertical, czcionka, pedzel, new PointF(borderWidth / 4, gfxH / 2), strFormat);
                gfx.DrawString(prawyTekstVertical, czcionka, pedzel, new PointF(gfxW - borderWidth / 4, gfxH / 2), strFormat);
            }
            else
            {
                strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                gfx.DrawString(lewyTxt, czcionka, pedzel, new PointF(borderWidth / 4, gfxH / 2), strFormat);
                gfx.DrawString(prawyTxt, czcionka, pedzel, new PointF(gfxW - borderWidth / 4, gfxH / 2), strFormat);
            }

            // Disposing the Graphics before returning releases the drawing surface so the caller
            // gets a finished bitmap.
            gfx.Dispose();
            return imgGfx;
        }

        // 2 draw text
        public static Image AddString(System.Drawing.Image imgPhoto, Brush pedzel, Font czcionka, string Tekst, bool rotate, int borderWidth, string kolor, int szerokosc, int wysokosc)
        {

            // Builds a taller canvas filled with the kolor background, draws the photo at its top
            // and centres Tekst in the band below the photo.
            string lewytekstVertical = String.Empty, prawyTekstVertical = String.Empty;

            int gfxW = imgPhoto.Width, gfxH = imgPhoto.Height;


            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            Color color;
            // A colour string that ColorTranslator.FromHtml rejects falls back to white instead of
            // throwing.
            try { color = System.Drawing.ColorTranslator.FromHtml(kolor); } catch { color = System.Drawing.Color.White; }
            Bitmap imgGfx;
            decimal ratio = 1;
            // The division is done in decimal, so 1200 by 800 gives ratio 1.5.
            if (wysokosc > szerokosc) { ratio = (decimal)wysokosc / szerokosc; }
            float size = czcionka.Size;
            int imageW = imgPhoto.Width;
            int border = 0;
            int imageH = 0;
            // A ratio of 1 adds a band of a tenth of the photo height plus 5, so a 600-high photo
            // gets border 60 on a 665 canvas. Otherwise the canvas is photo height times ratio:
            // ratio 1.5 turns 600 into 900, and the border is 80 percent of the extra 300, which
            // is 240.
            if (ratio == 1)
            {
                border = imgPhoto.Height / 10;
                imageH = imgPhoto.Height + border + 5;
            }
            else
            {
                imageH = (int)((decimal)(imgPhoto.Height) * ratio);
                border = (int)((imageH - imgPhoto.Height) * 0.8);
                imageH = (int)((decimal)imgPhoto.Height * ratio);
            }
            imgGfx = new Bitmap(imageW, imageH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gfx = Graphics.FromImage(imgGfx))
            {
                gfx.Clear(color);
                bool goodSize = true;
                // Lowers the size one point per pass until the measured text width is at most 90
                // percent of the canvas width. Each pass rebuilds the font as Bold, whatever style
                // came in.
                while (goodSize)
                {
                    if (gfx.MeasureString(Tekst, czcionka).Width > imageW - (imageW * 0.1))
                    {
                        size--;
                        czcionka = new Font(czcionka.Name, size, FontStyle.Bold); //szerokość tekstu przekracza szerokość zdjęcia
                    }
                    else { goodSize = false; }
                }
                gfx.DrawImage(imgPhoto, new Rectangle(new Point(), imgPhoto.Size),
                    new Rectangle(new Point(), imgPhoto.Size), GraphicsUnit.Pixel);
                // The text centre sits at half the canvas width and halfway into the band under
                // the photo, so photo height 600 with border 60 gives y 630.
                gfx.DrawString(Tekst, czcionka, pedzel, new PointF(imageW / 2, imgPhoto.Height + (border / 2)), strFormat);
            }
            return imgGfx;
        }

        /// <summary>
        /// Letterboxes the photo into a Width by Height canvas filled with color. The photo is
        /// scaled by the smaller of the width and height factors, so it fits whole and keeps its
        /// aspect ratio, and then it is centred. For example, 1000 by 500 into 2400 by 1000 gives
        /// factors 2.4 and 2, so it is drawn 2000 by 1000 at x 200, y 0.
        /// </summary>
        public static Image AddStrips(System.Drawing.Image imgPhoto, Color color, int Width, int Height)
        {
            int oldWidth = imgPhoto.Width;
            int oldHeight = imgPhoto.Height;

            int sourceX = 0;
            int sourceY = 0;

            int destX = 0;
            int destY = 0;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)(Width) / (float)(oldWidth));
            nPercentH = ((float)(Height) / (float)(oldHeight));
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((Width - (oldWidth * nPercent)) / 2);
                // Both sides are scaled by the same factor. ToInt16 throws if an offset falls
                // outside the Int16 range.
                destY = System.Convert.ToInt16((Height - (oldHeight * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height - (oldHeight * nPercent)) / 2);
                destX = System.Convert.ToInt16((Width - (oldWidth * nPercent)) / 2);
            }

            int destWidth = (int)(oldWidth * nPercent);
            int destHeight = (int)(oldHeight * nPercent);

            //init
            Bitmap imgGfx = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            // Copying the source resolution keeps the output's DPI metadata the same as the
            // photo's.
            imgGfx.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
            Graphics gfx = Graphics.FromImage(imgGfx);

            gfx.Clear(color);
            // High-quality bicubic interpolation is set before drawing because the photo is
            // resized to destWidth by destHeight here.
            gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gfx.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight), new Rectangle(sourceX, sourceY, oldWidth, oldHeight), GraphicsUnit.Pixel);
            gfx.Dispose();

            return imgGfx;
        }

        /// <summary>
        /// Draws the photo onto a canvas and writes Tekst along the bottom edge as a path. The path
        /// is first stroked with an 8-pixel round-joined pen in the background colour, then filled
        /// with a top-to-bottom gradient from gradient to gradient2.
        /// </summary>
        public static Image AddString(System.Drawing.Image imgPhoto, Brush pedzel, Font czcionka, string Tekst, bool rotate, int borderWidth, string kolor, int szerokosc, int wysokosc, string gradient, string gradient2)
        {
            string lewytekstVertical = String.Empty, prawyTekstVertical = String.Empty;
            int gfxW = imgPhoto.Width, gfxH = imgPhoto.Height;


            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            Color color;
            try { color = System.Drawing.ColorTranslator.FromHtml(kolor); } catch { color = System.Drawing.Color.White; }
            Color color2;
            try { color2 = System.Drawing.ColorTranslator.FromHtml(gradient); } catch { color2 = System.Drawing.Color.White; }
            Color color3;
            try { color3 = System.Drawing.ColorTranslator.FromHtml(gradient2); } catch { color3 = System.Drawing.Color.White; }

            Bitmap imgGfx;
            float ratio = 1;
            int gfxWidth = imgPhoto.Width;
            int gfxHeight = imgPhoto.Height;
            // The canvas is reshaped only for a portrait target with a landscape photo. Ratio
            // becomes photo width over height, so 1200 by 800 gives 1.5, the canvas height becomes
            // 1200 and the canvas width becomes szerokosc.
            if (wysokosc > szerokosc & gfxWidth > gfxHeight) { ratio = ((float)gfxWidth / gfxHeight); }

            int imageW = imgPhoto.Width;

            int border = 0; int imageH = 0;
            if (ratio == 1)
            {
                border = imgPhoto.Height / 10;
                imageH = imgPhoto.Height + border + 5;
            }
            else
            {
                border = (int)((imageH - imgPhoto.Height) * 0.8);
                imageH = (int)(gfxHeight * ratio);
            }

            imgGfx = new Bitmap(ratio == 1 ? imageW : szerokosc, imageH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gfx = Graphics.FromImage(imgGfx))
            {
                int pozaOknem = 0;
                if (ratio != 1 & szerokosc < imageW)
                {
                    // When the canvas is narrower than the photo, the photo is shifted left by
                    // half the difference so its middle shows. A 1200-wide photo on a 900-wide
                    // canvas is drawn from x -150.
                    pozaOknem = ((imageW - szerokosc) / 2) * -1;
                }
                gfx.Clear(color);

                StringFormat strFormat2 = new StringFormat();
                strFormat2.Alignment = StringAlignment.Center;
                strFormat2.LineAlignment = StringAlignment.Far;

                Pen pen = new Pen(color, 8);
                pen.LineJoin = LineJoin.Round;
                // The gradient is laid over a band one font height tall at the bottom of the
                // canvas, where the text is placed.
                LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, imgGfx.Height - (int)czcionka.Height, imgGfx.Width, (int)czcionka.Height),color2, color3, 90f);
                Rectangle rect = new Rectangle(0, 0, imgGfx.Width, imgGfx.Height);

                GraphicsPath gp = new GraphicsPath();
                gfx.DrawImage(imgPhoto, new Rectangle(new Point(pozaOknem, 0), imgPhoto.Size), new Rectangle(new Point(), imgPhoto.Size), GraphicsUnit.Pixel);
                // Far line alignment inside the full-canvas rectangle puts the text on the bottom
                // edge, centred horizontally. Because the outline is drawn before the fill, the
                // fill covers the inner half of the stroke and only the outer edge remains
                // visible.
                gp.AddString(Tekst, czcionka.FontFamily, (int)czcionka.Style, czcionka.Size, rect, strFormat2);

                gfx.SmoothingMode = SmoothingMode.AntiAlias;
                gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
                gfx.DrawPath(pen, gp); // outline path
                gfx.FillPath(brush, gp); // inner path
            }
            return imgGfx;
        }

        // 5 dodaj loga
        public static System.Drawing.Image AddLogo(System.Drawing.Image imgPhoto, System.Drawing.Image imgLogo, bool przezroczyste, int poziom, int rozmiar)
        {
            // Both images are checked before any bitmap is created, so a null argument throws
            // ArgumentNullException without side effects.
            if (imgPhoto == null) { throw new ArgumentNullException("firstImage"); }

            if (imgLogo == null) { throw new ArgumentNullException("secondImage"); }

            Bitmap imgGfx;

            int gfxW, gfxH;
            // When przezroczyste is true, the logo is blended into the centre of a copy of the
            // photo. Otherwise a new white canvas holds the photo with the logo under it, 5 pixels
            // apart.
            if (przezroczyste)
            {
                imgGfx = new Bitmap(imgPhoto);
                using (Graphics gfx = Graphics.FromImage(imgGfx))
                {
                    gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    gfxW = imgPhoto.Width; gfxH = imgPhoto.Height;

                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;
                    float imgPhotoOpacity = 1;
                    if (przezroczyste)
                    {
                        // poziom is read as a percentage, so 40 gives an alpha factor of 0.4. If
                        // parsing fails, TryParse sets the factor to 0.
                        float.TryParse((Convert.ToDecimal(poziom.ToString()) / 100).ToString(), out imgPhotoOpacity);
                    }

                    // This is the identity colour matrix with the alpha entry replaced by that
                    // factor, so only the logo's transparency changes and its colours stay the
                    // same.
                    float[][] ptsArray ={ new float[] {1, 0, 0, 0, 0},
                                          new float[] {0, 1, 0, 0, 0},
                                          new float[] {0, 0, 1, 0, 0},
                                          new float[] {0, 0, 0, imgPhotoOpacity, 0},
                                          new float[] {0, 0, 0, 0, 1}};
                    System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
                    System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
                    imgAttributes.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                    int newLogoSize = 0;
                    // A positive rozmiar goes to the resizer as is. Zero or a negative value uses
                    // a third of the photo width, so a 900-wide photo gives 300.
                    if (rozmiar > 0)
                    { newLogoSize = rozmiar; }
                    else
                    { newLogoSize = (imgPhoto.Width / 3); } // 1/3 szerokości oryginału

                    // The logo is resized by going through temporary files. The file opened by
                    // FromFile stays locked while the image is in use.
                    string resizedLogoFile = System.IO.Path.GetTempFileName();
                    string originalLogoFile = System.IO.Path.GetTempFileName();
                    imgLogo.Save(originalLogoFile);

                    emoToolKit.ERP.pushImg.makeMiniatura2(originalLogoFile, resizedLogoFile, newLogoSize, false);

                    Image image = Image.FromFile(resizedLogoFile);

                    // Centres the resized logo on the photo. A logo larger than the photo gets
                    // negative offsets, and the parts outside the bitmap are not drawn.
                    int x = imgPhoto.Width / 2 - image.Width / 2;
                    int y = imgPhoto.Height / 2 - image.Height / 2;
                    gfx.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, (float)(image.Width), (float)(image.Height), GraphicsUnit.Pixel, imgAttributes);
                    image.Dispose();
                    File.Delete(resizedLogoFile);
                    File.Delete(originalLogoFile);
                    gfx.Save();
                }


            }
            else
            {

                // The canvas is as wide as the wider image and tall enough for both plus the
                // 5-pixel gap. An 800 by 600 photo and a 300 by 100 logo give 800 by 705.
                gfxW = imgPhoto.Width > imgLogo.Width ? imgPhoto.Width : imgLogo.Width;
                var gfxH2 = imgPhoto.Height + imgLogo.Height + 5;


                imgGfx = new Bitmap(gfxW, gfxH2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics gfx = Graphics.FromImage(imgGfx))
                {

                    gfx.Clear(Color.White);

                    // x centres the logo on the photo's width, so 800 and 300 give x 250, with the
                    // logo placed 5 pixels below the photo.
                    int x = imgPhoto.Width / 2 - imgLogo.Width / 2;
                    gfx.DrawImage(imgPhoto, new Rectangle(new Point(), imgPhoto.Size), new Rectangle(new Point(), imgPhoto.Size), GraphicsUnit.Pixel);
                    gfx.DrawImage(imgLogo, new Rectangle(new Point(x, imgPhoto.Height + 5), imgLogo.Size), new Rectangle(new Point(), imgLogo.Size), GraphicsUnit.Pixel);

                }
            }
            return imgGfx;
        }

        // 7 zrób z tego image to byte
        public static byte[] MakeImage(byte[] image, bool glowne)
        {
            // glowne marks the main photo. When TylkoGlowne is set, only the main photo is
            // decorated and every other photo falls through to the end unchanged.
            if (glowne | !TylkoGlowne)
            {
                // In the logo-only path (logo on, logo file present, frame off), the result is
                // just AddLogo's output re-encoded as PNG.
                if (WlaczLogo & File.Exists(LogoFile) & !Wlacz)
                {
                    System.Drawing.Image imgphotosname = byteArrayToImage(image);
                    System.Drawing.Image imgfilesname = Image.FromFile(LogoFile);


                    return imageToByteArray(RamkiDraw.AddLogo(imgphotosname, imgfilesname, Przezroczyste, Poziom, Rozmiar));
                }
            }
            if (glowne | !TylkoGlowne)
            {
                // In the frame path, the frame is built with captions and the logo is also applied
                // when it is enabled.
                if (Wlacz)
                {

                    System.Drawing.Color Kol;
                    Kol = new System.Drawing.Color();
                    System.Drawing.Color Kol2;
                    Kol2 = new System.Drawing.Color();

                    // A colour is tried as given and then with a leading # added, so both
                    // "#FF0000" and "FF0000" are accepted. An empty setting keeps the default
                    // Color value.
                    if (!string.IsNullOrEmpty(KolorRamki))
                    {
                        try { Kol = System.Drawing.ColorTranslator.FromHtml(KolorRamki); }
                        catch { Kol = System.Drawing.ColorTranslator.FromHtml(string.Format("#{0}", KolorRamki)); }
                    }
                    if (!string.IsNullOrEmpty(KolorTekstu))
                    {
                        try { Kol2 = System.Drawing.ColorTranslator.FromHtml(KolorTekstu); }
                        catch { Kol2 = System.Drawing.ColorTranslator.FromHtml(string.Format("#{0}", KolorTekstu)); }
                    }

                    Font czcionek = null;
                    // Only one style is applied, checked in the order Bold, Italic, Underline, so
                    // Bold and Italic together give Bold.
                    if (Bold) { czcionek = new Font(Czcionka, WielkoscTekstu, FontStyle.Bold); }
                    else if (Italic) { czcionek = new Font(Czcionka, WielkoscTekstu, FontStyle.Italic); }
                    else if (Underline) { czcionek = new Font(Czcionka, WielkoscTekstu, FontStyle.Underline); }
                    else { czcionek = new Font(Czcionka, WielkoscTekstu, FontStyle.Regular); }
                    System.Drawing.Image imgphotosname;
                    // When the logo is also on, it is applied first, so the frame and captions
                    // surround the photo with the logo already in it.
                    if (WlaczLogo & File.Exists(LogoFile))
                    {
                        System.Drawing.Image imgphotosnames = byteArrayToImage(image);
                        System.Drawing.Image imgfilesname = Image.FromFile(LogoFile);

                        imgphotosname = RamkiDraw.AddLogo(imgphotosnames, imgfilesname, Przezroczyste, Poziom, Rozmiar);
                    }
                    else
                    {
                        imgphotosname = byteArrayToImage(image);
                    }

                    double vLineWidth=0;
                    double vFontBottom = 0;

                    int iW = imgphotosname.Width;
                    int iH = imgphotosname.Height;
                        // The added width is the longer side divided by 1.9, so a 1000 by 800
                        // photo gains 526. The added height is 2.5 percent of the height, halved:
                        // 800 gives 20, then 10, for a 1526 by 810 frame.
                        if (iW > iH)
                        {
                            vLineWidth = (iW / 1.9);
                        }
                        else
                        {
                            vLineWidth = (iH / 1.9);
                        }

                    vFontBottom = iH * 0.025;
                    // AddStrips builds the framed canvas, and AddString then writes the captions
                    // with the same added width as borderWidth. Wertykalny false gives stacked
                    // upright letters, and true gives rotated text.
                    return RamkiDraw.imageToByteArray(RamkiDraw.AddString(
                        RamkiDraw.AddStrips(imgphotosname, Kol, imgphotosname.Width + (int)vLineWidth, imgphotosname.Height + (int)vFontBottom /2)
                        , new SolidBrush(Kol2), czcionek, WielkoscTekstu, LewaStrona, PrawaStrona, Wertykalny, (int)vLineWidth));
                }

            }

            // Reached when neither the logo-only path nor the frame path applies; the original
            // bytes come back without being re-encoded.
            return image;
        }

        /// <summary>
        /// Formats the colour as #RRGGBB with two uppercase hex digits per channel and drops alpha,
        /// so red 255, green 128, blue 0 gives #FF8000.
        /// </summary>
        public static string ColorToHexS(Color colorValue)
        {
            return String.Format("#{0:X2}{1:X2}{2:X2}", colorValue.R, colorValue.G, colorValue.B);
        }

        //wylicza rozmiar 
        public static int[] wielkosc(int _width, int _height, int _rozmiar)
        {
            // Returns [width, height] fitted inside a _rozmiar square with the aspect ratio kept.
            // An image already inside is unchanged, a portrait one gets height _rozmiar, and any
            // other gets width _rozmiar. For 500, 400 by 1000 gives 200 by 500 and 1000 by 400
            // gives 500 by 200. A _width of 0 throws DivideByZeroException.
            int[] wys = new int[2];
            decimal ratio = Convert.ToDecimal(_height) / Convert.ToDecimal(_width);

            if (_width <= _rozmiar && _height <= _rozmiar)
            {
                wys[0] = _width;
                wys[1] = _height;
            }
            else if (_width < _height && _height > _rozmiar)
            {
                wys[0] = Convert.ToInt32(_rozmiar / ratio);
                wys[1] = _rozmiar;
            }
            else
            {
                wys[0] = _rozmiar;
                wys[1] = Convert.ToInt32(_rozmiar * ratio);
            }

            return wys;
        }

        // do trybu Image z byte
        public static Image byteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is left open because Image.FromStream needs it for as long as the
            // returned image is used.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
            return Image.FromStream(ms);
        }

        // do trybu byte z Image
        public static byte[] imageToByteArray(Image imageIn)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Output is always PNG, whatever format the input was.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        #endregion

        #region Zmienne

        /// <summary>
        /// Path of the logo image. MakeImage checks that the file exists before loading it, so a
        /// missing file skips the logo.
        /// </summary>
        public static string LogoFile = string.Empty;
        #region Horyzont

        /// <summary>
        /// Caption text drawn into the left and right frame strips by MakeImage.
        /// </summary>
        public static string LewaStrona = string.Empty;
        public static string PrawaStrona = string.Empty;
        #endregion

        #region Text

        public static string Czcionka = string.Empty;
        public static string KolorRamki = string.Empty;
        public static string KolorTekstu = string.Empty;

        // ramki
        public static bool Horyzont = false;
        public static bool Wertykalny = false;
        /// <summary>
        /// Wlacz turns on the frame-and-caption path in MakeImage, and WlaczLogo turns on the logo.
        /// </summary>
        public static bool Wlacz = false;
        public static bool WlaczLogo = false;
        public static bool Bold = false;
        public static bool Italic = false;
        public static bool Underline = false;
        /// <summary>
        /// Przezroczyste selects blending the logo into the photo at Poziom percent opacity instead
        /// of appending it below the photo. Rozmiar is passed to the resizer, and zero means a
        /// third of the photo width.
        /// </summary>
        public static Boolean Przezroczyste = false;
        public static int Poziom = 0;
        public static int Rozmiar = 0;
        public static int WielkoscTekstu = 0;
        /// <summary>
        /// When true, MakeImage decorates only calls made with glowne set.
        /// </summary>
        public static bool TylkoGlowne = false;
        #endregion


        #endregion
    }
}
