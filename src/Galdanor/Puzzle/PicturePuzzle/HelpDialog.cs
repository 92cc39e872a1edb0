/*
 * Modal help window that shows the read-only, vertically scrolling help text from the resources.
 * Its single button is both the accept and the cancel button, so Enter, Escape and a click each
 * close the dialog with DialogResult.OK. Anchors make the text box grow with the window and keep
 * the button at the bottom right. The constructor fills the icon and text after
 * InitializeComponent, because the controls do not exist before that call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Galdanor.Puzzle.PicturePuzzle
	{
	public class HelpDialog : Form
		{
		IContainer components;
		private TextBox textBox1;
		private Button buttonClose;

		protected override void Dispose (bool disposing)
			{
			// Only the designer container is disposed here; the controls are disposed through the
			// form's own Controls collection by base.Dispose.
			if (disposing && (components != null))
				components.Dispose ();
			base.Dispose (disposing);
			}

		public HelpDialog ()
			{
			InitializeComponent ();

			Icon = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.PicturePuzzle;
			// The text comes from the resources rather than the designer, so editing the help text
			// does not require changing this form.
			textBox1.Text = global::Galdanor.Puzzle.PicturePuzzle.Properties.Resources.HelpText;
			}

		private void InitializeComponent ()
			{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(12, 12);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(486, 375);
			this.textBox1.TabIndex = 1;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			// Returning OK here together with the Accept/Cancel settings below means every way of
			// closing yields the same result, so callers need not check it.
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(423, 393);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			// The button takes tab index 0, so it holds the focus on open and the read-only text
			// box does not.
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Schließen";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// HelpDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Using the same button as the cancel button makes Escape close the dialog as well.
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(510, 428);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.textBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kurzanleitung";
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		}
	}
