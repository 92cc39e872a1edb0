/*
 * Asks whether to quit, and whether to save the game for the next start. Both properties read and
 * write the check box directly, so they work only after the constructor has run: set them before
 * ShowDialog, and read SaveLastGame after it returns. Enter chooses buttonYes (Yes) and Escape
 * chooses buttonCancel (Cancel).
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that asks whether to quit the game and whether to save it for
    /// the next start. <c>ShowDialog</c> returns <c>DialogResult.Yes</c> to quit.
    /// </summary>
    internal class CloseGameDialog : Form
    {
        private IContainer components;
        private Label labelQuestion;
        private CheckBox checkBoxSaveLastGame;
        private Button buttonYes;
        private Button buttonCancel;

        public CloseGameDialog()
        {
            this.InitializeComponent();

            this.Icon = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.PicturePuzzle;
        }

        /// <summary>
        /// Gets or sets whether there is a game that can be saved.
        /// </summary>
        public bool CanSaveLastGame
        {
            // A disabled check box keeps its Checked state, so SaveLastGame reports whatever was
            // last set even while CanSaveLastGame is false.
            get { return this.checkBoxSaveLastGame.Enabled; }
            set { this.checkBoxSaveLastGame.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets whether the game is saved for the next start.
        /// </summary>
        public bool SaveLastGame
        {
            get { return this.checkBoxSaveLastGame.Checked; }
            set { this.checkBoxSaveLastGame.Checked = value; }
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
            this.labelQuestion = new System.Windows.Forms.Label();
            this.checkBoxSaveLastGame = new System.Windows.Forms.CheckBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.AutoSize = true;
            this.labelQuestion.Location = new System.Drawing.Point(12, 15);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(200, 13);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "Soll das Bilder-Puzzle beendet werden?";
            // 
            // checkBoxSaveLastGame
            // 
            this.checkBoxSaveLastGame.AutoSize = true;
            this.checkBoxSaveLastGame.Location = new System.Drawing.Point(15, 44);
            this.checkBoxSaveLastGame.Name = "checkBoxSaveLastGame";
            this.checkBoxSaveLastGame.Size = new System.Drawing.Size(290, 17);
            this.checkBoxSaveLastGame.TabIndex = 1;
            this.checkBoxSaveLastGame.Text = "&Spielstand für den nächsten Start speichern";
            this.checkBoxSaveLastGame.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(186, 76);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 23);
            this.buttonYes.TabIndex = 2;
            this.buttonYes.Text = "&Beenden";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CloseGameDialog
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 111);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.checkBoxSaveLastGame);
            this.Controls.Add(this.labelQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseGameDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Spiel beenden";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
