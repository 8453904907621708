/*
 * Shows a read-only text report of file paths grouped by decryption issue, with an option to save
 * it. The constructor stores the issue dictionary and then builds the report from it in one pass.
 * That dictionary must hold a bag for each of the four issue keys read, or the indexer throws
 * KeyNotFoundException. Categories with no files are left out entirely. Saving writes the text box
 * contents as UTF-8.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DoNexDecrypt.Decryptor;
using System.Collections.Concurrent;

namespace DoNexDecrypt.GUI
{
    public partial class DecryptionIssuesForm : Form
    {
        /// <summary>
        /// Maps each issue kind to the file paths affected by it; the form only reads it.
        /// </summary>
        readonly Dictionary<FileDecryptionIssue, ConcurrentBag<string>> decryptionIssues;

        public DecryptionIssuesForm(Dictionary<FileDecryptionIssue, ConcurrentBag<string>> decryptionIssues)
        {
            InitializeComponent();
            // Must be assigned before the report is built, because the build reads this field.
            this.decryptionIssues = decryptionIssues;
            InitializeDecryptionIssuesReport();
        }

        /// <summary>
        /// Sections always appear in this fixed order, whatever the dictionary's own order.
        /// </summary>
        private void InitializeDecryptionIssuesReport()
        {
            // Only the final section passes last: true, so no separator line follows it.
            AddIssuesToReport("Files with issues for which decryption was attempted:",
                last: false,
                decryptionIssues[FileDecryptionIssue.AttemptedWithInvalidFooter]);

            AddIssuesToReport("Files that were skipped because another file already exists at the decrypted file path:",
                last: false,
                decryptionIssues[FileDecryptionIssue.DecryptedFileExists]);

            AddIssuesToReport("Files that were skipped due to not matching the recovery key:",
                last: false,
                decryptionIssues[FileDecryptionIssue.SkippedWithUnmatchedFooter]);

            AddIssuesToReport("Files that were skipped due to unexpected I/O errors:",
                last: true,
                decryptionIssues[FileDecryptionIssue.UnexpectedIOError]);
        }

        private void AddIssuesToReport(string header, bool last, ConcurrentBag<string> affectedFiles)
        {
            // An empty bag adds nothing, not even its header.
            if (false == affectedFiles.IsEmpty) {
                decryptionIssuesTextBox.AppendText(header + Environment.NewLine);

                // ConcurrentBag gives no ordering guarantee, so paths within a section may not
                // follow the order they were added in.
                foreach (string filePath in affectedFiles)
                    decryptionIssuesTextBox.AppendText(filePath + Environment.NewLine);

                // The separator is 30 dashes, built by padding an empty string.
                if (!last)
                    decryptionIssuesTextBox.AppendText("".PadRight(30, '-') + Environment.NewLine);
            }
        }

        private void saveReportButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = "Report.txt";
            saveFileDialog.Filter = "Text file|*.txt";

            // On Cancel nothing is written and no message is shown.
            DialogResult saveDialogResult = saveFileDialog.ShowDialog();
            if (saveDialogResult == DialogResult.OK) {
                // OpenFile opens the chosen path for writing, overwriting it if present; the using
                // blocks close it.
                using (Stream fileStream = saveFileDialog.OpenFile()) {
                    // Encoding.UTF8 writes a byte order mark at the start of the file.
                    using (StreamWriter sw = new StreamWriter(fileStream, Encoding.UTF8))
                        sw.Write(decryptionIssuesTextBox.Text);
                }

                // Shown only after the writer and stream are disposed, so the text has been
                // flushed to disk.
                MessageBox.Show("Report saved!", "Report saved");
            }
        }
    }
}
