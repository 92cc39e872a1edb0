namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    /// <summary>
    /// Class <c>PuzzleTileBase</c> is the base class for a puzzle tile as in a
    /// picture puzzle. It shows some picture. It keeps its position and
    /// orientation (in steps of 90 degrees) in the puzzle.
    /// </summary>
    internal abstract class PuzzleTileBase: IPuzzleItem
    {
        /// <summary>
        /// The image that is shown on this tile.
        /// </summary>
        private Bitmap m_Image;

        /// <summary>
        /// The location of the upper left corner of this puzzle tile.
        /// </summary>
        private Point m_Location;

        /// <summary>
        /// The rotation state of this tile. Counts the 90 degree rotation
        /// steps from the "home" position.
        /// </summary>
        private int m_Rotation;

        /// <summary>
        /// A flag that states whether this puzzle tile is selected.
        /// </summary>
        private bool m_IsSelected;
        /// <summary>
        /// A flag that states whether this tile is snapped. It is saved only when set.
        /// </summary>
        private bool m_IsSnapped;

        /// <summary>
        /// The layer in the puzzle that this tile is in.
        /// </summary>
        private int m_Layer;

        /// <summary>
        /// Gets the type of the puzzle item as an ASCII string.
        /// </summary>
        /// <value>
        /// The type of the puzzle item as an ASCII string.
        /// </value>
        public abstract string ObjectTypeId
        {
            get;
        }

        /// <summary>
        /// Gets or sets the image that is shown on this tile.
        /// </summary>
        /// <value>
        /// The image shown on this tile.
        /// </value>
        public Bitmap Image
        {
            get
            {
                return this.m_Image;
            }

            set 
            {
                this.m_Image = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag that states whether this puzzle tile is
        /// selected.
        /// </summary>
        /// <value>
        /// The selected flag.
        /// </value>
        public virtual bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }

            set
            {
                this.m_IsSelected = value;
            }
        }

        public virtual bool IsSnapped
        {
            get
            {
                return this.m_IsSnapped;
            }

            set
            {
                this.m_IsSnapped = value;
            }
        }

        /// <summary>
        /// Tests whether the given point in logical coordinates is located
        /// over a non-transparent pixel of this tile's image.
        /// </summary>
        /// <param name="x">
        /// X coordinate of the test point.
        /// </param>
        /// <param name="y">
        /// Y coordinate of the test point.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the test point is not transparent, or 
        /// <c>false</c> if it is transparent or outside of the image.
        /// </returns>
        public virtual bool HitTest(int x, int y)
        {
            // Convert to the image coordinate system.
            Size imageSize = this.Size;
            // The image is stored already rotated, so image coordinates need no rotation, only the
            // offset of the location.
            int ix = x - this.Location.X;
            int iy = y - this.Location.Y;

            // See whether the point is outside. In that case return false.
            if (ix < 0 || iy < 0 || ix >= imageSize.Width || 
                iy >= imageSize.Height)
            {
                return false;
            }

            // Get the pixel value.
            if (this.m_Image != null)
            {
                // Any pixel with alpha above zero counts as a hit, so clicks on fully transparent
                // pixels fall through to items below.
                Color color = this.m_Image.GetPixel(ix, iy);
                return color.A > 0;
            }

            return true;
        }

        /// <summary>
        /// Additional hit test that can be overridden in derived classes. May
        /// be used in multi-tile objects. Not used in single tile objects.
        /// </summary>
        /// <param name="x">
        /// Logical X coordinate of the test point.
        /// </param>
        /// <param name="y">
        /// Logiocal Y coordinate of the test point.
        /// </param>
        /// <returns>
        /// Always returns <c>false</c>.
        /// </returns>
        public virtual bool SecondHitTest(int x, int y)
        {
            return false;
        }

        /// <summary>
        /// Calculates the bounding box for this tile when it is drawn with the
        /// given graphics object and the given translation and at the given
        /// zoom factor.
        /// </summary>
        /// <param name="graphics">
        /// The graphics object that is used for drawing the tile.
        /// </param>
        /// <param name="dx">
        /// Logical X translation before zooming.
        /// </param>
        /// <param name="dy">
        /// Logical Y translation before zooming.
        /// </param>
        /// <param name="zoom">
        /// Zoom factor in percentage. A hundreds value is equivalent to a
        /// 100 percent zoom factor (=1.0). The zoom factor determines how the
        /// image on the tile shall be scaled (logical size to physical size).
        /// </param>
        /// <returns>
        /// Returns the rectangle in the current graphics coordinate system that
        /// is exactly covered by the tile when drawn with <c>Draw</c>.
        /// </returns>
        public virtual RectangleF ComputeBoundingDrawBox(
            Graphics graphics, int dx, int dy, int zoom)
        {
            // Offset the logical position.
            int lx = this.m_Location.X + dx;
            // The translation is added before zooming, so both are scaled. For example, location X
            // 10, dx 5 and zoom 200 give x = 30.
            int ly = this.m_Location.Y + dy;

            // Convert the image size to physical size at the zoomed factor.
            float width = (float)this.Image.Width * zoom / 100.0F;
            // This reads Image directly, so it needs an image to be set.
            float height = (float)this.Image.Height * zoom / 100.0F;

            // Convert the logical position to physical position at the zoom
            // factor.
            float x = (float)lx * zoom / 100.0F;
            float y = (float)ly * zoom / 100.0F;

            // Return the corresponding rectangle.
            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Draws this tile at its oriented position with a possible translation
        /// and zoom. This method can be overridden in derived classes. The 
        /// default implementation draws the image with the translation,
        /// unzoomed if the <c>zoom</c> parameter is 10000000, or scaled by the
        /// zoom factor otherwise.
        /// </summary>
        /// <param name="graphics">
        /// The graphics object that is used for drawing.
        /// </param>
        /// <param name="dx">
        /// X translation in logical coordinates.
        /// </param>
        /// <param name="dy">
        /// Y translation in logical coordinates.
        /// </param>
        /// <param name="zoom">
        /// Zoom factor in percentage. A hundreds value is equivalent to a
        /// 100 percent zoom factor (=1.0). The zoom factor determines how the
        /// image on the tile shall be scaled (logical size to physical size).
        /// </param>
        /// <remarks>
        /// The zoom factor 10000000 is used for paint at normal resolution
        /// and is treated differently (but gives the correct result - 100
        /// percent -, too).
        /// </remarks>
        public virtual void Draw(
            Graphics graphics, int dx, int dy, int zoom)
        {
            // Make sure we have a graphics object to draw on.
            if (graphics == null)
            {
                return;
            }

            // Make sure we have an image to draw.
            if (this.m_Image == null)
            {
                return;
            }

            // Add the translation to the location.
            int tileX = this.m_Location.X + dx;
            int tileY = this.m_Location.Y + dy;
            // This path draws at whole-pixel positions with no scaling.
            if (zoom == 10000000)
            {
                // Zoom == 10000000 (Paint Event) -- expected value 10.000.000
                // that uses integer coordinates for the tiles.
                graphics.DrawImage(this.m_Image, tileX, tileY);
                if (this.IsSelected)
                {
                    // Draw a yellow/black rectangle around a selected item.
                    Rectangle rectangle = new Rectangle(
                        tileX + 24, 
                        tileY + 24, 
                        this.m_Image.Width - 48, 
                        this.m_Image.Height - 48);
                    using (Brush hatchBrush = 
                        new HatchBrush(
                            HatchStyle.Percent50, Color.Yellow, Color.Black))
                    {
                        using (Pen pen = new Pen(hatchBrush, 3))
                        {
                            graphics.DrawRectangle(pen, rectangle);
                        }
                    }
                }
            }
            else
            {
                // Translate the image corner position to physical coordinates
                // at the current zoom factor.
                float width = (float)this.Image.Width * zoom / 100.0F;
                float height = (float)this.Image.Height * zoom / 100.0F;
                float x = (float)tileX * zoom / 100.0F;
                float y = (float)tileY * zoom / 100.0F;

                // Create a RectangleF value for the zoom factor we found.
                RectangleF loc = new RectangleF(x, y, width, height);

                // Now we can use the zoom factor to draw to the target device.
                graphics.DrawImage(this.m_Image, loc);
                if (this.IsSelected)
                {
                    // Draw a yellow/black rectangle around a selected item.
                    using (Brush hatchBrush =
                        new HatchBrush(
                            HatchStyle.Percent50, Color.Yellow, Color.Black))
                    {
                        using (Pen pen = new Pen(hatchBrush, 3))
                        {
                            // This is the same 24 pixel inset as the unzoomed frame, scaled by the
                            // zoom. The pen width of 3 is not scaled.
                            width = (float)(this.Image.Width - 48) * zoom / 100.0F;
                            height = (float)(this.Image.Height - 48) * zoom / 100.0F;
                            x = (float)(tileX + 24) * zoom / 100.0F;
                            y = (float)(tileY + 24) * zoom / 100.0F;
                            graphics.DrawRectangle(pen, x, y, width, height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the location of this tile's upper left corner.
        /// </summary>
        /// <value>
        /// The upper left corner of this tile.
        /// </value>
        public virtual Point Location
        {
            get
            {
                return this.m_Location;
            }

            set 
            {
                this.m_Location = value;
            }
        }

        /// <summary>
        /// Gets the size of this tile.
        /// </summary>
        /// <value>
        /// Equals the size of the image objekt referenced by the Image 
        /// property.
        /// </value>
        public virtual Size Size
        {
            get 
            {
                return this.m_Image.Size;
            }
        }

        /// <summary>
        /// Gets or sets the orientation of this tile.
        /// </summary>
        /// <value>
        /// The orientation as the number of 90 degree turns (0, 1, 2, or 3)
        /// of this tile with respect to the "home" orientation.
        /// </value>
        /// <remarks>
        /// Values that are out of range are properly reduced by retaining the
        /// remainder after division by four (but always a non-negative result).
        /// </remarks>
        public virtual int Rotation
        {
            get
            {
                // The mask keeps the result in 0 to 3 even if ReadFrom loaded an unreduced value.
                return this.m_Rotation & 3;
            }

            set 
            {
                // Reduce the new rotation value to 0, 1, 2, or 3.
                int oldRotation = this.m_Rotation;
                // The & 3 mask alone maps negative values to the right step, for example -1
                // becomes 3 and 5 becomes 1.
                this.m_Rotation = (value + 4) & 3;

                // Only do something if the value actually has changed and
                // there is an image.
                if (oldRotation != this.m_Rotation && this.m_Image != null)
                {
                    // Rotate the image by the difference.
                    int r = (this.m_Rotation - oldRotation + 4) & 3;
                    switch (r)
                    {
                        case 1:
                            this.m_Image.RotateFlip(
                                RotateFlipType.Rotate90FlipNone);
                            break;
                        case 2:
                            this.m_Image.RotateFlip(
                                RotateFlipType.Rotate180FlipNone);
                            break;
                        case 3:
                            this.m_Image.RotateFlip(
                                RotateFlipType.Rotate270FlipNone);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Joins this puzzle item with another puzzle item.
        /// </summary>
        /// <param name="other">
        /// The other puzzle item with which this item is to be joined. This
        /// must be a <c>PuzzleTileBase</c> object.
        /// </param>
        /// <returns>
        /// Returns <c>null</c> if the two items could not be joined. If they
        /// can be joined the items are joined and the joint object is
        /// returned (single <c>PuzzleTile</c> or <c>PuzzleMultiTile</c>
        /// object).
        /// </returns>
        /// <remarks>
        /// This method is implemented in the derived classes <c>PuzzleTile</c>
        /// and <c>PuzzleMultiTile</c>.
        /// </remarks>
        public virtual IPuzzleItem Join(IPuzzleItem other)
        {
            // The base class never joins. Returning null means "not joined".
            return null;
        }

        /// <summary>
        /// Writes the data of this tile to an XML stream writer that is embedded
        /// into an outer element. Derived classes should override this method,
        /// add their implementation, and call this method as base method with
        /// the same writer.
        /// </summary>
        /// <param name="writer">
        /// The writer that finally receives this tile's XML data as a single
        /// element.
        /// </param>
        public virtual void WriteTo(XmlElementWriter writer)
        {
            // The image is saved in its current rotated state. For that reason ReadFrom restores
            // Rot without turning the image again.
            writer.AddPointValue("Loc", this.m_Location);
            writer.AddIntegerValue("Rot", this.m_Rotation);
            // PNG keeps the alpha channel that HitTest relies on.
            writer.AddImageValue("Img", this.m_Image, ImageFormat.Png);
            // Sel, Snap and Layer are written only when they differ from the defaults that
            // ReadFrom uses (false, false, 1). Both sides must keep the same defaults.
            if (this.m_IsSelected)
            {
                writer.AddBoolValue("Sel", this.m_IsSelected);
            }

            if (this.m_IsSnapped)
            {
                writer.AddBoolValue("Snap", this.m_IsSnapped);
            }

            if (this.m_Layer != 1)
            {
                writer.AddIntegerValue("Layer", this.m_Layer);
            }
        }

        /// <summary>
        /// Reads the data of this tile from an XML sttream reader that
        /// contains an element just that contains this tile data. Derived
        /// classes should override this method, and call this method as base
        /// method with the same reader.
        /// </summary>
        /// <param name="reader">
        /// The reader that provides this tile's XML data as a single element
        /// for top level element reading.
        /// </param>
        public virtual void ReadFrom(XmlElementReader reader)
        {
            // The Loc, Rot and Img items are read as required. Only Sel, Snap and Layer may be
            // missing.
            this.m_Location = reader.GetItem("Loc").GetPoint();
            this.m_Rotation = reader.GetItem("Rot").GetInteger();
            this.m_Image = (Bitmap)reader.GetItem("Img").GetImage();
            this.m_IsSelected = reader.GetBool("Sel", false, false);
            this.m_IsSnapped = reader.GetBool("Snap", false, false);
            this.m_Layer = reader.GetInteger("Layer", false, 1);
        }

        /// <summary>
        /// Gets a flag that indicates whether this puzzle tile ought to be
        /// moved to the foreground when the mouse is pressed on it.
        /// </summary>
        /// <value>
        /// The value of this flag.
        /// </value>
        public virtual bool CanBeInForeground
        {
            get 
            {
                return true;
            }
        }

        public virtual bool CanRotate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Informs this tile that dragging has started using it as a source of
        /// dragging information.
        /// </summary>
        /// <param name="puzzle">
        /// The puzzle that is associated to the puzzle control
        /// that will be doing the dragging.
        /// </param>
        public virtual void BeginDrag(Puzzle puzzle)
        {
        }

        /// <summary>
        /// Informs this puzzle tile that it is the item being pointed at when
        /// mouse-up occurs. Derived classes should handle their specific end
        /// of drag operation as a consequence.
        /// </summary>
        /// <param name="puzzle">
        /// The puzzle to which this pointed item belongs.
        /// </param>
        public virtual bool EndDrag(Puzzle puzzle)
        {
            return false;
        }

        public virtual bool CanBeInChest
        {
            get
            {
                // Base tiles cannot go into a tile chest. ParentChestNumber is therefore always 0,
                // and its setter is ignored.
                return false;
            }
        }

        public virtual int ParentChestNumber
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public virtual bool VisibleInAllLayers
        {
            get
            {
                return false;
            }
        }

        public virtual int Layer
        {
            get
            {
                return this.m_Layer;
            }

            set
            {
                this.m_Layer = value;
            }
        }
    }
}
