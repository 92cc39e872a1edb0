using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Galdanor.Puzzle.PicturePuzzle
{
    /// <summary>
    /// Color, tile border, image size and scaling helpers for building puzzles. Tiles here are 112
    /// by 112 pixels, and the puzzle grid uses 64 pixels per tile.
    /// </summary>
    class ImageUtil
    {
        /// <summary>
        /// Hellere Farbe bestimmen
        /// </summary>
        /// <param name="col">Basisfarbe</param>
        /// <param name="level">Stufe: 0 = gleiche Farbe, 1 ... 9 aufgehellt, 9 weiß.</param>
        /// <returns>Neue Farbe</returns>
        private static Color LightColor(Color col, int level)
        {
            // Alpha is kept. For example, level 4 gives lev1 6, and R 100 becomes 255 - 155 * 6 /
            // 10 = 162. Level 10 also gives white. Above 10, channels exceed 255 and
            // Color.FromArgb throws ArgumentException.
            if (level == 9)
                return Color.FromArgb(col.A, Color.White);

            // 0 .. 9 (9 = weiß)
            int lev1 = 10 - level; // 9 .. 1 (volle .. keine aufrellung)

            int r = 255 - (255 - col.R) * lev1 / 10;
            int g = 255 - (255 - col.G) * lev1 / 10;
            int b = 255 - (255 - col.B) * lev1 / 10;

            return Color.FromArgb(col.A, r, g, b);
        }

        /// <summary>
        /// Dunklere Farbe bestimmen
        /// </summary>
        /// <param name="col">Basisfarbe</param>
        /// <param name="level">Stufe: 0 = gleiche Farbe, 1 ... 9 abdunkeln, 9 schwarz.</param>
        /// <returns>Neue Farbe</returns>
        private static Color DarkColor(Color col, int level)
        {
            // Alpha is kept. For example, level 4 gives lev1 6, and R 100 becomes 60. Level 10
            // also gives black. Above 10, channels go negative and Color.FromArgb throws
            // ArgumentException.
            if (level == 9)
                return Color.FromArgb(col.A, Color.Black);

            // 0 .. 9 (9 = schwarz)
            int lev1 = 10 - level; // 9 .. 1 (volle .. keine abdunkelung)

            int r = col.R * lev1 / 10;
            int g = col.G * lev1 / 10;
            int b = col.B * lev1 / 10;

            return Color.FromArgb(col.A, r, g, b);
        }


        /// <summary>
        /// Prüfen, ob die Farbe transparent ist.
        /// </summary>
        /// <param name="col">Zu prüfende Farbe</param>
        /// <returns>True, falls die Farbe als transparent gilt.</returns>
        public static bool IsTransparentColor(Color col)
        {
            // Alles durchscheinende als transparent gelten lassen
            return col.A < 128;
        }

        /// <summary>
        /// Prüfen, ob die Farbe an der angegebenen Stelle im erstellten <c>Tile</c> transparent ist.
        /// </summary>
        /// <param name="tileData">Alle Pixel des bereits generierten Tiles (als Array)</param>
        /// <param name="x">x-Position</param>
        /// <param name="y">y-Position</param>
        /// <returns>True, falls die Stelle als transparent gilt.</returns>
        public static bool IsTransparentColor(int[] tileData, int x, int y)
        {
            // The 128 alpha threshold of this check differs from CopyImageData, which skips only
            // alpha 0.
            return IsTransparentColor(GetColorAt(tileData, x, y));
        }

        /// <summary>
        /// Liefert die Farbe an der angegebenen Stelle im Tile
        /// </summary>
        /// <param name="tileData">Puzzleteilebild in normaler Reihenfolge.</param>
        /// <param name="x">X-Stelle</param>
        /// <param name="y">Y-Stelle</param>
        /// <returns>Farbe da oder <c>Color.Transparent</c> außerhalb des Bereichs.</returns>
        public static Color GetColorAt(int[] tileData, int x, int y)
        {
            // tileData must hold 112 * 112 ints in row-major order without padding. Positions
            // outside the tile count as transparent, so pixels on the tile edge are treated as
            // bordering the background.
            if (x < 0 || x >= 112 || y < 0 || y >= 112)
                return Color.Transparent;

            int col = tileData[112 * y + x];
            return Color.FromArgb(col);
        }

        /// <summary>
        /// Berandung in umgebendes Grün (der das Puzzleteil umgebenden Farbe).
        /// </summary>
        /// <param name="cfg">Spielkonfiguration.</param>
        /// <param name="tileData"></param>
        public static void MakePuzzleBorders(GameConfig cfg, int[] tileData)
        {
            // Einstellungen holen
            int mode = cfg.BorderMode;
            // Callers pass level + 1, so BorderLevel 0 to 8 maps to levels 1 to 9. BorderLevel 8
            // gives pure white or black.
            int level = cfg.BorderLevel;

            // keine Berandung
            if (mode == 0) // BorderNone
                return;

            // Alle Zeilen und Pixel durchgehen
            for (int y = 0; y < 112; y++)
            {
                // tileData changes in place while it is scanned. LightColor and DarkColor keep
                // alpha, so later transparency tests of neighbours give the same result as before.
                for (int x = 0; x < 112; x++)
                {
                    // Aktuelle Farbe
                    Color epCol = GetColorAt(tileData, x, y);

                    // Ignorieren, falls die Farbe transparent ist oder hier nichts vom (durchsichtigen) Hintergrund eingeschimmert ist.
                    if (IsTransparentColor(epCol))
                        continue;

                    // Only the four direct neighbours decide whether a pixel is a border pixel.
                    // Diagonals matter only in frame mode.
                    bool anyLeft = IsTransparentColor(tileData, x - 1, y);
                    bool anyRight = IsTransparentColor(tileData, x + 1, y);
                    bool anyTop = IsTransparentColor(tileData, x, y - 1);
                    bool anyBottom = IsTransparentColor(tileData, x, y + 1);

                    // Falls dieses Pixel direkt an den Hintergrund stößt, muß der Hintergrund übermalt werden.
                    if (!anyLeft && !anyRight && !anyTop && !anyBottom)
                        continue;

                    Color newCol;
                    switch (mode)
                    {
                        default:
                            // Keine Berandung
                            newCol = epCol;
                            break;

                        case 1: // BorderDarken
                            // Falls angrenzender Hintergrund, die Farbe abschwächen
                            newCol = DarkColor(epCol, level + 1);
                            break;

                        case 2: // BorderLighten
                            // Falls angrenzender Hintergrund, die Farbe abschwächen
                            newCol = LightColor(epCol, level + 1);
                            break;

                        // The frame lights edges facing left or top and darkens edges facing right
                        // or bottom. A pixel open on both sides is decided by its top-left and
                        // bottom-right diagonals and stays unchanged if both are open or both
                        // closed.
                        case 3: // BorderFrame
                            bool leftOrTop = anyLeft || anyTop;
                            bool rightOrBottom = anyRight || anyBottom;
                            if (leftOrTop)
                            {
                                if (!rightOrBottom)
                                {
                                    // Heller
                                    newCol = LightColor(epCol, level + 1);
                                }
                                else
                                {
                                    // rechts unten ist ggf. auch ein Pixel

                                    bool topLeftIsEmpty = IsTransparentColor(tileData, x - 1, y - 1);
                                    bool bottomRightIsEmpty = IsTransparentColor(tileData, x + 1, y + 1);
                                    if (topLeftIsEmpty && !bottomRightIsEmpty)
                                    {
                                        // Heller
                                        newCol = LightColor(epCol, level + 1);
                                    }
                                    else if (!topLeftIsEmpty && bottomRightIsEmpty)
                                    {
                                        // Dunkler
                                        newCol = DarkColor(epCol, level + 1);
                                    }
                                    else
                                    {
                                        // Unverändert
                                        newCol = epCol;
                                    }
                                }
                            }
                            else if (rightOrBottom)
                                // Dunkler
                                newCol = DarkColor(epCol, level + 1);
                            else
                                // nichts verändern
                                newCol = epCol;

                            break;
                    }

                    // Neue Farbe einsetzen
                    tileData[112 * y + x] = newCol.ToArgb();

                }
            }
        }

        /// <summary>
        /// Referenzbild für ein Puzzle prüfen
        /// </summary>
        /// <param name="image">Bild</param>
        public static void CheckImageForNewPuzzle(Bitmap image)
        {
            // An image needs at least 2 tiles of 64 pixels each way. For example, 200 x 127 gives
            // 1 tile in height and throws.
            if (null == image)
                throw new ArgumentNullException("image");

            Size sizeOfImage = image.Size;

            int tilesX = sizeOfImage.Width / 64;
            int tilesY = sizeOfImage.Height / 64;

            if (tilesX < 2)
                throw new Exception("Das Bild ist zu schmal, es muß mindestens 128 Pixel breit sein.");
            if (tilesY < 2)
                throw new Exception("Das Bild ist zu flach, es muß mindestens 128 Pixel hoch sein.");
        }

        /// <summary>
        /// Pixeldaten eines Bildes in normaler Reihenfolge (von links nach rechts, dann von oben nach unten) in Farbe umwandeln.
        /// </summary>
        /// <param name="data">Pixelarray</param>
        /// <param name="intPerRow">Array-Elemente pro Bildzeile</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <returns>Als <c>Color</c></returns>
        public static Color GetPixel(int[] data, int intPerRow, int x, int y)
        {
            // No bounds check. intPerRow is the row length from GetBitmapData, which may exceed
            // the width.
            int ix = y * intPerRow + x;
            return Color.FromArgb(data[ix]);
        }


        /// <summary>
        /// Pixeldaten eines Bildes in normaler Reihenfolge (von links nach rechts, dann von oben nach unten) holen.
        /// </summary>
        /// <param name="data">Pixelarray</param>
        /// <param name="intPerRow">Array-Elemente pro Bildzeile</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <returns>Farbe als <c>int</c></returns>
        public static int GetPixelInt(int[] data, int intPerRow, int x, int y)
        {
            int ix = y * intPerRow + x;
            return data[ix];
        }

        /// <summary>
        /// Bild in ein Byte-Array speichern.
        /// </summary>
        /// <param name="bmp">Bild</param>
        /// <returns>Byte-Array</returns>
        public static byte[] SaveBitmap(Bitmap bmp)
        {
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            // MemoryStream.ToArray still works after Close, so the bytes are taken after closing.
            ms.Close();
            return ms.ToArray();
        }

        /// <summary>
        /// Bild aus einem Byte-Array wiederherstellen, das mit <c>SaveBitmap</c> erzeugt wurde.
        /// </summary>
        /// <param name="data">Byte-Array mit Bilddatei, z.B. Png-Format.</param>
        /// <returns>Bild, das aus dem Byte-Array wiederhergestellt wurde.</returns>
        public static Bitmap RestoreBitmap(byte[] data)
        {
            // The stream stays open, because a Bitmap created from a stream needs that stream for
            // its whole lifetime.
            MemoryStream ms = new MemoryStream(data);
            Bitmap bmp = new Bitmap(ms);
            return bmp;
        }

        /// <summary>
        /// Bild in einen Text für eine XML-Datei wandeln.
        /// </summary>
        /// <param name="bmp">Bild</param>
        /// <returns>Text</returns>
        public static string SaveBitmapToString(Bitmap bmp)
        {
            byte[] binPng = SaveBitmap(bmp);
            // The bitmap is stored as Base64 of its PNG bytes, so it fits into XML text.
            return Convert.ToBase64String(binPng);
        }

        /// <summary>
        /// Bild in ein Byte-Array speichern.
        /// </summary>
        /// <param name="bmp">Bild</param>
        /// <param name="format">Format, in dem das Bild gespeichert wird. Bekannte Formate sind z.B. <c>ImageFormat.Jpeg</c> oder <c>ImageFormat.Png</c>.</param>
        /// <returns>Byte-Array</returns>
        public static byte[] SaveBitmap(Bitmap bmp, ImageFormat format)
        {
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, format);
            ms.Close();
            return ms.ToArray();
        }

        /// <summary>
        /// Bild in als Jpeg-Datei speichern.
        /// </summary>
        /// <param name="bmp">Bild</param>
        /// <returns>Byte-Array</returns>
        public static byte[] SaveBitmapAsJpg(Bitmap bmp)
        {
            return SaveBitmap(bmp, ImageFormat.Jpeg);
        }

        /// <summary>
        /// Ermittelt die reale Bildgröße für ein gegebenes Bild, wenn ein Puzzle mit einer bestimmten Anzahl Teile in der <b>Breite</b> angefertigt werden soll.
        /// </summary>
        /// <param name="imageSize">Bildgröße</param>
        /// <param name="widthTiles">Anzahl Puzzleteile</param>
        /// <returns>Bildgröße, die mit den gegebenen Puzzleteilen berechnet wurde</returns>
        public static Size ComputeRealImageSizeForWidth(Size imageSize,  int widthTiles)
        {
            // For example, 1000 x 750 with 10 tiles gives a width of 640, a factor of 0.64 and a
            // height of 480.
            int oldWidth = imageSize.Width, oldHeight = imageSize.Height;
            int newWidth = 64 * widthTiles;
            double imageFactor = (double)newWidth / oldWidth;
            int newHeight = (int)(oldHeight * imageFactor + 0.5);
            return new Size(newWidth, newHeight);
        }

        /// <summary>
        /// Ermittelt die reale Bildgröße für ein gegebenes Bild, wenn ein Puzzle mit einer gewissen Anzahl Teile in der <c>Höhe</c> angefertigt werden soll.
        /// </summary>
        /// <param name="imageSize">Bildgröße</param>
        /// <param name="heightTiles">Anzahl Puzzleteile</param>
        /// <returns>Bildgröße, die mit den gegebenen Puzzleteilen berechnet wurde</returns>
        public static Size ComputeRealImageSizeForHeight(Size imageSize, int heightTiles)
        {
            int oldWidth = imageSize.Width, oldHeight = imageSize.Height;
            int newHeight = 64 * heightTiles;
            double imageFactor = (double)newHeight / oldHeight;
            int newWidth = (int)(oldWidth * imageFactor + 0.5);
            return new Size(newWidth, newHeight);
        }

        /// <summary>
        /// Puzzlegrößen für ein gegebenes Bild ermitteln, bei denen die Puzzleteile alle quadratisch sind.
        /// </summary>
        /// <param name="imageSize">Bildgröße</param>
        /// <param name="maxWidthTiles">Maximale Anzahl Puzzleteile in der Breite</param>
        /// <param name="maxHeightTiles">Maximale Anzahl Puzzleteile in der Höhe</param>
        /// <returns>Alle passenden Puzzlegrößen</returns>
        public static List<Size> ComputeAvailableImageTileSizes(Size imageSize, int maxWidthTiles, int maxHeightTiles)
        {
            // Sizes are listed from the largest tile count down to 3 tiles on the primary side.
            // Square images take the height branch. If the maximum is below 3, the list is empty.
            List<Size> sizes = new List<Size>();

            // Im Querformat passen nur die Größen primär für die Höhe oder im Hochformat umgekehrt primär für die Breite.
            bool isSideWards = imageSize.Width > imageSize.Height;
            if(isSideWards)
            {
                // Grundwidth aus der maximalen Breite errechnen
                for (int widthTiles = maxWidthTiles; widthTiles >= 3 ; widthTiles--)
                {
                    // Bild verkleinern
                    var reSize = ComputeRealImageSizeForWidth(imageSize, widthTiles);

                    // The other side rounds to the nearest tile count, with exactly half a tile
                    // rounding down. For example, 1000 x 750 with 10 tiles gives height 480, which
                    // is 8 tiles with 32 pixels over, so 7 tiles are used.
                    int h = reSize.Height;
                    // puzzle-gerechte Höhe hochrechnen
                    int hTiles = (h + 63) / 64;
                    // Differenz der Höhen
                    int delta = hTiles * 64 - h;

                    // Falls die Differenz zu groß ist, ein Teil weniger in der Höhe nehmen
                    if(delta >= 32)
                        hTiles--;

                    // Minimale Größe für ein Bild
                    if(hTiles < 1)
                        hTiles = 1;

                    // Maximale Anzahl Puzzleteile einhalten
                    if (widthTiles * hTiles > 10000)
                        continue;

                    // Größe mit dieser Breite und der errecneten Höhe einfügen
                    sizes.Add(new Size(widthTiles, hTiles));
                }
            }
            else
            {
                // Grundheight aus der maximalen Höhe errechnen
                for (int heightTiles = maxHeightTiles; heightTiles >= 3; heightTiles--)
                {
                    // Bild verkleinern
                    var reSize = ComputeRealImageSizeForHeight(imageSize, heightTiles);

                    int w = reSize.Width;
                    // puzzle-gerechte Breite hochrechnen
                    int wTiles = (w + 63) / 64;
                    // Differenz in der Breite
                    int delta = wTiles * 64 - w;

                    // Falls die Differenz zu groß ist, ein Teil weniger in der Breite nehmen
                    if (delta >= 32)
                        wTiles--;

                    // Minimale Größe für ein Bild
                    if (wTiles < 1)
                        wTiles = 1;

                    // Maximale Anzahl Puzzleteile einhalten
                    if (heightTiles * wTiles > 10000)
                        continue;

                    // Größe mit dieser Breite und der errecneten Höhe einfügen
                    sizes.Add(new Size(wTiles, heightTiles));
                }
            }

            return sizes;
        }

        /// <summary>
        /// Durchscnittsfarbe entlang des Randes des Bildes bestimmen.
        /// </summary>
        /// <param name="image">Bild</param>
        /// <returns>Durchschnittsfarbe</returns>
        public static Color ComputeImageBorderColor(Bitmap image)
        {
            // A null image gives black.
            if (image == null)
                return Color.Black;

            int width = image.Width;
            int height = image.Height;

            // Durchschnittsfarbe über alle Seiten
            int sumR = 0;
            int sumG = 0;
            int sumB = 0;

            // Obere und untere Bildseite
            for (int x = 0; x < width; x++)
            {
                // Corners are summed in this loop only. The side loop skips the first and last row
                // so each border pixel counts once.
                var col = image.GetPixel(x, 0);
                sumR += col.R;
                sumG += col.G;
                sumB += col.B;
                col = image.GetPixel(x, height - 1);
                sumR += col.R;
                sumG += col.G;
                sumB += col.B;
            }

            // Linke und rechte Seite (ohne letzte und verletzte Spalte)
            for (int y = 1; y < height - 1; y++)
            {
                var col = image.GetPixel(0, y);
                sumR += col.R;
                sumG += col.G;
                sumB += col.B;
                col = image.GetPixel(width - 1, y);
                sumR += col.R;
                sumG += col.G;
                sumB += col.B;
            }

            // Anzahl Pixel für die Durchschnittsbildung
            int count = 2 * (width + height) - 4;
            int half = count / 2;

            // Durchschnitt in den ganzen Zahlen bilden
            int averageR = (sumR + half) / count;
            int averageG = (sumG + half) / count;
            int averageB = (sumB + half) / count;

            // Wertebereich einhalten
            averageR = Math.Max(0, Math.Min(255, averageR));
            averageG = Math.Max(0, Math.Min(255, averageG));
            averageB = Math.Max(0, Math.Min(255, averageB));

            return Color.FromArgb(averageR, averageG, averageB);
        }

        /// <summary>
        /// Hintergrund mit Balken herstellen.
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="xTiles">Breite des Bilder in Puzzleteileanzahl</param>
        /// <param name="yTiles">Höhe des Bildes in Puzzleteilanzahl</param>
        /// <returns>Neues Bild in der verlangten Größe</returns>
        static Bitmap ScaleImageForTileSize_Bars(Bitmap image, int xTiles, int yTiles)
        {
            // The result is exactly xTiles * 64 by yTiles * 64 pixels. The new bitmap belongs to
            // the caller.
            int width = xTiles * 64;
            int height = yTiles * 64;
            Bitmap res = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(res))
            {
                var mainColor = ComputeImageBorderColor(image);
                using (Brush brush = new SolidBrush(mainColor))
                {
                    // The bars take the average border color so they blend with the image edge.
                    gr.FillRectangle(brush, 0, 0, width, height);
                }

                // Skalierungsfaktor
                float fX = (float)res.Width / image.Width;
                float fY = (float)res.Height / image.Height;

                RectangleF rect;
                // The image scales by the smaller factor and is centered. For example, 400 x 200
                // into 320 x 256 gives fX 0.8 and fY 1.28, so the image is 320 x 160 at y 48, with
                // bars of 48 pixels above and below.
                if (fX > fY)
                {
                    // Balken, die die gleiche Farbe haben wie die durchschnittliche Bildberandungsfarbe, füllen nun die senkrechten Bereiche
                    float ww = image.Width * fY;
                    int xPos = (int)Math.Max(0, (res.Width - ww) / 2f);
                    rect = new RectangleF(xPos, 0, ww, res.Height);
                }
                else
                {
                    // Balken, die die gleiche Farbe haben wie die durchschnittliche Bildberandungsfarbe, füllen nun die waagerechten Bereiche
                    float hh = image.Height * fX;
                    int yPos = (int)Math.Max(0, (res.Height - hh) / 2f);
                    rect = new RectangleF(0, yPos, res.Width, hh);
                }
                gr.DrawImage(image, rect);
            }
            return res;
        }

        /// <summary>
        /// Größe für ein Bild herstellen und Schnittränder behalten.
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="xTiles">Breite des Bilder in Puzzleteileanzahl</param>
        /// <param name="yTiles">Höhe des Bildes in Puzzleteilanzahl</param>
        /// <returns>Neues Bild in der verlangten Größe</returns>
        static Bitmap ScaleImageForTileSize_Cut(Bitmap image, int xTiles, int yTiles)
        {
            int width = xTiles * 64;
            int height = yTiles * 64;
            Bitmap res = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(res))
            {
                // Skalierungsfaktor
                float fX = (float)res.Width / image.Width;
                float fY = (float)res.Height / image.Height;

                // Rechteck für das skalierte Bild
                RectangleF rect;

                // anhand des Skalierungsfaktors die Größe des skalierten Bildes ermitteln
                if (fX < fY)
                {
                    // hohes Bild => seitliche Ränder sind zu groß
                    float targetW = image.Width * fY;
                    int xoff = (int)Math.Min(0, (res.Width - targetW) / 2f);
                    rect = new RectangleF(xoff, 0, targetW, res.Height);
                }
                else
                {
                    // flaches Bild, obere und untere Ränder (im Original) beschneiden
                    float targetH = image.Height * fX;
                    int yoff = (int)Math.Min(0, (res.Height - targetH) / 2f);
                    rect = new RectangleF(0, yoff, res.Width, targetH);
                }
                gr.DrawImage(image, rect);
            }
            return res;
        }

        /// <summary>
        /// Bild auf die verlangte Größe verzerren.
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="xTiles">Breite des Bilder in Puzzleteileanzahl</param>
        /// <param name="yTiles">Höhe des Bildes in Puzzleteilanzahl</param>
        /// <returns>Neues Bild in der verlangten Größe</returns>
        static Bitmap ScaleImageForTileSize_Stretch(Bitmap image, int xTiles, int yTiles)
        {
            int width = xTiles * 64;
            int height = yTiles * 64;
            Bitmap res = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(res))
            {
                // "rechteckige" Bilder so verkleinern, daß sie gepuzzelt werden können
                Rectangle rect = new Rectangle(0, 0, width, height);
                // Aspect ratio is ignored, so the image is distorted to fill the size.
                gr.DrawImage(image, rect);
            }

            return res;
        }

        /// <summary>
        /// Bild skalieren
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="xTiles">Breite des Bilder in Puzzleteileanzahl</param>
        /// <param name="yTiles">Höhe des Bildes in Puzzleteilanzahl</param>
        /// <param name="config">Spiel-Konfiguration. Falls <c>null</c>, wird <c>ScaleModeBar</c> verwendet.</param>
        /// <returns>Neues Bild</returns>
        public static Bitmap ScaleImageForTileSize(Bitmap image, int xTiles, int yTiles, GameConfig config)
        {
            if (image == null)
                return image;

            // Art der Skalierung ermitteln
            int mode = (config == null) ? 0 : config.ScaleMode;

            switch (mode)
            {
                case 0:
                    // Balken
                    return ScaleImageForTileSize_Bars(image, xTiles, yTiles);

                case 1:
                    // Beschneiden
                    return ScaleImageForTileSize_Cut(image, xTiles, yTiles);

                case 2:
                    // Verzerren
                    return ScaleImageForTileSize_Stretch(image, xTiles, yTiles);

                default:
                    // Balken
                    return ScaleImageForTileSize_Bars(image, xTiles, yTiles);
            }
        }

        /// <summary>
        /// Bild skalieren
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="xTiles">x</param>
        /// <param name="config">Optionen der Anwendung. Falls <c>null</c>, wird <c>ScaleModeBar</c> verwendet.</param>
        /// <returns>Neues Bild</returns>
        public static Bitmap ScaleImageForTileSize(Bitmap image, int xTiles, GameConfig config)
        {
            // The tile rows follow the image aspect and round half up. For example, 800 x 600 with
            // 10 columns gives 7.5, which becomes 8 rows.
            double yTiles = (double)image.Height / image.Width * xTiles;

            int y = (int)(yTiles + 0.5);
            if (xTiles * y > 10000)
                throw new Exception("Dieses Puzzle ist zu groß. Es sind maximal 10000 Teile erlaubt.");

            return ScaleImageForTileSize(image, xTiles, y, config);
        }
        /// <summary>
        /// Bild skalieren
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="tiles">Anzahl der Puzzleteile in x, y.</param>
        /// <param name="config">Optionen der Anwendung. Falls <c>null</c>, wird <c>ScaleModeBar</c> verwendet.</param>
        /// <returns>Neues Bild</returns>
        public static Bitmap ScaleImageForTileSize(Bitmap image, Size tiles, GameConfig config)
        {
            return ScaleImageForTileSize(image, tiles.Width, tiles.Height, config);
        }

        /// <summary>
        /// Bild skalieren
        /// </summary>
        /// <param name="image">Bild</param>
        /// <param name="newWidth">Neue Breite</param>
        /// <param name="newHeight">Neue Höhe</param>
        /// <returns>Neues Bild</returns>
        public static Bitmap ScaleImage(Bitmap image, int newWidth, int newHeight)
        {
            // Aspect ratio is ignored. The new bitmap belongs to the caller.
            Bitmap res = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(res))
            {
                // "rechteckige" Bilder so verkleinern, daß sie gepuzzelt werden können
                Rectangle rect = new Rectangle(0, 0, newWidth, newHeight);
                gr.DrawImage(image, rect);
            }
            return res;
        }
    }
}
