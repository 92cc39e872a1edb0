namespace Galdanor.Puzzle.PicturePuzzle
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.puzzleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bildLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.neuesPuzzleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemEndPuzzle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.spielstandSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spielstandLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemSaveUrkunde = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveFinished = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTileList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.spielBeendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.hintergrundGrünToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gruenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.weissToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.schwarzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mehrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
			this.vollbildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.vorschauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vorschaubildKleinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vorschaubildMittelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vorschaubildGroßToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vorschaubildRiesigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayers = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer9 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLayer10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.menuMoveToLayer1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer4 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer5 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer6 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer7 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer8 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer9 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveToLayer10 = new System.Windows.Forms.ToolStripMenuItem();
			this.schachtelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.shakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aufsammelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kurzanleitungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.internetseiteBesuchenGaldaNorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialogImage = new System.Windows.Forms.OpenFileDialog();
			this.panelMain = new System.Windows.Forms.Panel();
			this.labelCreationProgress = new System.Windows.Forms.Label();
			this.saveFileDialogSpielstand = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialogSpielstand = new System.Windows.Forms.OpenFileDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.saveFileDialogUrkunde = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialogFinishedPuzzle = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip1.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// menuStrip1
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.puzzleToolStripMenuItem,
            this.toolStripMenuItemView,
            this.menuLayers,
            this.schachtelToolStripMenuItem,
            this.hilfeToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(784, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// puzzleToolStripMenuItem
			this.puzzleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bildLadenToolStripMenuItem,
            this.neuesPuzzleToolStripMenuItem,
            this.toolStripMenuItemEndPuzzle,
            this.toolStripSeparator2,
            this.spielstandSpeichernToolStripMenuItem,
            this.spielstandLadenToolStripMenuItem,
            this.toolStripSeparator6,
            this.toolStripMenuItemSaveUrkunde,
            this.toolStripMenuItemSaveFinished,
            this.toolStripSeparator4,
            this.toolStripMenuItemProperties,
            this.toolStripMenuItemTileList,
            this.toolStripSeparator7,
            this.toolStripMenuItemConfig,
            this.toolStripSeparator9,
            this.spielBeendenToolStripMenuItem});
			this.puzzleToolStripMenuItem.Name = "puzzleToolStripMenuItem";
			this.puzzleToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.puzzleToolStripMenuItem.Text = "&Puzzle";
			this.puzzleToolStripMenuItem.DropDownOpening += new System.EventHandler(this.puzzleToolStripMenuItem_DropDownOpening);
			// bildLadenToolStripMenuItem
			this.bildLadenToolStripMenuItem.Name = "bildLadenToolStripMenuItem";
			this.bildLadenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.bildLadenToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.bildLadenToolStripMenuItem.Text = "&Bild laden...";
			this.bildLadenToolStripMenuItem.Click += new System.EventHandler(this.bildLadenToolStripMenuItem_Click);
			// neuesPuzzleToolStripMenuItem
			this.neuesPuzzleToolStripMenuItem.Name = "neuesPuzzleToolStripMenuItem";
			this.neuesPuzzleToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.neuesPuzzleToolStripMenuItem.Text = "&Neues Puzzle";
			this.neuesPuzzleToolStripMenuItem.DropDownOpening += new System.EventHandler(this.neuesPuzzleToolStripMenuItem_DropDownOpening);
			// toolStripMenuItemEndPuzzle
			this.toolStripMenuItemEndPuzzle.Name = "toolStripMenuItemEndPuzzle";
			this.toolStripMenuItemEndPuzzle.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemEndPuzzle.Text = "&Puzzle schliessen";
			this.toolStripMenuItemEndPuzzle.Click += new System.EventHandler(this.toolStripMenuItemEndPuzzle_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(243, 6);
			// spielstandSpeichernToolStripMenuItem
			this.spielstandSpeichernToolStripMenuItem.Name = "spielstandSpeichernToolStripMenuItem";
			this.spielstandSpeichernToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.spielstandSpeichernToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.spielstandSpeichernToolStripMenuItem.Text = "Spielstand &speichern...";
			this.spielstandSpeichernToolStripMenuItem.Click += new System.EventHandler(this.spielstandSpeichernToolStripMenuItem_Click);
			// spielstandLadenToolStripMenuItem
			this.spielstandLadenToolStripMenuItem.Name = "spielstandLadenToolStripMenuItem";
			this.spielstandLadenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.spielstandLadenToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.spielstandLadenToolStripMenuItem.Text = "Spielstand &laden...";
			this.spielstandLadenToolStripMenuItem.Click += new System.EventHandler(this.spielstandLadenToolStripMenuItem_Click);
			// toolStripSeparator6
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(243, 6);
			// toolStripMenuItemSaveUrkunde
			this.toolStripMenuItemSaveUrkunde.Name = "toolStripMenuItemSaveUrkunde";
			this.toolStripMenuItemSaveUrkunde.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.toolStripMenuItemSaveUrkunde.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemSaveUrkunde.Text = "&Urkunde speichern...";
			this.toolStripMenuItemSaveUrkunde.Click += new System.EventHandler(this.toolStripMenuItemSaveUrkunde_Click);
			// toolStripMenuItemSaveFinished
			this.toolStripMenuItemSaveFinished.Name = "toolStripMenuItemSaveFinished";
			this.toolStripMenuItemSaveFinished.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.toolStripMenuItemSaveFinished.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemSaveFinished.Text = "&Fertiges Puzzle speichern";
			this.toolStripMenuItemSaveFinished.Click += new System.EventHandler(this.toolStripMenuItemSaveFinished_Click);
			// toolStripSeparator4
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(243, 6);
			// toolStripMenuItemProperties
			this.toolStripMenuItemProperties.Name = "toolStripMenuItemProperties";
			this.toolStripMenuItemProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.toolStripMenuItemProperties.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemProperties.Text = "&Eigenschaften";
			this.toolStripMenuItemProperties.Click += new System.EventHandler(this.toolStripMenuItemProperties_Click);
			// toolStripMenuItemTileList
			this.toolStripMenuItemTileList.Name = "toolStripMenuItemTileList";
			this.toolStripMenuItemTileList.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.toolStripMenuItemTileList.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemTileList.Text = "&Teile-Liste";
			this.toolStripMenuItemTileList.Click += new System.EventHandler(this.toolStripMenuItemTileList_Click);
			// toolStripSeparator7
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(243, 6);
			// toolStripMenuItemConfig
			this.toolStripMenuItemConfig.Name = "toolStripMenuItemConfig";
			this.toolStripMenuItemConfig.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
			this.toolStripMenuItemConfig.Size = new System.Drawing.Size(246, 22);
			this.toolStripMenuItemConfig.Text = "Einstellun&gen...";
			this.toolStripMenuItemConfig.Click += new System.EventHandler(this.toolStripMenuItemConfig_Click);
			// toolStripSeparator9
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(243, 6);
			// spielBeendenToolStripMenuItem
			this.spielBeendenToolStripMenuItem.Name = "spielBeendenToolStripMenuItem";
			this.spielBeendenToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.spielBeendenToolStripMenuItem.Text = "Spiel beenden";
			this.spielBeendenToolStripMenuItem.Click += new System.EventHandler(this.spielBeendenToolStripMenuItem_Click);
			// toolStripMenuItemView
			this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hintergrundGrünToolStripMenuItem,
            this.zoomToolStripMenuItem,
            this.vollbildToolStripMenuItem,
            this.toolStripSeparator8,
            this.vorschauToolStripMenuItem,
            this.vorschaubildKleinToolStripMenuItem,
            this.vorschaubildMittelToolStripMenuItem,
            this.vorschaubildGroßToolStripMenuItem,
            this.vorschaubildRiesigToolStripMenuItem});
			this.toolStripMenuItemView.Name = "toolStripMenuItemView";
			this.toolStripMenuItemView.ShortcutKeyDisplayString = "S";
			this.toolStripMenuItemView.Size = new System.Drawing.Size(59, 20);
			this.toolStripMenuItemView.Text = "&Ansicht";
			this.toolStripMenuItemView.DropDownOpening += new System.EventHandler(this.toolStripMenuItemView_DropDownOpening);
			// hintergrundGrünToolStripMenuItem
			this.hintergrundGrünToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gruenToolStripMenuItem,
            this.weissToolStripMenuItem,
            this.schwarzToolStripMenuItem,
            this.grauToolStripMenuItem,
            this.toolStripSeparator3,
            this.mehrToolStripMenuItem});
			this.hintergrundGrünToolStripMenuItem.Name = "hintergrundGrünToolStripMenuItem";
			this.hintergrundGrünToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.hintergrundGrünToolStripMenuItem.Text = "&Hintergrundfarbe";
			// gruenToolStripMenuItem
			this.gruenToolStripMenuItem.Name = "gruenToolStripMenuItem";
			this.gruenToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.gruenToolStripMenuItem.Text = "&Grün";
			this.gruenToolStripMenuItem.Click += new System.EventHandler(this.gruenToolStripMenuItem_Click);
			// weissToolStripMenuItem
			this.weissToolStripMenuItem.Name = "weissToolStripMenuItem";
			this.weissToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.weissToolStripMenuItem.Text = "&Weiß";
			this.weissToolStripMenuItem.Click += new System.EventHandler(this.weissToolStripMenuItem_Click);
			// schwarzToolStripMenuItem
			this.schwarzToolStripMenuItem.Name = "schwarzToolStripMenuItem";
			this.schwarzToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.schwarzToolStripMenuItem.Text = "&Schwarz";
			this.schwarzToolStripMenuItem.Click += new System.EventHandler(this.schwarzToolStripMenuItem_Click);
			// grauToolStripMenuItem
			this.grauToolStripMenuItem.Name = "grauToolStripMenuItem";
			this.grauToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.grauToolStripMenuItem.Text = "G&rau";
			this.grauToolStripMenuItem.Click += new System.EventHandler(this.grauToolStripMenuItem_Click);
			// toolStripSeparator3
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
			// mehrToolStripMenuItem
			this.mehrToolStripMenuItem.Name = "mehrToolStripMenuItem";
			this.mehrToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
			this.mehrToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.mehrToolStripMenuItem.Text = "&Mehr...";
			this.mehrToolStripMenuItem.Click += new System.EventHandler(this.mehrToolStripMenuItem_Click);
			// zoomToolStripMenuItem
			this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.toolStripMenuItem13,
            this.toolStripMenuItem14,
            this.toolStripSeparator5,
            this.toolStripMenuItemZoomIn,
            this.toolStripMenuItemZoomOut});
			this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
			this.zoomToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.zoomToolStripMenuItem.Text = "&Zoom";
			this.zoomToolStripMenuItem.DropDownOpening += new System.EventHandler(this.zoomToolStripMenuItem_DropDownOpening);
			// toolStripMenuItem2
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem2.Tag = "12";
			this.toolStripMenuItem2.Text = "20%";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem3
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem3.Tag = "11";
			this.toolStripMenuItem3.Text = "25%";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem4
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem4.Tag = "10";
			this.toolStripMenuItem4.Text = "30%";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem5
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem5.Tag = "9";
			this.toolStripMenuItem5.Text = "40%";
			this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem6
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem6.Tag = "8";
			this.toolStripMenuItem6.Text = "50%";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem7
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem7.Tag = "7";
			this.toolStripMenuItem7.Text = "60%";
			this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem8
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem8.Tag = "6";
			this.toolStripMenuItem8.Text = "70%";
			this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem9
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem9.Tag = "5";
			this.toolStripMenuItem9.Text = "80%";
			this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem10
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem10.Tag = "4";
			this.toolStripMenuItem10.Text = "90%";
			this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem11
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem11.Tag = "3";
			this.toolStripMenuItem11.Text = "100%";
			this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem12
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem12.Tag = "2";
			this.toolStripMenuItem12.Text = "150%";
			this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem13
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem13.Tag = "1";
			this.toolStripMenuItem13.Text = "200%";
			this.toolStripMenuItem13.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripMenuItem14
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			this.toolStripMenuItem14.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItem14.Tag = "0";
			this.toolStripMenuItem14.Text = "300%";
			this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItemZoom_Click);
			// toolStripSeparator5
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(144, 6);
			// toolStripMenuItemZoomIn
			this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
			this.toolStripMenuItemZoomIn.ShortcutKeyDisplayString = "+";
			this.toolStripMenuItemZoomIn.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItemZoomIn.Text = "Vergrößern";
			this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
			// toolStripMenuItemZoomOut
			this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
			this.toolStripMenuItemZoomOut.ShortcutKeyDisplayString = "-";
			this.toolStripMenuItemZoomOut.Size = new System.Drawing.Size(147, 22);
			this.toolStripMenuItemZoomOut.Text = "Verkleinern";
			this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
			// vollbildToolStripMenuItem
			this.vollbildToolStripMenuItem.Name = "vollbildToolStripMenuItem";
			this.vollbildToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.vollbildToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vollbildToolStripMenuItem.Text = "V&ollbild";
			this.vollbildToolStripMenuItem.Click += new System.EventHandler(this.vollbildToolStripMenuItem_Click);
			// toolStripSeparator8
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(203, 6);
			// vorschauToolStripMenuItem
			this.vorschauToolStripMenuItem.Name = "vorschauToolStripMenuItem";
			this.vorschauToolStripMenuItem.ShortcutKeyDisplayString = "P";
			this.vorschauToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vorschauToolStripMenuItem.Text = "&Vorschaubild anzeigen";
			this.vorschauToolStripMenuItem.Click += new System.EventHandler(this.vorschauToolStripMenuItem_Click);
			// vorschaubildKleinToolStripMenuItem
			this.vorschaubildKleinToolStripMenuItem.Name = "vorschaubildKleinToolStripMenuItem";
			this.vorschaubildKleinToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vorschaubildKleinToolStripMenuItem.Text = "Vorschaubild &klein";
			this.vorschaubildKleinToolStripMenuItem.Click += new System.EventHandler(this.vorschaubildKleinToolStripMenuItem_Click);
			// vorschaubildMittelToolStripMenuItem
			this.vorschaubildMittelToolStripMenuItem.Name = "vorschaubildMittelToolStripMenuItem";
			this.vorschaubildMittelToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vorschaubildMittelToolStripMenuItem.Text = "Vorschaubild &mittel";
			this.vorschaubildMittelToolStripMenuItem.Click += new System.EventHandler(this.vorschaubildMittelToolStripMenuItem_Click);
			// vorschaubildGroßToolStripMenuItem
			this.vorschaubildGroßToolStripMenuItem.Name = "vorschaubildGroßToolStripMenuItem";
			this.vorschaubildGroßToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vorschaubildGroßToolStripMenuItem.Text = "Vorschaubild &groß";
			this.vorschaubildGroßToolStripMenuItem.Click += new System.EventHandler(this.vorschaubildGroßToolStripMenuItem_Click);
			// vorschaubildRiesigToolStripMenuItem
			this.vorschaubildRiesigToolStripMenuItem.Name = "vorschaubildRiesigToolStripMenuItem";
			this.vorschaubildRiesigToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.vorschaubildRiesigToolStripMenuItem.Text = "Vorschaubild &riesig";
			this.vorschaubildRiesigToolStripMenuItem.Click += new System.EventHandler(this.vorschaubildRiesigToolStripMenuItem_Click);
			// menuLayers
			this.menuLayers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLayer1,
            this.menuLayer2,
            this.menuLayer3,
            this.menuLayer4,
            this.menuLayer5,
            this.menuLayer6,
            this.menuLayer7,
            this.menuLayer8,
            this.menuLayer9,
            this.menuLayer10,
            this.toolStripSeparator10,
            this.menuMoveToLayer1,
            this.menuMoveToLayer2,
            this.menuMoveToLayer3,
            this.menuMoveToLayer4,
            this.menuMoveToLayer5,
            this.menuMoveToLayer6,
            this.menuMoveToLayer7,
            this.menuMoveToLayer8,
            this.menuMoveToLayer9,
            this.menuMoveToLayer10});
			this.menuLayers.Name = "menuLayers";
			this.menuLayers.Size = new System.Drawing.Size(58, 20);
			this.menuLayers.Text = "&Ebenen";
			this.menuLayers.DropDownClosed += new System.EventHandler(this.menuLayers_DropDownClosed);
			this.menuLayers.DropDownOpening += new System.EventHandler(this.menuLayers_DropDownOpening);
			// menuLayer1
			this.menuLayer1.Name = "menuLayer1";
			this.menuLayer1.ShortcutKeyDisplayString = "1";
			this.menuLayer1.Size = new System.Drawing.Size(242, 22);
			this.menuLayer1.Text = "Ebene &1";
			this.menuLayer1.Click += new System.EventHandler(this.menuLayer1_Click);
			// menuLayer2
			this.menuLayer2.Name = "menuLayer2";
			this.menuLayer2.ShortcutKeyDisplayString = "2";
			this.menuLayer2.Size = new System.Drawing.Size(242, 22);
			this.menuLayer2.Text = "Ebene &2";
			this.menuLayer2.Click += new System.EventHandler(this.menuLayer2_Click);
			// menuLayer3
			this.menuLayer3.Name = "menuLayer3";
			this.menuLayer3.ShortcutKeyDisplayString = "3";
			this.menuLayer3.Size = new System.Drawing.Size(242, 22);
			this.menuLayer3.Text = "Ebene &3";
			this.menuLayer3.Click += new System.EventHandler(this.menuLayer3_Click);
			// menuLayer4
			this.menuLayer4.Name = "menuLayer4";
			this.menuLayer4.ShortcutKeyDisplayString = "4";
			this.menuLayer4.Size = new System.Drawing.Size(242, 22);
			this.menuLayer4.Text = "Ebene &4";
			this.menuLayer4.Click += new System.EventHandler(this.menuLayer4_Click);
			// menuLayer5
			this.menuLayer5.Name = "menuLayer5";
			this.menuLayer5.ShortcutKeyDisplayString = "5";
			this.menuLayer5.Size = new System.Drawing.Size(242, 22);
			this.menuLayer5.Text = "Ebene &5";
			this.menuLayer5.Click += new System.EventHandler(this.menuLayer5_Click);
			// menuLayer6
			this.menuLayer6.Name = "menuLayer6";
			this.menuLayer6.ShortcutKeyDisplayString = "6";
			this.menuLayer6.Size = new System.Drawing.Size(242, 22);
			this.menuLayer6.Text = "Ebene &6";
			this.menuLayer6.Click += new System.EventHandler(this.menuLayer6_Click);
			// menuLayer7
			this.menuLayer7.Name = "menuLayer7";
			this.menuLayer7.ShortcutKeyDisplayString = "7";
			this.menuLayer7.Size = new System.Drawing.Size(242, 22);
			this.menuLayer7.Text = "Ebene &7";
			this.menuLayer7.Click += new System.EventHandler(this.menuLayer7_Click);
			// menuLayer8
			this.menuLayer8.Name = "menuLayer8";
			this.menuLayer8.ShortcutKeyDisplayString = "8";
			this.menuLayer8.Size = new System.Drawing.Size(242, 22);
			this.menuLayer8.Text = "Ebene &8";
			this.menuLayer8.Click += new System.EventHandler(this.menuLayer8_Click);
			// menuLayer9
			this.menuLayer9.Name = "menuLayer9";
			this.menuLayer9.ShortcutKeyDisplayString = "9";
			this.menuLayer9.Size = new System.Drawing.Size(242, 22);
			this.menuLayer9.Text = "Ebene &9";
			this.menuLayer9.Click += new System.EventHandler(this.menuLayer9_Click);
			// menuLayer10
			this.menuLayer10.Name = "menuLayer10";
			this.menuLayer10.ShortcutKeyDisplayString = "0";
			this.menuLayer10.Size = new System.Drawing.Size(242, 22);
			this.menuLayer10.Text = "Ebene 1&0";
			this.menuLayer10.Click += new System.EventHandler(this.menuLayer10_Click);
			// toolStripSeparator10
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(239, 6);
			// menuMoveToLayer1
			this.menuMoveToLayer1.Name = "menuMoveToLayer1";
			this.menuMoveToLayer1.ShortcutKeyDisplayString = "Strg+1";
			this.menuMoveToLayer1.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer1.Text = "Verschieben in Ebene 1";
			this.menuMoveToLayer1.Click += new System.EventHandler(this.menuMoveToLayer1_Click);
			// menuMoveToLayer2
			this.menuMoveToLayer2.Name = "menuMoveToLayer2";
			this.menuMoveToLayer2.ShortcutKeyDisplayString = "Strg+2";
			this.menuMoveToLayer2.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer2.Text = "Verschieben in Ebene 2";
			this.menuMoveToLayer2.Click += new System.EventHandler(this.menuMoveToLayer2_Click);
			// menuMoveToLayer3
			this.menuMoveToLayer3.Name = "menuMoveToLayer3";
			this.menuMoveToLayer3.ShortcutKeyDisplayString = "Strg+3";
			this.menuMoveToLayer3.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer3.Text = "Verschieben in Ebene 3";
			this.menuMoveToLayer3.Click += new System.EventHandler(this.menuMoveToLayer3_Click);
			// menuMoveToLayer4
			this.menuMoveToLayer4.Name = "menuMoveToLayer4";
			this.menuMoveToLayer4.ShortcutKeyDisplayString = "Strg+4";
			this.menuMoveToLayer4.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer4.Text = "Verschieben in Ebene 4";
			this.menuMoveToLayer4.Click += new System.EventHandler(this.menuMoveToLayer4_Click);
			// menuMoveToLayer5
			this.menuMoveToLayer5.Name = "menuMoveToLayer5";
			this.menuMoveToLayer5.ShortcutKeyDisplayString = "Strg+5";
			this.menuMoveToLayer5.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer5.Text = "Verschieben in Ebene 5";
			this.menuMoveToLayer5.Click += new System.EventHandler(this.menuMoveToLayer5_Click);
			// menuMoveToLayer6
			this.menuMoveToLayer6.Name = "menuMoveToLayer6";
			this.menuMoveToLayer6.ShortcutKeyDisplayString = "Strg+6";
			this.menuMoveToLayer6.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer6.Text = "Verschieben in Ebene 6";
			this.menuMoveToLayer6.Click += new System.EventHandler(this.menuMoveToLayer6_Click);
			// menuMoveToLayer7
			this.menuMoveToLayer7.Name = "menuMoveToLayer7";
			this.menuMoveToLayer7.ShortcutKeyDisplayString = "Strg+7";
			this.menuMoveToLayer7.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer7.Text = "Verschieben in Ebene 7";
			this.menuMoveToLayer7.Click += new System.EventHandler(this.menuMoveToLayer7_Click);
			// menuMoveToLayer8
			this.menuMoveToLayer8.Name = "menuMoveToLayer8";
			this.menuMoveToLayer8.ShortcutKeyDisplayString = "Strg+8";
			this.menuMoveToLayer8.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer8.Text = "Verschieben in Ebene 8";
			this.menuMoveToLayer8.Click += new System.EventHandler(this.menuMoveToLayer8_Click);
			// menuMoveToLayer9
			this.menuMoveToLayer9.Name = "menuMoveToLayer9";
			this.menuMoveToLayer9.ShortcutKeyDisplayString = "Strg+9";
			this.menuMoveToLayer9.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer9.Text = "Verschieben in Ebene 9";
			this.menuMoveToLayer9.Click += new System.EventHandler(this.menuMoveToLayer9_Click);
			// menuMoveToLayer10
			this.menuMoveToLayer10.Name = "menuMoveToLayer10";
			this.menuMoveToLayer10.ShortcutKeyDisplayString = "Strg+0";
			this.menuMoveToLayer10.Size = new System.Drawing.Size(242, 22);
			this.menuMoveToLayer10.Text = "Verschieben in Ebene 10";
			this.menuMoveToLayer10.Click += new System.EventHandler(this.menuMoveToLayer10_Click);
			// schachtelToolStripMenuItem
			this.schachtelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shakeToolStripMenuItem,
            this.aufsammelnToolStripMenuItem});
			this.schachtelToolStripMenuItem.Name = "schachtelToolStripMenuItem";
			this.schachtelToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
			this.schachtelToolStripMenuItem.Text = "&Schachtel";
			this.schachtelToolStripMenuItem.DropDownOpening += new System.EventHandler(this.schachtelToolStripMenuItem_DropDownOpening);
			// shakeToolStripMenuItem
			this.shakeToolStripMenuItem.Name = "shakeToolStripMenuItem";
			this.shakeToolStripMenuItem.ShortcutKeyDisplayString = "S";
			this.shakeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.shakeToolStripMenuItem.Text = "&Schachtel schütteln";
			this.shakeToolStripMenuItem.Click += new System.EventHandler(this.shakeToolStripMenuItem_Click);
			// aufsammelnToolStripMenuItem
			this.aufsammelnToolStripMenuItem.Name = "aufsammelnToolStripMenuItem";
			this.aufsammelnToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
			this.aufsammelnToolStripMenuItem.Text = "&Alle Einzelteile aufsammeln";
			this.aufsammelnToolStripMenuItem.Click += new System.EventHandler(this.aufsammelnToolStripMenuItem_Click);
			// hilfeToolStripMenuItem
			this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kurzanleitungToolStripMenuItem,
            this.internetseiteBesuchenGaldaNorToolStripMenuItem,
            this.toolStripSeparator1,
            this.überToolStripMenuItem});
			this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
			this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.hilfeToolStripMenuItem.Text = "&Hilfe";
			// kurzanleitungToolStripMenuItem
			this.kurzanleitungToolStripMenuItem.Name = "kurzanleitungToolStripMenuItem";
			this.kurzanleitungToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
			this.kurzanleitungToolStripMenuItem.Text = "Kurzanleitung";
			this.kurzanleitungToolStripMenuItem.Click += new System.EventHandler(this.kurzanleitungToolStripMenuItem_Click);
			// internetseiteBesuchenGaldaNorToolStripMenuItem
			this.internetseiteBesuchenGaldaNorToolStripMenuItem.Name = "internetseiteBesuchenGaldaNorToolStripMenuItem";
			this.internetseiteBesuchenGaldaNorToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
			this.internetseiteBesuchenGaldaNorToolStripMenuItem.Text = "&Internetseite besuchen (GaldaNor)";
			this.internetseiteBesuchenGaldaNorToolStripMenuItem.Click += new System.EventHandler(this.internetseiteBesuchenGaldaNorToolStripMenuItem_Click);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(255, 6);
			// überToolStripMenuItem
			this.überToolStripMenuItem.Name = "überToolStripMenuItem";
			this.überToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
			this.überToolStripMenuItem.Text = "Ü&ber...";
			this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
			// openFileDialogImage
			this.openFileDialogImage.DefaultExt = "jpg";
			this.openFileDialogImage.Filter = "Bilder|*.jpg;*.jpeg;*.bmp;*.gif;*.png;*.tif;*.tif|Alle Dateien|*.*";
			this.openFileDialogImage.Title = "Puzzle aus Bilddatei laden";
			// panelMain
			this.panelMain.Controls.Add(this.labelCreationProgress);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 24);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(784, 540);
			this.panelMain.TabIndex = 1;
			// labelCreationProgress
			this.labelCreationProgress.Location = new System.Drawing.Point(150, 53);
			this.labelCreationProgress.Name = "labelCreationProgress";
			this.labelCreationProgress.Size = new System.Drawing.Size(471, 286);
			this.labelCreationProgress.TabIndex = 0;
			this.labelCreationProgress.Text = "{0} von {1} Puzzle-Teilen angelegt";
			this.labelCreationProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// saveFileDialogSpielstand
			this.saveFileDialogSpielstand.DefaultExt = "puzzlesave";
			this.saveFileDialogSpielstand.FileName = "Spielstand.puzzlesave";
			this.saveFileDialogSpielstand.Filter = "Puzzle-Spielstände|*.puzzlesave|Alle Dateien|*.*";
			// openFileDialogSpielstand
			this.openFileDialogSpielstand.DefaultExt = "puzzlesave";
			this.openFileDialogSpielstand.FileName = "Spielstand.puzzlesave";
			this.openFileDialogSpielstand.Filter = "Puzzle-Spielstände|*.puzzlesave|Alle Dateien|*.*";
			// colorDialog1
			this.colorDialog1.FullOpen = true;
			this.colorDialog1.SolidColorOnly = true;
			// saveFileDialogUrkunde
			this.saveFileDialogUrkunde.FileName = "Urkunde.png";
			this.saveFileDialogUrkunde.Filter = "Urkunden-Grafiken (*.png)|*.png|Alle Dateien|*.*";
			this.saveFileDialogUrkunde.Title = "Urkunde speichern";
			// saveFileDialogFinishedPuzzle
			this.saveFileDialogFinishedPuzzle.FileName = "Puzzle.png";
			this.saveFileDialogFinishedPuzzle.Filter = "Puzzle-Grafiken (*.png)|*.png|Alle Dateien|*.*";
			this.saveFileDialogFinishedPuzzle.Title = "Fertiges Puzzle speichern";
			// MainWindow
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 564);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainWindow";
			this.Text = "Puzzle";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyDown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem puzzleToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialogImage;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.ToolStripMenuItem spielstandSpeichernToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem spielstandLadenToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialogSpielstand;
		private System.Windows.Forms.OpenFileDialog openFileDialogSpielstand;
		private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kurzanleitungToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem internetseiteBesuchenGaldaNorToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
		private System.Windows.Forms.ToolStripMenuItem hintergrundGrünToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gruenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem weissToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem schwarzToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem grauToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mehrToolStripMenuItem;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem spielBeendenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomIn;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomOut;
		private System.Windows.Forms.ToolStripMenuItem vorschauToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem schachtelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem shakeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aufsammelnToolStripMenuItem;
		private System.Windows.Forms.Label labelCreationProgress;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveUrkunde;
		private System.Windows.Forms.SaveFileDialog saveFileDialogUrkunde;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProperties;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem bildLadenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfig;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTileList;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEndPuzzle;
		private System.Windows.Forms.ToolStripMenuItem vollbildToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuLayers;
		private System.Windows.Forms.ToolStripMenuItem menuLayer1;
		private System.Windows.Forms.ToolStripMenuItem menuLayer2;
		private System.Windows.Forms.ToolStripMenuItem menuLayer3;
		private System.Windows.Forms.ToolStripMenuItem menuLayer4;
		private System.Windows.Forms.ToolStripMenuItem menuLayer5;
		private System.Windows.Forms.ToolStripMenuItem menuLayer6;
		private System.Windows.Forms.ToolStripMenuItem menuLayer7;
		private System.Windows.Forms.ToolStripMenuItem menuLayer8;
		private System.Windows.Forms.ToolStripMenuItem menuLayer9;
		private System.Windows.Forms.ToolStripMenuItem menuLayer10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer1;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer2;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer3;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer4;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer5;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer6;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer7;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer8;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer9;
		private System.Windows.Forms.ToolStripMenuItem menuMoveToLayer10;
		private System.Windows.Forms.ToolStripMenuItem neuesPuzzleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveFinished;
        private System.Windows.Forms.SaveFileDialog saveFileDialogFinishedPuzzle;
        private System.Windows.Forms.ToolStripMenuItem vorschaubildKleinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorschaubildMittelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorschaubildGroßToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorschaubildRiesigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
	}
}
