/*
 * Defines a puzzle tile type that cannot be rotated, is visible in all layers, and takes its image
 * from the urkunde resource. The parameterless constructor uses the resource unchanged. The other
 * constructor draws onto a copy a name, the puzzle's name, its grid size and piece count, the time
 * taken when known, and the finish date as a slanted row of digit glyphs cut from the stampnumbers
 * strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Galdanor.Puzzle.PicturePuzzle
{
    internal class Urkunde : PuzzleTileBase
    {
        /// <summary>
        /// Returned by ObjectTypeId to identify this tile type.
        /// </summary>
        public const string TYPE_ID = "Urkunde";

        public override string ObjectTypeId
        {
            get { return TYPE_ID; }
        }

        public override bool CanRotate
        {
            get { return false; }
        }

        public Urkunde()
        {
            Image = Properties.Resources.urkunde;
        }

        public Urkunde(string name, Puzzle puzzle)
        {
            Bitmap urkundeVorlage = Properties.Resources.urkunde;
            // A new 32-bit ARGB bitmap the size of the template receives all drawing, so the
            // template itself is only read from.
            Bitmap urkunde = new Bitmap(urkundeVorlage.Width, urkundeVorlage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Bitmap stampnumbers = Properties.Resources.stampnumbers;

            // zeichne den Namen auf die Urkunde

            using (Graphics g = Graphics.FromImage(urkunde))
            {
                if (String.IsNullOrEmpty(name))
                {
                    // A null or empty name falls back to the user name of the current process's
                    // account.
                    name = System.Environment.UserName;
                }

                Brush drawBrush = Brushes.SaddleBrown;

                g.DrawImage(urkundeVorlage, 0, 0, urkundeVorlage.Width, urkundeVorlage.Height);

                using (Font fontName = new Font("Times New Roman", 20))
                using (Font fontStd = new Font("Times New Roman", 14))
                {
                    SizeF sizeName = g.MeasureString(name, fontName);
                    // A name wider than 500 pixels at 20 points is drawn at 14 points instead; the
                    // smaller size is not measured again.
                    if (sizeName.Width <= 500f)
                    {
                        Helper.DrawCenteredString(g, 300, 285, name, fontName, drawBrush);
                    }
                    else
                    {
                        Helper.DrawCenteredString(g, 300, 285, name, fontStd, drawBrush);
                    }

                    Helper.DrawFrontMiddledString(g, 225, 367, puzzle.Name, fontStd, drawBrush);

                    string s = string.Format(CultureInfo.CurrentCulture, "{0} x {1}", puzzle.XCount, puzzle.YCount);
                    Helper.DrawFrontMiddledString(g, 210, 442, s, fontStd, drawBrush);

                    // Piece count as columns times rows, so a 12 x 8 puzzle prints 96.
                    s = string.Format(CultureInfo.CurrentCulture, "{0}", puzzle.XCount * puzzle.YCount);
                    Helper.DrawCenteredString(g, 245, 518, s, fontStd, drawBrush);

                    // Zero ticks is the DateTime default, so the elapsed time is printed only when
                    // both start and end are set.
                    if (puzzle.StartTime.Ticks != 0 && puzzle.EndTime.Ticks != 0)
                    {
                        TimeSpan span = puzzle.EndTime - puzzle.StartTime;
                        Helper.DrawFrontMiddledString(g, 210, 595, Helper.ToReadableString(span), fontStd, drawBrush);
                    }

                    // draw stampnumbers

                    if (puzzle.EndTime.Ticks != 0)
                    {
                        // Holds ten glyph indices: two day digits, a point, two month digits, a
                        // point, and four year digits. Indices 0 to 9 are digits and 10 is the
                        // point; day 7 yields 0 then 7, and the year is split into thousands,
                        // hundreds, tens and units.
                        List<int> symbols = new List<int>(10);

                        int tag = puzzle.EndTime.Day;
                        symbols.Add((tag / 10) % 10);
                        symbols.Add(tag % 10);
                        symbols.Add(10); // point
                        int monat = puzzle.EndTime.Month;
                        symbols.Add((monat / 10) % 10);
                        symbols.Add(monat % 10);
                        symbols.Add(10); // point
                        int jahr = puzzle.EndTime.Year;
                        symbols.Add((jahr / 1000) % 10);
                        jahr = jahr % 1000;
                        symbols.Add(jahr / 100);
                        jahr = jahr % 100;
                        symbols.Add(jahr / 10);
                        symbols.Add(jahr % 10);

                        for (int i = 0; i < 10; i++)
                        {
                            int s2 = symbols[i];
                            // Each glyph is 10x15 pixels. Each step moves 12 pixels right and 4.3
                            // pixels up, so the row slants upward. The source rectangle picks
                            // glyph n at x = 10n in the strip, so the point is taken from x 100.
                            RectangleF destRect = new RectangleF(394 + 12 * i, (float)(723 - 4.3 * i), 10, 15);
                            RectangleF sourceRect = new RectangleF(10 * (float)s2, 0, 10, 15);
                            g.DrawImage(stampnumbers, destRect, sourceRect, GraphicsUnit.Pixel);
                        }
                    }
                }
            }

            Image = urkunde;

            // The template and the glyph strip are released after drawing; only the new bitmap is
            // kept as Image.
            urkundeVorlage.Dispose();
            stampnumbers.Dispose();
        }

        public override bool VisibleInAllLayers
        {
            get
            {
                return true;
            }
        }
    }
}
