/*
 * Shows a dialog that finds picture-puzzle library templates (files ending in ".PuzzleLib.xml") in
 * the folders listed by InstalledLibraries.AllPaths and builds the container file for the chosen
 * one. LoadAllSourceFiles fills the list, and UpdateState marks each row by comparing the
 * template's write time with that of its output file. Selecting a row enables compiling and shows
 * file details. CompileSelectedItem reads the template XML, makes a scaled JPEG preview and a tile
 * count for each picture, and passes every entry to SimpleContainerFile.CreateContainerFile. It
 * then refreshes the row's status.
 */
using System;
using System.Windows.Forms;
using Galdanor.Puzzle.PicturePuzzle.Properties;
namespace Galdanor.Puzzle.PicturePuzzle
{
    public class PuzzleCompilerDialog : Form
    {
        /// <summary>
        /// Built in code rather than by the designer, so it is not in components and Dispose
        /// releases it separately; its image order (0 OK, 1 work, 2 error) is what UpdateState's
        /// imgIndex values refer to.
        /// </summary>
        private ImageList m_ImageList = null;
        private System.ComponentModel.IContainer components;
        private Button buttonCompile;
        private Button buttonCancel;
        private Label label1;
        private ListView listViewFiles;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderState;
        private ColumnHeader columnHeaderFullName;
        private SplitContainer splitContainer1;
        private Button buttonGenerateXmlTemplate;
        private TextBox textBoxSelectionInfo;
        private SplitContainer splitContainer2;
        private TextBox textBoxInfoText;
        private Button buttonRefreshList;
        public PuzzleCompilerDialog()
        {
            InitializeComponent();
            this.Icon = Resources.PicturePuzzle;
            // The image list must be attached before LoadAllSourceFiles, because UpdateState sets
            // ImageIndex on every row it creates.
            m_ImageList = new ImageList();
            m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
            m_ImageList.Images.Add(Resources.OK_1_16x16);
            m_ImageList.Images.Add(Resources.Work_1_16x16);
            m_ImageList.Images.Add(Resources.Error_1_16x16);
            listViewFiles.SmallImageList = m_ImageList;
            this.UpdateInfoText();
            LoadAllSourceFiles();
        }
        private class ListItem
        {
            public string FileName { get; set; }
            public string DisplayName { get; set; }
            /// <summary>
            /// Gives DisplayName, with " (FileName)" appended when a file name is set; both null
            /// yields an empty string.
            /// </summary>
            public override string ToString()
            {
                var s = this.DisplayName ?? string.Empty;
                if (!string.IsNullOrEmpty(this.FileName))
                    s += " (" + this.FileName + ")";
                return s;
            }
        }
        /// <summary>
        /// Null unless exactly one row is selected, or if that row's Tag is not a ListItem;
        /// compiling and the details text both depend on this.
        /// </summary>
        ListItem SelectedItem
        {
            get
            {
                if (listViewFiles.SelectedItems.Count != 1)
                    return null;
                return listViewFiles.SelectedItems[0].Tag as ListItem;
            }
        }
        /// <summary>
        /// Builds the help text from the current search paths, so it must be called again whenever
        /// InstalledLibraries may have changed.
        /// </summary>
        private void UpdateInfoText()
        {
            string text = "Sollte eine Puzzle-Bibliotheksvorlage in der Liste oben fehlen, dann liegt" +
            " sie entweder ein einem Verzeichnis, welches das Puzzleprogramm nicht durchsucht, oder" +
            " sie hat die falsche Datei-Endung. Puzzle-Bibliotheksvorlagen müssen mit \".PuzzleLib.xml\" enden.";
            text += "\r\n\r\nListe der Suchpfade für Puzzle-Bibliotheksvorlagen:";
            foreach (string path in InstalledLibraries.AllPaths)
                text += "\r\n* " + path;
            text += "\r\n\r\nHINWEIS: Dieses Fenster kann auch mit der Tastenkombination Shift+Ctrl+B geöffnet werden.";
            textBoxInfoText.Text = text;
        }
        /// <summary>
        /// With exactly one selection required, the compile button, which is also the AcceptButton,
        /// does nothing useful without a chosen template.
        /// </summary>
        void EnableDisableControls()
        {
            bool itemSelected = (this.SelectedItem != null);
            this.buttonCompile.Enabled = itemSelected;
        }
        /// <summary>
        /// Rebuilds the list from scratch, so repeated calls do not duplicate rows.
        /// </summary>
        private void LoadAllSourceFiles()
        {
            listViewFiles.Items.Clear();
            foreach (string path in InstalledLibraries.AllPaths)
            {
                // Search paths that do not exist are skipped silently instead of making GetFiles
                // throw.
                if (!System.IO.Directory.Exists(path))
                    continue;
                foreach (string fn in System.IO.Directory.GetFiles(path, "*.xml"))
                {
                    string s = System.IO.Path.GetFileNameWithoutExtension(fn);
                    // For "Castles.PuzzleLib.xml", s is "Castles.PuzzleLib", whose extension
                    // ".PuzzleLib" matches regardless of case; other XML files in the folder are
                    // ignored.
                    if (System.IO.Path.GetExtension(s).Equals(".PuzzleLib", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var item = new ListItem();
                        item.FileName = fn;
                        item.DisplayName = s;
                        // The Name column strips the second extension ("Castles"), while
                        // DisplayName keeps "Castles.PuzzleLib"; the state column starts as "---"
                        // until UpdateState overwrites sub-item 1.
                        ListViewItem litem = new ListViewItem(System.IO.Path.GetFileNameWithoutExtension(s));
                        litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, "---"));
                        litem.SubItems.Add(new ListViewItem.ListViewSubItem(litem, fn));
                        litem.Tag = item;
                        this.UpdateState(litem);
                        listViewFiles.Items.Add(litem);
                    }
                }
            }
        }
        /// <summary>
        /// Errors are swallowed, so when this is called from a catch block a failure here cannot
        /// replace the exception that is about to be reported.
        /// </summary>
        private void UpdateStateOfSelectedItem()
        {
            try
            {
                if (listViewFiles.SelectedItems.Count != 1)
                    return;
                UpdateState(listViewFiles.SelectedItems[0]);
            }
            catch { }
        }
        /// <summary>
        /// The output file is the template path minus ".xml", e.g. "dir\Castles.PuzzleLib.xml"
        /// gives "dir\Castles.PuzzleLib", the same path CompileSelectedItem writes to.
        /// </summary>
        private void UpdateState(ListViewItem litem)
        {
            var item = litem.Tag as ListItem;
            if (item == null)
                return;
            string s1 = item.FileName;
            string s2 = System.IO.Path.GetFileNameWithoutExtension(s1);
            string dir = System.IO.Path.GetDirectoryName(s1);
            string s3 = System.IO.Path.Combine(dir, s2);
            string state = string.Empty;
            int imgIndex = 0;
            try
            {
                if (!System.IO.File.Exists(s1))
                { state = "Quelldatei fehlt"; imgIndex = 2; }
                else if (!System.IO.File.Exists(s3))
                { state = "Noch nicht erzeugt"; imgIndex = 1; }
                else
                {
                    var fi1 = new System.IO.FileInfo(s1);
                    var fi2 = new System.IO.FileInfo(s3);
                    // A template written later than its output is flagged as outdated; equal
                    // timestamps count as current.
                    if (fi1.LastWriteTimeUtc > fi2.LastWriteTimeUtc)
                    { state = "Nicht Aktuell"; imgIndex = 1; }
                    else
                    { state = "Aktuell"; imgIndex = 0; }
                }
            }
            catch (Exception ex)
            {
                state = ex.Message;
                imgIndex = 2;
            }
            litem.SubItems[1].Text = state;
            litem.ImageIndex = imgIndex;
        }
        /// <summary>
        /// Fits the image inside a 256x256 box while keeping its aspect ratio: for 1000x700, f =
        /// min(0.256, 0.366) = 0.256, giving 256x179. Smaller images are enlarged, e.g. 128x64
        /// becomes 256x128.
        /// </summary>
        byte[] CreatePreviewImage(System.Drawing.Bitmap bmp)
        {
            // The check runs before any scaling, so an image it rejects stops the whole compile.
            ImageUtil.CheckImageForNewPuzzle(bmp);
            double f1 = 256.0 / bmp.Width;
            double f2 = 256.0 / bmp.Height;
            double f = Math.Min(f1, f2);
            int w = (int)(bmp.Width * f);
            int h = (int)(bmp.Height * f);
            using (var bmp2 = ImageUtil.ScaleImage(bmp, w, h))
                return ImageUtil.SaveBitmapAsJpg(bmp2);
        }
        /// <summary>
        /// Builds one container from the selected template. Library images come first, then, for
        /// each Picture element in document order, a ".Preview" entry followed by an ".Image"
        /// entry. The entries are named "Pic#0", "Pic#1", and so on.
        /// </summary>
        void CompileSelectedItem()
        {
            int maxImageSize = 100000000;
            var item = this.SelectedItem;
            if (item == null)
                throw new Exception("Bitte eine Bibliothek auswählen.");
            var xdoc = new System.Xml.XmlDocument();
            // With no resolver, the document cannot cause external DTDs or entities to be loaded
            // while parsing.
            xdoc.XmlResolver = null;
            xdoc.Load(item.FileName);
            XmlElementReader root1 = new XmlElementReader(xdoc);
            XmlElementReader root = root1.GetItem("PicturePuzzle", true);
            string dir = System.IO.Path.GetDirectoryName(item.FileName);
            var dataEntries = new System.Collections.Generic.List<SimpleContainerFile.CreationDataEntry>();
            // Each optional library image is stored by reference under its element name, with the
            // path taken as relative to the template's folder.
            foreach (string name in new string[] { "LibraryImage", "LibraryImage16", "LibraryImage32", "LibraryImage64", "LibraryImage128" })
            {
                string s = root.GetString(name, false);
                if (!string.IsNullOrEmpty(s))
                {
                    SimpleContainerFile.CreationDataEntry cen = new SimpleContainerFile.CreationDataEntry();
                    cen.Name = name;
                    string path = System.IO.Path.Combine(dir, s);
                    cen.DataFile = path;
                    dataEntries.Add(cen);
                }
            }
            SimpleMetaData smd = new SimpleMetaData();
            foreach (string n in new string[] { "Author", "AuthorLink" })
            {
                string s = root.GetString(n, false);
                if (!string.IsNullOrEmpty(s))
                    smd.SetString(n, s);
            }
            int i = 0;
            foreach (XmlElementReader xeItem in root.GetItems("Picture"))
            {
                string pref = "Pic#" + i;
                string s = xeItem.GetString("Image", true);
                // The image path is relative to the template folder and made absolute, so the size
                // check, both Bitmap loads and the stored Filename all use the same full path.
                string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(dir, s));
                var fi = new System.IO.FileInfo(path);
                // The size is checked before the bitmap is decoded, so an oversized file fails
                // early with a message giving both sizes.
                if (fi.Length > maxImageSize)
                    throw new Exception("Die Dateigröße für Bilder ist auf " + maxImageSize +
                        " Bytes beschränkt.\n" + s + " ist " + fi.Length + " Bytes groß.");
                string name = xeItem.GetString("Name", false);
                // A picture without a Name element falls back to the image file name without its
                // extension.
                if (string.IsNullOrEmpty(name))
                    name = System.IO.Path.GetFileNameWithoutExtension(s);
                SimpleContainerFile.CreationDataEntry cen;
                {
                    cen = new SimpleContainerFile.CreationDataEntry();
                    cen.Name = pref + ".Preview";
                    using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(path))
                    {
                        // The preview is held as in-memory JPEG bytes (Data), while the full image
                        // entry below only refers to the source file (DataFile).
                        cen.Data = this.CreatePreviewImage(bmp);
                        dataEntries.Add(cen);
                    }
                }
                {
                    cen = new SimpleContainerFile.CreationDataEntry();
                    cen.Name = pref + ".Image";
                    cen.DataFile = path;
                    // Every leaf child except Image and Name becomes metadata; child elements that
                    // have their own children are skipped.
                    foreach (XmlElementReader xeEntry in xeItem.SubItems)
                    {
                        if (xeEntry.HasSubItems)
                            continue;
                        if (xeEntry.Name == "Image")
                            continue;
                        if (xeEntry.Name == "Name")
                            continue;
                        cen.MetaData[xeEntry.Name] = xeEntry.GetString();
                    }
                    // Set after the loop, so Name and Filename here always win over any copied
                    // values.
                    cen.MetaData["Name"] = name;
                    cen.MetaData["Filename"] = cen.DataFile;
                    using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(path))
                    {
                        // Each side is rounded to the nearest multiple of 64 pixels: 1000x700
                        // gives (1032/64)=16 by (732/64)=11, so 176 tiles.
                        int x = (bmp.Width + 32) / 64;
                        int y = (bmp.Height + 32) / 64;
                        int ps = x * y;
                        cen.MetaData["TileCount"] = ps.ToString();
                    }
                    dataEntries.Add(cen);
                }
                // After the loop, i holds the number of pictures, and the success message reports
                // it.
                ++i;
            }
            {
                string fn = System.IO.Path.GetFileNameWithoutExtension(item.FileName);
                string path = System.IO.Path.Combine(dir, fn);
                // The output goes next to the template under its name minus ".xml", matching the
                // path UpdateState checks.
                SimpleContainerFile.CreateContainerFile(path, dataEntries, smd);
                this.UpdateStateOfSelectedItem();
                var fi = new System.IO.FileInfo(path);
                System.Windows.Forms.MessageBox.Show("Bilderpuzzle-Bibliothek erfolgreich erzeugt:\n" +
                    "Datei: " + path + "\n" +
                    "Anzahl Bilder: " + i + "\n" +
                    "Dateigröße: " + GarrirenUtil.FormatSize(fi.Length, false) + ".", "Bilderpuzzle-Bibliothek erzeugt",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // Called only after the file has been written and the message has been closed; on
                // failure, buttonCompile_Click handles the state refresh instead.
                InstalledLibraries.Invalidate();
            }
        }
        /// <summary>
        /// Returns LF-separated text; any exception is appended together with its stack trace
        /// instead of being thrown.
        /// </summary>
        string GenerateDetailsOfSelectedItem()
        {
            var item = this.SelectedItem;
            if (item == null)
                return "Keine Puzzle-Bibliotheks-Vorlage ausgewählt.";
            string r = string.Empty;
            try
            {
                string s1 = item.FileName;
                string s2 = System.IO.Path.GetFileNameWithoutExtension(s1);
                string dir = System.IO.Path.GetDirectoryName(s1);
                string s3 = System.IO.Path.Combine(dir, s2);
                r += "Bibliothek: " + item.DisplayName;
                r += "\nQuelldatei-Name: " + s1;
                if (!System.IO.File.Exists(s1))
                    r += "\nDatei nicht gefunden";
                else
                {
                    var fi = new System.IO.FileInfo(s1);
                    r += "\nGröße: " + GarrirenUtil.FormatSize(fi.Length, true);
                    r += "\nZuletzt geändert: " + fi.LastWriteTime;
                }
                r += "\n\nZieldatei-Name: " + s3;
                if (!System.IO.File.Exists(s3))
                    r += "\nDatei nicht gefunden";
                else
                {
                    var fi = new System.IO.FileInfo(s3);
                    r += "\nGröße: " + GarrirenUtil.FormatSize(fi.Length, true);
                    r += "\nZuletzt geändert: " + fi.LastWriteTime;
                }
            }
            catch (Exception ex) { r += "\n### ERROR ###\n" + ex.Message + "\n" + ex.StackTrace; }
            return r;
        }
        void ShowDetailsOfSelectedItem()
        {
            string text = "Ausgewählte Puzzle-Bibliotheksvorlage:\n\n" + GenerateDetailsOfSelectedItem();
            // A multiline TextBox breaks lines only on CRLF, so the bare newlines are converted
            // here.
            this.textBoxSelectionInfo.Text = text.Replace("\n", "\r\n");
        }
        /// <summary>
        /// On failure the row's status is refreshed first, since a partly written output may have
        /// changed it, and the error is then reported.
        /// </summary>
        private void buttonCompile_Click(object sender, EventArgs e)
        {
            try
            {
                CompileSelectedItem();
            }
            catch (Exception ex)
            {
                this.UpdateStateOfSelectedItem();
                ex.ReportError();
            }
        }
        /// <summary>
        /// Keeps the compile button and the details pane in step with the current selection.
        /// </summary>
        private void listViewFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableDisableControls();
            this.ShowDetailsOfSelectedItem();
        }
        /// <summary>
        /// A double-click re-checks the selected row's files without rebuilding the whole list.
        /// </summary>
        private void listViewFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                UpdateStateOfSelectedItem();
            }
            catch (Exception ex)
            {
                ex.ReportError();
            }
        }
        /// <summary>
        /// A newly generated template may sit in a search path, so after OK the list and help text
        /// are rebuilt; Invalidate is called first because both read InstalledLibraries.AllPaths.
        /// </summary>
        private void buttonGenerateXmlTemplate_Click(object sender, EventArgs e)
        {
            using (var f = new GenerateXmlTemplateForm())
            {
                f.Owner = this;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    InstalledLibraries.Invalidate();
                    LoadAllSourceFiles();
                    UpdateInfoText();
                }
            }
        }
        /// <summary>
        /// Invalidate comes before the two rebuilds, which both read InstalledLibraries.AllPaths.
        /// </summary>
        private void buttonRefreshList_Click(object sender, EventArgs e)
        {
            try
            {
                InstalledLibraries.Invalidate();
                UpdateInfoText();
                LoadAllSourceFiles();
            }
            catch (Exception ex) { ex.ReportError(); }
        }
        /// <summary>
        /// The image list is disposed only when disposing is true, after the base form has released
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing && m_ImageList != null)
            {
                m_ImageList.Dispose();
            }
        }
        /// <summary>
        /// Designer layout: the list sits above, while details with the compile button and the help
        /// text with the other buttons share the lower split. Enter triggers compile
        /// (AcceptButton), and Escape closes the form (CancelButton).
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCompile = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFullName = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.textBoxSelectionInfo = new System.Windows.Forms.TextBox();
            this.buttonRefreshList = new System.Windows.Forms.Button();
            this.textBoxInfoText = new System.Windows.Forms.TextBox();
            this.buttonGenerateXmlTemplate = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCompile
            // 
            this.buttonCompile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCompile.Location = new System.Drawing.Point(3, 309);
            this.buttonCompile.Name = "buttonCompile";
            this.buttonCompile.Size = new System.Drawing.Size(433, 23);
            this.buttonCompile.TabIndex = 1;
            this.buttonCompile.Text = "Bibliothek aus dieser Vorlage &erzeugen";
            this.buttonCompile.UseVisualStyleBackColor = true;
            this.buttonCompile.Click += new System.EventHandler(this.buttonCompile_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(386, 309);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(144, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Schließen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Puzzle-Bibliotheksvorlagen:";
            // 
            // listViewFiles
            // 
            this.listViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderState,
            this.columnHeaderFullName});
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.GridLines = true;
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.Location = new System.Drawing.Point(6, 20);
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(971, 224);
            this.listViewFiles.TabIndex = 1;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            this.listViewFiles.SelectedIndexChanged += new System.EventHandler(this.listViewFiles_SelectedIndexChanged);
            this.listViewFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewFiles_MouseDoubleClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 220;
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Text = "Status";
            this.columnHeaderState.Width = 120;
            // 
            // columnHeaderFullName
            // 
            this.columnHeaderFullName.Text = "Voller Dateiname";
            this.columnHeaderFullName.Width = 560;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewFiles);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(984, 601);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 5;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.buttonCompile);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxSelectionInfo);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonRefreshList);
            this.splitContainer2.Panel2.Controls.Add(this.textBoxInfoText);
            this.splitContainer2.Panel2.Controls.Add(this.buttonGenerateXmlTemplate);
            this.splitContainer2.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer2.Size = new System.Drawing.Size(980, 338);
            this.splitContainer2.SplitterDistance = 439;
            this.splitContainer2.SplitterWidth = 8;
            this.splitContainer2.TabIndex = 8;
            // 
            // textBoxSelectionInfo
            // 
            this.textBoxSelectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSelectionInfo.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxSelectionInfo.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxSelectionInfo.Location = new System.Drawing.Point(3, 3);
            this.textBoxSelectionInfo.Multiline = true;
            this.textBoxSelectionInfo.Name = "textBoxSelectionInfo";
            this.textBoxSelectionInfo.ReadOnly = true;
            this.textBoxSelectionInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSelectionInfo.Size = new System.Drawing.Size(433, 300);
            this.textBoxSelectionInfo.TabIndex = 0;
            // 
            // buttonRefreshList
            // 
            this.buttonRefreshList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshList.Location = new System.Drawing.Point(386, 3);
            this.buttonRefreshList.Name = "buttonRefreshList";
            this.buttonRefreshList.Size = new System.Drawing.Size(144, 23);
            this.buttonRefreshList.TabIndex = 1;
            this.buttonRefreshList.Text = "&Vorlagenliste aktualisieren";
            this.buttonRefreshList.UseVisualStyleBackColor = true;
            this.buttonRefreshList.Click += new System.EventHandler(this.buttonRefreshList_Click);
            // 
            // textBoxInfoText
            // 
            this.textBoxInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfoText.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInfoText.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxInfoText.Location = new System.Drawing.Point(3, 3);
            this.textBoxInfoText.Multiline = true;
            this.textBoxInfoText.Name = "textBoxInfoText";
            this.textBoxInfoText.ReadOnly = true;
            this.textBoxInfoText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInfoText.Size = new System.Drawing.Size(377, 332);
            this.textBoxInfoText.TabIndex = 0;
            // 
            // buttonGenerateXmlTemplate
            // 
            this.buttonGenerateXmlTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerateXmlTemplate.Location = new System.Drawing.Point(386, 31);
            this.buttonGenerateXmlTemplate.Name = "buttonGenerateXmlTemplate";
            this.buttonGenerateXmlTemplate.Size = new System.Drawing.Size(144, 23);
            this.buttonGenerateXmlTemplate.TabIndex = 2;
            this.buttonGenerateXmlTemplate.Text = "&Neue Vorlage generieren";
            this.buttonGenerateXmlTemplate.UseVisualStyleBackColor = true;
            this.buttonGenerateXmlTemplate.Click += new System.EventHandler(this.buttonGenerateXmlTemplate_Click);
            // 
            // PuzzleCompilerDialog
            // 
            this.AcceptButton = this.buttonCompile;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(984, 601);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PuzzleCompilerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Puzzle-Bibliothek erzeugen";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
