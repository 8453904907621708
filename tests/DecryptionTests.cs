/*
 * Runs ParallelizedDecryptor and Parameters against files that EncryptedSamples encrypts with one
 * random KeyStream shared by every test. Each test builds its files in a fresh temporary folder
 * and decrypts them through the Decrypt helper, with three threads in LocalDisk mode. It then
 * checks the files on disk and the returned issue lists, and deletes the folder at the end.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace DoNexDecrypt.Tests
{
    public class DecryptionTests
    {
        private static readonly KeyStream key = new KeyStream(EncryptedSamples.RandomBytes(Parameters.MAX_KEYSTREAM_LENGTH_BYTES),
            EncryptedSamples.RandomBytes(Parameters.DONEX_FOOTER_LENGTH_BYTES), 1, ".donex");

        /// <summary>
        /// Writes originalPath plus .donex and returns the plaintext for comparison; a footer other
        /// than the key's gives a file the decryptor must skip.
        /// </summary>
        private static byte[] Encrypt(string originalPath, int size, byte[] footer = null)
        {
            byte[] plaintext = EncryptedSamples.RandomBytes(size);
            EncryptedSamples.WriteEncrypted(originalPath + ".donex", plaintext, key.Bytes, footer ?? key.FooterBytes);
            return plaintext;
        }

        private static Dictionary<FileDecryptionIssue, ConcurrentBag<string>> Decrypt(string directory, BackgroundWorker worker = null)
        {
            // A fresh BackgroundWorker has no cancellation pending, so the run goes to completion.
            return new ParallelizedDecryptor(3, ".donex", DecryptionMode.LocalDisk)
                .DecryptInBackgroundContext(worker ?? new BackgroundWorker(), key, new List<string> { directory });
        }

        [Fact]
        public void DecryptsEveryEncryptedFileBesideIt()
        {
            string directory = EncryptedSamples.NewTempDirectory();
            Directory.CreateDirectory(Path.Combine(directory, "sub"));
            var plaintexts = new Dictionary<string, byte[]>();
            // Sizes run from under a kilobyte to several megabytes, and one file sits in a
            // subfolder, so nested folders are walked too.
            foreach (var (name, size) in new[] { ("a.txt", 700), ("b.pdf", 400000), (Path.Combine("sub", "c.docx"), 2500000), ("d.jpg", 1048576) })
                plaintexts[Path.Combine(directory, name)] = Encrypt(Path.Combine(directory, name), size);

            var issues = Decrypt(directory);

            Assert.All(issues.Values, bag => Assert.Empty(bag));
            foreach (var pair in plaintexts)
            {
                Assert.Equal(pair.Value, File.ReadAllBytes(pair.Key));
                // The encrypted file is left in place beside its decrypted copy.
                Assert.True(File.Exists(pair.Key + ".donex"));
            }
            Directory.Delete(directory, true);
        }

        [Fact]
        public void ReportsFilesItSkips()
        {
            string directory = EncryptedSamples.NewTempDirectory();
            string existing = Path.Combine(directory, "existing.txt");
            string foreign = Path.Combine(directory, "foreign.txt");
            Encrypt(existing, 5000);
            // A decrypted copy already exists, so the decryptor must report it and leave its text
            // untouched.
            File.WriteAllText(existing, "kept");
            // A random footer does not match the key's, so this file is reported and no decrypted
            // copy appears.
            Encrypt(foreign, 5000, EncryptedSamples.RandomBytes(Parameters.DONEX_FOOTER_LENGTH_BYTES));

            var issues = Decrypt(directory);

            Assert.Equal(new[] { existing + ".donex" }, issues[FileDecryptionIssue.DecryptedFileExists]);
            Assert.Equal("kept", File.ReadAllText(existing));
            Assert.Equal(new[] { foreign + ".donex" }, issues[FileDecryptionIssue.SkippedWithUnmatchedFooter]);
            Assert.False(File.Exists(foreign));
            Directory.Delete(directory, true);
        }

        [Fact]
        public void ReturnsWhenCancelled()
        {
            string directory = EncryptedSamples.NewTempDirectory();
            for (int i = 0; i < 50; ++i)
                Encrypt(Path.Combine(directory, $"{i}.txt"), 2000);
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // Cancellation is requested before the run starts; the run must still return its
            // dictionary, here with 4 keys.
            worker.CancelAsync();

            var issues = Decrypt(directory, worker);

            Assert.Equal(4, issues.Count);
            Directory.Delete(directory, true);
        }

        [Fact]
        public void FailsWhenAFolderCannotBeWalked()
        {
            string directory = EncryptedSamples.NewTempDirectory();

            // Task.Run and Wait wrap the failure in an AggregateException; Flatten lifts out the
            // DirectoryNotFoundException for the missing folder.
            var error = Assert.Throws<AggregateException>(() => Task.Run(() => Decrypt(Path.Combine(directory, "missing"))).Wait(10000));

            Assert.IsType<DirectoryNotFoundException>(error.Flatten().InnerException);

            // A folder at each decrypted path makes all three decryptors fail before sub is reached.
            Directory.CreateDirectory(Path.Combine(directory, "sub"));
            Encrypt(Path.Combine(directory, "sub", "d.txt"), 2000);
            for (int i = 0; i < 3; ++i)
                Encrypt(Directory.CreateDirectory(Path.Combine(directory, $"{i}.txt")).FullName, 2000);
            error = Assert.Throws<AggregateException>(() => Task.Run(() => Decrypt(directory)).Wait(10000));
            // Skips the cancellations of the stopped tasks, as DecryptionScreen does when it logs
            // an error.
            Assert.IsType<UnauthorizedAccessException>(error.Flatten().InnerExceptions.First(inner => !(inner is OperationCanceledException)));
            Directory.Delete(directory, true);
        }

        [Fact]
        public void LaysOutLargeFilesByMode()
        {
            string directory = EncryptedSamples.NewTempDirectory();
            FileInfo encrypted = new FileInfo(Path.Combine(directory, "large.vhd.donex"));
            using (FileStream stream = encrypted.Create())
                stream.SetLength(150000000 + Parameters.DONEX_FOOTER_LENGTH_BYTES);

            var localDisk = Parameters.GenerateFileDecryptionDescriptor(encrypted, ".donex", DecryptionMode.LocalDisk).EncryptedBlockDescriptors;
            var networkShare = Parameters.GenerateFileDecryptionDescriptor(encrypted, ".donex", DecryptionMode.NetworkShare).EncryptedBlockDescriptors;

            // On a local disk the second block starts on a multiple of 65536 (1507328 is 23 ×
            // 65536), but on a network share at 1500000.
            Assert.Equal(1507328, localDisk[1].OffsetFromFileStart);
            Assert.Equal(1500000, networkShare[1].OffsetFromFileStart);
            Assert.All(localDisk, block => Assert.Equal(0, block.OffsetFromFileStart % 65536));
            Directory.Delete(directory, true);
        }
    }
}
