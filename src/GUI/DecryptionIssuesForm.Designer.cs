namespace DoNexDecrypt.GUI
{
    partial class DecryptionIssuesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox decryptionIssuesTextBox;
        private System.Windows.Forms.Button saveReportButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecryptionIssuesForm));
            this.decryptionIssuesTextBox = new System.Windows.Forms.TextBox();
            this.saveReportButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // decryptionIssuesTextBox
            // 
            this.decryptionIssuesTextBox.Location = new System.Drawing.Point(10, 10);
            this.decryptionIssuesTextBox.Multiline = true;
            this.decryptionIssuesTextBox.Name = "decryptionIssuesTextBox";
            this.decryptionIssuesTextBox.ReadOnly = true;
            this.decryptionIssuesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.decryptionIssuesTextBox.Size = new System.Drawing.Size(551, 367);
            this.decryptionIssuesTextBox.TabIndex = 0;
            // 
            // saveReportButton
            // 
            this.saveReportButton.Location = new System.Drawing.Point(202, 382);
            this.saveReportButton.Name = "saveReportButton";
            this.saveReportButton.Size = new System.Drawing.Size(167, 40);
            this.saveReportButton.TabIndex = 2;
            this.saveReportButton.Text = "Save";
            this.saveReportButton.UseVisualStyleBackColor = true;
            this.saveReportButton.Click += new System.EventHandler(this.saveReportButton_Click);
            // 
            // DecryptionIssuesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 439);
            this.Controls.Add(this.saveReportButton);
            this.Controls.Add(this.decryptionIssuesTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DecryptionIssuesForm";
            this.Text = "Report";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
