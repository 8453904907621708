/*
 * Immutable value types that describe an encrypted file's layout: where each encrypted block
 * starts, how long it is, and file-level facts such as footer validity and the output path.
 * FileDecryptionDescriptor carries the list of block descriptors that key recovery walks in order.
 */
using System;
using System.Collections.Generic;

namespace DoNexDecrypt.Decryptor
{
    public struct EncryptedBlockDescriptor
    {
        public UInt32 BlockSize { get; private set; }
        /// <summary>
        /// Key recovery reads this on the first block to decide whether blocks of equal length must
        /// yield identical keystreams.
        /// </summary>
        public bool KeystreamLengthEquivalent { get; private set; }
        /// <summary>
        /// Absolute byte position, used as the seek target in both the original and the encrypted
        /// file.
        /// </summary>
        public Int64 OffsetFromFileStart { get; private set; }
        public EncryptedBlockDescriptor(UInt32 blockSize, bool keystreamLengthEquivalent, Int64 offsetFromFileStart)
        {
            BlockSize = blockSize;
            KeystreamLengthEquivalent = keystreamLengthEquivalent;
            OffsetFromFileStart = offsetFromFileStart;
        }
    }
    public struct FileDecryptionDescriptor
    {
        /// <summary>
        /// List is a reference type, so copies of this struct share one list instance.
        /// </summary>
        public List<EncryptedBlockDescriptor> EncryptedBlockDescriptors { get; private set; }
        public Int64 DecryptedFileSize { get; private set; }
        public string DecryptedFilePath { get; private set; }
        public string EncryptedFilePath { get; private set; }
        public bool HasValidFooter { get; private set; }
        public FileDecryptionDescriptor(List<EncryptedBlockDescriptor> encryptedBlockDescriptors, Int64 decryptedFileSize, string decryptedFilePath,
                                        string encryptedFilePath, bool hasValidFooter)
        {
            EncryptedBlockDescriptors = encryptedBlockDescriptors;
            DecryptedFileSize = decryptedFileSize;
            DecryptedFilePath = decryptedFilePath;
            EncryptedFilePath = encryptedFilePath;
            HasValidFooter = hasValidFooter;
        }
    }
}
