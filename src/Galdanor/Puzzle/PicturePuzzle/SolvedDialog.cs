/*
 * A fixed-size modal form shown once a puzzle is solved: it shows a congratulation, takes a name
 * in a text box and closes through its OK button. Callers read PlayerName after ShowDialog
 * returns.
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that congratulates on the solved puzzle and asks for the name
    /// on the certificate.
    /// </summary>
    internal class SolvedDialog : Form
    {
        private IContainer components;
        private Label labelCongratulation;
        private Label labelName;
        private TextBox textBoxName;
        private Button buttonOK;

        public SolvedDialog()
        {
            this.InitializeComponent();

            this.Icon = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.PicturePuzzle;
        }

        /// <summary>
        /// Gets or sets the name on the certificate; never <c>null</c>.
        /// </summary>
        public string PlayerName
        {
            // Returns the text exactly as typed, with no trimming, and a set replaces the box
            // contents.
            get { return this.textBoxName.Text; }
            set { this.textBoxName.Text = value; }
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
            this.labelCongratulation = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCongratulation
            // 
            this.labelCongratulation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCongratulation.Location = new System.Drawing.Point(12, 9);
            this.labelCongratulation.Name = "labelCongratulation";
            this.labelCongratulation.Size = new System.Drawing.Size(360, 50);
            this.labelCongratulation.TabIndex = 0;
            this.labelCongratulation.Text = "Herzlichen Glückwunsch!\nDu hast das Puzzle gelöst.";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 68);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(150, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "&Name für die Urkunde:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(15, 84);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(357, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(297, 116);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // SolvedDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(384, 151);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelCongratulation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolvedDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gelöst";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
