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
        private System.Windows.Forms.Button loadKeyButton;
        private System.Windows.Forms.Button saveKeyButton;
        private System.Windows.Forms.TextBox keySelectionLogTextBox;
        private System.Windows.Forms.GroupBox decryptionGroupBox;
        private System.Windows.Forms.Label foldersLabel;
        private System.Windows.Forms.Button addFolderButton;
        private System.Windows.Forms.ListBox foldersListBox;
        private System.Windows.Forms.Label encryptedFileExtensionLabel;
        private System.Windows.Forms.TextBox encryptedFileExtensionTextBox;
        private System.Windows.Forms.Label threadCountLabel;
        private System.Windows.Forms.NumericUpDown threadCountUpDown;
        private System.Windows.Forms.Label decryptionModeLabel;
        private System.Windows.Forms.ComboBox decryptionModeComboBox;
        private System.Windows.Forms.CheckBox disclaimerCheckBox;
        private System.Windows.Forms.TextBox decryptionLogTextBox;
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
            this.loadKeyButton = new System.Windows.Forms.Button();
            this.saveKeyButton = new System.Windows.Forms.Button();
            this.keySelectionLogTextBox = new System.Windows.Forms.TextBox();
            this.decryptionGroupBox = new System.Windows.Forms.GroupBox();
            this.foldersLabel = new System.Windows.Forms.Label();
            this.addFolderButton = new System.Windows.Forms.Button();
            this.foldersListBox = new System.Windows.Forms.ListBox();
            this.encryptedFileExtensionLabel = new System.Windows.Forms.Label();
            this.encryptedFileExtensionTextBox = new System.Windows.Forms.TextBox();
            this.threadCountLabel = new System.Windows.Forms.Label();
            this.threadCountUpDown = new System.Windows.Forms.NumericUpDown();
            this.decryptionModeLabel = new System.Windows.Forms.Label();
            this.decryptionModeComboBox = new System.Windows.Forms.ComboBox();
            this.disclaimerCheckBox = new System.Windows.Forms.CheckBox();
            this.decryptionLogTextBox = new System.Windows.Forms.TextBox();
            this.aboutButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.keySelectionGroupBox.SuspendLayout();
            this.decryptionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threadCountUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // keySelectionGroupBox
            // 
            this.keySelectionGroupBox.Controls.Add(this.openOriginalFileButton);
            this.keySelectionGroupBox.Controls.Add(this.openEncryptedFileButton);
            this.keySelectionGroupBox.Controls.Add(this.loadKeyButton);
            this.keySelectionGroupBox.Controls.Add(this.saveKeyButton);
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
            // loadKeyButton
            // 
            this.loadKeyButton.Location = new System.Drawing.Point(296, 25);
            this.loadKeyButton.Name = "loadKeyButton";
            this.loadKeyButton.Size = new System.Drawing.Size(130, 30);
            this.loadKeyButton.TabIndex = 2;
            this.loadKeyButton.Text = "Load key...";
            this.loadKeyButton.UseVisualStyleBackColor = true;
            // 
            // saveKeyButton
            // 
            this.saveKeyButton.Location = new System.Drawing.Point(431, 25);
            this.saveKeyButton.Name = "saveKeyButton";
            this.saveKeyButton.Size = new System.Drawing.Size(130, 30);
            this.saveKeyButton.TabIndex = 3;
            this.saveKeyButton.Text = "Save key...";
            this.saveKeyButton.UseVisualStyleBackColor = true;
            // 
            // keySelectionLogTextBox
            // 
            this.keySelectionLogTextBox.Location = new System.Drawing.Point(15, 65);
            this.keySelectionLogTextBox.Multiline = true;
            this.keySelectionLogTextBox.Name = "keySelectionLogTextBox";
            this.keySelectionLogTextBox.ReadOnly = true;
            this.keySelectionLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.keySelectionLogTextBox.Size = new System.Drawing.Size(546, 250);
            this.keySelectionLogTextBox.TabIndex = 4;
            // 
            // decryptionGroupBox
            // 
            this.decryptionGroupBox.Controls.Add(this.foldersLabel);
            this.decryptionGroupBox.Controls.Add(this.addFolderButton);
            this.decryptionGroupBox.Controls.Add(this.foldersListBox);
            this.decryptionGroupBox.Controls.Add(this.encryptedFileExtensionLabel);
            this.decryptionGroupBox.Controls.Add(this.encryptedFileExtensionTextBox);
            this.decryptionGroupBox.Controls.Add(this.threadCountLabel);
            this.decryptionGroupBox.Controls.Add(this.threadCountUpDown);
            this.decryptionGroupBox.Controls.Add(this.decryptionModeLabel);
            this.decryptionGroupBox.Controls.Add(this.decryptionModeComboBox);
            this.decryptionGroupBox.Controls.Add(this.disclaimerCheckBox);
            this.decryptionGroupBox.Controls.Add(this.decryptionLogTextBox);
            this.decryptionGroupBox.Location = new System.Drawing.Point(12, 12);
            this.decryptionGroupBox.Name = "decryptionGroupBox";
            this.decryptionGroupBox.Size = new System.Drawing.Size(576, 330);
            this.decryptionGroupBox.TabIndex = 5;
            this.decryptionGroupBox.TabStop = false;
            this.decryptionGroupBox.Text = "Step 2: decrypt the encrypted files in folders";
            this.decryptionGroupBox.Visible = false;
            // 
            // foldersLabel
            // 
            this.foldersLabel.AutoSize = true;
            this.foldersLabel.Location = new System.Drawing.Point(15, 25);
            this.foldersLabel.Name = "foldersLabel";
            this.foldersLabel.Text = "Folders to decrypt:";
            // 
            // addFolderButton
            // 
            this.addFolderButton.Location = new System.Drawing.Point(15, 45);
            this.addFolderButton.Name = "addFolderButton";
            this.addFolderButton.Size = new System.Drawing.Size(100, 28);
            this.addFolderButton.TabIndex = 0;
            this.addFolderButton.Text = "Add folder...";
            this.addFolderButton.UseVisualStyleBackColor = true;
            // 
            // foldersListBox
            // 
            this.foldersListBox.Location = new System.Drawing.Point(125, 45);
            this.foldersListBox.Name = "foldersListBox";
            this.foldersListBox.Size = new System.Drawing.Size(436, 82);
            this.foldersListBox.TabIndex = 1;
            // 
            // encryptedFileExtensionLabel
            // 
            this.encryptedFileExtensionLabel.AutoSize = true;
            this.encryptedFileExtensionLabel.Location = new System.Drawing.Point(15, 140);
            this.encryptedFileExtensionLabel.Name = "encryptedFileExtensionLabel";
            this.encryptedFileExtensionLabel.Text = "Encrypted files' extension:";
            // 
            // encryptedFileExtensionTextBox
            // 
            this.encryptedFileExtensionTextBox.Location = new System.Drawing.Point(180, 137);
            this.encryptedFileExtensionTextBox.Name = "encryptedFileExtensionTextBox";
            this.encryptedFileExtensionTextBox.Size = new System.Drawing.Size(120, 20);
            this.encryptedFileExtensionTextBox.TabIndex = 2;
            // 
            // threadCountLabel
            // 
            this.threadCountLabel.AutoSize = true;
            this.threadCountLabel.Location = new System.Drawing.Point(330, 140);
            this.threadCountLabel.Name = "threadCountLabel";
            this.threadCountLabel.Text = "Threads:";
            // 
            // threadCountUpDown
            // 
            this.threadCountUpDown.Location = new System.Drawing.Point(400, 137);
            this.threadCountUpDown.Name = "threadCountUpDown";
            this.threadCountUpDown.Size = new System.Drawing.Size(60, 20);
            this.threadCountUpDown.TabIndex = 3;
            // 
            // decryptionModeLabel
            // 
            this.decryptionModeLabel.AutoSize = true;
            this.decryptionModeLabel.Location = new System.Drawing.Point(15, 170);
            this.decryptionModeLabel.Name = "decryptionModeLabel";
            this.decryptionModeLabel.Text = "Files are on a:";
            // 
            // decryptionModeComboBox
            // 
            this.decryptionModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.decryptionModeComboBox.Location = new System.Drawing.Point(180, 167);
            this.decryptionModeComboBox.Name = "decryptionModeComboBox";
            this.decryptionModeComboBox.Size = new System.Drawing.Size(120, 21);
            this.decryptionModeComboBox.TabIndex = 4;
            // 
            // disclaimerCheckBox
            // 
            this.disclaimerCheckBox.Location = new System.Drawing.Point(15, 195);
            this.disclaimerCheckBox.Name = "disclaimerCheckBox";
            this.disclaimerCheckBox.Size = new System.Drawing.Size(546, 32);
            this.disclaimerCheckBox.TabIndex = 5;
            this.disclaimerCheckBox.Text = "I understand that the decrypted copies are written beside the encrypted files, which stay as they are, and that I use this tool at my own risk.";
            this.disclaimerCheckBox.UseVisualStyleBackColor = true;
            // 
            // decryptionLogTextBox
            // 
            this.decryptionLogTextBox.Location = new System.Drawing.Point(15, 232);
            this.decryptionLogTextBox.Multiline = true;
            this.decryptionLogTextBox.Name = "decryptionLogTextBox";
            this.decryptionLogTextBox.ReadOnly = true;
            this.decryptionLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.decryptionLogTextBox.Size = new System.Drawing.Size(546, 83);
            this.decryptionLogTextBox.TabIndex = 6;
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
            this.Controls.Add(this.decryptionGroupBox);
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
            this.decryptionGroupBox.ResumeLayout(false);
            this.decryptionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threadCountUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
