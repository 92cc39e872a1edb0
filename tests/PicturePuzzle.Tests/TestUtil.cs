namespace Galdanor.Puzzle.PicturePuzzle.Tests
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Helpers of the tests: a temporary settings folder, generated pictures,
    /// access to private members, and answers to modal dialogs.
    /// </summary>
    internal static class TestUtil
    {
        /// <summary>
        /// Static and non-public members too, so the tests can reach private handlers and fields.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Points the user's application data (~/.config under Mono) at a new
        /// empty folder and returns the program's folder "GaldaNor" in it.
        /// </summary>
        public static string NewConfigHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "PuzzleTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // The variable is process-wide, so it holds for every test that runs afterwards;
            // Invalidate drops the library list read from the previous folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            InstalledLibraries.Invalidate();
            return Path.Combine(home, "GaldaNor");
        }

        /// <summary>
        /// A picture whose every pixel differs: red = x, green = y.
        /// </summary>
        public static Bitmap MakePicture(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Blue tells 256-pixel blocks apart, so colours are unique up to 512 x 512;
                    // the block index must stay at 6 or below (6 * 40 = 240), or FromArgb throws.
                    bmp.SetPixel(x, y, Color.FromArgb(255, x % 256, y % 256, (x / 256 + 2 * (y / 256)) * 40));
                }
            }

            return bmp;
        }

        public static Puzzle NewPuzzle(Bitmap picture, GameConfig cfg)
        {
            Puzzle puzzle = new Puzzle();
            puzzle.Name = "Test";
            puzzle.CreateFromImage(picture, 800, 600, null, cfg, null);
            return puzzle;
        }

        /// <summary>
        /// All single tiles of a puzzle (shown, in the chest, on other layers), turned back.
        /// </summary>
        public static PuzzleTile[] AllTiles(Puzzle puzzle)
        {
            PuzzleTile[] tiles = puzzle.GetAllLayerTiles().Concat(puzzle.Chest.HiddenTiles).OfType<PuzzleTile>().ToArray();
            foreach (PuzzleTile tile in tiles)
            {
                // Reset so the tests compare unturned images and locations.
                tile.Rotation = 0;
            }

            return tiles;
        }

        public static PuzzleTile Tile(PuzzleTile[] tiles, int x, int y)
        {
            // Throws unless exactly one tile has that place.
            return tiles.Single(t => t.PictureLocation == new Point(x, y));
        }

        public static T Get<T>(object obj, string name)
        {
            // Fields only; a wrong name gives a null FieldInfo and a NullReferenceException.
            return (T)obj.GetType().GetField(name, ANY).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // The first method with that name and parameter count is taken; overloads are told
            // apart only by count.
            MethodInfo method = obj.GetType().GetMethods(ANY).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception, so a failed assertion inside it shows as
                // itself.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Calls a menu handler of the form: (object sender, EventArgs e).
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        public static void Mouse(Control control, string handler, MouseButtons button, int x, int y, int delta = 0)
        {
            Call(control, handler, new MouseEventArgs(button, 1, x, y, delta));
        }

        /// <summary>
        /// Answers the next dialog that opens, of the given type (null: any,
        /// e.g. a message box), with the action.
        /// </summary>
        /// <returns>The timer that waits for the dialog; dispose it to stop waiting</returns>
        public static Timer Answer(Type type, Action<Form> action)
        {
            // Forms already open are ignored, so the dialog must open after this call.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Timer timer = new Timer();
            // The Windows Forms timer ticks through the message loop, so it also fires inside the
            // modal loop of ShowDialog or a message box.
            timer.Interval = 20;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible
                    && !before.Contains(f) && (type == null || type.IsInstanceOfType(f)));
                if (dialog != null)
                {
                    // Stopped first: the action may run a nested modal loop, in which this timer
                    // would otherwise tick again and answer the same dialog twice.
                    timer.Stop();
                    action(dialog);
                }
            };
            timer.Start();
            // If no dialog opens, the timer keeps polling until disposed.
            return timer;
        }

        public static Timer Answer(Type type, DialogResult result)
        {
            return Answer(type, f => f.DialogResult = result);
        }

        public static GameConfig Config(Action<GameConfig> change)
        {
            GameConfig cfg = new GameConfig();
            change(cfg);
            return cfg;
        }
    }
}
