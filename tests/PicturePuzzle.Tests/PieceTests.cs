/*
 * Checks how a 256 x 192 test picture is cut into twelve 64-pixel pieces, how their knobs and
 * holes match, how neighbours join into multi-tiles at each rotation, and how a multi-tile
 * survives saving and loading. Each piece image is 112 pixels square: the 64-pixel core plus a
 * 24-pixel margin on every side for knobs that reach into the neighbours. AssertShowsPiece
 * compares image and picture pixel by pixel. JoinCross and CenterLocation build the five-piece
 * cross that the join test and the save test share.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using Xunit;

    public class PieceTests
    {
        /// <summary>
        /// Every test in this class builds its own puzzle with this config, which has BorderMode
        /// set to 0.
        /// </summary>
        private static readonly GameConfig NoBorder = TestUtil.Config(c => c.BorderMode = 0);

        /// <summary>
        /// Asserts that the tile image shows the picture's 64 x 64 core of the
        /// piece at (px, py), the image's core starting at (ix, iy), but for
        /// the holes of the knobs of its neighbours.
        /// </summary>
        private static void AssertShowsPiece(Bitmap picture, Bitmap image, int px, int py, int ix, int iy)
        {
            // Counts the transparent core pixels, which are taken as places where a neighbour's
            // knob cuts in.
            int holes = 0;
            for (int y = 0; y < 64; y++)
            {
                for (int x = 0; x < 64; x++)
                {
                    if (Filled(image, ix + x, iy + y))
                    {
                        // Core pixel (x, y) of the image sits at picture pixel (64 * px + x, 64 *
                        // py + y); for piece (2, 1) and x = y = 0 that is (128, 64).
                        Assert.Equal(picture.GetPixel(64 * px + x, 64 * py + y), image.GetPixel(ix + x, iy + y));
                    }
                    else
                    {
                        holes++;
                    }
                }
            }

            // The limit is 1152, half of four 24 x 24 knob squares, so a tile whose core is
            // largely empty still fails.
            Assert.True(holes < 4 * 24 * 24 / 2);
        }

        private static bool Filled(Bitmap tile, int x, int y)
        {
            // Any nonzero alpha counts as part of the piece; only fully transparent pixels count
            // as holes or empty margin.
            return tile.GetPixel(x, y).A != 0;
        }

        [Fact]
        public void PictureIsCutIntoPiecesWhoseKnobsFitTheHolesOfTheirNeighbours()
        {
            // 256 x 192 divides into 4 x 3 pieces of 64 pixels.
            Bitmap picture = TestUtil.MakePicture(256, 192);
            Puzzle puzzle = TestUtil.NewPuzzle(picture, NoBorder);

            PuzzleTile[] tiles = TestUtil.AllTiles(puzzle);
            Assert.Equal(12, tiles.Length);
            // Every piece starts either hidden in the chest or laid out with chest number 1, so
            // the two counts add up to all twelve.
            Assert.Equal(12, puzzle.Chest.HiddenTiles.Count + puzzle.Tiles.OfType<PuzzleTile>().Count(t => t.ParentChestNumber == 1));
            Assert.Equal(new Size(4, 3), new Size(puzzle.XCount, puzzle.YCount));
            foreach (PuzzleTile tile in tiles)
            {
                // 64 + 2 * 24 = 112: the core plus a knob margin on each side.
                Assert.Equal(new Size(112, 112), tile.Image.Size);
                AssertShowsPiece(picture, tile.Image, tile.PictureLocation.X, tile.PictureLocation.Y, 24, 24);
            }

            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    Bitmap tile = TestUtil.Tile(tiles, x, y).Image;
                    Bitmap right = x < 3 ? TestUtil.Tile(tiles, x + 1, y).Image : null;
                    Bitmap below = y < 2 ? TestUtil.Tile(tiles, x, y + 1).Image : null;
                    int knobs = 0;
                    // i runs across the 24-pixel band on each side of the seam, and j runs over
                    // rows 44..67, the 24 pixels around the middle of the edge where the knob or
                    // hole sits.
                    for (int i = 0; i < 24; i++)
                    {
                        for (int j = 44; j < 68; j++)
                        {
                            // Column 88 + i of this tile and column 24 + i of the right tile both
                            // fall on world column 64 * x + 64 + i, and columns 64 + i and i both
                            // fall on 64 * x + 40 + i, so each pair is one spot seen from the two
                            // pieces.
                            if (right != null)
                            {
                                // the knob of one piece fills exactly the hole of the other
                                Assert.Equal(Filled(tile, 88 + i, j), !Filled(right, 24 + i, j));
                                Assert.Equal(Filled(right, i, j), !Filled(tile, 64 + i, j));
                                // Counts knob pixels on this seam from either side, so more than
                                // 50 shows that a knob was cut, whichever way it points.
                                knobs += Filled(tile, 88 + i, j) || Filled(right, i, j) ? 1 : 0;
                                if (Filled(right, i, j))
                                {
                                    // A knob carries the picture from beyond its own core: column
                                    // i of the right tile maps to picture column 64 * x + 40 + i,
                                    // and row j maps to picture row 64 * y + j - 24.
                                    Assert.Equal(picture.GetPixel(64 * x + 40 + i, 64 * y + j - 24), right.GetPixel(i, j));
                                }
                            }

                            if (below != null)
                            {
                                // The same two checks for the seam below, with the roles of x and
                                // y swapped.
                                Assert.Equal(Filled(tile, j, 88 + i), !Filled(below, j, 24 + i));
                                Assert.Equal(Filled(below, j, i), !Filled(tile, j, 64 + i));
                            }
                        }
                    }

                    // The last column has no right neighbour, so only inner vertical seams must
                    // carry a knob.
                    Assert.True(right == null || knobs > 50);
                }
            }
        }

        /// <summary>
        /// Joins the four neighbours of the piece (1, 1) to it, one at a time,
        /// with all pieces turned by the given rotation.
        /// </summary>
        private static PuzzleMultiTile JoinCross(PuzzleTile[] tiles, int rotation)
        {
            // Neighbours are joined in the order right, up, left, down; after the first join the
            // piece (1, 1) lives inside a growing multi-tile.
            PuzzleTile center = TestUtil.Tile(tiles, 1, 1);
            center.Location = new Point(640, 640);
            IPuzzleItem joined = center;
            foreach (Point next in new[] { new Point(2, 1), new Point(1, 0), new Point(0, 1), new Point(1, 2) })
            {
                PuzzleTile tile = TestUtil.Tile(tiles, next.X, next.Y);
                tile.Rotation = rotation;
                center.Rotation = rotation;
                int dx = next.X - 1;
                int dy = next.Y - 1;
                // Each quarter turn maps (dx, dy) to (-dy, dx), a clockwise turn with y pointing
                // down: for rotation 1 the right neighbour's offset (1, 0) becomes (0, 1), below
                // the center.
                for (int r = 0; r < rotation; r++)
                {
                    int h = dx;
                    dx = -dy;
                    dy = h;
                }

                // the center stays where it is; the neighbour is put beside it
                Point at = joined == center ? center.Location : CenterLocation((PuzzleMultiTile)joined, rotation);
                tile.Location = new Point(at.X + 64 * dx, at.Y + 64 * dy);
                joined = joined.Join(tile);
                // A null result means the items did not join, and that fails the test.
                Assert.NotNull(joined);
            }

            return (PuzzleMultiTile)joined;
        }

        private static Point CenterLocation(PuzzleMultiTile multiTile, int rotation)
        {
            // location of the piece (1, 1) inside the turned multi-tile
            int x = 1 - multiTile.PictureLocation.X;
            int y = 1 - multiTile.PictureLocation.Y;
            // Each quarter turn maps (x, y) to (h - 1 - y, x), where h, the grid height before
            // that turn, is YSize for even r and XSize for odd r. Example: a 2 x 2 grid at
            // PictureLocation (1, 0) with rotation 1 turns (0, 1) into (0, 0).
            for (int r = 0; r < rotation; r++)
            {
                int h = x;
                x = (r % 2 == 0 ? multiTile.YSize : multiTile.XSize) - 1 - y;
                y = h;
            }

            // Each grid cell is 64 pixels across.
            return new Point(multiTile.Location.X + 64 * x, multiTile.Location.Y + 64 * y);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void NeighboursPutSideBySideJoinIntoOneMultiTile(int rotation)
        {
            Bitmap picture = TestUtil.MakePicture(256, 192);
            PuzzleTile[] tiles = TestUtil.AllTiles(TestUtil.NewPuzzle(picture, NoBorder));

            PuzzleMultiTile cross = JoinCross(tiles, rotation);

            // The cross holds the piece (1, 1) and its four neighbours.
            Assert.Equal(5, cross.Count);
            Assert.Equal(rotation, cross.Rotation);
            // Turning back to 0 lets the image be compared with the picture without turning
            // coordinates.
            cross.Rotation = 0;
            Assert.Equal(new Point(0, 0), cross.PictureLocation);
            // The cross covers picture columns and rows 0..2, so its image is 3 * 64 plus a
            // 24-pixel margin on each side, 240 pixels square.
            Assert.Equal(new Size(3 * 64 + 48, 3 * 64 + 48), cross.Image.Size);
            foreach (Point piece in new[] { new Point(1, 1), new Point(2, 1), new Point(1, 0), new Point(0, 1), new Point(1, 2) })
            {
                AssertShowsPiece(picture, cross.Image, piece.X, piece.Y, 24 + 64 * piece.X, 24 + 64 * piece.Y);
            }

            // (30, 30) lies in the core of the empty corner cell where piece (0, 0) would be,
            // outside the bands that the knobs of (1, 0) and (0, 1) reach, so it stays
            // transparent.
            Assert.False(Filled(cross.Image, 30, 30));
            // (3, 2) borders none of the five pieces, so Join returns null.
            Assert.Null(cross.Join(TestUtil.Tile(tiles, 3, 2)));

            // two multi-tiles join as well
            PuzzleTile a = TestUtil.Tile(tiles, 3, 1);
            PuzzleTile b = TestUtil.Tile(tiles, 3, 2);
            // With rotation 0 and PictureLocation (0, 0), cell (3, 1) sits 3 * 64 right of and 64
            // below the cross's Location; b goes one cell lower.
            a.Location = new Point(cross.Location.X + 3 * 64, cross.Location.Y + 64);
            b.Location = new Point(a.Location.X, a.Location.Y + 64);
            PuzzleMultiTile pair = (PuzzleMultiTile)a.Join(b);
            // Joining a multi-tile into the cross grows the cross itself and returns it.
            Assert.Same(cross, cross.Join(pair));
            Assert.Equal(7, cross.Count);
            // The image now also covers column 3, and (3, 2) shows at its cell offset.
            AssertShowsPiece(picture, cross.Image, 3, 2, 24 + 3 * 64, 24 + 2 * 64);
        }

        [Fact]
        public void SavedGameWithAMultiTileLoadsBackWithTheSamePlacesAndPicture()
        {
            // A fresh name for each run keeps repeated or parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "multi" + System.Guid.NewGuid().ToString("N") + ".puzzlesave");
            Bitmap picture = TestUtil.MakePicture(256, 192);
            Puzzle puzzle = TestUtil.NewPuzzle(picture, NoBorder);
            PuzzleMultiTile cross = JoinCross(TestUtil.AllTiles(puzzle), 0);
            // Only the cross is left, so the single multi-tile in the loaded game must be the
            // cross.
            puzzle.Tiles.RemoveAll(item => item is PuzzleTile);
            puzzle.Chest.HiddenTiles.Clear();
            puzzle.Tiles.Add(cross);
            puzzle.SaveToFile(file);

            Puzzle loaded = new Puzzle();
            loaded.LoadFromFile(file);

            PuzzleMultiTile back = loaded.GetAllLayerTiles().OfType<PuzzleMultiTile>().Single();
            // m_FilledPlaces is read through TestUtil.Get; it marks which cells of the 3 x 3 grid
            // hold a piece.
            BitMatrix places = TestUtil.Get<BitMatrix>(back, "m_FilledPlaces");
            Assert.Equal(5, back.Count);
            Assert.Equal(new Size(3, 3), new Size(places.XSize, places.YSize));
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    // The cross fills the middle row and the middle column: the cells with x == 1
                    // or y == 1.
                    Assert.Equal(x == 1 || y == 1, places[x, y]);
                }
            }

            Assert.Equal(cross.Location, back.Location);
            // Pieces (0, 1) and (1, 2) are checked at their cell offsets, 24 plus 64 per cell.
            AssertShowsPiece(picture, back.Image, 0, 1, 24, 24 + 64);
            AssertShowsPiece(picture, back.Image, 1, 2, 24 + 64, 24 + 128);
        }
    }
}
