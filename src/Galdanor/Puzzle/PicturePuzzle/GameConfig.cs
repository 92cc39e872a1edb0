namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.Drawing;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Class <c>GameConfig</c> holds the settings of the game and reads and
    /// writes them from and to the settings file.
    /// </summary>
    internal class GameConfig
    {
        /// <summary>
        /// Values of <c>PreviewMode</c>.
        /// </summary>
        public static class Preview
        {
            /// <summary>
            /// The preview is shown when a new puzzle starts.
            /// </summary>
            public const int NewGame = 0;
        }

        /// <summary>
        /// The background colors of the layers; the index is the layer.
        /// </summary>
        private Color[] m_BackgroundColorLayer = new Color[10];

        /// <summary>
        /// Creates a new configuration with the settings of a first start.
        /// </summary>
        public GameConfig()
        {
            // The constructor loads the first-start values so every field is set. LoadFromFile
            // keeps the current value of any element missing from the file, so a file that holds
            // only some elements still yields a complete configuration.
            this.InitDefault();
        }

        /// <summary>
        /// Gets or sets the border of new tiles: 0 none, 1 darker, 2 lighter, 3 frame.
        /// </summary>
        public int BorderMode { get; set; }

        /// <summary>
        /// Gets or sets the strength of the border: 0 (10 %) to 8 (90 %).
        /// </summary>
        public int BorderLevel { get; set; }

        public bool ShowEndDialog { get; set; }

        public bool AutoSave { get; set; }

        public bool AutoLoad { get; set; }

        public bool ShowPuzzleRectangle { get; set; }

        public bool AutoSnap { get; set; }

        /// <summary>
        /// Gets or sets the algorithm for joining tile images (0 to 2, see <c>Helper.BitmapJoinMethod</c>).
        /// </summary>
        public int TileJoinMethod { get; set; }

        /// <summary>
        /// Gets or sets the preview of new puzzles: 0 shown, 1 hidden, 2 none.
        /// </summary>
        public int PreviewMode { get; set; }

        /// <summary>
        /// Gets or sets the collecting of all tiles: 0 at once, 1 ask first, 2 disabled.
        /// </summary>
        public int CollectTilesMode { get; set; }

        public bool CreateUrkunde { get; set; }

        public bool PreviewAlwaysForeground { get; set; }

        public bool PlayJoinSound { get; set; }

        public bool PlayLockSound { get; set; }

        /// <summary>
        /// Gets or sets the scaling of images: 0 bars, 1 cut, 2 stretch.
        /// </summary>
        public int ScaleMode { get; set; }

        /// <summary>
        /// Gets the background colors of the layers for new puzzles.
        /// </summary>
        public Color[] BackgroundColorLayer
        {
            // Returns the stored array itself, not a copy. Callers that change an entry change the
            // colors that SaveToFile writes.
            get { return this.m_BackgroundColorLayer; }
        }

        /// <summary>
        /// Gets or sets the look of the chest: 0 texture, 1 plain rectangle.
        /// </summary>
        public int ChestMode { get; set; }

        /// <summary>
        /// Gets or sets the name last given for a certificate.
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// Sets the settings of a first start.
        /// </summary>
        public void InitDefault()
        {
            // These are the values of a first start. LoadFromFile also keeps them for every
            // element absent from a settings file. Changing a default here therefore changes the
            // result for older files that lack that element.
            this.BorderMode = 3;
            this.BorderLevel = 4;
            this.ShowEndDialog = true;
            this.AutoSave = true;
            this.AutoLoad = true;
            this.ShowPuzzleRectangle = true;
            this.AutoSnap = true;
            this.TileJoinMethod = 0;
            // Preview.NewGame is 0, which is "shown" in the PreviewMode values.
            this.PreviewMode = Preview.NewGame;
            this.CollectTilesMode = 1;
            this.CreateUrkunde = true;
            this.PreviewAlwaysForeground = false;
            this.PlayJoinSound = true;
            this.PlayLockSound = true;
            this.ScaleMode = 0;
            // The bound of 10 must match the array length and the BG0 to BG9 element names in
            // SaveToFile and LoadFromFile.
            for (int i = 0; i < 10; i++)
            {
                this.m_BackgroundColorLayer[i] = Color.DarkGreen;
            }

            this.ChestMode = 0;
            this.PlayerName = string.Empty;
        }

        /// <summary>
        /// Saves the settings to file.
        /// </summary>
        /// <param name="fileName">Name of file</param>
        public void SaveToFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElementWriter root = new XmlElementWriter(doc);
            XmlElementWriter xe = root.AddNode("GameConfig");

            xe.AddIntegerValue("BorderMode", this.BorderMode);
            xe.AddIntegerValue("BorderLevel", this.BorderLevel);
            xe.AddBoolValue("ShowEndDialog", this.ShowEndDialog);
            xe.AddBoolValue("AutoSave", this.AutoSave);
            xe.AddBoolValue("AutoLoad", this.AutoLoad);
            xe.AddBoolValue("ShowPuzzleRectangle", this.ShowPuzzleRectangle);
            xe.AddBoolValue("AutoSnap", this.AutoSnap);
            xe.AddIntegerValue("TileJoinMethod", this.TileJoinMethod);
            xe.AddIntegerValue("PreviewMode", this.PreviewMode);
            xe.AddIntegerValue("CollectTilesMode", this.CollectTilesMode);
            xe.AddBoolValue("CreateUrkunde", this.CreateUrkunde);
            xe.AddBoolValue("PreviewAlwaysForeground", this.PreviewAlwaysForeground);
            xe.AddBoolValue("PlayJoinSound", this.PlayJoinSound);
            xe.AddBoolValue("PlayLockSound", this.PlayLockSound);
            xe.AddIntegerValue("ScaleMode", this.ScaleMode);
            for (int i = 0; i < 10; i++)
            {
                // Elements are named "BG" plus the layer index, giving BG0 to BG9. LoadFromFile
                // reads exactly these names, so renaming them leaves the colors of existing files
                // unread.
                xe.AddColorValue("BG" + i.ToString(), this.m_BackgroundColorLayer[i]);
            }

            xe.AddIntegerValue("ChestMode", this.ChestMode);
            xe.AddValue("PlayerName", this.PlayerName);

            // The folder of the settings file is created first, so the first save works even where
            // the directory does not exist yet. CreateDirectory does nothing if the folder is
            // already there.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            doc.Save(fileName);
        }

        /// <summary>
        /// Loads the settings from file; a value missing in the file keeps its
        /// current value.
        /// </summary>
        /// <param name="fileName">Name of file</param>
        public void LoadFromFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // The file is parsed before any property is assigned. A missing or malformed file
            // throws here and leaves every setting unchanged.
            doc.Load(fileName);
            XmlElementReader root = new XmlElementReader(doc);
            XmlElementReader xe = root.GetItem("GameConfig");

            // Each read passes the current value as the fallback, so an element missing from the
            // file keeps what InitDefault or an earlier load set.
            this.BorderMode = xe.GetInteger("BorderMode", false, this.BorderMode);
            this.BorderLevel = xe.GetInteger("BorderLevel", false, this.BorderLevel);
            this.ShowEndDialog = xe.GetBool("ShowEndDialog", false, this.ShowEndDialog);
            this.AutoSave = xe.GetBool("AutoSave", false, this.AutoSave);
            this.AutoLoad = xe.GetBool("AutoLoad", false, this.AutoLoad);
            this.ShowPuzzleRectangle = xe.GetBool("ShowPuzzleRectangle", false, this.ShowPuzzleRectangle);
            this.AutoSnap = xe.GetBool("AutoSnap", false, this.AutoSnap);
            this.TileJoinMethod = xe.GetInteger("TileJoinMethod", false, this.TileJoinMethod);
            this.PreviewMode = xe.GetInteger("PreviewMode", false, this.PreviewMode);
            this.CollectTilesMode = xe.GetInteger("CollectTilesMode", false, this.CollectTilesMode);
            this.CreateUrkunde = xe.GetBool("CreateUrkunde", false, this.CreateUrkunde);
            this.PreviewAlwaysForeground = xe.GetBool("PreviewAlwaysForeground", false, this.PreviewAlwaysForeground);
            this.PlayJoinSound = xe.GetBool("PlayJoinSound", false, this.PlayJoinSound);
            this.PlayLockSound = xe.GetBool("PlayLockSound", false, this.PlayLockSound);
            this.ScaleMode = xe.GetInteger("ScaleMode", false, this.ScaleMode);
            for (int i = 0; i < 10; i++)
            {
                this.m_BackgroundColorLayer[i] = xe.GetColor("BG" + i.ToString(), false, this.m_BackgroundColorLayer[i]);
            }

            this.ChestMode = xe.GetInteger("ChestMode", false, this.ChestMode);
            this.PlayerName = xe.GetString("PlayerName", false, this.PlayerName);
        }
    }
}
