using System;
using System.Drawing;

namespace Galdanor.Puzzle.PicturePuzzle
{
    class PuzzleMultiTile : PuzzleTileBase
    {
        public const string TYPE_ID = "MultiTile";

        // Picture location is the position of the tile in the puzzle image (the not yet garbled one)
        Point m_PictureLocation;
        /// <summary>
        /// Filled cells in unrotated picture cells, indexed [x, y]; each cell is 64 pixels. It is
        /// null only for a default-constructed tile before ReadFrom.
        /// </summary>
        BitMatrix m_FilledPlaces;

        // Chest in which tile should be inserted by default (only for plugin chests)
        private int m_ParentChestNumber;

        public Point PictureLocation
        {
            get
            {
                return m_PictureLocation;
            }
            set
            {
                m_PictureLocation = value;
            }
        }
        public int XSize
        {
            get
            {
                return m_FilledPlaces.XSize;
            }
        }

        public int YSize
        {
            get
            {
                return m_FilledPlaces.YSize;
            }
        }

        public int Count
        {
            get 
            {
                // Guards a default-constructed tile; XSize and YSize have no such guard.
                if (m_FilledPlaces == null)
                {
                    return 0;
                }
                return m_FilledPlaces.Count; 
            }
        }

        public override string ObjectTypeId
        {
            get { return TYPE_ID; }
        }

        public override bool CanBeInChest
        {
            get { return true; }
        }

        public override int ParentChestNumber
        {
            get
            {
                return m_ParentChestNumber;
            }
            set
            {
                m_ParentChestNumber = value;
            }
        }

        public PuzzleMultiTile()
        {
        }

        /// <summary>
        /// Copies the single tile's state and marks one cell as filled.
        /// </summary>
        public PuzzleMultiTile(PuzzleTile tile)
        {
            Rotation = tile.Rotation;
            PictureLocation = tile.PictureLocation;
            Location = tile.Location;
            Image = tile.Image;
            Layer = tile.Layer;

            // Set the only tile
            m_FilledPlaces = new BitMatrix(1, 1);
            m_FilledPlaces[0, 0] = true;
        }

        /// <summary>
        /// Returns this, changed in place, or null when the items do not fit together. Both must
        /// share the rotation and the same offset within the 64-pixel grid: X values 130 and 194
        /// both give 2.
        /// </summary>
        public override IPuzzleItem Join(IPuzzleItem other)
        {
            if (other == null || other == this)
            {
                return null;
            }

            if (other.Rotation != Rotation)
            {
                return null;
            }

            if ((other.Location.X & 63) != (Location.X & 63))
            {
                return null;
            }

            if ((other.Location.Y & 63) != (Location.Y & 63))
            {
                return null;
            }

            PuzzleTile otherTile = other as PuzzleTile;
            if (otherTile != null)
            {
                return JoinOtherTile(otherTile);
            }

            PuzzleMultiTile otherMultiTile = other as PuzzleMultiTile;
            if (otherMultiTile != null)
            {
                return JoinOtherMultiTile(otherMultiTile);
            }

            return null;
        }

        private bool IsTileAtPosition(int x, int y)
        {
            if (x < 0 || y < 0 || x >= XSize || y >= YSize)
            {
                return false;
            }
            return m_FilledPlaces[x, y];
        }

        private bool IsTileAroundPosition(int x, int y)
        {
            return IsTileAtPosition(x, y - 1)
                || IsTileAtPosition(x, y + 1)
                || IsTileAtPosition(x - 1, y)
                || IsTileAtPosition(x + 1, y);
        }

        private void MoveBy(int dx, int dy)
        {
            Location = new Point(Location.X + dx, Location.Y + dy);
        }

