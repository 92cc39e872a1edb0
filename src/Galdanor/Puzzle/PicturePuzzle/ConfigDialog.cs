/*
 * A modal settings form that copies a GameConfig into tabbed controls and builds a new one back
 * from them. The Config setter loads values, clamping out-of-range indexes, then calls
 * EnableDisableControls so dependent controls match. The getter reads the current control state
 * into a fresh object on every access. Change handlers rerun EnableDisableControls while the user
 * edits, and each layer button locates its color swatch label by a name built from its Tag. OK
 * sets DialogResult in code, while Cancel gets it from the button's DialogResult property.
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ConfigDialog : Form
    {
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancel;
        private CheckBox checkBoxEndDialog;
        private CheckBox checkBoxAutoSave;
        private CheckBox checkBoxAutoLoad;
        private CheckBox checkBoxPuzzleRectangle;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label1;
        private CheckBox checkBoxAutoSnap;
        private GroupBox groupBox4;
        private Label label5;
        private ComboBox comboBoxTileJoinMethod;
        private Label label7;
        private TabControl tabControl1;
        private TabPage tabPageGeneral;
        private TabPage tabPageView;
        private TabPage tabPageAdvanced;
        private GroupBox groupBox5;
        private Label label6;
        private CheckBox checkBoxNoPreviewGeneration;
        private CheckBox checkBoxNoAutoPreview;
        private GroupBox groupBox6;
        private Label label8;
        private CheckBox checkBoxCollectTilesAsk;
        private CheckBox checkBoxCollectTilesEnable;
        private GroupBox groupBox7;
        private CheckBox checkBoxCreateUrkunde;
        private GroupBox groupBox1;
        private Label label4;
        private ComboBox comboBoxBorderLevel;
        private Label label3;
        private ComboBox comboBoxBorderTyp;
        private Label label2;
        private CheckBox checkBoxPreviewAlwaysForeground;
        private GroupBox groupBox8;
        private Label label10;
        private ComboBox comboBoxScaleMode;
        private Label label9;
        private TabPage tabPageSound;
        private GroupBox groupBoxSound;
        private CheckBox checkBoxPlayLockSound;
        private CheckBox checkBoxPlayJoinSound;
        private TabPage tabPageColors;
        private GroupBox groupBoxLayerColors;
        private Label label12;
        private Button buttonLayer1Color;
        private Label labelLayer1Color;
        /// <summary>
        /// One dialog shared by every layer button; ChooseLayerColor seeds it with the swatch's
        /// current color before each use.
        /// </summary>
        private ColorDialog colorDialog1;
        private Button buttonLayer0Color;
        private Label labelLayer0Color;
        private Button buttonLayer9Color;
        private Label labelLayer9Color;
        private Button buttonLayer8Color;
        private Label labelLayer8Color;
        private Button buttonLayer7Color;
        private Label labelLayer7Color;
        private Button buttonLayer6Color;
        private Label labelLayer6Color;
        private Button buttonLayer5Color;
        private Label labelLayer5Color;
        private Button buttonLayer4Color;
        private Label labelLayer4Color;
        private Button buttonLayer3Color;
        private Label labelLayer3Color;
        private Button buttonLayer2Color;
        private Label labelLayer2Color;
        private Button buttonCompileLibs;
        private GroupBox groupBox9;
        private CheckBox checkBoxHideChestTexture;
        private Label label13;

        /// <summary>
        /// InitializeComponent must run before Config is set, because the setter checks combo box
        /// Items.Count and writes SelectedIndex.
        /// </summary>
        public ConfigDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get or set a config
        /// </summary>
        public GameConfig Config
        {
            get
            {
                // Each read returns a new snapshot, so changing the result does not affect the
                // dialog, and two reads give two independent objects.
                GameConfig config = new GameConfig();
                // BorderMode, BorderLevel and ScaleMode copy SelectedIndex unchanged, so they are
                // -1 when nothing is selected.
                config.BorderMode = comboBoxBorderTyp.SelectedIndex;
                config.BorderLevel = comboBoxBorderLevel.SelectedIndex;
                config.ShowEndDialog = checkBoxEndDialog.Checked;
                config.AutoSave = checkBoxAutoSave.Checked;
                config.AutoLoad = checkBoxAutoLoad.Checked;
                config.ShowPuzzleRectangle = checkBoxPuzzleRectangle.Checked;
                config.AutoSnap = checkBoxAutoSnap.Checked;
                // Only the join method has a getter-side fallback, which is 1 when no entry is
                // selected.
                config.TileJoinMethod = (comboBoxTileJoinMethod.SelectedIndex >= 0) ?
                        comboBoxTileJoinMethod.SelectedIndex : 1;
                // Encoding: 0 means both boxes unchecked, 1 means only NoAutoPreview is checked,
                // and 2 means both are checked. NoPreviewGeneration is ignored while NoAutoPreview
                // is unchecked, which matches its disabled state.
                config.PreviewMode = checkBoxNoAutoPreview.Checked ?
                        (checkBoxNoPreviewGeneration.Checked ? 2 : 1) :
                        0;
                // Encoding: 2 means the command is disabled, 1 means enabled with the confirmation
                // prompt, and 0 means enabled without it. The Ask box is ignored when Enable is
                // unchecked.
                config.CollectTilesMode = checkBoxCollectTilesEnable.Checked ?
                                          (checkBoxCollectTilesAsk.Checked ? 1 : 0) :
                                          2;
                config.CreateUrkunde = checkBoxCreateUrkunde.Checked;
                config.PreviewAlwaysForeground = checkBoxPreviewAlwaysForeground.Checked;
                config.ScaleMode = comboBoxScaleMode.SelectedIndex;
                config.PlayJoinSound = checkBoxPlayJoinSound.Checked;
                config.PlayLockSound = checkBoxPlayLockSound.Checked;
                // The swatch labels' BackColor is the only storage for the chosen colors, and
                // indexes 0 to 9 are written. The Tag "0" button is captioned as the tenth layer.
                config.BackgroundColorLayer[1] = labelLayer1Color.BackColor;
                config.BackgroundColorLayer[2] = labelLayer2Color.BackColor;
                config.BackgroundColorLayer[3] = labelLayer3Color.BackColor;
                config.BackgroundColorLayer[4] = labelLayer4Color.BackColor;
                config.BackgroundColorLayer[5] = labelLayer5Color.BackColor;
                config.BackgroundColorLayer[6] = labelLayer6Color.BackColor;
                config.BackgroundColorLayer[7] = labelLayer7Color.BackColor;
                config.BackgroundColorLayer[8] = labelLayer8Color.BackColor;
                config.BackgroundColorLayer[9] = labelLayer9Color.BackColor;
                config.BackgroundColorLayer[0] = labelLayer0Color.BackColor;
                config.ChestMode = checkBoxHideChestTexture.Checked ?
                          1 : 0;
                return config;
            }
            set
            {
                // A null value leaves every control and the enabled states unchanged.
                if (value == null) return;
                int borderTyp = value.BorderMode;
                int borderLevel = value.BorderLevel;
                // The four border types give valid indexes 0 to 3; anything else selects index 0.
                if ((borderTyp < 0) || (borderTyp >= comboBoxBorderTyp.Items.Count))
                {
                    borderTyp = 0;
                }
                comboBoxBorderTyp.SelectedIndex = borderTyp;
                if ((borderLevel < 0) || (borderLevel >= comboBoxBorderLevel.Items.Count))
                {
                    // Out-of-range levels, for example 12 or -1, become 4, the fifth of the ten
                    // entries ("50%").
                    borderLevel = 4;
                }
                comboBoxBorderLevel.SelectedIndex = borderLevel;
                checkBoxEndDialog.Checked = value.ShowEndDialog;
                checkBoxAutoSave.Checked = value.AutoSave;
                checkBoxAutoLoad.Checked = value.AutoLoad;
                checkBoxPuzzleRectangle.Checked = value.ShowPuzzleRectangle;
                checkBoxAutoSnap.Checked = value.AutoSnap;
                int joinMethod = value.TileJoinMethod;
                if ((joinMethod < 0) || (joinMethod >= comboBoxTileJoinMethod.Items.Count))
                {
                    joinMethod = 0;
                }
                comboBoxTileJoinMethod.SelectedIndex = joinMethod;
                // Decoding mirrors the getter: 2 checks both boxes, 1 checks only NoAutoPreview,
                // and 0 checks neither. Values above 2 act like 2, so they read back as 2.
                checkBoxNoAutoPreview.Checked = (value.PreviewMode > 0);
                checkBoxNoPreviewGeneration.Checked = (value.PreviewMode > 1);
                // Mode 2 leaves Enable unchecked but Ask checked, so Ask stays checked while
                // disabled. A value such as 3 checks both boxes and reads back as 1.
                checkBoxCollectTilesEnable.Checked = (value.CollectTilesMode != 2);
                checkBoxCollectTilesAsk.Checked = (value.CollectTilesMode != 0);
                checkBoxCreateUrkunde.Checked = value.CreateUrkunde;
                checkBoxPreviewAlwaysForeground.Checked = value.PreviewAlwaysForeground;
                int scaleMode = value.ScaleMode;
                // Clamped to the three list entries by a fixed bound instead of Items.Count: -1
                // becomes 0 and 5 becomes 2.
                if (scaleMode < 0) scaleMode = 0;
                if (scaleMode > 2) scaleMode = 2;
                comboBoxScaleMode.SelectedIndex = scaleMode;
                checkBoxPlayJoinSound.Checked = value.PlayJoinSound;
                checkBoxPlayLockSound.Checked = value.PlayLockSound;

                labelLayer1Color.BackColor = value.BackgroundColorLayer[1];
                labelLayer2Color.BackColor = value.BackgroundColorLayer[2];
                labelLayer3Color.BackColor = value.BackgroundColorLayer[3];
                labelLayer4Color.BackColor = value.BackgroundColorLayer[4];
                labelLayer5Color.BackColor = value.BackgroundColorLayer[5];
                labelLayer6Color.BackColor = value.BackgroundColorLayer[6];
                labelLayer7Color.BackColor = value.BackgroundColorLayer[7];
                labelLayer8Color.BackColor = value.BackgroundColorLayer[8];
                labelLayer9Color.BackColor = value.BackgroundColorLayer[9];
                labelLayer0Color.BackColor = value.BackgroundColorLayer[0];

                // Any nonzero ChestMode checks the box, and the getter writes back only 0 or 1.
                checkBoxHideChestTexture.Checked = value.ChestMode != 0;

                // CheckedChanged and SelectedIndexChanged fire only when a value actually changes,
                // so this explicit call refreshes the enabled states even if nothing changed.
                EnableDisableControls();
            }
        }

        /// <summary>
        /// Adjust some controls according to which functions are enabled
        /// </summary>
        private void EnableDisableControls()
        {
            Boolean value;

            // Border strength can be edited only when a border type other than the first entry is
            // selected.
            value = 0 != comboBoxBorderTyp.SelectedIndex;
            comboBoxBorderLevel.Enabled = value;

            // Disabling a dependent control does not clear it. The getter still stores AutoSnap
            // while it is disabled, but it masks NoPreviewGeneration and CollectTilesAsk.
            value = checkBoxPuzzleRectangle.Checked;
            checkBoxAutoSnap.Enabled = value;

            value = checkBoxNoAutoPreview.Checked;
            checkBoxNoPreviewGeneration.Enabled = value;

            value = checkBoxCollectTilesEnable.Checked;
            checkBoxCollectTilesAsk.Enabled = value;
        }

        /// <summary>
        /// Cancelling the color dialog leaves the label's color unchanged.
        /// </summary>
        private void ChooseLayerColor(Label label)
        {
            colorDialog1.Color = label.BackColor;
            if (System.Windows.Forms.DialogResult.OK == colorDialog1.ShowDialog())
            {
                label.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; the caller then reads Config.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// This handler and the three below only recompute which dependent controls are enabled.
        /// </summary>
        private void comboBoxBorderTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void checkBoxPuzzleRectangle_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void checkBoxNoAutoPreview_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void checkBoxCollectTilesEnable_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        /// <summary>
        /// Tag "3" becomes "labelLayer3Color", which is searched only among groupBoxLayerColors'
        /// direct children. A missing or non-string Tag, no match, several matches, or a non-Label
        /// control make the handler return without doing anything.
        /// </summary>
        private void buttonLayerColor_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;
            string layerNo = button.Tag as String;
            if (String.IsNullOrEmpty(layerNo)) return;
            layerNo = "labelLayer" + layerNo + "Color";
            Control[] controls = groupBoxLayerColors.Controls.Find(layerNo, false);
            Label label = ((controls.Length == 1) ? controls[0] as Label : null);
            if (label == null) return;
            ChooseLayerColor(label);
        }

        /// <summary>
        /// Opens the compiler dialog modally with this form as owner and disposes it afterwards.
        /// Exceptions from creating or showing it are shown in a message box and not rethrown.
        /// </summary>
        private void buttonCompileLibs_Click(object sender, EventArgs e)
        {
            try
            {
                using (PuzzleCompilerDialog dlg = new PuzzleCompilerDialog())
                {
                    dlg.Owner = this;
                    dlg.ShowDialog();
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message, "Fehler");
                return;
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release itself and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the control Names and the button Tags "0" to "9" that
        /// buttonLayerColor_Click relies on. The order of combo box items defines the integers
        /// stored in GameConfig.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigDialog));
            buttonOk = new Button();
            buttonCancel = new Button();
            checkBoxEndDialog = new CheckBox();
            checkBoxAutoSave = new CheckBox();
            checkBoxAutoLoad = new CheckBox();
            checkBoxPuzzleRectangle = new CheckBox();
            groupBox2 = new GroupBox();
            label1 = new Label();
            checkBoxAutoSnap = new CheckBox();
            groupBox3 = new GroupBox();
            groupBox4 = new GroupBox();
            label5 = new Label();
            comboBoxTileJoinMethod = new ComboBox();
            label7 = new Label();
            tabControl1 = new TabControl();
            tabPageGeneral = new TabPage();
            groupBox7 = new GroupBox();
            checkBoxCreateUrkunde = new CheckBox();
            groupBox6 = new GroupBox();
            label8 = new Label();
            checkBoxCollectTilesAsk = new CheckBox();
            checkBoxCollectTilesEnable = new CheckBox();
            tabPageView = new TabPage();
            groupBox8 = new GroupBox();
            label10 = new Label();
            comboBoxScaleMode = new ComboBox();
            label9 = new Label();
            groupBox1 = new GroupBox();
            label4 = new Label();
            comboBoxBorderLevel = new ComboBox();
            label3 = new Label();
            comboBoxBorderTyp = new ComboBox();
            label2 = new Label();
            groupBox5 = new GroupBox();
            checkBoxPreviewAlwaysForeground = new CheckBox();
            label6 = new Label();
            checkBoxNoPreviewGeneration = new CheckBox();
            checkBoxNoAutoPreview = new CheckBox();
            tabPageColors = new TabPage();
            groupBoxLayerColors = new GroupBox();
            buttonLayer0Color = new Button();
            labelLayer0Color = new Label();
            buttonLayer9Color = new Button();
            labelLayer9Color = new Label();
            buttonLayer8Color = new Button();
            labelLayer8Color = new Label();
            buttonLayer7Color = new Button();
            labelLayer7Color = new Label();
            buttonLayer6Color = new Button();
            labelLayer6Color = new Label();
            buttonLayer5Color = new Button();
            labelLayer5Color = new Label();
            buttonLayer4Color = new Button();
            labelLayer4Color = new Label();
            buttonLayer3Color = new Button();
            labelLayer3Color = new Label();
            buttonLayer2Color = new Button();
            labelLayer2Color = new Label();
            label12 = new Label();
            buttonLayer1Color = new Button();
            labelLayer1Color = new Label();
            tabPageSound = new TabPage();
            groupBoxSound = new GroupBox();
            checkBoxPlayLockSound = new CheckBox();
            checkBoxPlayJoinSound = new CheckBox();
            tabPageAdvanced = new TabPage();
            buttonCompileLibs = new Button();
            colorDialog1 = new ColorDialog();
            groupBox9 = new GroupBox();
            label13 = new Label();
            checkBoxHideChestTexture = new CheckBox();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox6.SuspendLayout();
            tabPageView.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            tabPageColors.SuspendLayout();
            groupBoxLayerColors.SuspendLayout();
            tabPageSound.SuspendLayout();
            groupBoxSound.SuspendLayout();
            tabPageAdvanced.SuspendLayout();
            groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonOk.Location = new Point(145, 418);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.TabIndex = 3;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new Point(317, 418);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxEndDialog
            // 
            checkBoxEndDialog.AutoSize = true;
            checkBoxEndDialog.Location = new Point(17, 25);
            checkBoxEndDialog.Name = "checkBoxEndDialog";
            checkBoxEndDialog.Size = new Size(195, 17);
            checkBoxEndDialog.TabIndex = 0;
            checkBoxEndDialog.Text = "&Vor dem Beenden des Spiels fragen";
            checkBoxEndDialog.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSave
            // 
            checkBoxAutoSave.AutoSize = true;
            checkBoxAutoSave.Location = new Point(17, 48);
            checkBoxAutoSave.Name = "checkBoxAutoSave";
            checkBoxAutoSave.Size = new Size(406, 17);
            checkBoxAutoSave.TabIndex = 1;
            checkBoxAutoSave.Text = "S&pielstand beim Beenden automatisch speichern (falls nicht anders angebgeben)";
            checkBoxAutoSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoLoad
            // 
            checkBoxAutoLoad.AutoSize = true;
            checkBoxAutoLoad.Location = new Point(17, 71);
            checkBoxAutoLoad.Name = "checkBoxAutoLoad";
            checkBoxAutoLoad.Size = new Size(297, 17);
            checkBoxAutoLoad.TabIndex = 2;
            checkBoxAutoLoad.Text = "&Beim Starten automatisch gespeicherten Spielstand laden";
            checkBoxAutoLoad.UseVisualStyleBackColor = true;
            // 
            // checkBoxPuzzleRectangle
            // 
            checkBoxPuzzleRectangle.AutoSize = true;
            checkBoxPuzzleRectangle.Location = new Point(17, 25);
            checkBoxPuzzleRectangle.Name = "checkBoxPuzzleRectangle";
            checkBoxPuzzleRectangle.Size = new Size(191, 17);
            checkBoxPuzzleRectangle.TabIndex = 0;
            checkBoxPuzzleRectangle.Text = "&Rechteck in Puzzlegröße anzeigen";
            checkBoxPuzzleRectangle.UseVisualStyleBackColor = true;
            checkBoxPuzzleRectangle.CheckedChanged += new EventHandler(checkBoxPuzzleRectangle_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(checkBoxAutoSnap);
            groupBox2.Controls.Add(checkBoxPuzzleRectangle);
            groupBox2.Location = new Point(6, 186);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(509, 81);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Puzzlerechteck";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label1.BackColor = SystemColors.Info;
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.ForeColor = SystemColors.InfoText;
            label1.Location = new Point(210, 16);
            label1.Name = "label1";
            label1.Size = new Size(293, 58);
            label1.TabIndex = 5;
            label1.Text = resources.GetString("label1.Text");
            // 
            // checkBoxAutoSnap
            // 
            checkBoxAutoSnap.AutoSize = true;
            checkBoxAutoSnap.Location = new Point(37, 48);
            checkBoxAutoSnap.Name = "checkBoxAutoSnap";
            checkBoxAutoSnap.Size = new Size(159, 17);
            checkBoxAutoSnap.TabIndex = 1;
            checkBoxAutoSnap.Text = "&Einrasten im Puzzlerechteck";
            checkBoxAutoSnap.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox3.Controls.Add(checkBoxAutoSave);
            groupBox3.Controls.Add(checkBoxEndDialog);
            groupBox3.Controls.Add(checkBoxAutoLoad);
            groupBox3.Location = new Point(7, 10);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(509, 100);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Starten und Beenden";
            // 
            // groupBox4
            // 
            groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox4.Controls.Add(label5);
            groupBox4.Controls.Add(comboBoxTileJoinMethod);
            groupBox4.Controls.Add(label7);
            groupBox4.Location = new Point(6, 16);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(509, 141);
            groupBox4.TabIndex = 5;
            groupBox4.TabStop = false;
            groupBox4.Text = "Erweitert";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(11, 20);
            label5.Name = "label5";
            label5.Size = new Size(197, 13);
            label5.TabIndex = 0;
            label5.Text = "Verbindungsalgorithmus für Puzzle-Teile:";
            // 
            // comboBoxTileJoinMethod
            // 
            comboBoxTileJoinMethod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBoxTileJoinMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTileJoinMethod.FormattingEnabled = true;
            comboBoxTileJoinMethod.Items.AddRange(new object[] {
                "Originaler Algorithmus (bis V1.4)",
                "Alternativer Algorithmus (ab V1.5)",
                "Software-Emulation (ab V1.5)"});
            comboBoxTileJoinMethod.Location = new Point(214, 17);
            comboBoxTileJoinMethod.Name = "comboBoxTileJoinMethod";
            comboBoxTileJoinMethod.Size = new Size(288, 21);
            comboBoxTileJoinMethod.TabIndex = 1;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label7.BackColor = SystemColors.Info;
            label7.BorderStyle = BorderStyle.Fixed3D;
            label7.ForeColor = SystemColors.InfoText;
            label7.Location = new Point(14, 45);
            label7.Name = "label7";
            label7.Size = new Size(488, 85);
            label7.TabIndex = 4;
            label7.Text = resources.GetString("label7.Text");
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabPageGeneral);
            tabControl1.Controls.Add(tabPageView);
            tabControl1.Controls.Add(tabPageColors);
            tabControl1.Controls.Add(tabPageSound);
            tabControl1.Controls.Add(tabPageAdvanced);
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(530, 412);
            tabControl1.TabIndex = 6;
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.BackColor = SystemColors.Control;
            tabPageGeneral.Controls.Add(groupBox7);
            tabPageGeneral.Controls.Add(groupBox6);
            tabPageGeneral.Controls.Add(groupBox3);
            tabPageGeneral.Location = new Point(4, 22);
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Padding = new Padding(3);
            tabPageGeneral.Size = new Size(522, 386);
            tabPageGeneral.TabIndex = 0;
            tabPageGeneral.Text = "Spiel";
            // 
            // groupBox7
            // 
            groupBox7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox7.Controls.Add(checkBoxCreateUrkunde);
            groupBox7.Location = new Point(7, 118);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(509, 54);
            groupBox7.TabIndex = 3;
            groupBox7.TabStop = false;
            groupBox7.Text = "Urkunde";
            // 
            // checkBoxCreateUrkunde
            // 
            checkBoxCreateUrkunde.AutoSize = true;
            checkBoxCreateUrkunde.Location = new Point(17, 25);
            checkBoxCreateUrkunde.Name = "checkBoxCreateUrkunde";
            checkBoxCreateUrkunde.Size = new Size(211, 17);
            checkBoxCreateUrkunde.TabIndex = 0;
            checkBoxCreateUrkunde.Text = "&Urkunde erzeugen, wenn Puzzle gelöst";
            checkBoxCreateUrkunde.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            groupBox6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox6.Controls.Add(label8);
            groupBox6.Controls.Add(checkBoxCollectTilesAsk);
            groupBox6.Controls.Add(checkBoxCollectTilesEnable);
            groupBox6.Location = new Point(7, 180);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(509, 80);
            groupBox6.TabIndex = 3;
            groupBox6.TabStop = false;
            groupBox6.Text = "Einzelteile aufsammeln";
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label8.BackColor = SystemColors.Info;
            label8.BorderStyle = BorderStyle.Fixed3D;
            label8.ForeColor = SystemColors.InfoText;
            label8.Location = new Point(194, 15);
            label8.Name = "label8";
            label8.Size = new Size(308, 56);
            label8.TabIndex = 5;
            label8.Text = resources.GetString("label8.Text");
            // 
            // checkBoxCollectTilesAsk
            // 
            checkBoxCollectTilesAsk.Location = new Point(36, 40);
            checkBoxCollectTilesAsk.Name = "checkBoxCollectTilesAsk";
            checkBoxCollectTilesAsk.Size = new Size(160, 32);
            checkBoxCollectTilesAsk.TabIndex = 1;
            checkBoxCollectTilesAsk.Text = "S&icherheitsabfrage vor Aufsammeln der Einzelteile";
            checkBoxCollectTilesAsk.UseVisualStyleBackColor = true;
            // 
            // checkBoxCollectTilesEnable
            // 
            checkBoxCollectTilesEnable.AutoSize = true;
            checkBoxCollectTilesEnable.Location = new Point(17, 21);
            checkBoxCollectTilesEnable.Name = "checkBoxCollectTilesEnable";
            checkBoxCollectTilesEnable.Size = new Size(105, 17);
            checkBoxCollectTilesEnable.TabIndex = 0;
            checkBoxCollectTilesEnable.Text = "B&efehl aktivieren";
            checkBoxCollectTilesEnable.UseVisualStyleBackColor = true;
            checkBoxCollectTilesEnable.CheckedChanged += new EventHandler(checkBoxCollectTilesEnable_CheckedChanged);
            // 
            // tabPageView
            // 
            tabPageView.BackColor = SystemColors.Control;
            tabPageView.Controls.Add(groupBox8);
            tabPageView.Controls.Add(groupBox1);
            tabPageView.Controls.Add(groupBox5);
            tabPageView.Controls.Add(groupBox2);
            tabPageView.Location = new Point(4, 22);
            tabPageView.Name = "tabPageView";
            tabPageView.Size = new Size(522, 386);
            tabPageView.TabIndex = 3;
            tabPageView.Text = "Anzeige";
            // 
            // groupBox8
            // 
            groupBox8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox8.Controls.Add(label10);
            groupBox8.Controls.Add(comboBoxScaleMode);
            groupBox8.Controls.Add(label9);
            groupBox8.Location = new Point(6, 101);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(509, 81);
            groupBox8.TabIndex = 6;
            groupBox8.TabStop = false;
            groupBox8.Text = "Bild-Skalierung";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(6, 17);
            label10.Name = "label10";
            label10.Size = new Size(251, 13);
            label10.TabIndex = 5;
            label10.Text = "&Anpassung der Bildhöhe/-breite auf die Teileanzahl:";
            // 
            // comboBoxScaleMode
            // 
            comboBoxScaleMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxScaleMode.FormattingEnabled = true;
            comboBoxScaleMode.Items.AddRange(new object[] {
                "Bild vergrößern (am Rand Streifen anfügen)",
                "Bild verkleinern (Randstreifen wegschneiden)",
                "Bild verzerren (abweichendes Seitenverhältnis)"});
            comboBoxScaleMode.Location = new Point(6, 33);
            comboBoxScaleMode.Name = "comboBoxScaleMode";
            comboBoxScaleMode.Size = new Size(276, 21);
            comboBoxScaleMode.TabIndex = 5;
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label9.BackColor = SystemColors.Info;
            label9.BorderStyle = BorderStyle.Fixed3D;
            label9.ForeColor = SystemColors.InfoText;
            label9.Location = new Point(288, 16);
            label9.Name = "label9";
            label9.Size = new Size(215, 58);
            label9.TabIndex = 5;
            label9.Text = "Geladene Bilder passen oftmals nicht genau zum Teileraster eines Puzzles. Hier kann eingestellt werden, wie das Bild auf die Puzzle-Größe angepasst wird.";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(comboBoxBorderLevel);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(comboBoxBorderTyp);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new Point(6, 9);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(509, 86);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Umrandung der Puzzleteile";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(14, 28);
            label4.Name = "label4";
            label4.Size = new Size(28, 13);
            label4.TabIndex = 0;
            label4.Text = "&Typ:";
            // 
            // comboBoxBorderLevel
            // 
            comboBoxBorderLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBorderLevel.FormattingEnabled = true;
            comboBoxBorderLevel.Items.AddRange(new object[] {
                "10%",
                "20%",
                "30%",
                "40%",
                "50%",
                "60%",
                "70%",
                "80%",
                "90%",
                "100%"});
            comboBoxBorderLevel.Location = new Point(61, 52);
            comboBoxBorderLevel.Name = "comboBoxBorderLevel";
            comboBoxBorderLevel.Size = new Size(116, 21);
            comboBoxBorderLevel.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(14, 55);
            label3.Name = "label3";
            label3.Size = new Size(41, 13);
            label3.TabIndex = 2;
            label3.Text = "&Stärke:";
            // 
            // comboBoxBorderTyp
            // 
            comboBoxBorderTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBorderTyp.FormattingEnabled = true;
            comboBoxBorderTyp.Items.AddRange(new object[] {
                "Keine",
                "Dunkler",
                "Heller",
                "3D"});
            comboBoxBorderTyp.Location = new Point(61, 25);
            comboBoxBorderTyp.Name = "comboBoxBorderTyp";
            comboBoxBorderTyp.Size = new Size(116, 21);
            comboBoxBorderTyp.TabIndex = 1;
            comboBoxBorderTyp.SelectedIndexChanged += new EventHandler(comboBoxBorderTyp_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.BackColor = SystemColors.Info;
            label2.BorderStyle = BorderStyle.Fixed3D;
            label2.ForeColor = SystemColors.InfoText;
            label2.Location = new Point(194, 27);
            label2.Name = "label2";
            label2.Size = new Size(309, 47);
            label2.TabIndex = 4;
            label2.Text = "Diese Einstellung wird nur beim Erstellen des Puzzles beachtet. Bei bereits bestehenden Puzzles kann dies nicht mehr geändert werden.";
            // 
            // groupBox5
            // 
            groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox5.Controls.Add(checkBoxPreviewAlwaysForeground);
            groupBox5.Controls.Add(label6);
            groupBox5.Controls.Add(checkBoxNoPreviewGeneration);
            groupBox5.Controls.Add(checkBoxNoAutoPreview);
            groupBox5.Location = new Point(6, 272);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(509, 107);
            groupBox5.TabIndex = 6;
            groupBox5.TabStop = false;
            groupBox5.Text = "Vorschau";
            // 
            // checkBoxPreviewAlwaysForeground
            // 
            checkBoxPreviewAlwaysForeground.AutoSize = true;
            checkBoxPreviewAlwaysForeground.Location = new Point(17, 82);
            checkBoxPreviewAlwaysForeground.Name = "checkBoxPreviewAlwaysForeground";
            checkBoxPreviewAlwaysForeground.Size = new Size(128, 17);
            checkBoxPreviewAlwaysForeground.TabIndex = 6;
            checkBoxPreviewAlwaysForeground.Text = "&Immer im Vordergrund";
            checkBoxPreviewAlwaysForeground.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label6.BackColor = SystemColors.Info;
            label6.BorderStyle = BorderStyle.Fixed3D;
            label6.ForeColor = SystemColors.InfoText;
            label6.Location = new Point(194, 16);
            label6.Name = "label6";
            label6.Size = new Size(309, 78);
            label6.TabIndex = 5;
            label6.Text = resources.GetString("label6.Text");
            // 
            // checkBoxNoPreviewGeneration
            // 
            checkBoxNoPreviewGeneration.AutoSize = true;
            checkBoxNoPreviewGeneration.Location = new Point(37, 58);
            checkBoxNoPreviewGeneration.Name = "checkBoxNoPreviewGeneration";
            checkBoxNoPreviewGeneration.Size = new Size(158, 17);
            checkBoxNoPreviewGeneration.TabIndex = 1;
            checkBoxNoPreviewGeneration.Text = "&Kein Vorschaubild erzeugen";
            checkBoxNoPreviewGeneration.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoAutoPreview
            // 
            checkBoxNoAutoPreview.Location = new Point(17, 22);
            checkBoxNoAutoPreview.Name = "checkBoxNoAutoPreview";
            checkBoxNoAutoPreview.Size = new Size(171, 30);
            checkBoxNoAutoPreview.TabIndex = 0;
            checkBoxNoAutoPreview.Text = "&Bei neuen Puzzles Vorschau nicht anzeigen";
            checkBoxNoAutoPreview.UseVisualStyleBackColor = true;
            checkBoxNoAutoPreview.CheckedChanged += new EventHandler(checkBoxNoAutoPreview_CheckedChanged);
            // 
            // tabPageColors
            // 
            tabPageColors.BackColor = SystemColors.Control;
            tabPageColors.Controls.Add(groupBoxLayerColors);
            tabPageColors.Location = new Point(4, 22);
            tabPageColors.Name = "tabPageColors";
            tabPageColors.Size = new Size(522, 386);
            tabPageColors.TabIndex = 5;
            tabPageColors.Text = "Farben";
            // 
            // groupBoxLayerColors
            // 
            groupBoxLayerColors.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLayerColors.Controls.Add(buttonLayer0Color);
            groupBoxLayerColors.Controls.Add(labelLayer0Color);
            groupBoxLayerColors.Controls.Add(buttonLayer9Color);
            groupBoxLayerColors.Controls.Add(labelLayer9Color);
            groupBoxLayerColors.Controls.Add(buttonLayer8Color);
            groupBoxLayerColors.Controls.Add(labelLayer8Color);
            groupBoxLayerColors.Controls.Add(buttonLayer7Color);
            groupBoxLayerColors.Controls.Add(labelLayer7Color);
            groupBoxLayerColors.Controls.Add(buttonLayer6Color);
            groupBoxLayerColors.Controls.Add(labelLayer6Color);
            groupBoxLayerColors.Controls.Add(buttonLayer5Color);
            groupBoxLayerColors.Controls.Add(labelLayer5Color);
            groupBoxLayerColors.Controls.Add(buttonLayer4Color);
            groupBoxLayerColors.Controls.Add(labelLayer4Color);
            groupBoxLayerColors.Controls.Add(buttonLayer3Color);
            groupBoxLayerColors.Controls.Add(labelLayer3Color);
            groupBoxLayerColors.Controls.Add(buttonLayer2Color);
            groupBoxLayerColors.Controls.Add(labelLayer2Color);
            groupBoxLayerColors.Controls.Add(label12);
            groupBoxLayerColors.Controls.Add(buttonLayer1Color);
            groupBoxLayerColors.Controls.Add(labelLayer1Color);
            groupBoxLayerColors.Location = new Point(6, 9);
            groupBoxLayerColors.Name = "groupBoxLayerColors";
            groupBoxLayerColors.Size = new Size(509, 175);
            groupBoxLayerColors.TabIndex = 2;
            groupBoxLayerColors.TabStop = false;
            groupBoxLayerColors.Text = "Ebenen-Hintergrundfarben";
            // 
            // buttonLayer0Color
            // 
            buttonLayer0Color.Location = new Point(185, 139);
            buttonLayer0Color.Name = "buttonLayer0Color";
            buttonLayer0Color.Size = new Size(75, 23);
            buttonLayer0Color.TabIndex = 22;
            buttonLayer0Color.Tag = "0";
            buttonLayer0Color.Text = "Ebene 10";
            buttonLayer0Color.UseVisualStyleBackColor = true;
            buttonLayer0Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer0Color
            // 
            labelLayer0Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer0Color.Location = new Point(144, 139);
            labelLayer0Color.Name = "labelLayer0Color";
            labelLayer0Color.Size = new Size(39, 23);
            labelLayer0Color.TabIndex = 23;
            // 
            // buttonLayer9Color
            // 
            buttonLayer9Color.Location = new Point(185, 110);
            buttonLayer9Color.Name = "buttonLayer9Color";
            buttonLayer9Color.Size = new Size(75, 23);
            buttonLayer9Color.TabIndex = 20;
            buttonLayer9Color.Tag = "9";
            buttonLayer9Color.Text = "Ebene 9";
            buttonLayer9Color.UseVisualStyleBackColor = true;
            buttonLayer9Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer9Color
            // 
            labelLayer9Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer9Color.Location = new Point(144, 110);
            labelLayer9Color.Name = "labelLayer9Color";
            labelLayer9Color.Size = new Size(39, 23);
            labelLayer9Color.TabIndex = 21;
            // 
            // buttonLayer8Color
            // 
            buttonLayer8Color.Location = new Point(185, 81);
            buttonLayer8Color.Name = "buttonLayer8Color";
            buttonLayer8Color.Size = new Size(75, 23);
            buttonLayer8Color.TabIndex = 18;
            buttonLayer8Color.Tag = "8";
            buttonLayer8Color.Text = "Ebene 8";
            buttonLayer8Color.UseVisualStyleBackColor = true;
            buttonLayer8Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer8Color
            // 
            labelLayer8Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer8Color.Location = new Point(144, 81);
            labelLayer8Color.Name = "labelLayer8Color";
            labelLayer8Color.Size = new Size(39, 23);
            labelLayer8Color.TabIndex = 19;
            // 
            // buttonLayer7Color
            // 
            buttonLayer7Color.Location = new Point(185, 52);
            buttonLayer7Color.Name = "buttonLayer7Color";
            buttonLayer7Color.Size = new Size(75, 23);
            buttonLayer7Color.TabIndex = 16;
            buttonLayer7Color.Tag = "7";
            buttonLayer7Color.Text = "Ebene 7";
            buttonLayer7Color.UseVisualStyleBackColor = true;
            buttonLayer7Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer7Color
            // 
            labelLayer7Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer7Color.Location = new Point(144, 52);
            labelLayer7Color.Name = "labelLayer7Color";
            labelLayer7Color.Size = new Size(39, 23);
            labelLayer7Color.TabIndex = 17;
            // 
            // buttonLayer6Color
            // 
            buttonLayer6Color.Location = new Point(185, 23);
            buttonLayer6Color.Name = "buttonLayer6Color";
            buttonLayer6Color.Size = new Size(75, 23);
            buttonLayer6Color.TabIndex = 14;
            buttonLayer6Color.Tag = "6";
            buttonLayer6Color.Text = "Ebene 6";
            buttonLayer6Color.UseVisualStyleBackColor = true;
            buttonLayer6Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer6Color
            // 
            labelLayer6Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer6Color.Location = new Point(144, 23);
            labelLayer6Color.Name = "labelLayer6Color";
            labelLayer6Color.Size = new Size(39, 23);
            labelLayer6Color.TabIndex = 15;
            // 
            // buttonLayer5Color
            // 
            buttonLayer5Color.Location = new Point(51, 139);
            buttonLayer5Color.Name = "buttonLayer5Color";
            buttonLayer5Color.Size = new Size(75, 23);
            buttonLayer5Color.TabIndex = 12;
            buttonLayer5Color.Tag = "5";
            buttonLayer5Color.Text = "Ebene 5";
            buttonLayer5Color.UseVisualStyleBackColor = true;
            buttonLayer5Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer5Color
            // 
            labelLayer5Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer5Color.Location = new Point(10, 139);
            labelLayer5Color.Name = "labelLayer5Color";
            labelLayer5Color.Size = new Size(39, 23);
            labelLayer5Color.TabIndex = 13;
            // 
            // buttonLayer4Color
            // 
            buttonLayer4Color.Location = new Point(51, 110);
            buttonLayer4Color.Name = "buttonLayer4Color";
            buttonLayer4Color.Size = new Size(75, 23);
            buttonLayer4Color.TabIndex = 10;
            buttonLayer4Color.Tag = "4";
            buttonLayer4Color.Text = "Ebene 4";
            buttonLayer4Color.UseVisualStyleBackColor = true;
            buttonLayer4Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer4Color
            // 
            labelLayer4Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer4Color.Location = new Point(10, 110);
            labelLayer4Color.Name = "labelLayer4Color";
            labelLayer4Color.Size = new Size(39, 23);
            labelLayer4Color.TabIndex = 11;
            // 
            // buttonLayer3Color
            // 
            buttonLayer3Color.Location = new Point(51, 81);
            buttonLayer3Color.Name = "buttonLayer3Color";
            buttonLayer3Color.Size = new Size(75, 23);
            buttonLayer3Color.TabIndex = 8;
            buttonLayer3Color.Tag = "3";
            buttonLayer3Color.Text = "Ebene 3";
            buttonLayer3Color.UseVisualStyleBackColor = true;
            buttonLayer3Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer3Color
            // 
            labelLayer3Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer3Color.Location = new Point(10, 81);
            labelLayer3Color.Name = "labelLayer3Color";
            labelLayer3Color.Size = new Size(39, 23);
            labelLayer3Color.TabIndex = 9;
            // 
            // buttonLayer2Color
            // 
            buttonLayer2Color.Location = new Point(51, 52);
            buttonLayer2Color.Name = "buttonLayer2Color";
            buttonLayer2Color.Size = new Size(75, 23);
            buttonLayer2Color.TabIndex = 6;
            buttonLayer2Color.Tag = "2";
            buttonLayer2Color.Text = "Ebene 2";
            buttonLayer2Color.UseVisualStyleBackColor = true;
            buttonLayer2Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer2Color
            // 
            labelLayer2Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer2Color.Location = new Point(10, 52);
            labelLayer2Color.Name = "labelLayer2Color";
            labelLayer2Color.Size = new Size(39, 23);
            labelLayer2Color.TabIndex = 7;
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label12.BackColor = SystemColors.Info;
            label12.BorderStyle = BorderStyle.Fixed3D;
            label12.ForeColor = SystemColors.InfoText;
            label12.Location = new Point(282, 16);
            label12.Name = "label12";
            label12.Size = new Size(217, 148);
            label12.TabIndex = 5;
            label12.Text = "Die Hintergrundfarben für die Ebenen werden nur beim Starten eines neuen Puzzles übernommen. Danach werden die Farben mit dem Puzzle zusammen in der PuzzleSave-Datei gespeichert.";
            // 
            // buttonLayer1Color
            // 
            buttonLayer1Color.Location = new Point(51, 23);
            buttonLayer1Color.Name = "buttonLayer1Color";
            buttonLayer1Color.Size = new Size(75, 23);
            buttonLayer1Color.TabIndex = 0;
            buttonLayer1Color.Tag = "1";
            buttonLayer1Color.Text = "Ebene 1";
            buttonLayer1Color.UseVisualStyleBackColor = true;
            buttonLayer1Color.Click += new EventHandler(buttonLayerColor_Click);
            // 
            // labelLayer1Color
            // 
            labelLayer1Color.BorderStyle = BorderStyle.Fixed3D;
            labelLayer1Color.Location = new Point(10, 23);
            labelLayer1Color.Name = "labelLayer1Color";
            labelLayer1Color.Size = new Size(39, 23);
            labelLayer1Color.TabIndex = 1;
            // 
            // tabPageSound
            // 
            tabPageSound.BackColor = SystemColors.Control;
            tabPageSound.Controls.Add(groupBoxSound);
            tabPageSound.Location = new Point(4, 22);
            tabPageSound.Name = "tabPageSound";
            tabPageSound.Size = new Size(522, 386);
            tabPageSound.TabIndex = 4;
            tabPageSound.Text = "Sound";
            // 
            // groupBoxSound
            // 
            groupBoxSound.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxSound.Controls.Add(checkBoxPlayLockSound);
            groupBoxSound.Controls.Add(checkBoxPlayJoinSound);
            groupBoxSound.Location = new Point(6, 9);
            groupBoxSound.Name = "groupBoxSound";
            groupBoxSound.Size = new Size(509, 80);
            groupBoxSound.TabIndex = 3;
            groupBoxSound.TabStop = false;
            groupBoxSound.Text = "Sounds";
            // 
            // checkBoxPlayLockSound
            // 
            checkBoxPlayLockSound.AutoSize = true;
            checkBoxPlayLockSound.Location = new Point(17, 48);
            checkBoxPlayLockSound.Name = "checkBoxPlayLockSound";
            checkBoxPlayLockSound.Size = new Size(206, 17);
            checkBoxPlayLockSound.TabIndex = 1;
            checkBoxPlayLockSound.Text = "Ton beim &Einrasten im Puzzlerechteck";
            checkBoxPlayLockSound.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlayJoinSound
            // 
            checkBoxPlayJoinSound.AutoSize = true;
            checkBoxPlayJoinSound.Location = new Point(17, 25);
            checkBoxPlayJoinSound.Name = "checkBoxPlayJoinSound";
            checkBoxPlayJoinSound.Size = new Size(174, 17);
            checkBoxPlayJoinSound.TabIndex = 0;
            checkBoxPlayJoinSound.Text = "&Ton beim Verbinden von Teilen";
            checkBoxPlayJoinSound.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvanced
            // 
            tabPageAdvanced.BackColor = SystemColors.Control;
            tabPageAdvanced.Controls.Add(groupBox9);
            tabPageAdvanced.Controls.Add(buttonCompileLibs);
            tabPageAdvanced.Controls.Add(groupBox4);
            tabPageAdvanced.Location = new Point(4, 22);
            tabPageAdvanced.Name = "tabPageAdvanced";
            tabPageAdvanced.Size = new Size(522, 386);
            tabPageAdvanced.TabIndex = 2;
            tabPageAdvanced.Text = "Erweitert";
            // 
            // buttonCompileLibs
            // 
            buttonCompileLibs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCompileLibs.Location = new Point(20, 347);
            buttonCompileLibs.Name = "buttonCompileLibs";
            buttonCompileLibs.Size = new Size(180, 23);
            buttonCompileLibs.TabIndex = 6;
            buttonCompileLibs.Text = "Puzzle-Bibliothek erzeugen...";
            buttonCompileLibs.UseVisualStyleBackColor = true;
            buttonCompileLibs.Click += new EventHandler(buttonCompileLibs_Click);
            // 
            // colorDialog1
            // 
            colorDialog1.FullOpen = true;
            colorDialog1.SolidColorOnly = true;
            // 
            // groupBox9
            // 
            groupBox9.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox9.Controls.Add(checkBoxHideChestTexture);
            groupBox9.Controls.Add(label13);
            groupBox9.Location = new Point(6, 163);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size(509, 114);
            groupBox9.TabIndex = 6;
            groupBox9.TabStop = false;
            groupBox9.Text = "Schachtel";
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label13.BackColor = SystemColors.Info;
            label13.BorderStyle = BorderStyle.Fixed3D;
            label13.ForeColor = SystemColors.InfoText;
            label13.Location = new Point(14, 45);
            label13.Name = "label13";
            label13.Size = new Size(488, 58);
            label13.TabIndex = 4;
            label13.Text = "Auf einigen Systemen verlangsamt die Schachtel-Textur den Bildaufbau sehr stark. Durch Ausblenden der Textur kann der Bildaufbau merklich beschleunigt werden.";
            // 
            // checkBoxHideChestTexture
            // 
            checkBoxHideChestTexture.AutoSize = true;
            checkBoxHideChestTexture.Location = new Point(14, 19);
            checkBoxHideChestTexture.Name = "checkBoxHideChestTexture";
            checkBoxHideChestTexture.Size = new Size(165, 17);
            checkBoxHideChestTexture.TabIndex = 5;
            checkBoxHideChestTexture.Text = "Schachtel-Textur ausblenden";
            checkBoxHideChestTexture.UseVisualStyleBackColor = true;
            // 
            // ConfigDialog
            // 
            this.AcceptButton = buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(531, 453);
            this.Controls.Add(tabControl1);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            tabPageView.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tabPageColors.ResumeLayout(false);
            groupBoxLayerColors.ResumeLayout(false);
            tabPageSound.ResumeLayout(false);
            groupBoxSound.ResumeLayout(false);
            groupBoxSound.PerformLayout();
            tabPageAdvanced.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
