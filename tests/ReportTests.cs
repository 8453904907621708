/*
 * Builds a map of issue kinds to file paths, with two kinds empty and two holding one path each.
 * It then reads the report text that DecryptionIssuesForm shows. Only kinds with files appear,
 * each as a heading line followed by its paths.
 */
using DoNexDecrypt.Decryptor;
using DoNexDecrypt.GUI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Xunit;

namespace DoNexDecrypt.Tests
{
    // Shares a collection with MainWindowTests, so that no two threads drive Mono's Windows Forms at once.
    [Collection("Forms")]
    public class ReportTests
    {
        [Fact]
        public void ListsTheFilesOfEachIssueKindThatHasAny()
        {
            var issues = new Dictionary<FileDecryptionIssue, ConcurrentBag<string>>
            {
                [FileDecryptionIssue.AttemptedWithInvalidFooter] = new ConcurrentBag<string>(),
                [FileDecryptionIssue.DecryptedFileExists] = new ConcurrentBag<string> { "/data/a.txt.donex" },
                [FileDecryptionIssue.SkippedWithUnmatchedFooter] = new ConcurrentBag<string>(),
                [FileDecryptionIssue.UnexpectedIOError] = new ConcurrentBag<string> { "/data/b.txt.donex" }
            };

            // The using block disposes the form even when the assertion fails.
            using (var form = new DecryptionIssuesForm(issues))
            {
                string report = form.Controls.Find("decryptionIssuesTextBox", true)[0].Text;
                // Thirty dashes and a newline go between sections, and none follow the last
                // section.
                string separator = "".PadRight(30, '-') + Environment.NewLine;
                Assert.Equal("Files that were skipped because another file already exists at the decrypted file path:" + Environment.NewLine +
                    "/data/a.txt.donex" + Environment.NewLine + separator +
                    "Files that were skipped due to unexpected I/O errors:" + Environment.NewLine +
                    "/data/b.txt.donex" + Environment.NewLine, report);
            }
        }
    }
}
