/*
 * Builds the dialog's bottom row as one LinkLabel. Its text joins fixed text segments, and only
 * segments that carry a URL become clickable ranges; clicking a range opens its URL through the
 * shell.
 */
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    public partial class AboutForm : Form
    {
        // Contains pairs of <link>, <url>
        private static readonly List<(string, string)> linkedTextLayout = new List<(string, string)>() {
            ("For more information about this decryptor, please visit the ", string.Empty),
            ("Veltador blog", "https://www.vendor.example/en/knowledge-platform/blog/"),
            ("\n", string.Empty),
            ("For technical analysis of the DoNex/DarkRace ransomware, please visit the ", string.Empty),
            ("Veltador Sector7 blog post", "https://research.vendor.example/post/2024-04-donex-darkrace-ransomware/")
        };

        public AboutForm()
        {
            InitializeComponent();
            // AddBottomText adds its label into mainTableLayoutPanel, which InitializeComponent
            // creates, so this call must come second or that panel would still be null.
            AddBottomText();
        }

        private void AddBottomText()
        {
            bottomLinkText = new LinkLabel();
            bottomLinkText.Anchor = AnchorStyles.None;
            bottomLinkText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            bottomLinkText.AutoSize = true;
            bottomLinkText.LinkClicked += BottomLinkText_LinkClicked;

            List<LinkLabel.Link> links = new List<LinkLabel.Link>();
            StringBuilder sb = new StringBuilder();
            foreach ((string link, string url) in linkedTextLayout) {
                // Segments with an empty URL stay plain text. Each link starts at the builder's
                // length before its own text is appended, so the second segment's link starts at
                // the first segment's length.
                if (!string.IsNullOrEmpty(url))
                    links.Add(new LinkLabel.Link(sb.Length, link.Length, url));

                sb.Append(link);
            }

            bottomLinkText.Text = sb.ToString();
            links.ForEach(link => bottomLinkText.Links.Add(link));

            // Row 2 is the table's fixed 75-pixel row below the logos.
            mainTableLayoutPanel.Controls.Add(bottomLinkText, 0, 2);
        }
    
        private void BottomLinkText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the URL string passed as the third argument when the link was built.
            string url = (string)e.Link.LinkData;
            if (null != url) {
                // UseShellExecute lets the URL open in the system's default handler rather than
                // being run as an executable path.
                var psi = new ProcessStartInfo(url) { UseShellExecute = true };
                Process.Start(psi);
            }
        }
    }
}
