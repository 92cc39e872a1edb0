/*
 * Hosts the puzzle board in the main window and connects the designer menus to it. The constructor
 * creates the board control before loading settings, because the Config property simply forwards
 * to that control. Puzzles from an image file or a library are built with this form passed as the
 * creation callback, so TileCreated paints progress while tiles are built; StartPuzzle then shows
 * the board again. Each drop-down recomputes its items' enabled and checked state from the current
 * game whenever it opens. Closing handles the end dialog, the autosave and saving the settings, in
 * that order.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Galdanor.Puzzle.PicturePuzzle
{
	public partial class MainWindow : Form, IPuzzleCreationCallback
	{
		public MainWindow()
		{
			InitializeComponent();
			Icon = Properties.Resources.PicturePuzzle;
			// This runs before m_PuzzleControl exists, so UpdateWindowTitle must tolerate a null
			// control and sets the title used when no puzzle is loaded.
			UpdateWindowTitle();

			m_PuzzleControl = new PuzzleControl();
			// Keyboard Event für PuzzleControl abonnieren
			m_PuzzleControl.KeyDown += new KeyEventHandler(PuzzleControl_KeyDown);
			panelMain.Controls.Add( m_PuzzleControl );
			m_PuzzleControl.Dock = DockStyle.Fill;
			m_PuzzleControl.Focus();

			AddNewPuzzleMenuItems();

			WindowState = FormWindowState.Maximized;

			// The label's design-time text is kept as a format string with {0} for the current
			// tile and {1} for the total. The label stays hidden, and TileCreated draws this text
			// directly onto the panel.
			m_CreationTextFormat = labelCreationProgress.Text;
			labelCreationProgress.Visible = false;
			// Must follow the creation of m_PuzzleControl, because Config is stored on it;
			// AutoLoad is only meaningful once this has run.
			LadeConfig();
			if (Config.AutoLoad)
			{
				LadeLetztesSpiel();
			}

			// Sets the starting point for the 200 ms progress throttle in TileCreated.
			m_LastCreationTick = Environment.TickCount;

			// Changes to the library list only clear the "new puzzle" submenu;
			// AddNewPuzzleMenuItems rebuilds it the next time a menu opens.
			InstalledLibraries.Changed += 
				new EventHandler(InstalledLibraries_Changed);
		}

		#region Private members
		private PuzzleControl m_PuzzleControl;

		/// <summary>
		/// Captured in the constructor from labelCreationProgress.Text and used by TileCreated.
		/// </summary>
		private string m_CreationTextFormat;
		/// <summary>
		/// Environment.TickCount in milliseconds at the last progress redraw.
		/// </summary>
		private int m_LastCreationTick;
		private bool m_FullScreenMode;
		/// <summary>
		/// Holds whether the window was maximized when full screen began, so leaving full screen
		/// can restore that state.
		/// </summary>
		private bool m_WasMaximized;
		#endregion

		#region Properties
		/// <summary>
		/// A game counts as running exactly when the board holds a puzzle; the menu guards and
		/// UpdateMoveToLayerMenuItem depend on this.
		/// </summary>
		private bool IsGameRunning
		{
			get
			{
				return m_PuzzleControl.Puzzle != null;
			}
		}

		/// <summary>
		/// Per-user application data folder plus a fixed subfolder. It is not created here;
		/// SaveLetztesSpiel creates it before writing.
		/// </summary>
		private string ApplicationDataPath
		{
			get
			{
				string path = Environment.GetFolderPath(
						Environment.SpecialFolder.ApplicationData);
				path = Path.Combine(path, "GaldaNor");
				return path;
			}
		}

		private string LastPuzzleFileName
		{
			get
			{
				return Path.Combine(ApplicationDataPath, "PicturePuzzle AutoSave.puzzlesave");
			}
		}

		private string ConfigFileName
		{
			get
			{
				return Path.Combine(ApplicationDataPath, "PicturePuzzle Config.xml");
			}
		}

		/// <summary>
		/// Forwards to the board control rather than keeping a copy, so dialogs and the board
		/// always share one configuration object.
		/// </summary>
		private GameConfig Config
		{
			get
			{
				return m_PuzzleControl.Config;
			}
			set
			{
				m_PuzzleControl.Config = value;
			}
		}
		#endregion

		#region IPuzzleCreationCallback Members

		/// <summary>
		/// Progress callback during CreateFromImage. A redraw happens for the first tile, the last
		/// tile, or when more than 200 ms have passed since the last redraw. For example, a last
		/// redraw at tick 1000 and a call at tick 1150 for tile 7 of 500 draws nothing. Each redraw
		/// hides the board, fills the form's client area with silver and draws the formatted text
		/// at 32,32. StartPuzzle makes the board visible again.
		/// </summary>
		public void TileCreated(int index, int sum)
		{
			using (Graphics gr = panelMain.CreateGraphics())
			{
				if (index == 1 || index == sum || Environment.TickCount - m_LastCreationTick > 200)
				{
					m_PuzzleControl.Visible = false;
					string text = string.Format(
									System.Globalization.CultureInfo.CurrentCulture,
									m_CreationTextFormat, index, sum);
					gr.FillRectangle(Brushes.Silver, this.ClientRectangle);
					gr.DrawString(text, this.Font, Brushes.Black, 32, 32);
					m_LastCreationTick = Environment.TickCount;
				}
			}
		}

		#endregion

		#region Funktionalität

		/// <summary>
		/// Runs two dialogs in turn: choose an image from the library, then adjust the import. If
		/// either is cancelled, or no puzzle is chosen, it returns without changing the current
		/// game.
		/// </summary>
		private void CreatePuzzleFrom(PuzzleLibraryInfo info)
		{
			if (info == null) return;

			using (LibrarySelectImageDialog dlg = new LibrarySelectImageDialog())
			{
				dlg.Owner = this;
				dlg.Config = Config;
				dlg.LoadLibrary(info);

				if (dlg.ShowDialog() != DialogResult.OK) return;
				LibraryPuzzle lpuz = dlg.ChosenPuzzle;
				if (lpuz == null) return;

				using (ImportImageDialog impDlg = new ImportImageDialog())
				{
					impDlg.Config = Config;
					impDlg.LibraryPuzzle = lpuz;
					impDlg.LoadImage(lpuz);

					if (impDlg.ShowDialog() != DialogResult.OK) return;

					Puzzle puz = new Puzzle();
					puz.FileName = lpuz.LibraryFileName;
					puz.Name = lpuz.Name;
					puz.Copyright = lpuz.Copyright;
					// The puzzle is laid out for the form's current client size, and this form
					// receives the progress calls through TileCreated.
					puz.CreateFromImage(impDlg.CreateImage(),
						this.ClientRectangle.Width, this.ClientRectangle.Height,
						this, Config, lpuz);
					m_PuzzleControl.StartPuzzle(puz);
					UpdateWindowTitle();
					// Both calls are needed: the board's StartPuzzle(puz) takes the new puzzle,
					// and the form's StartPuzzle shows the board again after TileCreated hid it.
					StartPuzzle();
				}
			}
		}

		/// <summary>
		/// Builds a title from the puzzle's Title and appends LastSaveName once a game has been
		/// saved or loaded from a file. Without a puzzle, a fixed title is used.
		/// </summary>
		private void UpdateWindowTitle()
		{
			Puzzle puzzle = null;
			if (m_PuzzleControl != null)
			{
				puzzle = m_PuzzleControl.Puzzle;
			}
			if (puzzle == null)
			{
				Text = "Puzzle - www.puzzlemaker.example";
				return;
			}
			string title = "Puzzle - " + puzzle.Title + " - www.puzzlemaker.example";
			if (!string.IsNullOrEmpty(puzzle.LastSaveName))
			{
				title = title + " - " + puzzle.LastSaveName;
			}
			Text = title;
		}

		/// <summary>
		/// Resumes the autosaved game if its file exists. Files over 20 MB (20,971,520 bytes) need
		/// the user's confirmation first. Any failure is reported in a message box and otherwise
		/// ignored, so a damaged autosave does not stop start-up.
		/// </summary>
		private void LadeLetztesSpiel()
		{
			try
			{
				string fileName = LastPuzzleFileName;
				if (!File.Exists(fileName)) return;
				FileInfo fi = new FileInfo(fileName);
				if (fi.Length > 1024 * 1024 * 20) // 20 MB
				{
					DialogResult res = MessageBox.Show(
						"Das automatisch gespeicherte Spiel ist relativ groß. "
						+ "Soll es trotzdem geladen werden?",
						"Letztes Bilder-Puzzle fortsetzen?",
						MessageBoxButtons.YesNo);
					if (res == DialogResult.No) return;
				}
				Puzzle puz = new Puzzle();
				puz.LoadFromFile(fileName);
				// The puzzle is set through the Puzzle property here, as in the save-game loader,
				// rather than through StartPuzzle(puz) as in image creation.
				m_PuzzleControl.Puzzle = puz;
				UpdateWindowTitle();
				StartPuzzle();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Letzter Spielstand konnte nicht geladen werden.\n"
					+ ex.Message);
			}
		}

		/// <summary>
		/// Writes nothing when no puzzle is loaded. Exceptions are not caught here; OnClosing
		/// catches them and cancels the close.
		/// </summary>
		private void SaveLetztesSpiel()
		{
			if (IsGameRunning)
			{
				// Directory.CreateDirectory does nothing when the folder already exists, so it
				// runs on every save.
				Directory.CreateDirectory(ApplicationDataPath);
				m_PuzzleControl.SaveToFile(LastPuzzleFileName);
			}
		}

		/// <summary>
		/// The new GameConfig is assigned before loading, so after a failed load (for example, no
		/// file on first start) InitDefault resets that same object. The player name and the tile
		/// join method are then copied to the board and to the static Helper setting.
		/// </summary>
		private void LadeConfig()
		{
			try
			{
				Config = new GameConfig();
				Config.LoadFromFile(ConfigFileName);
			}
			catch
			{
				Config.InitDefault();
			}
			m_PuzzleControl.LastPlayerName = Config.PlayerName;
			Helper.BitmapJoinMethod = Config.TileJoinMethod;
		}

		/// <summary>
		/// Copies the board's last player name back into the settings before writing. A write
		/// failure is ignored silently, and in that case the join method is not reapplied.
		/// </summary>
		private void SaveConfig()
		{
			if (Config == null) Config = new GameConfig();
			Config.PlayerName = m_PuzzleControl.LastPlayerName;
			try
			{
				Config.SaveToFile(ConfigFileName);
				Helper.BitmapJoinMethod = Config.TileJoinMethod;
			}
			catch { }
		}

		private void ShowHelp()
		{
			try
			{
				using (HelpDialog dlg = new HelpDialog())
				{
					dlg.Owner = this;
					dlg.ShowDialog();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		/// <summary>
		/// Scales to width xs and keeps the aspect ratio, then rounds the bitmap size down to
		/// multiples of 64. Example: 1000x750 with xs=800 gives zoom 1.25 and ys 600. The bitmap is
		/// 768x576, so the right and bottom edges of the 800x600 drawing are cut off. The caller
		/// owns the returned bitmap.
		/// </summary>
		private static Bitmap ScaleToXSize(Bitmap bmp, int xs)
		{
			float zoom = (float)bmp.Width / xs;
			int ys = (int)((bmp.Height / zoom) + 0.5);
			Bitmap outBmp = new Bitmap(xs >> 6 << 6, ys >> 6 << 6);
			using (Graphics g = Graphics.FromImage(outBmp))
			{
				g.DrawImage(bmp, 0, 0, xs, ys);
			}
			return outBmp;
		}

		/// <summary>
		/// Reverses what TileCreated did: it shows the board and hides the progress label.
		/// </summary>
		private void StartPuzzle()
		{
			m_PuzzleControl.Visible = true;
			m_PuzzleControl.StartPuzzle();
			labelCreationProgress.Visible = false;
		}

		/// <summary>
		/// Builds the library items only while the submenu is empty. InstalledLibraries_Changed
		/// empties it, which forces a rebuild on the next opening.
		/// </summary>
		private void AddNewPuzzleMenuItems()
		{
			if (neuesPuzzleToolStripMenuItem.DropDownItems.Count > 0) return;
			foreach (PuzzleLibraryInfo info in InstalledLibraries.Libraries)
			{
				AddNewPuzzleMenuItem(info);
			}
		}

		private void AddNewPuzzleMenuItem(PuzzleLibraryInfo info)
		{
			ToolStripMenuItem mnuItem = new ToolStripMenuItem(info.Name);
			// NewPuzzleFromLibrary_Click reads the library info back from Tag.
			mnuItem.Tag = info;
			mnuItem.ToolTipText = info.FileName;
			mnuItem.ImageScaling = ToolStripItemImageScaling.None;
			// Uses a built-in puzzle icon when the library gives no menu image.
			mnuItem.Image = info.GetMenuImage()
				?? Properties.Resources.Puzzle_SmoothColors_32x32;
			mnuItem.Click += NewPuzzleFromLibrary_Click;
			neuesPuzzleToolStripMenuItem.DropDownItems.Add(mnuItem);
		}

		private void EnableDisableMenuItem_Save()
		{
			spielstandSpeichernToolStripMenuItem.Enabled = IsGameRunning;
		}

		/// <summary>
		/// Reads the zoom index from the item's Tag string. The designer tags run from "12" for 20%
		/// up to "0" for 300%. A sender that is not a menu item, or has an empty or non-numeric
		/// tag, yields 100.
		/// </summary>
		private static int GetZoomOfToolstripItem(object obj)
		{
			ToolStripMenuItem mnu = obj as ToolStripMenuItem;
			if (mnu == null) return 100;
			string tag = mnu.Tag as string;
			if (string.IsNullOrEmpty(tag)) return 100;
			int result;
			if (!int.TryParse(tag, System.Globalization.NumberStyles.Integer,
				System.Globalization.CultureInfo.InvariantCulture,
				out result))
			{
				return 100;
			}
			return result;
		}

		private void ShowLayer(int layer)
		{
			// Switching layers without a puzzle is ignored.
			if (!IsGameRunning) return;
			m_PuzzleControl.ActiveLayer = layer;
		}

		private void MoveToLayer(int layer)
		{
			// There is no IsGameRunning check here; the Layers menu keeps these items disabled
			// without a game.
			m_PuzzleControl.MoveSelectedItemsToLayer(layer, true);
		}

		#endregion

		#region Event Handlers

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			ShowHelp();
			hevent.Handled = true;
		}

		/// <summary>
		/// With the end dialog turned on, any answer other than Yes cancels the close; on Yes, the
		/// game is saved only when the dialog's checkbox is still set. With the dialog off,
		/// AutoSave decides alone. An exception, such as a failed autosave, is shown and also
		/// cancels the close, so the window stays open. Settings are saved only when the close goes
		/// ahead.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				if (Config.ShowEndDialog)
				{
					using (CloseGameDialog dlg = new CloseGameDialog())
					{
						dlg.CanSaveLastGame = IsGameRunning;
						// The checkbox starts checked only when there is a game to save and
						// autosave is turned on.
						dlg.SaveLastGame = IsGameRunning && Config.AutoSave;
						DialogResult dlgRes = dlg.ShowDialog();
						if (dlgRes != DialogResult.Yes)
						{
							e.Cancel = true;
							return;
						}
						else if (dlg.SaveLastGame)
						{
							SaveLetztesSpiel();
						}
					}
				}
				else if (Config.AutoSave)
				{
					SaveLetztesSpiel();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
				e.Cancel = true;
				return;
			}
			SaveConfig();
			base.OnClosing(e);
		}

		/// <summary>
		/// Only passes on to the base class; all end-of-game work happens in OnClosing.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
		}

		void InstalledLibraries_Changed(object sender, EventArgs e)
		{
			neuesPuzzleToolStripMenuItem.DropDownItems.Clear();
		}

		private void neuesPuzzleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			AddNewPuzzleMenuItems();
		}

		/// <summary>
		/// Refreshes the library submenu and recomputes every item that depends on the game before
		/// the menu appears. Saving the certificate needs one to exist, and saving the finished
		/// image needs a solved puzzle.
		/// </summary>
		private void puzzleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			AddNewPuzzleMenuItems();
			EnableDisableMenuItem_Save();
			if (IsGameRunning)
			{
				toolStripMenuItemSaveUrkunde.Enabled = (m_PuzzleControl.Puzzle.Urkunde != null);
				toolStripMenuItemProperties.Enabled = true;
				toolStripMenuItemTileList.Enabled = true;
				toolStripMenuItemSaveFinished.Enabled = m_PuzzleControl.IsSolved;
			}
			else
			{
				toolStripMenuItemSaveUrkunde.Enabled = false;
				toolStripMenuItemProperties.Enabled = false;
				toolStripMenuItemTileList.Enabled = false;
				toolStripMenuItemSaveFinished.Enabled = false;
			}
		}

		/// <summary>
		/// Reached from the generated library items; the sender's Tag must hold a
		/// PuzzleLibraryInfo, otherwise nothing happens.
		/// </summary>
		private void NewPuzzleFromLibrary_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem mnu = sender as ToolStripMenuItem;
				if (mnu == null) return;
				PuzzleLibraryInfo info = mnu.Tag as PuzzleLibraryInfo;
				if (info != null)
				{
					CreatePuzzleFrom(info);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}
		private void bildLadenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult dlgRes = openFileDialogImage.ShowDialog();
				if (dlgRes != DialogResult.OK) return;

				using (ImportImageDialog impDlg = new ImportImageDialog())
				{
					string fileName = openFileDialogImage.FileName;
					impDlg.Config = Config;
					impDlg.LoadImage(fileName);

					if (impDlg.ShowDialog() != DialogResult.OK) return;

					Puzzle puz = new Puzzle();
					puz.FileName = fileName;
					// The puzzle name comes from the file name without its extension. No library
					// puzzle is passed, because the image did not come from a library.
					puz.Name = Path.GetFileNameWithoutExtension(fileName);
					puz.CreateFromImage(impDlg.CreateImage(),
						this.ClientRectangle.Width, this.ClientRectangle.Height, this, Config, null);
					m_PuzzleControl.StartPuzzle(puz);

					UpdateWindowTitle();
					StartPuzzle();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void spielstandSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				DialogResult dlgRes = saveFileDialogSpielstand.ShowDialog();
				if (dlgRes != DialogResult.OK) return;
				// LastSaveName is set only after SaveToFile succeeds, so a failed save leaves the
				// title unchanged.
				m_PuzzleControl.Puzzle.SaveToFile(saveFileDialogSpielstand.FileName);
				m_PuzzleControl.Puzzle.LastSaveName = saveFileDialogSpielstand.FileName;
				UpdateWindowTitle();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void spielstandLadenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DialogResult dlgRes = openFileDialogSpielstand.ShowDialog();
				if (dlgRes != DialogResult.OK) return;

				Puzzle puz = new Puzzle();
				puz.LoadFromFile(openFileDialogSpielstand.FileName);
				m_PuzzleControl.Puzzle = puz;
				// Recording the file name lets UpdateWindowTitle show which save game is loaded.
				puz.LastSaveName = openFileDialogSpielstand.FileName;
				UpdateWindowTitle();
				StartPuzzle();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemSaveUrkunde_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				Urkunde urk = m_PuzzleControl.Puzzle.Urkunde;
				if (urk == null) return;
				if (saveFileDialogUrkunde.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// Always written as PNG, whatever extension the user chose.
				urk.Image.Save(saveFileDialogUrkunde.FileName,
					System.Drawing.Imaging.ImageFormat.Png);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemProperties_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				using (PuzzleInfoDialog dlg = new PuzzleInfoDialog())
				{
					dlg.InitializeFromPuzzle(m_PuzzleControl.Puzzle);
					dlg.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemConfig_Click(object sender, EventArgs e)
		{
			try
			{
				using (ConfigDialog dlg = new ConfigDialog())
				{
					dlg.Owner = this;
					dlg.Config = Config;
					DialogResult dlgRes = dlg.ShowDialog();
					if (dlgRes != DialogResult.OK) return;
					// On OK, the dialog's config replaces the current one, which also replaces it
					// on the board. It is saved and the join method applied at once, then the
					// board is redrawn with the new settings.
					Config = dlg.Config;
				}
				Config.SaveToFile(ConfigFileName);
				Helper.BitmapJoinMethod = Config.TileJoinMethod;
				m_PuzzleControl.Invalidate();
			}
			catch (Exception ex)
			{
				Invalidate();
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemTileList_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				using (ItemListDialog dlg = new ItemListDialog())
				{
					dlg.Owner = this;
					dlg.PuzzleControl = m_PuzzleControl;
					dlg.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Invalidate();
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemEndPuzzle_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				// Confirmation is asked only for an unsolved puzzle, because closing does not save
				// it.
				if (!m_PuzzleControl.IsSolved)
				{
					string text = "Soll das laufende Puzzle wirklich geschlossen werden?\n\n"
						+ "Achtung!\nDas Puzzle wird dabei nicht gespeichert!";
					DialogResult res = MessageBox.Show(this, text, "Puzzle schliessen",
						MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (res != DialogResult.Yes)
						return;
				}
				// Setting the puzzle to null ends the game; IsGameRunning is false from here on.
				m_PuzzleControl.Puzzle = null;
				UpdateWindowTitle();
			}
			catch (Exception ex)
			{
				Invalidate();
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemSaveFinished_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsGameRunning) return;
				if (!m_PuzzleControl.IsSolved) return;
				// The image of the first PuzzleMultiTile among the tiles is saved. If a solved
				// puzzle has none, the handler returns without saving anything.
				PuzzleMultiTile multiTile = null;
				foreach (IPuzzleItem item in m_PuzzleControl.Puzzle.Tiles)
				{
					multiTile = item as PuzzleMultiTile;
					if (multiTile != null) break;
				}
				if (multiTile == null) return;
				if (saveFileDialogFinishedPuzzle.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				multiTile.Image.Save(saveFileDialogFinishedPuzzle.FileName,
					System.Drawing.Imaging.ImageFormat.Png);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		/// <summary>
		/// The preview size items are enabled only while the preview is visible. Preview zoom
		/// values 0 to 3 check small, medium, large and huge, the same values the four click
		/// handlers set.
		/// </summary>
		private void toolStripMenuItemView_DropDownOpening(object sender, EventArgs e)
		{
			if (!IsGameRunning)
			{
				vorschauToolStripMenuItem.Enabled = false;
				vorschauToolStripMenuItem.Checked = false;
				vorschaubildKleinToolStripMenuItem.Enabled = false;
				vorschaubildKleinToolStripMenuItem.Checked = false;
				vorschaubildMittelToolStripMenuItem.Enabled = false;
				vorschaubildMittelToolStripMenuItem.Checked = false;
				vorschaubildGroßToolStripMenuItem.Enabled = false;
				vorschaubildGroßToolStripMenuItem.Checked = false;
				vorschaubildRiesigToolStripMenuItem.Enabled = false;
				vorschaubildRiesigToolStripMenuItem.Checked = false;
				return;
			}

			bool enabled = m_PuzzleControl.Puzzle.PreviewVisible;
			int zoom = m_PuzzleControl.PreviewZoom;

			vorschauToolStripMenuItem.Enabled = true;
			vorschauToolStripMenuItem.Checked = enabled;
			vorschaubildKleinToolStripMenuItem.Enabled = enabled;
			vorschaubildKleinToolStripMenuItem.Checked = (zoom == 0);
			vorschaubildMittelToolStripMenuItem.Enabled = enabled;
			vorschaubildMittelToolStripMenuItem.Checked = (zoom == 1);
			vorschaubildGroßToolStripMenuItem.Enabled = enabled;
			vorschaubildGroßToolStripMenuItem.Checked = (zoom == 2);
			vorschaubildRiesigToolStripMenuItem.Enabled = enabled;
			vorschaubildRiesigToolStripMenuItem.Checked = (zoom == 3);
		}

		/// <summary>
		/// Checks the zoom item whose tag index equals the board's ZoomFactor. The separator is not
		/// a menu item, and zoom in/out have no tag, so both are skipped.
		/// </summary>
		private void zoomToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem mnu = sender as ToolStripMenuItem;
			if (mnu == null) return;
			foreach (object obj in mnu.DropDownItems)
			{
				ToolStripMenuItem itm = obj as ToolStripMenuItem;
				if (itm == null) continue;
				if (itm.Tag == null) continue;
				int zoom = GetZoomOfToolstripItem(obj);
				itm.Checked = (zoom == m_PuzzleControl.ZoomFactor);
			}
		}

		private void gruenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.SetActiveLayerBackColor(Color.DarkGreen);
		}

		private void weissToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.SetActiveLayerBackColor(Color.White);
		}

		private void schwarzToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.SetActiveLayerBackColor(Color.Black);
		}

		private void grauToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.SetActiveLayerBackColor(Color.Silver);
		}

		private void mehrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the colour dialog on the board's current background colour; the chosen colour
			// applies to the active layer only.
			colorDialog1.Color = m_PuzzleControl.BackColor;
			if (DialogResult.OK != colorDialog1.ShowDialog()) return;
			m_PuzzleControl.SetActiveLayerBackColor(colorDialog1.Color);
		}

		private void spielBeendenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
		{
			try
			{
				m_PuzzleControl.ZoomFactor = GetZoomOfToolstripItem(sender);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void toolStripMenuItemZoomIn_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.ZoomIn();
		}

		private void toolStripMenuItemZoomOut_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.ZoomOut();
		}

		private void vorschauToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.TogglePreview();
		}

		/// <summary>
		/// Entering full screen records whether the window was maximized, then removes the border.
		/// Switching Normal then Maximized makes the borderless form maximize again with the new
		/// style. Leaving full screen restores the border and maximizes, then drops to Normal if
		/// the window had not been maximized, which brings back its earlier normal bounds. The menu
		/// bar is hidden only while in full screen.
		/// </summary>
		private void ToggleFullScreen()
		{
			if (m_FullScreenMode)
			{
				m_FullScreenMode = false;
				FormBorderStyle = FormBorderStyle.Sizable;
				WindowState = FormWindowState.Maximized;
				if (!m_WasMaximized)
				{
					WindowState = FormWindowState.Normal;
				}
				menuStrip1.Visible = true;
			}
			else
			{
				this.m_WasMaximized = (WindowState == FormWindowState.Maximized);
				m_FullScreenMode = true;
				WindowState = FormWindowState.Normal;
				FormBorderStyle = FormBorderStyle.None;
				WindowState = FormWindowState.Maximized;
				menuStrip1.Visible = false;
			}
		}

		private void vollbildToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				ToggleFullScreen();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void schachtelToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			bool enabled = IsGameRunning;
			shakeToolStripMenuItem.Enabled = enabled;
			aufsammelnToolStripMenuItem.Enabled = enabled;
		}

		private void shakeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_PuzzleControl.ShakeChest();
		}

		private void aufsammelnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// CollectTilesMode 2 turns the command off and 1 asks for confirmation; any other
			// value collects the tiles immediately.
			if (Config.CollectTilesMode == 2)
			{
				MessageBox.Show("Dieser Befehl ist in den Spieleinstellungen deaktiviert.",
					"Alle Einzelteile aufsammeln");
				return;
			}
			if ((Config.CollectTilesMode == 1) 
				&& (DialogResult.Yes != MessageBox.Show(
						"Sollen wirklich alle Einzelteile in die Schachtel gemischt werden?",
						"Alle Einzelteile aufsammeln",
						MessageBoxButtons.YesNo)))
			{
				return;
			}
			m_PuzzleControl.CollectAllToChest();
		}

		private void kurzanleitungToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void internetseiteBesuchenGaldaNorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(@"http://www.puzzlemaker.example");
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		private void überToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (var dlg = new AboutDialog())
				{
					dlg.Owner = this;
					dlg.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler");
			}
		}

		/// <summary>
		/// Without a game, every layer item is unchecked and disabled; otherwise only the active
		/// layer's item is checked.
		/// </summary>
		private void UpdateShowLayerMenuItem(ToolStripMenuItem menuItem, int layer)
		{
			if (!IsGameRunning)
			{
				menuItem.Enabled = false;
				menuItem.Checked = false;
				return;
			}
			menuItem.Enabled = true;
			menuItem.Checked = m_PuzzleControl.ActiveLayer == layer;
		}

		private void UpdateMoveToLayerMenuItem(ToolStripMenuItem menuItem, int layer)
		{
			// Moving needs a game, a target other than the active layer and at least one selected
			// tile. The short-circuit means the board's layer and selection are read only while a
			// game is running.
			menuItem.Enabled = IsGameRunning
				&& (m_PuzzleControl.ActiveLayer != layer)
				&& (m_PuzzleControl.SelectedTileCount > 0);
		}

		private void menuLayers_DropDownOpening(object sender, EventArgs e)
		{
			UpdateShowLayerMenuItem(menuLayer1, 1);
			UpdateShowLayerMenuItem(menuLayer2, 2);
			UpdateShowLayerMenuItem(menuLayer3, 3);
			UpdateShowLayerMenuItem(menuLayer4, 4);
			UpdateShowLayerMenuItem(menuLayer5, 5);
			UpdateShowLayerMenuItem(menuLayer6, 6);
			UpdateShowLayerMenuItem(menuLayer7, 7);
			UpdateShowLayerMenuItem(menuLayer8, 8);
			UpdateShowLayerMenuItem(menuLayer9, 9);
			// The tenth layer item stands for layer 0, matching the "0" key shown on it and
			// menuLayer10_Click.
			UpdateShowLayerMenuItem(menuLayer10, 0);
			UpdateMoveToLayerMenuItem(menuMoveToLayer1, 1);
			UpdateMoveToLayerMenuItem(menuMoveToLayer2, 2);
			UpdateMoveToLayerMenuItem(menuMoveToLayer3, 3);
			UpdateMoveToLayerMenuItem(menuMoveToLayer4, 4);
			UpdateMoveToLayerMenuItem(menuMoveToLayer5, 5);
			UpdateMoveToLayerMenuItem(menuMoveToLayer6, 6);
			UpdateMoveToLayerMenuItem(menuMoveToLayer7, 7);
			UpdateMoveToLayerMenuItem(menuMoveToLayer8, 8);
			UpdateMoveToLayerMenuItem(menuMoveToLayer9, 9);
			UpdateMoveToLayerMenuItem(menuMoveToLayer10, 0);
		}

		/// <summary>
		/// After the menu closes, every layer item is enabled again; the next opening recomputes
		/// the states in menuLayers_DropDownOpening.
		/// </summary>
		private void menuLayers_DropDownClosed(object sender, EventArgs e)
		{
			menuLayer1.Enabled = true;
			menuLayer2.Enabled = true;
			menuLayer3.Enabled = true;
			menuLayer4.Enabled = true;
			menuLayer5.Enabled = true;
			menuLayer6.Enabled = true;
			menuLayer7.Enabled = true;
			menuLayer8.Enabled = true;
			menuLayer9.Enabled = true;
			menuLayer10.Enabled = true;

			menuMoveToLayer1.Enabled = true;
			menuMoveToLayer2.Enabled = true;
			menuMoveToLayer3.Enabled = true;
			menuMoveToLayer4.Enabled = true;
			menuMoveToLayer5.Enabled = true;
			menuMoveToLayer6.Enabled = true;
			menuMoveToLayer7.Enabled = true;
			menuMoveToLayer8.Enabled = true;
			menuMoveToLayer9.Enabled = true;
			menuMoveToLayer10.Enabled = true;
		}

		private void menuLayer1_Click(object sender, EventArgs e)
		{
			ShowLayer(1);
		}

		private void menuLayer2_Click(object sender, EventArgs e)
		{
			ShowLayer(2);
		}

		private void menuLayer3_Click(object sender, EventArgs e)
		{
			ShowLayer(3);
		}

		private void menuLayer4_Click(object sender, EventArgs e)
		{
			ShowLayer(4);
		}

		private void menuLayer5_Click(object sender, EventArgs e)
		{
			ShowLayer(5);
		}

		private void menuLayer6_Click(object sender, EventArgs e)
		{
			ShowLayer(6);
		}

		private void menuLayer7_Click(object sender, EventArgs e)
		{
			ShowLayer(7);
		}

		private void menuLayer8_Click(object sender, EventArgs e)
		{
			ShowLayer(8);
		}

		private void menuLayer9_Click(object sender, EventArgs e)
		{
			ShowLayer(9);
		}

		private void menuLayer10_Click(object sender, EventArgs e)
		{
			ShowLayer(0);
		}

		private void menuMoveToLayer1_Click(object sender, EventArgs e)
		{
			MoveToLayer(1);
		}

		private void menuMoveToLayer2_Click(object sender, EventArgs e)
		{
			MoveToLayer(2);
		}

		private void menuMoveToLayer3_Click(object sender, EventArgs e)
		{
			MoveToLayer(3);
		}

		private void menuMoveToLayer4_Click(object sender, EventArgs e)
		{
			MoveToLayer(4);
		}

		private void menuMoveToLayer5_Click(object sender, EventArgs e)
		{
			MoveToLayer(5);
		}

		private void menuMoveToLayer6_Click(object sender, EventArgs e)
		{
			MoveToLayer(6);
		}

		private void menuMoveToLayer7_Click(object sender, EventArgs e)
		{
			MoveToLayer(7);
		}

		private void menuMoveToLayer8_Click(object sender, EventArgs e)
		{
			MoveToLayer(8);
		}

		private void menuMoveToLayer9_Click(object sender, EventArgs e)
		{
			MoveToLayer(9);
		}

		private void menuMoveToLayer10_Click(object sender, EventArgs e)
		{
			MoveToLayer(0);
		}

		#endregion

		#region Keyboard Events

		/// <summary>
		/// Übergemeinsamer Ereignishandler für Main-Window und Puzzle-Control
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			// Because both the board and the form send their keys here, a key already handled on
			// one path is skipped.
			if (e.Handled) return;
			// Escape leaves full screen only while full screen is active; in normal mode it passes
			// through untouched.
			if (m_FullScreenMode && e.KeyCode == Keys.Escape)
			{
				ToggleFullScreen();
				e.Handled = true;
			}
			// Ctrl+Shift+B, and no other modifier combination, opens the PuzzleCompilerDialog; it
			// has no menu entry.
			if (e.KeyCode == Keys.B
				&& e.Modifiers == (Keys.Control | Keys.Shift))
			{
				try
				{
					using (PuzzleCompilerDialog dlg = new PuzzleCompilerDialog())
					{
						dlg.Owner = this;
						dlg.ShowDialog();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Fehler");
				}
				e.Handled = true;
			}
		}

		void PuzzleControl_KeyDown(object sender, KeyEventArgs e)
		{
			HandleKeyDown(sender, e);
		}

		void MainWindow_KeyDown(object sender, KeyEventArgs e)
		{
			HandleKeyDown(sender, e);
		}
		#endregion

		private void vorschaubildKleinToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Without a game these do nothing; the View menu also keeps them disabled then.
			if (!IsGameRunning) return;
			m_PuzzleControl.PreviewZoom = 0;
		}

		private void vorschaubildMittelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!IsGameRunning) return;
			m_PuzzleControl.PreviewZoom = 1;
		}

		private void vorschaubildGroßToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!IsGameRunning) return;
			m_PuzzleControl.PreviewZoom = 2;
		}

		private void vorschaubildRiesigToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!IsGameRunning) return;
			m_PuzzleControl.PreviewZoom = 3;
		}
	}
}
