/*
 * Walk a picture library through its whole path. GenerateXmlTemplateForm writes a template from a
 * folder of pictures, and PuzzleCompilerDialog lists and compiles it. InstalledLibraries then
 * reports the compiled library, and the main window's new-puzzle menu starts a game from it. Every
 * step works inside the PicturePuzzle folder of a new configuration home.
 */
namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class LibraryCompilerTests
    {
        [Fact]
        public void GeneratedTemplateIsListedCompiledAndOffersItsPictures()
        {
            string libraries = Path.Combine(TestUtil.NewConfigHome(), "PicturePuzzle");
            // The pictures sit in a Bilder subfolder of the folder the generator is pointed at.
            Directory.CreateDirectory(Path.Combine(libraries, "Bilder"));
            TestUtil.MakePicture(256, 192).Save(Path.Combine(libraries, "Bilder", "Eins.png"));
            TestUtil.MakePicture(192, 256).Save(Path.Combine(libraries, "Bilder", "Zwei.png"));

            using (GenerateXmlTemplateForm generator = new GenerateXmlTemplateForm())
            using (TestUtil.Answer(null, DialogResult.OK))
            {
                TestUtil.Get<TextBox>(generator, "textBoxFolder").Text = libraries;
                // Ticking this makes every compiled picture PreviewForbidden, as asserted below.
                TestUtil.Get<CheckBox>(generator, "checkBoxDeactivatePreview").Checked = true;
                TestUtil.Click(generator, "buttonGenerate_Click");
                Assert.Equal(DialogResult.OK, generator.DialogResult);
            }

            string state = null;
            using (PuzzleCompilerDialog compiler = new PuzzleCompilerDialog())
            using (TestUtil.Answer(typeof(PuzzleCompilerDialog), f =>
            {
                ListView templates = TestUtil.Get<ListView>(f, "listViewFiles");
                ListViewItem generated = templates.Items.Cast<ListViewItem>().Single();
                Assert.Equal("Generated", generated.Text);
                // Before compiling, the template's state reads Noch nicht erzeugt; afterwards it
                // must read Aktuell.
                Assert.Equal("Noch nicht erzeugt", generated.SubItems[1].Text);
                generated.Selected = true;
                // Any dialog opened while compiling is answered with OK.
                using (TestUtil.Answer(null, DialogResult.OK))
                {
                    TestUtil.Get<Button>(f, "buttonCompile").PerformClick();
                }

                state = generated.SubItems[1].Text;
                f.Close();
            }))
            {
                compiler.ShowDialog();
            }

            Assert.Equal("Aktuell", state);
            PuzzleLibraryInfo library = InstalledLibraries.Libraries.Single();
            Assert.Equal(new[] { "Eins", "Zwei" }, library.Puzzles.Select(p => p.Name).OrderBy(n => n));
            Assert.All(library.Puzzles, p => Assert.True(p.PreviewForbidden));

            // Puzzle > Neues Puzzle > Generated > Zwei
            using (MainWindow window = new MainWindow())
            using (TestUtil.Answer(typeof(LibrarySelectImageDialog), f =>
            {
                // Zwei is 192 x 256, so it is listed with 12 tiles (3 x 4 at 64 pixels).
                TestUtil.Get<ListView>(f, "listViewPictures").Items.Cast<ListViewItem>().Single(i => i.Text == "Zwei (12 Teile)").Selected = true;
                f.DialogResult = DialogResult.OK;
            }))
            using (TestUtil.Answer(typeof(ImportImageDialog), DialogResult.OK))
            {
                ToolStripItem menuItem = TestUtil.Get<ToolStripMenuItem>(window, "neuesPuzzleToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single();
                Assert.Equal("Generated", menuItem.Text);
                // The handler is called with the library's menu item as sender.
                TestUtil.Call(window, "NewPuzzleFromLibrary_Click", menuItem, System.EventArgs.Empty);

                Puzzle puzzle = TestUtil.Get<PuzzleControl>(window, "m_PuzzleControl").Puzzle;
                Assert.Equal("Zwei", puzzle.Name);
                // The puzzle's FileName is the compiled library file, not a picture file.
                Assert.Equal(library.FileName, puzzle.FileName);
                Assert.Equal(12, puzzle.CountAllTiles());
                // PreviewForbidden carries through, so the new puzzle starts without a visible
                // preview.
                Assert.False(puzzle.PreviewVisible);
            }
        }
    }
}
