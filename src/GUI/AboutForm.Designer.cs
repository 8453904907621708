namespace DoNexDecrypt.GUI
{
    partial class AboutForm
    {
        private System.Windows.Forms.LinkLabel bottomLinkText;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.SplitContainer logosContainer;
        private System.Windows.Forms.PictureBox veltadorLogoBox;
        private System.Windows.Forms.PictureBox politieLogoBox;
        private System.Windows.Forms.Label aboutTextTop;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.logosContainer = new System.Windows.Forms.SplitContainer();
            this.veltadorLogoBox = new System.Windows.Forms.PictureBox();
            this.politieLogoBox = new System.Windows.Forms.PictureBox();
            this.aboutTextTop = new System.Windows.Forms.Label();
            this.mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logosContainer)).BeginInit();
            this.logosContainer.Panel1.SuspendLayout();
            this.logosContainer.Panel2.SuspendLayout();
            this.logosContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.veltadorLogoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.politieLogoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainTableLayoutPanel.Controls.Add(this.logosContainer, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.aboutTextTop, 0, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.92208F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.07792F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(432, 336);
            this.mainTableLayoutPanel.TabIndex = 0;
            // 
            // logosContainer
            // 
            this.logosContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logosContainer.IsSplitterFixed = true;
            this.logosContainer.Location = new System.Drawing.Point(3, 75);
            this.logosContainer.Name = "logosContainer";
            // 
            // logosContainer.Panel1
            // 
            this.logosContainer.Panel1.Controls.Add(this.veltadorLogoBox);
            // 
            // logosContainer.Panel2
            // 
            this.logosContainer.Panel2.Controls.Add(this.politieLogoBox);
            this.logosContainer.Panel2.Padding = new System.Windows.Forms.Padding(15);
            this.logosContainer.Size = new System.Drawing.Size(426, 182);
            this.logosContainer.SplitterDistance = 210;
            this.logosContainer.SplitterWidth = 3;
            this.logosContainer.TabIndex = 0;
            // 
            // veltadorLogoBox
            // 
            this.veltadorLogoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.veltadorLogoBox.Image = ((System.Drawing.Image)(resources.GetObject("veltadorLogoBox.Image")));
            this.veltadorLogoBox.Location = new System.Drawing.Point(0, 0);
            this.veltadorLogoBox.Name = "veltadorLogoBox";
            this.veltadorLogoBox.Size = new System.Drawing.Size(210, 182);
            this.veltadorLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.veltadorLogoBox.TabIndex = 0;
            this.veltadorLogoBox.TabStop = false;
            // 
            // politieLogoBox
            // 
            this.politieLogoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.politieLogoBox.Image = ((System.Drawing.Image)(resources.GetObject("politieLogoBox.Image")));
            this.politieLogoBox.Location = new System.Drawing.Point(15, 15);
            this.politieLogoBox.Name = "politieLogoBox";
            this.politieLogoBox.Size = new System.Drawing.Size(183, 152);
            this.politieLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.politieLogoBox.TabIndex = 0;
            this.politieLogoBox.TabStop = false;
            // 
            // aboutTextTop
            // 
            this.aboutTextTop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.aboutTextTop.AutoSize = true;
            this.aboutTextTop.Location = new System.Drawing.Point(23, 23);
            this.aboutTextTop.Name = "aboutTextTop";
            this.aboutTextTop.Size = new System.Drawing.Size(386, 26);
            this.aboutTextTop.TabIndex = 1;
            this.aboutTextTop.Text = "DoNexDecrypt was developed by Veltador Security in collaboration with Team High-T" +
    "ech Crime of the Dutch Police";
            this.aboutTextTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 336);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.TopMost = true;
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.logosContainer.Panel1.ResumeLayout(false);
            this.logosContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logosContainer)).EndInit();
            this.logosContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.veltadorLogoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.politieLogoBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
