/*
 * Plays the puzzle through the control's mouse and key handlers, which TestUtil calls by name, and
 * checks turning, selecting, layers, joining with snapping, the chest and zoom. xUnit creates a
 * new instance for each test, so every test starts with its own 4 x 3 puzzle on an 800 x 600
 * control scrolled to (0, 0). Lay moves a piece from the chest onto the active layer at a chosen
 * spot. The mouse points that follow are picked as world positions, such as 1056, the middle of a
 * 112-pixel tile laid at 1000.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Playing through the mouse and key handlers of the puzzle control.
    /// </summary>
    public class PlayTests
    {
        private readonly PuzzleTile[] m_Tiles;
        private readonly Puzzle m_Puzzle;
        private readonly PuzzleControl m_Control;

        public PlayTests()
        {
            GameConfig cfg = TestUtil.Config(c => c.BorderMode = 0);
            m_Puzzle = TestUtil.NewPuzzle(TestUtil.MakePicture(256, 192), cfg);
            m_Tiles = TestUtil.AllTiles(m_Puzzle);
            m_Control = new PuzzleControl();
            m_Control.Size = new Size(800, 600);
            m_Control.Config = cfg;
            m_Control.StartPuzzle(m_Puzzle);
            // The mouse points in the tests are picked for a view that starts at the origin.
            m_Control.ScrollTo(0, 0);
        }

        /// <summary>
        /// Takes the piece out of the chest and lays it at the location.
        /// </summary>
        private PuzzleTile Lay(int x, int y, Point location)
        {
            PuzzleTile tile = TestUtil.Tile(m_Tiles, x, y);
            // Removing the piece from HiddenTiles and setting ParentChestNumber to 0 together take
            // it out of the chest; MoveToFront puts it on top of the other pieces.
            m_Puzzle.Chest.HiddenTiles.Remove(tile);
            // Guards against adding a piece twice when it already lies outside the chest.
            if (!m_Puzzle.Tiles.Contains(tile))
            {
                m_Puzzle.Tiles.Add(tile);
            }

            m_Puzzle.MoveToFront(tile);
            tile.ParentChestNumber = 0;
            tile.Layer = m_Puzzle.ActiveLayer;
            tile.Location = location;
            return tile;
        }

        private void Drag(MouseButtons button, Point from, Point to)
        {
            // One move between down and up is enough for a drag; a drag to the same point acts as
            // a click, which the selection test uses.
            TestUtil.Mouse(m_Control, "OnMouseDown", button, from.X, from.Y);
            TestUtil.Mouse(m_Control, "OnMouseMove", button, to.X, to.Y);
            TestUtil.Mouse(m_Control, "OnMouseUp", button, to.X, to.Y);
        }

        private void Key(Keys keys)
        {
            TestUtil.Call(m_Control, "OnKeyDown", new KeyEventArgs(keys));
        }

        private void Key(char key)
        {
            TestUtil.Call(m_Control, "OnKeyPress", new KeyPressEventArgs(key));
        }

        [Fact]
        public void PiecesAreTurnedSelectedAndMovedToAnotherLayer()
        {
            PuzzleTile a = Lay(0, 0, new Point(1000, 1000));
            PuzzleTile b = Lay(2, 0, new Point(1200, 1000));
            PuzzleTile c = Lay(0, 2, new Point(1600, 1600));

            // A right click turns the piece under the mouse: the middle of a is at 1000 + 56.
            TestUtil.Mouse(m_Control, "OnMouseDown", MouseButtons.Right, 1056, 1056);
            Assert.Equal(1, a.Rotation);
            // A move with no button pressed only changes which piece is under the mouse, and 't'
            // then turns that piece.
            TestUtil.Mouse(m_Control, "OnMouseMove", MouseButtons.None, 1256, 1056);
            Key('t');
            Assert.Equal(1, b.Rotation);

            // A band from empty space at (980, 980) to (1350, 1150) encloses a (1000..1112) and b
            // (1200..1312) but not c at 1600.
            Drag(MouseButtons.Left, new Point(980, 980), new Point(1350, 1150));
            Assert.Equal(new[] { true, true, false }, new[] { a.IsSelected, b.IsSelected, c.IsSelected });

            // Keys.ControlKey | Keys.Control presses Ctrl alone, so the band and the clicks that
            // follow flip pieces instead of replacing the selection.
            Key(Keys.ControlKey | Keys.Control);
            Drag(MouseButtons.Left, new Point(1190, 980), new Point(1350, 1150));
            // With Ctrl held, a band over b alone flips b off and leaves a selected.
            Assert.Equal(new[] { true, false }, new[] { a.IsSelected, b.IsSelected });
            Drag(MouseButtons.Left, new Point(1056, 1056), new Point(1056, 1056));
            Drag(MouseButtons.Left, new Point(1256, 1056), new Point(1256, 1056));
            TestUtil.Call(m_Control, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            // The Ctrl clicks flipped a off and b back on.
            Assert.Equal(new[] { false, true }, new[] { a.IsSelected, b.IsSelected });

            // Ctrl+3 switches to layer 3 and takes the selected b along; c stays on the layer it
            // was laid on, which is now hidden.
            Key(Keys.D3 | Keys.Control);
            Assert.Equal(3, m_Control.ActiveLayer);
            Assert.Contains(b, m_Puzzle.Tiles);
            Assert.Contains(c, m_Puzzle.HiddenLayerTiles);

            // A digit without Ctrl only switches the layer, so b is now hidden and a is shown.
            Key(Keys.D1);
            Assert.Equal(1, m_Control.ActiveLayer);
            Assert.Contains(b, m_Puzzle.HiddenLayerTiles);
            Assert.Contains(a, m_Puzzle.Tiles);
        }

        [Fact]
        public void PieceDroppedBesideItsNeighbourJoinsAndSnapsIntoThePuzzleRectangle()
        {
            Lay(0, 0, new Point(0, 0));
            Lay(1, 0, new Point(1000, 1000));

            // Moving the middle of (1, 0) from 1056 to (120, 56) shifts the piece by (-936,
            // -1000), to (64, 0): one piece width right of (0, 0), where it belongs.
            Drag(MouseButtons.Left, new Point(1056, 1056), new Point(120, 56));

            PuzzleMultiTile joined = m_Puzzle.Tiles.OfType<PuzzleMultiTile>().Single();
            Assert.Equal(2, joined.Count);
            Assert.True(joined.IsSnapped);
            // The twelve pieces now count as eleven items, because the joined pair counts as one.
            Assert.Equal(11, m_Puzzle.CountAllTiles());

            // a snapped piece is not dragged any more
            Drag(MouseButtons.Left, new Point(56, 56), new Point(456, 456));
            // The attempted move of 400 on each axis leaves the Location unchanged.
            Assert.Equal(new Point(0, 0), joined.Location);
        }

        [Fact]
        public void ChestCatchesADroppedPieceShakesAndCollectsAll()
        {
            // Every piece starts in the chest, so after the drop below all twelve are there for
            // the shake.
            m_Puzzle.Chest.HideAllItems(m_Puzzle);
            PuzzleTile tile = Lay(2, 2, new Point(1000, 1000));
            Rectangle chest = new Rectangle(m_Puzzle.Chest.Location, m_Puzzle.Chest.Size);

            // Dropping at the chest's center puts the piece into chest 1, inside the chest's
            // rectangle.
            Drag(MouseButtons.Left, new Point(1056, 1056), new Point(chest.X + chest.Width / 2, chest.Y + chest.Height / 2));
            Assert.Equal(1, tile.ParentChestNumber);
            Assert.True(chest.Contains(tile.Location));

            m_Puzzle.Chest.VisibleCount = 3;
            // With VisibleCount 3, shaking with 's' shows three pieces and keeps the other nine of
            // the twelve hidden.
            Key('s');
            Assert.Equal(3, m_Puzzle.Tiles.OfType<PuzzleTile>().Count());
            Assert.Equal(9, m_Puzzle.Chest.HiddenTiles.Count);

            PuzzleTile outside = m_Puzzle.Tiles.OfType<PuzzleTile>().First();
            // One shown piece is marked as outside the chest and moved far away, so that
            // collecting has to bring it back.
            outside.ParentChestNumber = 0;
            outside.Location = new Point(2000, 2000);
            m_Control.CollectAllToChest();
            Assert.Equal(1, outside.ParentChestNumber);
            Assert.True(chest.Contains(outside.Location));
        }

        [Fact]
        public void ZoomStaysInItsLimitsKeepsThePointUnderTheMouseAndPreviewToggles()
        {
            // Five steps up stop at the 300 percent limit, and twenty steps down stop at 20
            // percent.
            for (int i = 0; i < 5; i++)
            {
                Key('+');
            }

            Assert.Equal(300, m_Control.ZoomFactorPercent);
            for (int i = 0; i < 20; i++)
            {
                Key('-');
            }

            Assert.Equal(20, m_Control.ZoomFactorPercent);

            // ZoomFactor 3 is 300 percent; one wheel step of 120 brings it down to 150 percent.
            m_Control.ZoomFactor = 3;
            object before = TestUtil.Call(m_Control, "GetWorldPos", new Point(400, 300));
            TestUtil.Mouse(m_Control, "OnMouseWheel", MouseButtons.None, 400, 300, 120);
            Assert.Equal(150, m_Control.ZoomFactorPercent);
            // The world point under the mouse at (400, 300) is the same before and after the zoom.
            Assert.Equal(before, TestUtil.Call(m_Control, "GetWorldPos", new Point(400, 300)));

            // Dragging with the right button by (-300, -300) screen pixels at 150 percent moves
            // the view by 300 / 1.5 = 200 world pixels, so the point under (400, 300) moves by
            // +200 on each axis.
            Drag(MouseButtons.Right, new Point(700, 500), new Point(400, 200));
            Assert.Equal(new Point(((Point)before).X + 200, ((Point)before).Y + 200), TestUtil.Call(m_Control, "GetWorldPos", new Point(400, 300)));

            bool visible = m_Puzzle.PreviewVisible;
            // 'p' flips the preview from whatever state it starts in.
            Key('p');
            Assert.Equal(!visible, m_Puzzle.PreviewVisible);
        }
    }
}
