/*
 * Lists the pictures of a library as large icons and records which one the user picks. LoadLibrary
 * resets the list, the images and the choice, then adds one preview and one item per picture. The
 * selection handler keeps ChosenPuzzle in step with the list and enables OK only while a picture
 * is chosen. A double click on a chosen picture closes the dialog with OK. Config must be set
 * before LoadLibrary, because its preview mode decides which images are loaded.
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that shows the pictures of a puzzle library and lets the user
    /// choose one for a new puzzle.
    /// </summary>
    internal class LibrarySelectImageDialog : Form
    {
        private IContainer components;
        private Label label1;
        private ListView listViewPictures;
        private ImageList imageListPreviews;
        private Button buttonOK;
        private Button buttonCancel;

        private GameConfig m_Config;
        private LibraryPuzzle m_ChosenPuzzle;

        public LibrarySelectImageDialog()
        {
            this.InitializeComponent();

            this.Icon = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.PicturePuzzle;
        }

        /// <summary>
        /// Created on first use with first-start settings, so LoadLibrary never reads a null
        /// configuration; those defaults show previews.
        /// </summary>
        internal GameConfig Config
        {
            get
            {
                if (this.m_Config == null)
                {
                    this.m_Config = new GameConfig();
                }

                return this.m_Config;
            }

            set
            {
                this.m_Config = value;
            }
        }

        /// <summary>
        /// Gets the chosen picture, or <c>null</c> while none is chosen.
        /// </summary>
        public LibraryPuzzle ChosenPuzzle
        {
            get { return this.m_ChosenPuzzle; }
        }

        /// <summary>
        /// Lists the pictures of the library with their previews.
        /// </summary>
        /// <param name="info">The library</param>
        public void LoadLibrary(PuzzleLibraryInfo info)
        {
            this.listViewPictures.Items.Clear();
            this.imageListPreviews.Images.Clear();
            this.m_ChosenPuzzle = null;
            this.Text = "Neues Puzzle - " + info.Name;

            foreach (LibraryPuzzle puzzle in info.Puzzles)
            {
                // A preview is read only if the picture allows it and the mode is Preview.NewGame;
                // any other mode shows the stock no-preview image for every picture.
                bool showPreview = !puzzle.PreviewForbidden
                    && this.Config.PreviewMode == GameConfig.Preview.NewGame;
                this.imageListPreviews.Images.Add(showPreview ?
                    puzzle.ReadPreviewImage() :
                    global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.NoPreviewLibImage);

                string text = puzzle.Name;
                if (!string.IsNullOrEmpty(puzzle.DefaultTileCountString))
                {
                    text += " (" + puzzle.DefaultTileCountString + " Teile)";
                }

                // The preview was just appended, so its index is Count - 1; the third picture gets
                // index 2.
                ListViewItem item = new ListViewItem(text, this.imageListPreviews.Images.Count - 1);
                item.Tag = puzzle;
                this.listViewPictures.Items.Add(item);
            }
        }

        private void listViewPictures_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_ChosenPuzzle = null;
            if (this.listViewPictures.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so at most one item is selected, and its Tag is the puzzle
                // stored by LoadLibrary.
                this.m_ChosenPuzzle = this.listViewPictures.SelectedItems[0].Tag as LibraryPuzzle;
            }

            this.buttonOK.Enabled = this.m_ChosenPuzzle != null;
        }

        private void listViewPictures_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so this acts only once a picture has
            // been chosen.
            if (this.m_ChosenPuzzle != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewPictures = new System.Windows.Forms.ListView();
            this.imageListPreviews = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Bild für das Puzzle:";
            // 
            // listViewPictures
            // 
            this.listViewPictures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPictures.HideSelection = false;
            this.listViewPictures.LargeImageList = this.imageListPreviews;
            this.listViewPictures.Location = new System.Drawing.Point(12, 25);
            this.listViewPictures.MultiSelect = false;
            this.listViewPictures.Name = "listViewPictures";
            this.listViewPictures.Size = new System.Drawing.Size(600, 376);
            this.listViewPictures.TabIndex = 1;
            this.listViewPictures.UseCompatibleStateImageBehavior = false;
            this.listViewPictures.SelectedIndexChanged += new System.EventHandler(this.listViewPictures_SelectedIndexChanged);
            this.listViewPictures.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewPictures_MouseDoubleClick);
            // 
            // imageListPreviews
            // 
            this.imageListPreviews.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListPreviews.ImageSize = new System.Drawing.Size(128, 96);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(456, 407);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(537, 407);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // LibrarySelectImageDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewPictures);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LibrarySelectImageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neues Puzzle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
