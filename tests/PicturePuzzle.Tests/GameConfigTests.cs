/*
 * Test GameConfig persistence and its effect on the game: a full round trip through the XML file,
 * a partial file and a broken one, the preview mode of new puzzles, and the settings dialog opened
 * from the main window. Changed builds a configuration with fixed values for many properties.
 * AssertSame compares two configurations over every public property by reflection, so a newly
 * added property is checked without editing the tests.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class GameConfigTests
    {
        private static GameConfig Changed()
        {
            return TestUtil.Config(c =>
            {
                c.BorderMode = 1;
                c.BorderLevel = 7;
                c.ShowEndDialog = false;
                c.AutoSave = false;
                c.AutoLoad = false;
                c.ShowPuzzleRectangle = false;
                c.AutoSnap = false;
                c.TileJoinMethod = 2;
                c.PreviewMode = 2;
                c.CollectTilesMode = 0;
                c.CreateUrkunde = false;
                c.PreviewAlwaysForeground = true;
                c.PlayJoinSound = false;
                c.PlayLockSound = false;
                c.ScaleMode = 1;
                // Ten layer colours whose red channel runs 0, 10, ... 90, so every layer has a
                // distinct value to round-trip.
                for (int i = 0; i < 10; i++)
                {
                    c.BackgroundColorLayer[i] = Color.FromArgb(255, 10 * i, 20, 30);
                }

                c.ChestMode = 1;
                c.PlayerName = "Anna";
            });
        }

        private static void AssertSame(GameConfig expected, GameConfig actual)
        {
            foreach (var property in typeof(GameConfig).GetProperties())
            {
                Assert.Equal(property.GetValue(expected), property.GetValue(actual));
            }
        }

        [Fact]
        public void SavedConfigLoadsBackWithEveryValue()
        {
            string file = Path.Combine(TestUtil.NewConfigHome(), "PicturePuzzle Config.xml");
            GameConfig saved = Changed();
            saved.SaveToFile(file);

            GameConfig loaded = new GameConfig();
            loaded.LoadFromFile(file);

            AssertSame(saved, loaded);
        }

        [Fact]
        public void ShortFileKeepsDefaultsAndBrokenFileThrows()
        {
            string dir = TestUtil.NewConfigHome();
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "short.xml");
            // Only two elements are present, and AutoSave is written as 0 for false; every other
            // property must keep its constructor default.
            File.WriteAllText(file, "<GameConfig><AutoSave>0</AutoSave><ScaleMode>2</ScaleMode></GameConfig>");

            GameConfig loaded = new GameConfig();
            loaded.LoadFromFile(file);

            GameConfig expected = TestUtil.Config(c => { c.AutoSave = false; c.ScaleMode = 2; });
            AssertSame(expected, loaded);

            File.WriteAllText(file, "<GameConfig><AutoSave>");
            // Truncated XML and a missing file both throw instead of falling back to defaults.
            Assert.ThrowsAny<Exception>(() => new GameConfig().LoadFromFile(file));
            Assert.ThrowsAny<Exception>(() => new GameConfig().LoadFromFile(Path.Combine(dir, "missing.xml")));
        }

        /// <summary>
        /// PreviewMode 0 shows the preview, 1 hides it, and 2 hides it and also gives it an image
        /// other than the picture.
        /// </summary>
        [Theory]
        [InlineData(0, true, false)]
        [InlineData(1, false, false)]
        [InlineData(2, false, true)]
        public void PreviewModeDecidesThePreviewOfANewPuzzle(int previewMode, bool visible, bool disabled)
        {
            Bitmap picture = TestUtil.MakePicture(256, 192);
            Puzzle puzzle = TestUtil.NewPuzzle(picture, TestUtil.Config(c => c.PreviewMode = previewMode));

            Assert.Equal(visible, puzzle.PreviewVisible);
            Assert.Equal(disabled, !object.ReferenceEquals(picture, puzzle.Preview.Image));
        }

        [Fact]
        public void SettingsDialogShowsTheValuesAndOkSavesThemAndTheyTakeEffect()
        {
            string dir = TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                PuzzleControl control = TestUtil.Get<PuzzleControl>(window, "m_PuzzleControl");
                control.Config = Changed();
                // Answering OK stores what the dialog shows, which was filled from control.Config.
                using (TestUtil.Answer(typeof(ConfigDialog), DialogResult.OK))
                {
                    TestUtil.Click(window, "toolStripMenuItemConfig_Click");
                }

                GameConfig saved = new GameConfig();
                saved.LoadFromFile(Path.Combine(dir, "PicturePuzzle Config.xml"));
                GameConfig expected = Changed();
                // After the settings dialog the stored PlayerName is empty, so the expected values
                // clear it too.
                expected.PlayerName = string.Empty;
                AssertSame(expected, saved);
                AssertSame(expected, control.Config);
                // TileJoinMethod 2 from Changed reaches the static Helper.BitmapJoinMethod,
                // showing that the settings take effect once confirmed.
                Assert.Equal(2, Helper.BitmapJoinMethod);
            }
        }
    }
}
