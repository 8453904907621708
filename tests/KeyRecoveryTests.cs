/*
 * Builds an original file and its encrypted copy in a temporary directory from a shared key and
 * footer. It then recovers the keystream with CryptoUtilities.RecoverKeyStreamFromFilePair and
 * compares it with the known key. Pairs whose sizes or contents do not match must raise
 * ArgumentException.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DoNexDecrypt.Tests
{
    public class KeyRecoveryTests
    {
        /// <summary>
        /// The key and footer are random and static, so every case in a run encrypts with the same
        /// values.
        /// </summary>
        private static readonly byte[] key = EncryptedSamples.RandomBytes(Parameters.MAX_KEYSTREAM_LENGTH_BYTES);
        private static readonly byte[] footer = EncryptedSamples.RandomBytes(Parameters.DONEX_FOOTER_LENGTH_BYTES);

        /// <summary>
        /// The directory is deleted in the finally block even when recovery throws, and the
        /// returned key is checked only after its files are gone.
        /// </summary>
        private static KeyStream RecoverFromPair(int size, DecryptionMode mode)
        {
            string directory = EncryptedSamples.NewTempDirectory();
            string original = Path.Combine(directory, "sample.docx");
            byte[] plaintext = EncryptedSamples.RandomBytes(size);
            File.WriteAllBytes(original, plaintext);
            EncryptedSamples.WriteEncrypted(original + ".donex", plaintext, key, footer, mode);
            try
            {
                return CryptoUtilities.RecoverKeyStreamFromFilePair(new FileInfo(original), new FileInfo(original + ".donex"));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// A 300000-byte file is expected to yield a partial key, while the 3 MiB file and the 12
        /// MiB plus 12345 bytes file on a network share yield complete keys.
        /// </summary>
        [Theory]
        [InlineData(300000, DecryptionMode.LocalDisk, false)]
        [InlineData(3 * 1024 * 1024, DecryptionMode.LocalDisk, true)]
        [InlineData(12 * 1024 * 1024 + 12345, DecryptionMode.NetworkShare, true)]
        public void RecoversTheKeystreamFromAPair(int size, DecryptionMode mode, bool complete)
        {
            KeyStream recovered = RecoverFromPair(size, mode);

            Assert.Equal(complete, recovered.CompleteKey);
            // The recovered bytes must equal the first min(size, key.Length) bytes of the key; for
            // example, a 300000-byte file gives the first 300000 key bytes.
            Assert.Equal(key.Take(Math.Min(size, key.Length)), recovered.Bytes);
            Assert.Equal(footer, recovered.FooterBytes);
        }

        [Fact]
        public void RejectsPairsThatDoNotBelongTogether()
        {
            string directory = EncryptedSamples.NewTempDirectory();
            FileInfo original = new FileInfo(Path.Combine(directory, "a.txt"));
            FileInfo encrypted = new FileInfo(Path.Combine(directory, "a.txt.donex"));
            File.WriteAllBytes(original.FullName, EncryptedSamples.RandomBytes(4000));
            // Both files are unrelated random data whose sizes differ by 513 bytes.
            File.WriteAllBytes(encrypted.FullName, EncryptedSamples.RandomBytes(4000 + 513));
            Assert.Throws<ArgumentException>(() => CryptoUtilities.RecoverKeyStreamFromFilePair(original, encrypted));

            // This time the sizes differ by exactly the footer length, but the content is still
            // random, so the size check alone cannot be what rejects the pair.
            int size = 12 * 1024 * 1024;
            File.WriteAllBytes(original.FullName, EncryptedSamples.RandomBytes(size));
            File.WriteAllBytes(encrypted.FullName, EncryptedSamples.RandomBytes(size + Parameters.DONEX_FOOTER_LENGTH_BYTES));
            // Refresh updates the cached FileInfo lengths after the files were rewritten.
            original.Refresh();
            encrypted.Refresh();
            Assert.Throws<ArgumentException>(() => CryptoUtilities.RecoverKeyStreamFromFilePair(original, encrypted));
            Directory.Delete(directory, true);
        }
    }
}
