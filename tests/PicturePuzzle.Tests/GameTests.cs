/*
 * Drive the main window and its PuzzleControl through whole games, using real files in a new
 * configuration folder for each test. The games are built from generated pictures, and the tests
 * cover the first start and auto-load, solving by mouse drags, saving and reloading, ending and
 * quitting, the properties and tile-list dialogs, collecting tiles and the help menu. StartGame
 * hands the puzzle to the control with the control's own Config. Modal dialogs are answered by
 * TestUtil.Answer callbacks, and private handlers such as OnClosing or the menu click methods are
 * invoked by name.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The jobs of the main window: start, solve, save and load, close,
    /// properties, tile list, collect all, help and quit.
    /// </summary>
    public class GameTests
    {
        private static PuzzleControl ControlOf(MainWindow window)
        {
            return TestUtil.Get<PuzzleControl>(window, "m_PuzzleControl");
        }

        /// <summary>
        /// With 64-pixel tiles, 256 x 192 yields the 12 tiles (4 x 3) that several tests expect.
        /// </summary>
        private static Puzzle StartGame(MainWindow window, int width, int height)
        {
            PuzzleControl control = ControlOf(window);
            Puzzle puzzle = TestUtil.NewPuzzle(TestUtil.MakePicture(width, height), control.Config);
            control.StartPuzzle(puzzle);
            return puzzle;
        }

        [Fact]
        public void FirstStartUsesTheDefaultsAndAutoLoadContinuesTheSavedGame()
        {
            string dir = TestUtil.NewConfigHome();
            string autoSave = Path.Combine(dir, "PicturePuzzle AutoSave.puzzlesave");
            using (MainWindow window = new MainWindow())
            {
                Assert.Null(ControlOf(window).Puzzle);
                Assert.Equal("Puzzle - www.puzzlemaker.example", window.Text);
                // Every GameConfig property must equal that of a newly constructed GameConfig,
                // showing that no stored configuration was read.
                foreach (var property in typeof(GameConfig).GetProperties())
                {
                    Assert.Equal(property.GetValue(new GameConfig()), property.GetValue(ControlOf(window).Config));
                }

                StartGame(window, 256, 192);
                // Answering Yes with the dialog's own defaults writes the auto-save, as the
                // File.Exists check below confirms.
                using (TestUtil.Answer(typeof(CloseGameDialog), DialogResult.Yes))
                {
                    TestUtil.Call(window, "OnClosing", new CancelEventArgs());
                }
            }

            Assert.True(File.Exists(autoSave));
            using (MainWindow window = new MainWindow())
            {
                // A second window loads the auto-save on start: 12 tiles is the 256 x 192 game
                // from above, and the title ends with the save path.
                Assert.Equal(12, ControlOf(window).Puzzle.CountAllTiles());
                Assert.EndsWith(autoSave, window.Text);
            }

            // With AutoLoad stored as false, a third window starts empty even though the auto-save
            // file still exists.
            new GameConfig { AutoLoad = false }.SaveToFile(Path.Combine(dir, "PicturePuzzle Config.xml"));
            using (MainWindow window = new MainWindow())
            {
                Assert.Null(ControlOf(window).Puzzle);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LastJoinSolvesThePuzzle(bool createUrkunde)
        {
            TestUtil.NewConfigHome();
            PuzzleControl control = new PuzzleControl();
            control.Config = TestUtil.Config(c => { c.BorderMode = 0; c.CreateUrkunde = createUrkunde; });
            Bitmap picture = TestUtil.MakePicture(128, 128);
            Puzzle puzzle = TestUtil.NewPuzzle(picture, control.Config);
            control.StartPuzzle(puzzle);
            // Scrolling to the origin lets the mouse positions below be given in the same
            // coordinates as tile locations.
            control.ScrollTo(0, 0);
            // The 128 x 128 picture makes a 2 x 2 grid, and the key X + 2Y orders it row by row:
            // (0,0)=0, (1,0)=1, (0,1)=2, (1,1)=3.
            PuzzleTile[] tiles = TestUtil.AllTiles(puzzle).OrderBy(t => t.PictureLocation.X + 2 * t.PictureLocation.Y).ToArray();
            foreach (PuzzleTile tile in tiles)
            {
                // Spreads the tiles 192 pixels apart from 512 so that none touch, and takes them
                // all out of the chest (ParentChestNumber 0).
                tile.Location = new Point(512 + 192 * tile.PictureLocation.X, 512 + 192 * tile.PictureLocation.Y);
                tile.ParentChestNumber = 0;
            }

            using (TestUtil.Answer(createUrkunde ? typeof(SolvedDialog) : null, f =>
            {
                if (f is SolvedDialog)
                {
                    ((SolvedDialog)f).PlayerName = " Anna ";
                }

                f.DialogResult = DialogResult.OK;
            }))
            {
                // The first tile stays as the anchor and each other tile is dragged, grabbed 56
                // pixels inside it, to 512 + 64 per column or row; tile (1,0) goes from (760, 568)
                // to (632, 568).
                foreach (PuzzleTile tile in tiles.Skip(1))
                {
                    Point from = new Point(tile.Location.X + 56, tile.Location.Y + 56);
                    Point to = new Point(512 + 64 * tile.PictureLocation.X + 56, 512 + 64 * tile.PictureLocation.Y + 56);
                    TestUtil.Mouse(control, "OnMouseDown", MouseButtons.Left, from.X, from.Y);
                    TestUtil.Mouse(control, "OnMouseMove", MouseButtons.Left, to.X, to.Y);
                    // Moving alone never solves; the join is only checked on mouse up.
                    Assert.False(control.IsSolved);
                    TestUtil.Mouse(control, "OnMouseUp", MouseButtons.Left, to.X, to.Y);
                }
            }

            Assert.True(control.IsSolved);
            Assert.NotEqual(0, puzzle.EndTime.Ticks);
            Assert.Equal(createUrkunde, puzzle.Urkunde != null);
            // The name entered as " Anna " is kept trimmed; without a certificate no name is taken
            // and LastPlayerName stays null.
            Assert.Equal(createUrkunde ? "Anna" : null, control.LastPlayerName);
            // Exactly one multi-tile must remain, and every second pixel of it equals the picture
            // shifted by 24 pixels in both directions.
            Bitmap finished = puzzle.Tiles.OfType<PuzzleMultiTile>().Single().Image;
            for (int y = 0; y < 128; y += 2)
            {
                for (int x = 0; x < 128; x += 2)
                {
                    Assert.Equal(picture.GetPixel(x, y), finished.GetPixel(24 + x, 24 + y));
                }
            }
        }

        [Fact]
        public void SavedGameLoadsBackWithPiecesLayersColoursChestAndTimes()
        {
            string file = Path.Combine(Path.GetTempPath(), "game" + Guid.NewGuid().ToString("N") + ".puzzlesave");
            PuzzleControl control = new PuzzleControl();
            // With 64-pixel tiles, 384 x 320 gives 6 x 5 = 30 tiles.
            Puzzle puzzle = TestUtil.NewPuzzle(TestUtil.MakePicture(384, 320), control.Config);
            control.StartPuzzle(puzzle);
            PuzzleTile moved = puzzle.Tiles.OfType<PuzzleTile>().First();
            moved.IsSelected = true;
            control.MoveSelectedItemsToLayer(0, true);
            control.SetActiveLayerBackColor(Color.White);
            // A UTC time with milliseconds checks that the file keeps both the exact value and its
            // Kind.
            puzzle.StartTime = new DateTime(2026, 1, 2, 3, 4, 5, 678, DateTimeKind.Utc);
            // After loading, 30 tiles split as 1 moved tile outside the chest, 5 visible in chest
            // 1 after shaking and 24 hidden: 1 + 5 + 24 = 30.
            puzzle.Chest.VisibleCount = 5;
            control.ShakeChest();
            control.SaveToFile(file);

            Puzzle loaded = new Puzzle();
            loaded.LoadFromFile(file);

            Assert.Equal(0, loaded.ActiveLayer);
            Assert.Equal(puzzle.StartTime, loaded.StartTime);
            Assert.Equal(DateTimeKind.Utc, loaded.StartTime.Kind);
            Assert.Equal(puzzle.SumSeconds, loaded.SumSeconds);
            Assert.Equal(24, loaded.Chest.HiddenTiles.Count);
            Assert.Equal(30, loaded.CountAllTiles());
            Assert.Equal(5, loaded.Tiles.OfType<PuzzleTile>().Count(t => t.ParentChestNumber == 1));
            Assert.Contains(loaded.Tiles.OfType<PuzzleTile>(), t => t.PictureLocation == moved.PictureLocation && t.Layer == 0 && t.ParentChestNumber == 0);
            Assert.Equal(Color.White.ToArgb(), loaded.ActiveBackColor.ToArgb());
            loaded.ActiveLayer = 1;
            // Layer 1 keeps its own colour, DarkGreen, so colours are stored for each layer
            // separately.
            Assert.Equal(Color.DarkGreen.ToArgb(), loaded.ActiveBackColor.ToArgb());
            Assert.Contains(loaded.HiddenLayerTiles.OfType<PuzzleTile>(), t => t.PictureLocation == moved.PictureLocation);
            Assert.Equal(file, loaded.LastSaveName);

            // CollectAll must report true on a loaded game, and a further load from the same file
            // still gives all 30 tiles.
            Puzzle again = new Puzzle();
            again.LoadFromFile(file);
            Assert.True(again.CollectAll());
            again = new Puzzle();
            again.LoadFromFile(file);
            Assert.Equal(30, again.CountAllTiles());
        }

        [Theory]
        [InlineData(DialogResult.No, false)]
        [InlineData(DialogResult.Yes, true)]
        public void ClosingAnUnsolvedPuzzleAsksFirst(DialogResult answer, bool closed)
        {
            TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                StartGame(window, 256, 192);
                // The confirmation is answered with No or Yes, and only Yes leaves the control
                // without a puzzle.
                using (TestUtil.Answer(null, answer))
                {
                    TestUtil.Click(window, "toolStripMenuItemEndPuzzle_Click");
                }

                Assert.Equal(closed, ControlOf(window).Puzzle == null);
            }
        }

        [Fact]
        public void PropertiesAndTileListShowThePuzzleAndCenterTheChosenItem()
        {
            TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                Puzzle puzzle = StartGame(window, 256, 192);
                PuzzleControl control = ControlOf(window);
                PuzzleTile far = puzzle.Tiles.OfType<PuzzleTile>().First();
                far.IsSelected = true;
                // The tile goes to layer 2 and far from the rest, so centering it must switch the
                // layer and scroll.
                control.MoveSelectedItemsToLayer(2, false);
                far.Location = new Point(3000, 2000);
                // An EndTime two minutes after StartTime yields the duration text 2 Minuten.
                puzzle.EndTime = puzzle.StartTime.AddMinutes(2);

                Dictionary<string, string> values = new Dictionary<string, string>();
                using (TestUtil.Answer(typeof(PuzzleInfoDialog), f =>
                {
                    foreach (ListViewItem item in TestUtil.Get<ListView>(f, "listView1").Items)
                    {
                        values[item.Text] = item.SubItems[1].Text;
                    }

                    f.Close();
                }))
                {
                    TestUtil.Click(window, "toolStripMenuItemProperties_Click");
                }

                Assert.Equal("Test", values["Name"]);
                Assert.Equal("12 Teile (4 x 3)", values["Größe"]);
                Assert.Equal("12", values["Teileanzahl"]);
                Assert.Equal("2 Minuten", values["Dauer"]);
                Assert.Equal("2 Minuten", Helper.ToReadableString(TimeSpan.FromMinutes(2), true, 3));
                Assert.Equal("0", values["Kombinierte Teile"]);
                Assert.Equal(puzzle.Chest.HiddenTiles.Count.ToString(), values["Versteckte Teile"]);

                int listed = 0;
                using (TestUtil.Answer(typeof(ItemListDialog), f =>
                {
                    ListView list = TestUtil.Get<ListView>(f, "listView1");
                    listed = list.Items.Count;
                    // Each item's Tag holds its tile, so the far tile is found by reference.
                    list.Items.Cast<ListViewItem>().Single(i => i.Tag == far).Selected = true;
                    TestUtil.Get<Button>(f, "buttonCenterItem").PerformClick();
                    f.Close();
                }))
                {
                    TestUtil.Click(window, "toolStripMenuItemTileList_Click");
                }

                // The list holds the tiles of every layer, not only the active one.
                Assert.Equal(puzzle.GetAllLayerTiles().Count, listed);
                Assert.Equal(2, control.ActiveLayer);
                // GetWorldPos maps the middle of the control to world coordinates, which must lie
                // within 2 pixels of the point 56 pixels into the tile at (3000, 2000).
                Point center = (Point)TestUtil.Call(control, "GetWorldPos", new Point(control.Width / 2, control.Height / 2));
                Assert.InRange(center.X, 3000 + 56 - 2, 3000 + 56 + 2);
                Assert.InRange(center.Y, 2000 + 56 - 2, 2000 + 56 + 2);
            }
        }

        /// <summary>
        /// Mode 0 collects without asking, 1 asks and collects only on Yes, and 2 does not collect
        /// even when answered with OK.
        /// </summary>
        [Theory]
        [InlineData(0, null, true)]
        [InlineData(1, DialogResult.No, false)]
        [InlineData(1, DialogResult.Yes, true)]
        [InlineData(2, DialogResult.OK, false)]
        public void CollectingAllPiecesFollowsTheSetting(int mode, DialogResult? answer, bool collected)
        {
            TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                Puzzle puzzle = StartGame(window, 256, 192);
                ControlOf(window).Config.CollectTilesMode = mode;
                PuzzleTile outside = puzzle.Tiles.OfType<PuzzleTile>().First();
                // One tile is taken out of the chest so collecting has work to do;
                // ParentChestNumber 1 afterwards means it was put back.
                outside.ParentChestNumber = 0;
                using (TestUtil.Answer(null, answer ?? DialogResult.None))
                {
                    TestUtil.Click(window, "aufsammelnToolStripMenuItem_Click");
                }

                Assert.Equal(collected, outside.ParentChestNumber == 1);
            }
        }

        [Fact]
        public void SwapExchangesTheTwoNumbers()
        {
            int a = 1;
            int b = 2;
            // Swap is called as an extension on the first int and takes the second by ref, so both
            // variables change.
            a.Swap(ref b);
            Assert.Equal(new[] { 2, 1 }, new[] { a, b });
        }

        [Fact]
        public void HelpMenuShowsTheManualAndTheAboutBox()
        {
            TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                string manual = null;
                using (TestUtil.Answer(typeof(HelpDialog), f => { manual = TestUtil.Get<TextBox>(f, "textBox1").Text; f.Close(); }))
                {
                    TestUtil.Click(window, "kurzanleitungToolStripMenuItem_Click");
                }

                Assert.Contains("Umschalt+Strg+B", manual);

                string version = null;
                using (TestUtil.Answer(typeof(AboutDialog), f => { version = TestUtil.Get<Label>(f, "labelVersion").Text; f.Close(); }))
                {
                    TestUtil.Click(window, "überToolStripMenuItem_Click");
                }

                // The about box shows the assembly's own version number.
                Assert.Equal("Version " + typeof(MainWindow).Assembly.GetName().Version, version);
            }
        }

        /// <summary>
        /// With ShowEndDialog false, closing goes ahead without a dialog, writes the auto-save only
        /// when AutoSave is set, and still stores the settings.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void QuittingWithoutEndDialogSavesTheGameAsSetAndTheSettings(bool autoSave)
        {
            string dir = TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                StartGame(window, 256, 192);
                PuzzleControl control = ControlOf(window);
                control.Config.ShowEndDialog = false;
                control.Config.AutoSave = autoSave;
                // LastPlayerName is what ends up as PlayerName in the stored configuration.
                control.LastPlayerName = "Anna";
                CancelEventArgs e = new CancelEventArgs();
                TestUtil.Call(window, "OnClosing", e);
                Assert.False(e.Cancel);
            }

            Assert.Equal(autoSave, File.Exists(Path.Combine(dir, "PicturePuzzle AutoSave.puzzlesave")));
            GameConfig saved = new GameConfig();
            saved.LoadFromFile(Path.Combine(dir, "PicturePuzzle Config.xml"));
            Assert.Equal("Anna", saved.PlayerName);
            Assert.False(saved.ShowEndDialog);
        }
    }
}
