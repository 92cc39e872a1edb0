/*
 * Exercise three dialogs of the picture puzzle through their real forms: the library picture
 * picker, the image import dialog and the dialog shown when the main window closes during a game.
 * Each test builds its input on disk first, as a temporary container library, PNG files or a new
 * configuration folder from TestUtil. TestUtil then reaches private controls by name and answers
 * modal dialogs through callbacks. The tests check both what the controls show and which files the
 * program writes.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class DialogTests
    {
        /// <summary>
        /// Stores the bitmap as encoded by ImageUtil.SaveBitmap and reads the trailing strings as
        /// key/value pairs, so ("Name", "Eins", "TileCount", "12") gives two metadata keys; an odd
        /// count throws an index error on the last key's missing value.
        /// </summary>
        private static SimpleContainerFile.CreationDataEntry Entry(string name, Bitmap image, params string[] metaData)
        {
            SimpleContainerFile.CreationDataEntry entry = new SimpleContainerFile.CreationDataEntry();
            entry.Name = name;
            entry.Data = ImageUtil.SaveBitmap(image);
            for (int i = 0; i < metaData.Length; i += 2)
            {
                entry.MetaData[metaData[i]] = metaData[i + 1];
            }

            return entry;
        }

        [Fact]
        public void LibrarySelectImageDialogListsThePicturesAndReturnsTheChosenOne()
        {
            // The GUID in the name keeps repeated or parallel runs from sharing one library file.
            string file = Path.Combine(Path.GetTempPath(), "lib" + System.Guid.NewGuid().ToString("N") + ".PuzzleLib");
            Bitmap red = new Bitmap(64, 48);
            using (Graphics g = Graphics.FromImage(red))
            {
                g.Clear(Color.Red);
            }

            // Each picture gets a Pic#n.Preview and a Pic#n.Image entry; picture 0 carries a tile
            // count and picture 1 forbids its preview.
            SimpleContainerFile.CreateContainerFile(file, new List<SimpleContainerFile.CreationDataEntry>
            {
                Entry("Pic#0.Preview", red),
                Entry("Pic#0.Image", TestUtil.MakePicture(256, 192), "Name", "Eins", "TileCount", "12"),
                Entry("Pic#1.Preview", red),
                Entry("Pic#1.Image", TestUtil.MakePicture(192, 192), "Name", "Zwei", "PreviewForbidden", "Y"),
            });

            using (LibrarySelectImageDialog dialog = new LibrarySelectImageDialog())
            {
                dialog.LoadLibrary(new PuzzleLibraryInfo(file));
                ListView list = TestUtil.Get<ListView>(dialog, "listViewPictures");
                ImageList previews = TestUtil.Get<ImageList>(dialog, "imageListPreviews");
                // An item's text is the Name metadata plus the tile count in brackets when
                // TileCount is given, while Zwei has none and shows only its name.
                Assert.Equal(new[] { "Eins (12 Teile)", "Zwei" }, new[] { list.Items[0].Text, list.Items[1].Text });
                // Pixel (60, 40) lies inside the 64 x 48 red preview, so the first item must show
                // that stored preview.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)previews.Images[list.Items[0].ImageIndex]).GetPixel(60, 40).ToArgb());
                // With PreviewForbidden set, the stored red preview is replaced by the
                // NoPreviewLibImage resource, compared here by its top-left pixel.
                Assert.Equal(Properties.Resources.NoPreviewLibImage.GetPixel(0, 0), ((Bitmap)previews.Images[list.Items[1].ImageIndex]).GetPixel(60, 40));
                Assert.Null(dialog.ChosenPuzzle);

                DialogResult result;
                // The callback runs while the dialog is modal, selecting the second item and
                // clicking OK so that ShowDialog returns without user input.
                using (TestUtil.Answer(typeof(LibrarySelectImageDialog), f =>
                {
                    list.Items[1].Selected = true;
                    TestUtil.Get<Button>(f, "buttonOK").PerformClick();
                }))
                {
                    result = dialog.ShowDialog();
                }

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Zwei", dialog.ChosenPuzzle.Name);
                // ReadPuzzleImage returns the full 192 x 192 image, not the 64 x 48 preview.
                Assert.Equal(new Size(192, 192), dialog.ChosenPuzzle.ReadPuzzleImage().Size);
            }
        }

        [Fact]
        public void ImportImageDialogOffersSizesAndRefusesSmallPictures()
        {
            string dir = TestUtil.NewConfigHome();
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "bild.png");
            TestUtil.MakePicture(512, 384).Save(file);
            string small = Path.Combine(dir, "klein.png");
            TestUtil.MakePicture(300, 100).Save(small);

            using (ImportImageDialog dialog = new ImportImageDialog())
            {
                dialog.LoadImage(file);
                ComboBox sizes = TestUtil.Get<ComboBox>(dialog, "comboBoxSizes");
                // Both offers give 64-pixel tiles: 8 x 6 keeps 512 x 384 unchanged, while 3 x 2
                // scales to 3 x 64 by 2 x 64 = 192 x 128.
                Assert.Equal("48 Teile (8 x 6)", sizes.SelectedItem.ToString());
                Assert.Equal(new Size(512, 384), dialog.CreateImage().Size);
                // The smallest offer is the last entry of the list.
                sizes.SelectedIndex = sizes.Items.Count - 1;
                Assert.Equal("6 Teile (3 x 2)", sizes.SelectedItem.ToString());
                Assert.Equal(new Size(192, 128), dialog.CreateImage().Size);

                // A 300 x 100 picture must be refused with a message that mentions 128 Pixel.
                System.Exception refused = Assert.ThrowsAny<System.Exception>(() => dialog.LoadImage(small));
                Assert.Contains("128 Pixel", refused.Message);
            }
        }

        /// <summary>
        /// Cancel keeps the window open and writes nothing; Yes without saving quits and writes
        /// only the configuration; Yes with saving also writes the auto-save file.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Cancel, true, false, false)]
        [InlineData(DialogResult.Yes, false, true, false)]
        [InlineData(DialogResult.Yes, true, true, true)]
        public void CloseGameDialogDecidesBetweenStayingQuittingAndSaving(DialogResult answer, bool save, bool quits, bool saved)
        {
            string dir = TestUtil.NewConfigHome();
            using (MainWindow window = new MainWindow())
            {
                PuzzleControl control = TestUtil.Get<PuzzleControl>(window, "m_PuzzleControl");
                control.StartPuzzle(TestUtil.NewPuzzle(TestUtil.MakePicture(256, 192), control.Config));
                // Records whether the dialog opened with saving both offered and ticked, before
                // the callback overrides SaveLastGame.
                bool couldSave = false;
                CancelEventArgs e = new CancelEventArgs();
                using (TestUtil.Answer(typeof(CloseGameDialog), f =>
                {
                    CloseGameDialog dialog = (CloseGameDialog)f;
                    couldSave = dialog.CanSaveLastGame && dialog.SaveLastGame;
                    dialog.SaveLastGame = save;
                    dialog.DialogResult = answer;
                }))
                {
                    // OnClosing is invoked directly by name, so the window does not really close
                    // and e.Cancel carries the decision.
                    TestUtil.Call(window, "OnClosing", e);
                }

                Assert.True(couldSave);
                Assert.Equal(quits, !e.Cancel);
                Assert.Equal(saved, File.Exists(Path.Combine(dir, "PicturePuzzle AutoSave.puzzlesave")));
                // The configuration file appears only when closing goes ahead.
                Assert.Equal(quits, File.Exists(Path.Combine(dir, "PicturePuzzle Config.xml")));
            }
        }
    }
}
