/*
 * Holds the decryption choices shared across the program in one instance, created once through
 * Initialize and read afterwards through Instance, which throws until then; the enums name the
 * mode, which sets block alignment, and the issue kinds the decryptor sorts files into.
 */
using System;

namespace DoNexDecrypt.Decryptor
{
    public enum DecryptionMode { LocalDisk, NetworkShare };

    /**
     * <summary>
     * Utility class for foreknowledge on the types of issues encountered while decrypting a file.
     * </summary>
     */
    public enum FileDecryptionIssue
    {
        /// <summary>
        /// Recorded when the computed blocks do not match the subdivision count, yet decryption of
        /// the copy still goes ahead.
        /// </summary>
        AttemptedWithInvalidFooter,
        SkippedWithUnmatchedFooter,
        DecryptedFileExists,
        UnexpectedIOError
    }

    public class Settings
    {
        public const uint MAX_DECRYPTION_THREADS = 6;

        private static Settings singletonInstance = null;
        private static readonly object objlock = new object();

        public KeyStream DecryptionKeyStream { get; set; }
        public string EncryptedFileExtension
        {
            // The extension is stored on the key stream, so assigning a new DecryptionKeyStream
            // also changes the extension read here.
            get => DecryptionKeyStream.EncryptedFileExtension;
            set => DecryptionKeyStream.EncryptedFileExtension = value;
        }

        public uint DecryptionThreadCount { get; set; }
        public bool AcceptedDisclaimer { get; set; }
        public DecryptionMode DecryptionMode { get; set; }

        private Settings()
        {
            DecryptionThreadCount = 5;
            AcceptedDisclaimer = false;
            DecryptionMode = DecryptionMode.LocalDisk;
            DecryptionKeyStream = new KeyStream(Parameters.MAX_SUPPORTED_VERSION);
        }

        public static Settings Instance
        {
            get
            {
                if (singletonInstance == null)
                {
                    throw new InvalidOperationException("Settings not initialized");
                }

                return singletonInstance;
            }
        }

        public static Settings Initialize()
        {
            lock (objlock)
            {
                // Checked under the lock so two racing callers cannot both create an instance; the
                // second caller gets an exception.
                if (singletonInstance != null)
                {
                    throw new InvalidOperationException("Settings already initialized");
                }

                singletonInstance = new Settings();
                return singletonInstance;
            }
        }
    }
}