        private IPuzzleItem JoinOtherTile(PuzzleTile otherTile)
        {
            // Localize displacement
            int dx = otherTile.PictureLocation.X - PictureLocation.X;
            int dy = otherTile.PictureLocation.Y - PictureLocation.Y;
            // The other tile may lie at most one cell outside the filled box. Diagonal corners
            // such as (-1, -1) pass here but fail the neighbour check below.
            if (dx < -1 || dy < -1 || dx > XSize || dy > YSize)
            {
                return null;
            }

            // Compute the location of the other tile
            int xOther = 0; 
            int yOther = 0;
            // Rotation counts quarter turns. This gives the screen spot where picture cell (dx,
            // dy) lies. At rotation 0 with Location (100, 200) and dx = 1, dy = 0, that spot is
            // (164, 200).
            switch (Rotation)
            {
                case 0:
                    xOther = Location.X + (dx << 6);
                    yOther = Location.Y + (dy << 6);
                    break;
                case 1:
                    xOther = Location.X + ((YSize - dy - 1) << 6);
                    yOther = Location.Y + (dx << 6);
                    break;
                case 2:
                    xOther = Location.X + ((XSize - dx - 1) << 6);
                    yOther = Location.Y + ((YSize - dy - 1) << 6);
                    break;
                case 3:
                    xOther = Location.X + ((dy << 6));
                    yOther = Location.Y + ((XSize - dx - 1) << 6);
                    break;
            }

            if (otherTile.Location.X != xOther || otherTile.Location.Y != yOther)
            {
                return null;
            }

            // Check if there is a new place to be filled
            if (!IsTileAroundPosition(dx, dy))
            {
                return null;
            }

            // Now we can join the two tiles
            int oldRotation = Rotation;
            // The bitmap offsets below are in unrotated picture pixels, so both rotations are
            // zeroed while the images are combined.
            Rotation = 0;
            otherTile.Rotation = 0;
            if (dx >= 0 && dx < XSize)
            {
                if (dy >= 0 && dy < YSize)
                {
                    // No need to extend array
                    Bitmap image = Helper.JoinBitmaps(Image.Width, Image.Height, 
                        Image, 0, 0, otherTile.Image, dx << 6, dy << 6);
                    // Dispose only after JoinBitmaps, which still reads the old image.
                    Image.Dispose();
                    Image = image;
                    m_FilledPlaces[dx, dy] = true;
                    Rotation = oldRotation;
                    return this;
                }

                if (dy < 0)
                {
                    // Extend array by one in top direction
                    m_FilledPlaces.EnlargeTop();

                    // Now set item in array
                    m_FilledPlaces[dx, 0] = true;

                    // Modify picture location and therefore tile location to fit new
                    // world location
                    m_PictureLocation = new Point(m_PictureLocation.X, m_PictureLocation.Y - 1);

                    // Finally, create new image
                    Bitmap image = Helper.JoinBitmaps(
                        Image.Width, Image.Height + 64, 
                        Image, 0, 64, otherTile.Image, dx << 6, 0);
                    Image.Dispose();
                    Image = image;
                    Rotation = oldRotation;

                    // Move multi tile image to fit previous position of only tile
                    switch (Rotation)
                    {
                        case 0:
                            MoveBy(0, -64);
                            break;
                        case 3:
                            MoveBy(-64, 0);
                            break;
                    }

                    return this;
                }

                // Extend array by one in below direction
                m_FilledPlaces.EnlargeBottom();

                // Now set item in array
                m_FilledPlaces[dx, dy] = true;

                // Remember the new bottom image
                Bitmap bottom = Helper.JoinBitmaps(
                    Image.Width, Image.Height + 64,
                    Image, 0, 0, otherTile.Image, dx << 6, (YSize - 1) << 6);
                Image.Dispose();
                Image = bottom;
                Rotation = oldRotation;

                // Move multi tile image to fit previous position of only tile
                switch (Rotation)
                {
                    case 2:
                        MoveBy(0, -64);
                        break;
                    case 1:
                        MoveBy(-64, 0);
                        break;
                }

                return this;
            }

            // Here dx is -1, and dy is within the rows because corners were rejected.
            if (dx < 0)
            {
                // Extend array by one in left direction
                m_FilledPlaces.EnlargeLeft();

                // Now set item in array
                m_FilledPlaces[0, dy] = true;

                // Modify picture location and therefore tile location to fit new
                // world location
                m_PictureLocation = new Point(m_PictureLocation.X - 1, m_PictureLocation.Y);

                // Finally, create new image
                Bitmap left = Helper.JoinBitmaps(
                    Image.Width + 64, Image.Height,
                    Image, 64, 0, otherTile.Image, 0, dy << 6);
                Image.Dispose();
                Image = left;
                Rotation = oldRotation;

                // Move multi tile image to fit previous position of only tile
                switch (Rotation)
                {
                    case 0:
                        MoveBy(-64, 0);
                        break;
                    case 1:
                        MoveBy(0, -64);
                        break;
                }

                return this;
            }

            // Extend array by one in right direction (all other cases are already handled)
            m_FilledPlaces.EnlargeRight();

            // Now set item in array
            m_FilledPlaces[dx, dy] = true;

            // Remember the new right image
            Bitmap right = Helper.JoinBitmaps(Image.Width + 64, Image.Height,
                Image, 0, 0, otherTile.Image, (XSize - 1) << 6, dy << 6);
            Image.Dispose();
            Image = right;
            Rotation = oldRotation;

            // Move multi tile image to fit previous position of only tile
            switch (Rotation)
            {
                case 2:
                    MoveBy(-64, 0);
                    break;
                case 3:
                    MoveBy(0, -64);
                    break;
            }

            return this;
        }

