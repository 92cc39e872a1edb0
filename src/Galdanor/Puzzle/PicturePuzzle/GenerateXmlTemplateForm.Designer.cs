namespace Galdanor.Puzzle.PicturePuzzle
{
    partial class GenerateXmlTemplateForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonBrowseFolder = new System.Windows.Forms.Button();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxInfoText = new System.Windows.Forms.TextBox();
            this.checkBoxRecursive = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCopyright = new System.Windows.Forms.TextBox();
            this.checkBoxDeactivatePreview = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.checkBoxAbsolutePaths = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Verzeichnis:";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFolder.Location = new System.Drawing.Point(95, 7);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(447, 20);
            this.textBoxFolder.TabIndex = 1;
            // 
            // buttonBrowseFolder
            // 
            this.buttonBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowseFolder.Location = new System.Drawing.Point(542, 6);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new System.Drawing.Size(30, 22);
            this.buttonBrowseFolder.TabIndex = 2;
            this.buttonBrowseFolder.Text = "...";
            this.buttonBrowseFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerate.Location = new System.Drawing.Point(416, 526);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerate.TabIndex = 8;
            this.buttonGenerate.Text = "&Generieren";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 526);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // textBoxInfoText
            // 
            this.textBoxInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInfoText.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxInfoText.ForeColor = System.Drawing.SystemColors.InfoText;
            this.textBoxInfoText.Location = new System.Drawing.Point(12, 105);
            this.textBoxInfoText.Multiline = true;
            this.textBoxInfoText.Name = "textBoxInfoText";
            this.textBoxInfoText.ReadOnly = true;
            this.textBoxInfoText.Size = new System.Drawing.Size(560, 415);
            this.textBoxInfoText.TabIndex = 7;
            // 
            // checkBoxRecursive
            // 
            this.checkBoxRecursive.AutoSize = true;
            this.checkBoxRecursive.Checked = true;
            this.checkBoxRecursive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRecursive.Location = new System.Drawing.Point(95, 33);
            this.checkBoxRecursive.Name = "checkBoxRecursive";
            this.checkBoxRecursive.Size = new System.Drawing.Size(178, 17);
            this.checkBoxRecursive.TabIndex = 3;
            this.checkBoxRecursive.Text = "&Unterverzeichnisse einschließen";
            this.checkBoxRecursive.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&Copyright-Text:";
            // 
            // textBoxCopyright
            // 
            this.textBoxCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCopyright.Location = new System.Drawing.Point(95, 56);
            this.textBoxCopyright.Name = "textBoxCopyright";
            this.textBoxCopyright.Size = new System.Drawing.Size(477, 20);
            this.textBoxCopyright.TabIndex = 5;
            // 
            // checkBoxDeactivatePreview
            // 
            this.checkBoxDeactivatePreview.AutoSize = true;
            this.checkBoxDeactivatePreview.Location = new System.Drawing.Point(95, 82);
            this.checkBoxDeactivatePreview.Name = "checkBoxDeactivatePreview";
            this.checkBoxDeactivatePreview.Size = new System.Drawing.Size(148, 17);
            this.checkBoxDeactivatePreview.TabIndex = 6;
            this.checkBoxDeactivatePreview.Text = "&Bildvorschau deaktivieren";
            this.checkBoxDeactivatePreview.UseVisualStyleBackColor = true;
            // 
            // checkBoxAbsolutePaths
            // 
            this.checkBoxAbsolutePaths.AutoSize = true;
            this.checkBoxAbsolutePaths.Location = new System.Drawing.Point(249, 82);
            this.checkBoxAbsolutePaths.Name = "checkBoxAbsolutePaths";
            this.checkBoxAbsolutePaths.Size = new System.Drawing.Size(167, 17);
            this.checkBoxAbsolutePaths.TabIndex = 10;
            this.checkBoxAbsolutePaths.Text = "&Absolute Pfade zu Bilddateien";
            this.checkBoxAbsolutePaths.UseVisualStyleBackColor = true;
            // 
            // GenerateXmlTemplateForm
            // 
            this.AcceptButton = this.buttonGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 561);
            this.Controls.Add(this.checkBoxAbsolutePaths);
            this.Controls.Add(this.checkBoxDeactivatePreview);
            this.Controls.Add(this.textBoxCopyright);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxRecursive);
            this.Controls.Add(this.textBoxInfoText);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonGenerate);
            this.Controls.Add(this.buttonBrowseFolder);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenerateXmlTemplateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Puzzle-Bibliotheksvorlage generieren";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonBrowseFolder;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxInfoText;
        private System.Windows.Forms.CheckBox checkBoxRecursive;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCopyright;
        private System.Windows.Forms.CheckBox checkBoxDeactivatePreview;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox checkBoxAbsolutePaths;
    }
}
