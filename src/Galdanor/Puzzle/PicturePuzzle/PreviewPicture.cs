/*
 * Represents a preview tile that shows a scaled picture under a fixed-height caption bar and can
 * be saved to and loaded from XML. The constructor fixes a base size from the image, or from a
 * placeholder when there is none. The Size property scales that base size by a power of two, and
 * Draw and HitTest both lay the tile out from that scaled size.
 */
using System;
using System.Linq;
using System.Drawing;
using Galdanor.Puzzle.PicturePuzzle.Properties;

namespace Galdanor.Puzzle.PicturePuzzle
{
    /// <summary>
    /// Cannot be rotated and reports that it shows in every layer. Its second hit test never
    /// matches.
    /// </summary>
    internal class PreviewPicture:PuzzleTileBase
    {
        #region fields

        public const string TYPE_ID = "Preview";
        private bool m_Visible;
        private Size m_Size;
        private string m_PreviewText;
        private int m_Zoom;

        #endregion

        #region constructor

        public PreviewPicture():this((Bitmap)null,null)
        {
        }
        
        public PreviewPicture(Bitmap image):this(image,null)
        {
        }
        
        public PreviewPicture(string text):this(null,text)
        {
        }
        
        /// <summary>
        /// A null image is replaced by a 200x30 placeholder that shows the given message, or a
        /// default text, centred on it.
        /// </summary>
        public PreviewPicture(Bitmap image,string noImageMessage)
        {
            int w = 1000;
            int h = 1000;
            if (image == null)
            {
                image = new Bitmap(200, 30);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.FillRectangle(Brushes.NavajoWhite, 0, 0, 200, 30);
                    string sString = noImageMessage;
                    if (sString == null) { sString = "Nicht vorhanden"; }
                    SizeF sizef = g.MeasureString(sString, SystemFonts.DialogFont);
                    g.DrawString(sString, SystemFonts.DialogFont, Brushes.Black, 100 - sizef.Width / 2, 15 - sizef.Height / 2);
                }
                w = image.Width;
                h = image.Height;
            }
            else
            {
                // The scale factor is the larger of width/400 and height/400, so the picture fits
                // in 400x400. It is never below 4, so the preview is always at most a quarter of
                // the original size.
                float fw=((float)image.Width) / 400;
                float fh=((float)image.Height) / 400;
                float f=Math.Max(fw, fh);
                float minf=4;
                if (f < minf) { f = minf; }
                // Adding f/2 before dividing rounds to the nearest pixel. Example: for 1600x1200,
                // f = 4, so w = (1600 + 2) / 4 = 400 and h = (1200 + 2) / 4 = 300. For 800x600, f
                // rises to 4, giving 200x150.
                w = (int)((((float)image.Width) + f/2) / f);
                h = (int)((((float)image.Height) + f/2) / f);
                
            }
            // Adds a 1-pixel border on each side and a caption strip of 20 pixels plus the 1-pixel
            // top border and 1-pixel bottom border; Draw depends on exactly these offsets.
            // Example: a 400x300 preview becomes 402x322 and the placeholder becomes 202x52.
            m_Size = new Size(w + 2, h + 22);
            this.Image = image;
        }
        #endregion

        #region properties

