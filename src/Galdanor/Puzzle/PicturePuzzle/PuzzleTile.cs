namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Class <c>PuzzleTile</c> describes a single tile of a puzzle. Single 
    /// puzzle tiles may be combined to multi-tile objects to form the whole
    /// puzzle.
    /// </summary>
    internal class PuzzleTile: PuzzleTileBase
    {
        /// <summary>
        /// The ID string of this class type.
        /// </summary>
        public const string TYPE_ID = "Tile";

        /// <summary>
        /// The logical coordinates of this tile in the full picture.
        /// </summary>
        private Point m_PictureLocation;

        /// <summary>
        /// Number of the game chest this tile belongs to, or a value not
        /// greater than zero if this tile is not located inside a game chest.
        /// </summary>
        private int m_ParentChestNumber;

        /// <summary>
        /// Creates a new default puzzle tile object.
        /// </summary>
        public PuzzleTile()
        {
        }

        /// <summary>
        /// Gets or sets the picture location of this puzzle tile, that is, the
        /// logical coordinates of the tile in the full picture.
        /// </summary>
        /// <value>
        /// The logical coordinates of this puzzle tile.
        /// </value>
        public Point PictureLocation
        {
            get
            {
                return this.m_PictureLocation;
            }

            set 
            {
                this.m_PictureLocation = value;
            }
        }

        /// <summary>
        /// Gets the type of the puzzle item as an ASCII string.
        /// </summary>
        /// <value>
        /// The type of the puzzle item as an ASCII string.
        /// </value>
        public override string ObjectTypeId
        {
            get
            {
                return TYPE_ID;
            }
        }

        /// <summary>
        /// Always true for a simple tile, so any tile may be placed in a chest.
        /// </summary>
        public override bool CanBeInChest
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The setter stores any value unchecked; zero and negative numbers both mean the tile is
        /// not in a chest.
        /// </summary>
        public override int ParentChestNumber
        {
            get
            {
                return this.m_ParentChestNumber;
            }

            set
            {
                this.m_ParentChestNumber = value;
            }
        }

        /// <summary>
        /// Joins this puzzle tile with another puzzle tile or multi-tile object.
        /// </summary>
        /// <param name="other">
        /// The other puzzle tile to be joined with this puzzle tile.
        /// </param>
        /// <returns>
        /// Returns <c>null</c> if the two tiles cannot be joined, or a new
        /// <c>PuzzleMultiTile</c> object that represents the two joined tiles
        /// if joining is possible.
        /// </returns>
        public override IPuzzleItem Join(IPuzzleItem other)
        {
            // Make sure we have another tile which is not identical to this
            // tile.
            if (other == null || other == this) 
            {
                // Joining a tile with itself would otherwise pass every later check and build a
                // multi-tile from one tile twice.
                return null;
            }

            // Tiles with different orientation cannot be joined.
            if (other.Rotation != this.Rotation) 
            {
                // Rotation is compared before the grid and neighbour checks because the picture
                // offsets tested in JoinOtherTile depend on this tile's rotation alone, which only
                // holds if both share it.
                return null;
            }

            // Tiles with non-aligned location cannot be joined.
            Point otherLocation = other.Location;
            // The mask 0x3f keeps the low six bits, so only tiles whose offsets within the 64-unit
            // grid match can join. For example, X = 130 and X = 66 both give 2. Negative X also
            // maps into 0..63: -62 gives 2.
            if ((otherLocation.X & 0x0000003f ) != (this.Location.X & 0x0000003f))
            {
                return null;
            }

            // Same grid check on Y. A tile offset by even one unit from the other's grid position
            // is rejected here, before any neighbour test.
            if ((otherLocation.Y & 0x0000003f ) != (this.Location.Y & 0x0000003f))
            {
                return null;
            }

            // Tiles that are not constructed from other tiles are joined and
            // return the result.
            PuzzleTile otherTile = other as PuzzleTile;
            if (otherTile != null)
            {
                // Only two simple tiles are handled here; any other item is passed back to its own
                // Join with this tile as the argument.
                return this.JoinOtherTile(otherTile);
            }

            // Use join method of multi-tiles.
            return other.Join(this);
        }

        /// <summary>
        /// Joins this tile with another simple puzzle tile.
        /// </summary>
        /// <param name="otherTile">
        /// The other tile.
        /// </param>
        /// <returns>
        /// Returns <c>null</c> if the other tile is not the matching neighbour
        /// of this one, or a new multi-tile that joins both tiles.
        /// </returns>
        private IPuzzleItem JoinOtherTile(PuzzleTile otherTile)
        {
            // Check whether the given other tile is the next tile to the
            // logical bottom of this tile.
            if (this.Location.X == otherTile.Location.X &&
                this.Location.Y == otherTile.Location.Y + 64) 
            {
                // Yes it is -- establish the offset between the pictures
                // depending on the rotation, and try to join this and the
                // other picture.
                bool isNextToBottom = false;
                // The other tile lies exactly 64 units lower in Y on screen. Each rotation maps
                // that screen direction to a different picture direction. For example, with
                // rotation 0, this tile at (64,128) with picture (2,3) joins another at (64,64)
                // with picture (2,2).
                switch (this.Rotation)
                {
                    case 0:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y + 1)
                        {
                            isNextToBottom = true;
                        }

                        break;

                    // A quarter turn maps the vertical screen neighbour to a horizontal picture
                    // neighbour, so X differs by one here and Y stays equal.
                    case 1:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X + 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToBottom = true;
                        }

                        break;

                    case 2:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y - 1) 
                        {
                            isNextToBottom = true;
                        }

                        break;

                    case 3:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X - 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToBottom = true;
                        }

                        break;

                    // A rotation outside 0..3 never counts as a neighbour, so the join fails
                    // instead of throwing.
                    default:
                        break;
                }

                // Return null if the tiles cannot be joined.
                if (!isNextToBottom)
                {
                    return null;
                }

                // Create a new multi tile and get the joined result.
                PuzzleMultiTile multiTile = 
                    new PuzzleMultiTile(this);
                // The result of this Join call is not used; the multi-tile created from this tile
                // is what gets returned.
                multiTile.Join(otherTile);
                return multiTile;
            }

            // Check whether the given other tile is the next tile to the
            // logical top of this tile.
            if (this.Location.X == otherTile.Location.X &&
                this.Location.Y == otherTile.Location.Y - 64)
            {
                // Yes it is -- establish the offset between the pictures
                // depending on the rotation, and try to join this and the
                // other picture.
                bool isNextToTop = false;
                // Mirror of the case above with the other tile 64 units higher in Y, so every
                // picture offset has the opposite sign of the matching rotation there.
                switch (this.Rotation)
                {
                    case 0:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y - 1)
                        {
                            isNextToTop = true;
                        }

                        break;

                    case 1:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X - 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToTop = true;
                        }

                        break;

                    case 2:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y + 1) 
                        {
                            isNextToTop = true;
                        }

                        break;

                    case 3:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X + 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToTop = true;
                        }

                        break;

                    default:
                        break;
                }

                // Return null if the tiles cannot be joined.
                if (!isNextToTop)
                {
                    return null;
                }

                // Create a new multi tile and get the joined result.
                PuzzleMultiTile multiTile =
                    new PuzzleMultiTile(this);
                multiTile.Join(otherTile);
                return multiTile;
            }

            // Check whether the given other tile is the next tile to the
            // logical right of this tile.
            if (this.Location.X == otherTile.Location.X + 64 &&
                this.Location.Y == otherTile.Location.Y)
            {
                // Yes it is -- establish the offset between the pictures
                // depending on the rotation, and try to join this and the
                // other picture.
                bool isNextToRight = false;
                // The other tile lies 64 units lower in X on screen. For rotation 0 the picture X
                // must also be one lower; the other rotations turn this horizontal screen step
                // into a vertical or reversed picture step.
                switch (this.Rotation)
                {
                    case 0:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X + 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y)
                        {
                            isNextToRight = true;
                        }

                        break;

                    case 1:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y - 1) 
                        {
                            isNextToRight = true;
                        }

                        break;

                    case 2:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X - 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToRight = true;
                        }

                        break;

                    case 3:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y + 1) 
                        {
                            isNextToRight = true;
                        }

                        break;

                    default:
                        break;
                }

                // Return null if the tiles cannot be joined.
                if (!isNextToRight)
                {
                    return null;
                }

                // Create a new multi tile and get the joined result.
                PuzzleMultiTile multiTile =
                    new PuzzleMultiTile(this);
                multiTile.Join(otherTile);
                return multiTile;
            }

            // Check whether the given other tile is the next tile to the
            // logical left of this tile.
            if (this.Location.X == otherTile.Location.X - 64 &&
                this.Location.Y == otherTile.Location.Y)
            {
                // Yes it is -- establish the offset between the pictures
                // depending on the rotation, and try to join this and the
                // other picture.
                bool isNextToLeft = false;
                // Mirror of the X case above with the other tile 64 units higher in X.
                switch (this.Rotation)
                {
                    case 0:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X - 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y)
                        {
                            isNextToLeft = true;
                        }

                        break;

                    case 1:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y + 1) 
                        {
                            isNextToLeft = true;
                        }

                        break;

                    case 2:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X + 1 &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y) 
                        {
                            isNextToLeft = true;
                        }

                        break;

                    case 3:
                        if (this.PictureLocation.X == otherTile.PictureLocation.X &&
                            this.PictureLocation.Y == otherTile.PictureLocation.Y - 1) 
                        {
                            isNextToLeft = true;
                        }

                        break;

                    default:
                        break;
                }

                // Return null if the tiles cannot be joined.
                if (!isNextToLeft)
                {
                    return null;
                }

                // Create a new multi tile and get the joined result.
                PuzzleMultiTile multiTile =
                    new PuzzleMultiTile(this);
                multiTile.Join(otherTile);
                return multiTile;
            }

            // Tiles on the same grid but not directly adjacent, such as diagonal or two steps
            // apart, are not joined.
            return null;
        }

        /// <summary>
        /// Additional hit test that checks whether the point lies inside the
        /// inner area of this tile.
        /// </summary>
        /// <param name="x">
        /// Logical X coordinate of the test point.
        /// </param>
        /// <param name="y">
        /// Logiocal Y coordinate of the test point.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the mouse is over the tile, and <c>false</c>
        /// if it is not.
        /// </returns>
        public override bool SecondHitTest(int x, int y)
        {
            // Transform the hit coordinates.
            int hitX = x - this.Location.X;
            int hitY = y - this.Location.Y;
            // Only a 64 by 64 square counts as a hit, starting 24 units inside the tile's
            // location. Both bounds are inclusive at 24 and exclusive at 88. With Location
            // (100,100), points from 124 to 187 on each axis hit.
            if (hitX < 24 || hitY < 24 || hitX >= 88 || hitY >= 88)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the data of this tile to an XML stream writer that is embedded
        /// into an outer element.
        /// </summary>
        /// <param name="writer">
        /// The writer that finally receives this tile's XML data as a single
        /// element.
        /// </param>
        public override void WriteTo(XmlElementWriter writer)
        {
            // The base data is written first. PLoc and Chest follow, and ReadFrom reads them back
            // under the same names, so renaming a key on one side only breaks loading.
            base.WriteTo(writer);
            writer.AddPointValue("PLoc", this.m_PictureLocation);
            // The chest number is written even when it is not above zero, so a tile outside any
            // chest keeps that state after a round trip.
            writer.AddIntegerValue("Chest", this.m_ParentChestNumber);
        }

        /// <summary>
        /// Reads the data of this tile from an XML stream reader that
        /// contains an element just that contains this tile data.
        /// </summary>
        /// <param name="reader">
        /// The reader that provides this tile's XML data as a single element
        /// for top level element reading.
        /// </param>
        public override void ReadFrom(XmlElementReader reader)
        {
            base.ReadFrom(reader);
            this.m_PictureLocation = reader.GetPoint("PLoc");
            // The value -1 is passed for a missing Chest entry. Being not above zero, it loads the
            // tile as outside any chest.
            this.m_ParentChestNumber = reader.GetInteger("Chest", false, -1);
            // This runs last, after the chest number is loaded. A tile inside a chest is never
            // left snapped after loading, whatever the stored data said.
            if (this.IsSnapped && this.m_ParentChestNumber > 0)
            {
                this.IsSnapped = false;
            }
        }
    }
}
