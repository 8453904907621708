namespace DoNexDecrypt.GUI
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox keySelectionGroupBox;
        private System.Windows.Forms.Button openOriginalFileButton;
        private System.Windows.Forms.Button openEncryptedFileButton;
        private System.Windows.Forms.TextBox keySelectionLogTextBox;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;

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
            this.keySelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.openOriginalFileButton = new System.Windows.Forms.Button();
            this.openEncryptedFileButton = new System.Windows.Forms.Button();
            this.keySelectionLogTextBox = new System.Windows.Forms.TextBox();
            this.aboutButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.keySelectionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // keySelectionGroupBox
            // 
            this.keySelectionGroupBox.Controls.Add(this.openOriginalFileButton);
            this.keySelectionGroupBox.Controls.Add(this.openEncryptedFileButton);
            this.keySelectionGroupBox.Controls.Add(this.keySelectionLogTextBox);
            this.keySelectionGroupBox.Location = new System.Drawing.Point(12, 12);
            this.keySelectionGroupBox.Name = "keySelectionGroupBox";
            this.keySelectionGroupBox.Size = new System.Drawing.Size(576, 330);
            this.keySelectionGroupBox.TabIndex = 0;
            this.keySelectionGroupBox.TabStop = false;
            this.keySelectionGroupBox.Text = "Step 1: recover the decryption key from an original file and its encrypted copy";
            // 
            // openOriginalFileButton
            // 
            this.openOriginalFileButton.Location = new System.Drawing.Point(15, 25);
            this.openOriginalFileButton.Name = "openOriginalFileButton";
            this.openOriginalFileButton.Size = new System.Drawing.Size(130, 30);
            this.openOriginalFileButton.TabIndex = 0;
            this.openOriginalFileButton.Text = "Original file...";
            this.openOriginalFileButton.UseVisualStyleBackColor = true;
            // 
            // openEncryptedFileButton
            // 
            this.openEncryptedFileButton.Location = new System.Drawing.Point(150, 25);
            this.openEncryptedFileButton.Name = "openEncryptedFileButton";
            this.openEncryptedFileButton.Size = new System.Drawing.Size(130, 30);
            this.openEncryptedFileButton.TabIndex = 1;
            this.openEncryptedFileButton.Text = "Encrypted file...";
            this.openEncryptedFileButton.UseVisualStyleBackColor = true;
            // 
            // keySelectionLogTextBox
            // 
            this.keySelectionLogTextBox.Location = new System.Drawing.Point(15, 65);
            this.keySelectionLogTextBox.Multiline = true;
            this.keySelectionLogTextBox.Name = "keySelectionLogTextBox";
            this.keySelectionLogTextBox.ReadOnly = true;
            this.keySelectionLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.keySelectionLogTextBox.Size = new System.Drawing.Size(546, 250);
            this.keySelectionLogTextBox.TabIndex = 2;
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(12, 355);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(85, 30);
            this.aboutButton.TabIndex = 1;
            this.aboutButton.Text = "About";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(408, 355);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(85, 30);
            this.backButton.TabIndex = 2;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(503, 355);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(85, 30);
            this.nextButton.TabIndex = 3;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 397);
            this.Controls.Add(this.keySelectionGroupBox);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DoNexDecrypt";
            this.keySelectionGroupBox.ResumeLayout(false);
            this.keySelectionGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