        /// <summary>
        /// The getter clamps to 0 to 3, but the stored value is kept as given.
        /// </summary>
        public int Zoom
        {
            get
            {
                if (m_Zoom < 0)
                {
                    return 0;
                }
                if (m_Zoom > 3)
                {
                    return 3;
                }
                return m_Zoom;
            }
            set
            {
                m_Zoom = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        public override string ObjectTypeId
        {
            get
            {
                return TYPE_ID;
            }
        }

        public override Size Size
        {
            get
            {
                // Uses the stored m_Zoom, not the clamped Zoom property, as a power of two.
                // Example: m_Zoom = 2 multiplies by 4, so 402x322 becomes 1608x1288.
                int zoom=1 << m_Zoom;
                return new Size(m_Size.Width*zoom,m_Size.Height*zoom);
            }
        }

        /// <summary>
        /// Always reports 0, and assigned values are ignored.
        /// </summary>
        public override int Rotation
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override bool CanRotate
        {
            get
            {
                return false;
            }
        }

        public string PreviewText
        {
            get
            {
                return m_PreviewText;
            }
            set
            {
                m_PreviewText = value;
            }
        }
        #endregion

        public override bool VisibleInAllLayers
        {
            get
            {
                return true;
            }
        }

        #region puzzle tile overrides
        public override void WriteTo(XmlElementWriter writer)
        {
            base.WriteTo(writer);
            writer.AddBoolValue("Visible", m_Visible);
            writer.AddSizeValue("Size", m_Size);
            writer.AddIntegerValue("Zoom", m_Zoom);
        }
        /// <summary>
        /// base.ReadFrom runs first, so Image is already available when the fallback below needs
        /// it.
        /// </summary>
        public override void ReadFrom(XmlElementReader reader)
        {
            base.ReadFrom(reader);
            m_Visible = reader.GetBool("Visible", false, true);
            m_Size = reader.GetSize("Size", false);
            // A missing Size entry reads as Size.Empty, and the tile then uses the raw image size
            // without the border and caption margins that the constructor adds.
            if (m_Size.IsEmpty)
            {
                m_Size=Image.Size;
            }
            // Visible defaults to true when missing, and Zoom defaults to 0, which is a scale
            // factor of 1.
            m_Zoom = reader.GetInteger("Zoom", false, 0);
        }

        public override void Draw(Graphics graphics, int dx, int dy, int zoom)
        {
            if (!Visible)
            {
                return;
            }
            int x = Location.X + dx;
            int y = Location.Y + dy;
            Size size = Size;
            // zoom is a percentage. Example: at zoom 50, a 402-pixel-wide tile at X = 100 is drawn
            // 201 pixels wide, starting at 50.
            float w = ((float)size.Width) * zoom / 100;
            float h = ((float)size.Height) * zoom / 100;
            float fx = ((float)x) * zoom / 100;
            float fy = ((float)y) * zoom / 100;
            RectangleF rect = new RectangleF(fx, fy, w, h);
            graphics.FillRectangle(System.Drawing.Brushes.Navy, rect);
            // The picture area is the tile minus the 1-pixel border and the 21-pixel top band.
            float aw = ((float)size.Width-2) * zoom / 100;
            float ah = ((float)size.Height-22) * zoom / 100;
            float ax = ((float)x+1) * zoom / 100;
            float ay = ((float)y+21) * zoom / 100;
            rect = new RectangleF(ax, ay, aw, ah);
            graphics.DrawImage(Image, rect);
            // The caption is drawn unscaled into a 19-pixel-high bitmap and then stretched to the
            // zoomed strip, so the text scales with the view.
            Bitmap textbitmap = new Bitmap(size.Width - 2, 19);
            string s = this.PreviewText;
            if (string.IsNullOrEmpty(s))
            {
                s = "Vorschau";
            }
            using (Graphics strgraphics = Graphics.FromImage(textbitmap))
            {
                strgraphics.DrawString(s, SystemFonts.CaptionFont, Brushes.Yellow, 1, 1);
            }
            float sw = aw;
            float sh = (19f * zoom / 100);
            float sx = ax;
            float sy = (((float)y+1) * zoom / 100);
            rect = new RectangleF(sx, sy, sw, sh);
            graphics.DrawImage(textbitmap, rect);
            textbitmap.Dispose();
        }

        /// <summary>
        /// Tests in unzoomed tile coordinates with an exclusive right and bottom edge. Example: at
        /// Location (10, 10) with size 402x322, x = 411 hits and x = 412 misses.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            if (!Visible)
            {
                return false;
            }
            Size size = Size;
            int llx = x - Location.X;
            int lly = y - Location.Y;
            if ((llx < 0) || (lly < 0) || (llx >= size.Width) || (lly >= size.Height))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Never reports a hit, so only the main hit test can select this tile.
        /// </summary>
        public override bool SecondHitTest(int x, int y)
        {
            return false;
        }
        #endregion
    }
}
