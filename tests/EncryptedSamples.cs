/*
 * Helpers shared by the tests: seeded random bytes, unique temporary folders, and encrypted files
 * laid out as Parameters tells the decryptor.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.IO;
using System.Linq;

namespace DoNexDecrypt.Tests
{
    /// <summary>
    /// Makes files as DoNex leaves them: a keystream XORed over the blocks that Parameters lays
    /// out, and a 512-byte footer appended.
    /// </summary>
    static class EncryptedSamples
    {
        /// <summary>
        /// Runs with the class's other static initializers, so Settings is set up by the time any
        /// helper here has been used.
        /// </summary>
        public static readonly Settings Settings = Settings.Initialize();

        /// <summary>
        /// A fixed seed makes runs repeatable; RandomBytes locks it because Random is not
        /// thread-safe and tests may run in parallel.
        /// </summary>
        private static readonly Random random = new Random(7);

        public static byte[] RandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            lock (random)
                random.NextBytes(bytes);
            return bytes;
        }

        public static string NewTempDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), "DoNexDecrypt.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        public static void WriteEncrypted(string encryptedPath, byte[] plaintext, byte[] key, byte[] footer, DecryptionMode mode = DecryptionMode.LocalDisk)
        {
            // Writing plaintext and footer first gives the file its final length, which
            // GenerateFileDecryptionDescriptor reads to lay out the blocks; the blocks are then
            // overwritten in place.
            File.WriteAllBytes(encryptedPath, plaintext.Concat(footer).ToArray());
            var descriptor = Parameters.GenerateFileDecryptionDescriptor(new FileInfo(encryptedPath), Path.GetExtension(encryptedPath), mode);
            using (FileStream stream = new FileStream(encryptedPath, FileMode.Open, FileAccess.Write))
            {
                foreach (var block in descriptor.EncryptedBlockDescriptors)
                {
                    byte[] cipher = new byte[block.BlockSize];
                    for (int i = 0; i < cipher.Length; ++i)
                        cipher[i] = (byte)(plaintext[block.OffsetFromFileStart + i] ^ key[i]);
                    stream.Seek(block.OffsetFromFileStart, SeekOrigin.Begin);
                    stream.Write(cipher, 0, cipher.Length);
                }
            }
        }
    }
}