        /// <summary>
        /// Gives the screen spot of picture cell (0, 0), negated on axes that rotation flips.
        /// Differences between two items of equal rotation are then picture offsets times 64. At
        /// rotation 2 with XSize 2 and Location.X 100: x = -100 - 128 + 64 = -164.
        /// </summary>
        private void GetNormalizedPosition(out int x, out int y)
        {
            // Get position as if rotation were zero
            switch (Rotation)
            {
                case 0:
                    x = Location.X;
                    y = Location.Y;
                    break;
                case 1:
                    x = Location.Y;
                    y = -Location.X - (YSize << 6) + 64;
                    break;
                case 2:
                    x = -Location.X - (XSize << 6) + 64;
                    y = -Location.Y - (YSize << 6) + 64;
                    break;
                case 3:
                default:
                    x = -Location.Y - (XSize << 6) + 64;
                    y = Location.X;
                    break;
            }
        }
        private IPuzzleItem JoinOtherMultiTile(PuzzleMultiTile otherMultiTile)
        {
            // Localize displacement
            int dx = otherMultiTile.PictureLocation.X - PictureLocation.X;
            int dy = otherMultiTile.PictureLocation.Y - PictureLocation.Y;

            int ax;
            int ay;
            GetNormalizedPosition(out ax, out ay);

            int bx;
            int by;
            otherMultiTile.GetNormalizedPosition(out bx, out by);

            // The items join only if their screen offset matches their picture offset.
            if (bx - ax != (dx << 6) || by - ay != (dy << 6))
            {
                return null;
            }

            // Check if there is a new place to be filled
            // This is true if any tile in the array is at any side of a tile of the other array
            bool needJoin = false;
            for (int x = 0; x < XSize; x++)
            {
                for (int y = 0; y < YSize; y++)
                {
                    if (m_FilledPlaces[x, y])
                    {
                        // Check all other tiles
                        if (otherMultiTile.IsTileAroundPosition(x - dx, y - dy))
                        {
                            needJoin = true;
                            break;
                        }
                    }
                }
                // The inner break leaves only the y loop.
                if (needJoin)
                {
                    break;
                }
            }

            if (!needJoin)
            {
                return null;
            }

            // Now we can join the two multi tiles
            // Note: The position included in the tile is not necessarily the top left piece,
            // as the tile can be picked from all positions
            // Calculate the new position of the picture location, which is the new left top point
            int oldRotation = Rotation;
            Rotation = 0;
            // Combining happens in unrotated picture coordinates; this item's rotation is restored
            // below.
            otherMultiTile.Rotation = 0;
            // This is the bounding box in picture cells. For example, this at (3, 2) of size 2x1
            // and the other at (4, 3) of size 1x2 give left 3, right 5, top 2, bottom 5, so a 2x3
            // matrix.
            int left = Math.Min(PictureLocation.X, otherMultiTile.PictureLocation.X);
            int right = Math.Max(PictureLocation.X + XSize, otherMultiTile.PictureLocation.X + otherMultiTile.XSize);
            int top = Math.Min(PictureLocation.Y, otherMultiTile.PictureLocation.Y);
            int bottom = Math.Max(PictureLocation.Y + YSize, otherMultiTile.PictureLocation.Y + otherMultiTile.YSize);
            int newWidth = right - left;
            int newHeight = bottom - top;
            BitMatrix newMatrix = new BitMatrix(newWidth, newHeight);
            int px = PictureLocation.X - left;
            int py = PictureLocation.Y - top;
            int qx = otherMultiTile.PictureLocation.X - left;
            int qy = otherMultiTile.PictureLocation.Y - top;
            // Offsets are never negative, and each matrix fits inside newMatrix because the box
            // above contains both.
            newMatrix.UncheckedBlit(m_FilledPlaces, px, py);
            newMatrix.UncheckedBlit(otherMultiTile.m_FilledPlaces, qx, qy);

            // Create the new image
            Bitmap image = Helper.JoinBitmaps((newWidth << 6) + 48, (newHeight << 6) + 48,
                Image, px << 6, py << 6, otherMultiTile.Image, qx << 6, qy << 6);
            Image.Dispose();
            Image = image;
            // Replaced only after both blits have read the old matrix.
            m_FilledPlaces = newMatrix;
            PictureLocation = new Point(left, top);

            // Also correct location, which is the placed spot of the picture
            int newLeft = Math.Min(Location.X, otherMultiTile.Location.X);
            int newTop = Math.Min(Location.Y, otherMultiTile.Location.Y);

            // Rotation must be restored before Location is set.
            Rotation = oldRotation;
            Location = new Point(newLeft, newTop);

            return this;
        }

        public override void WriteTo(XmlElementWriter writer)
        {
            base.WriteTo(writer);
            writer.AddPointValue("PLoc", m_PictureLocation);
            writer.AddIntegerValue("Chest", m_ParentChestNumber);

            XmlElementWriter placesWriter = writer.AddNode("FilledPlaces");
            m_FilledPlaces.WriteTo(placesWriter);
        }

        public override void ReadFrom(XmlElementReader reader)
        {
            base.ReadFrom(reader);
            m_PictureLocation = reader.GetPoint("PLoc");
            m_ParentChestNumber = reader.GetInteger("Chest", false, -1);

            XmlElementReader placesReader = reader.GetItem("FilledPlaces");
            // ReadFrom fills this matrix from the FilledPlaces node, so m_FilledPlaces is non-null
            // after loading.
            m_FilledPlaces = new BitMatrix(1, 1);
            m_FilledPlaces.ReadFrom(placesReader);

            // A tile stored in a chest (number above 0) does not stay snapped after loading.
            if (IsSnapped && m_ParentChestNumber > 0)
            {
                IsSnapped = false;
            }
        }

        public override void Draw(Graphics graphics, int dx, int dy, int zoom)
        {
            base.Draw(graphics, dx, dy, zoom);
        }
    }
}
