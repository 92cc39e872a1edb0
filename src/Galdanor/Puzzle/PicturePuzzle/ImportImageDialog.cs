/*
 * Dialog that loads a picture from a file or from a library puzzle, offers the possible tile grids
 * for it and shows a preview. The caller sets Config and LibraryPuzzle first, because LoadImage
 * reads both through ShowPreview when it decides between the picture box and the info label.
 * LoadImage fills the size list, and setting its selection raises SelectedIndexChanged, which
 * leads to UpdatePreview and CreateImage. After OK the caller calls CreateImage to get the picture
 * scaled to the chosen grid. The dialog owns the loaded bitmap and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace Galdanor.Puzzle.PicturePuzzle
	{
	class ImportImageDialog : Form
		{
		private class ComboItem
			{
			public ComboItem (int xs, int ys)
				{
				this.XSize = xs;
				this.YSize = ys;
				}

			public ComboItem (Size size)
				{
				XSize = size.Width;
				YSize = size.Height;
				}

			public int XSize { get; set; }
			public int YSize { get; set; }

			public override string ToString ()
				{
				// The label shows the total piece count first and then the grid as columns x rows.
				int tiles = XSize * YSize;
				return string.Format (CultureInfo.CurrentCulture, "{0} Teile ({1} x {2})", tiles, XSize, YSize);
				}
			}

		IContainer components;
		private PictureBox pictureBoxPreview;
		private Button buttonOK;
		private Button buttonCancel;
		private Label label1;
		private ComboBox comboBoxSizes;
		private Label labelFileName;
		private Label labelNoPreviewInfo;

		Bitmap m_Image;
		GameConfig m_Config = null;
		LibraryPuzzle m_LibraryPuzzle = null;

		protected override void Dispose (bool disposing)
			{
			if (disposing && (components != null))
				components.Dispose ();
			base.Dispose (disposing);
			// The loaded source bitmap belongs to this dialog, so it is released together with the
			// form.
			if (disposing && m_Image != null)
				m_Image.Dispose ();
			}

		private void InitializeComponent ()
			{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxSizes = new System.Windows.Forms.ComboBox();
			this.labelFileName = new System.Windows.Forms.Label();
			this.labelNoPreviewInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(314, 371);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "Laden";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(395, 371);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxPreview.Location = new System.Drawing.Point(12, 29);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(458, 296);
			this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.TabIndex = 0;
			this.pictureBoxPreview.TabStop = false;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 328);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Verfügbare Größen:";
			// 
			// comboBoxSizes
			// 
			this.comboBoxSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSizes.FormattingEnabled = true;
			this.comboBoxSizes.Location = new System.Drawing.Point(12, 344);
			this.comboBoxSizes.Name = "comboBoxSizes";
			this.comboBoxSizes.Size = new System.Drawing.Size(458, 21);
			this.comboBoxSizes.TabIndex = 4;
			this.comboBoxSizes.SelectedIndexChanged += new System.EventHandler(this.comboBoxSizes_SelectedIndexChanged);
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(13, 13);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(16, 13);
			this.labelFileName.TabIndex = 5;
			this.labelFileName.Text = "...";
			// 
			// labelNoPreviewInfo
			// 
			this.labelNoPreviewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelNoPreviewInfo.BackColor = System.Drawing.SystemColors.Info;
			this.labelNoPreviewInfo.ForeColor = System.Drawing.SystemColors.InfoText;
			// The info label lies exactly over the preview box, and the code keeps exactly one of
			// the two visible at a time.
			this.labelNoPreviewInfo.Location = new System.Drawing.Point(12, 29);
			this.labelNoPreviewInfo.Name = "labelNoPreviewInfo";
			this.labelNoPreviewInfo.Size = new System.Drawing.Size(458, 296);
			this.labelNoPreviewInfo.TabIndex = 6;
			this.labelNoPreviewInfo.Text = "Die Vorschau ist in den Einstellungen deaktiviert.";
			this.labelNoPreviewInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ImportImageDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(482, 406);
			this.Controls.Add(this.labelNoPreviewInfo);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.comboBoxSizes);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.pictureBoxPreview);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportImageDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bild laden";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		
		public ImportImageDialog ()
			{
			InitializeComponent ();

			Icon = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.PicturePuzzle;

			labelNoPreviewInfo.Visible = false;
			}

		public bool ShowPreview
			{
			get
				{
				// A library puzzle that forbids previews overrides the settings; otherwise a
				// preview is shown only when the preview mode is NewGame.
				if (m_LibraryPuzzle != null && LibraryPuzzle.PreviewForbidden)
					return false;
				return Config != null && Config.PreviewMode == GameConfig.Preview.NewGame;
				}
			}

		internal GameConfig Config
			{
			get
				{
				// Created on first access, so the getter never returns null even when the caller
				// never set a configuration.
				if (m_Config == null)
					m_Config = new GameConfig ();
				return m_Config;
				}
			set
				{
				m_Config = value;
				}
			}

		public LibraryPuzzle LibraryPuzzle
			{
			get { return m_LibraryPuzzle; }
			set { m_LibraryPuzzle = value; }
			}

		public void LoadImage (string fileName)
			{
			// Image.FromFile keeps the file locked while the bitmap lives, so the file stays in
			// use until the dialog disposes m_Image.
			m_Image = (Bitmap) Image.FromFile (fileName);
			ImageUtil.CheckImageForNewPuzzle (m_Image);
			// Filling the sizes selects an entry and so may already put a scaled preview in the
			// box. The block below disposes that preview and shows the unscaled original until the
			// user picks another size.
			UpdateSizes ();
			if (ShowPreview)
				{
				labelNoPreviewInfo.Visible = false;
				pictureBoxPreview.Visible = true;
				if (pictureBoxPreview.Image != null && !object.ReferenceEquals (pictureBoxPreview.Image, m_Image))
					pictureBoxPreview.Image.Dispose ();
				pictureBoxPreview.Image = m_Image;
				}
			else
				{
				labelNoPreviewInfo.Visible = true;
				pictureBoxPreview.Visible = false;
				if (m_LibraryPuzzle != null && m_LibraryPuzzle.PreviewForbidden)
					labelNoPreviewInfo.Text = "Die Vorschau ist für dieses Puzzle deaktiviert.";
				else
					labelNoPreviewInfo.Text = "Die Vorschau ist in den Einstellungen deaktiviert.";
				}
			labelFileName.Text = fileName;
			}

		public void LoadImage (LibraryPuzzle puzzle)
			{
			// Same flow as loading from a file; only the image source and the caption differ.
			m_Image = puzzle.ReadPuzzleImage();
			ImageUtil.CheckImageForNewPuzzle (m_Image);
			UpdateSizes ();
			if (ShowPreview)
				{
				labelNoPreviewInfo.Visible = false;
				pictureBoxPreview.Visible = true;
				if (pictureBoxPreview.Image != null && !object.ReferenceEquals (pictureBoxPreview.Image, m_Image))
					pictureBoxPreview.Image.Dispose ();
				pictureBoxPreview.Image = m_Image;
				}
			else
				{
				labelNoPreviewInfo.Visible = true;
				pictureBoxPreview.Visible = false;
				if (m_LibraryPuzzle != null && m_LibraryPuzzle.PreviewForbidden)
					labelNoPreviewInfo.Text = "Die Vorschau ist für dieses Puzzle deaktiviert.";
				else
					labelNoPreviewInfo.Text = "Die Vorschau ist in den Einstellungen deaktiviert.";
				}
			labelFileName.Text = puzzle.LibraryFileName;
			}

		private void UpdatePreview ()
			{
			if (!ShowPreview)
				{
				labelNoPreviewInfo.Visible = true;
				pictureBoxPreview.Visible = false;
				return;
				}

			labelNoPreviewInfo.Visible = false;
			pictureBoxPreview.Visible = true;

			// The old preview is disposed only when it is a scaled copy; the shared source bitmap
			// must stay alive for CreateImage.
			if (pictureBoxPreview.Image != null && !object.ReferenceEquals (pictureBoxPreview.Image, m_Image))
				{
				pictureBoxPreview.Image.Dispose ();
				pictureBoxPreview.Image = null;
				}

			pictureBoxPreview.Image = CreateImage ();
			}

		/// <summary>
		/// Returns the source bitmap itself when nothing is selected and a new scaled bitmap
		/// otherwise. Callers must therefore not dispose the result blindly, since it may be
		/// m_Image.
		/// </summary>
		public Bitmap CreateImage ()
			{
			if (m_Image == null)
				return m_Image;

			ComboItem item = comboBoxSizes.SelectedItem as ComboItem;
			if (item == null)
				return m_Image;

			return ImageUtil.ScaleImageForTileSize (m_Image, item.XSize, item.YSize, Config);
			}

		private void UpdateSizes ()
			{
			comboBoxSizes.Items.Clear ();
			if (m_Image == null)
				return;
				
			// The image width and height in 32-pixel units, rounded up, are the largest grid
			// passed on. The 64-pixel units rounded to nearest give the preferred piece count; for
			// 800×600 that is 25×19 and 13×9, so the target is 117.
			int xs = (m_Image.Width + 31) / 32;
			int ys = (m_Image.Height + 31) / 32;

			int x = (m_Image.Width + 32) / 64;
			int y = (m_Image.Height + 32) / 64;
			int target = x * y;

			int indAdd = -1;
			int tarAdd = -1;

			List<Size> lst = ImageUtil.ComputeAvailableImageTileSizes (m_Image.Size, xs, ys);
			// If no computed size fits, the finest 32-pixel grid is offered so the list is never
			// empty.
			if (lst.Count < 1)						
				lst.Add (new Size (xs, ys));

			foreach (Size sizeHere in lst)
				{
				ComboItem item = new ComboItem (sizeHere);
				int tiles = item.XSize * item.YSize;
				// Grids over 10000 pieces are not listed. The entry whose count lies closest to
				// target is selected, with the first one winning on ties, so index -1 remains only
				// when every size is too big.
				if (tiles <= 10000)
					{
					int ind = comboBoxSizes.Items.Add (item);
					int tar = Math.Abs (target - tiles);
					if (indAdd < 0 || tar < tarAdd)
						{
						tarAdd = tar;
						indAdd = ind;
						}
					}
				}

			comboBoxSizes.SelectedIndex = indAdd;
			}

		private void UpdateSizesOld ()
			{
			comboBoxSizes.Items.Clear ();
			if (m_Image == null)
				return;
				
			int xs = (m_Image.Width + 31) / 32;
			int ys = (m_Image.Height + 31) / 32;

			int x = (m_Image.Width + 32) / 64;
			int y = (m_Image.Height + 32) / 64;
			int target = x * y;

			int indAdd = -1;
			int tarAdd = -1;

			bool isWider = xs > ys;
			int xBase = isWider ? xs : ys;
			int xsFactorBase = isWider ? m_Image.Width : m_Image.Height;
			int ysFactorBase = isWider ? m_Image.Height : m_Image.Width;

			// Steps the piece count along the longer side down from its maximum and derives the
			// shorter side proportionally with integer division. The loop stops once that side
			// would drop below 2.
			for (int xLoop = xBase; xLoop > 1; xLoop--)
				{
				int curYSize = xLoop * ysFactorBase / xsFactorBase;
				if (curYSize < 2)
					break;
				int tiles = xLoop * curYSize;
				if (tiles <= 10000)
					{
					ComboItem item = isWider ? new ComboItem (xLoop, curYSize) : new ComboItem (curYSize, xLoop);
					int ind = comboBoxSizes.Items.Add (item);
					int tar = Math.Abs (target - tiles);
					if (indAdd < 0 || tar < tarAdd)
						{
						tarAdd = tar;
						indAdd = ind;
						}

					// An exact match with the preferred grid takes the selection even when another
					// entry is equally close.
					if (item.XSize == x && item.YSize == y)
						indAdd = ind;
					}
				}

			comboBoxSizes.SelectedIndex = indAdd;
			}

		private void buttonOK_Click (object sender, EventArgs e)
			{
			// Without a loaded image the dialog stays open; otherwise setting DialogResult closes
			// the modal dialog.
			if (m_Image == null)
				return;
			DialogResult = DialogResult.OK;
			}

		private void comboBoxSizes_SelectedIndexChanged (object sender, EventArgs e)
			{
			UpdatePreview ();
			}
		}
	}
