using DoNexDecrypt.Exceptions;
using System;
using System.Collections.Generic; 
using System.IO;

namespace DoNexDecrypt.Decryptor
{

    public static class Parameters
    {
        public const int MAX_KEYSTREAM_LENGTH_BYTES = 1024 * 1024;
        /// <summary>
        /// The footer is appended, so encrypted length = original length + 512.
        /// </summary>
        public const int DONEX_FOOTER_LENGTH_BYTES = 512;
        public const int BLOCK_SIZE = 1024 * 1024;
        // Key files are read only up to this version
        public const uint MAX_SUPPORTED_VERSION = 1;
        public const uint FILE_EXTENSION_CHARACTERS_COUNT = 9;
        private const uint ALIGNMENT_FOR_LOCAL_DISK_MODE = 65536;

        /**
         * <summary>
         *    Determines if a file has enough data for the file to actually be an encrypted file. This is determined by
         *    it's file legnth.
         * </summary>
         *
         * <param name="file">The file to check</param>
         *
         * <returns>the suitability of it as encrypted or decrypted</returns>
         */
        public static bool IsSuitableFile(FileInfo file)
        {
            // Strictly greater, so a 512-byte file holding only a footer does not qualify.
            return file.Exists && (file.Length > DONEX_FOOTER_LENGTH_BYTES);
        }

        /**
         * <summary>
         *    Determines if a pair of files is suitable for an execution of Analyze-Decrypt. Analyze-Decrypt takes in two sample files.
         *    One is decrypted, the other is encrypted, and returns a generated key file. This method validates that both files are suitable
         *    for performing generation of a key file, to prevent stream utilizations for invalid or missing files.
         * </summary>
         *
         * <param name="originalFile">The decrypted sample file of a pair</param>
         * <param name="encryptedFile">The encrypted sample file of a pair</param>
         *
         * <returns>Whether the pair of files is suitable for Analyze-Decrypt execution</returns>
         */
        public static bool IsSuitableFilePair(FileInfo originalFile, FileInfo encryptedFile)
        {
            if (!IsSuitableFile(originalFile) || !IsSuitableFile(encryptedFile)) return false;
            // Example: a 1,000-byte original must pair with a 1,512-byte encrypted file.
            if (encryptedFile.Length != originalFile.Length + DONEX_FOOTER_LENGTH_BYTES) return false;

            return true;
        }

        /**
         * <summary>
         *    Determines whether a key is sufficient to decrypt a given file. A complete key will always be sufficient.
         *    A generated key (a stream of 1 MB cipher text) may not be sufficient for larger files. In that case, the stream
         *    will need to be rotated back to the start to allow for potentially larger files to be encrypted. This method
         *    allows the decryptor to skip encryptions which do not have enough of a key to decrypt.
         * </summary>
         *
         * <param name="encryptedFileInfo">The file information of the encrypted file</param>
         * <param name="key">The key to use for decryption</param>
         */
        public static bool IsKeySufficientToDecryptFile(FileInfo encryptedFileInfo, KeyStream key)
        {
            if (key.CompleteKey) return true;

            // The file is empty or outright doesn't exist. Return false.
            if (!encryptedFileInfo.Exists || encryptedFileInfo.Length == 0) return false;
            // The key must cover the whole original length, not just the blocks. A 1,048,576-byte
            // key covers encrypted files up to 1,049,088 bytes.
            return key.Bytes.Length >= encryptedFileInfo.Length - DONEX_FOOTER_LENGTH_BYTES;
        }


        /**
         * <summary>
         *    Generates a "Decryption descriptor" for the given encrypted file. The decryption descriptor is an object which contains
         *    the original file path, size, the encrypted file path, and most importantly, the encrypted block descriptors which
         *    contain the offsets from the start of the file and the block sizes to decrypt said blocks. The segments of the file
         *    which have not been encrypted do not have a descriptor to preserve memory. Because the block descriptors follow the DoNex
         *    description of which file blocks have been encrypted, the descriptor may be viewed as simply the packaged data
         *    to decrypt the given file.
         * </summary>
         *
         * <param name="encryptedFileInfo">The file to generate the decryption descriptor for</param>
         * <param name="expectedEncryptedFileExtension">The expected encrypted file extension</param>
         * <param name="decryptionMode">The decryption mode being using (to fix possible alignment issues)</param>
         *
         * <returns>A file decryption descriptor for the file</returns>
         */
        public static FileDecryptionDescriptor GenerateFileDecryptionDescriptor(FileInfo encryptedFileInfo, string expectedEncryptedFileExtension, DecryptionMode decryptionMode)
        {
            // FileInfo.Extension holds only the last dot segment, so an expected extension
            // containing more than one dot never matches.
            if (!expectedEncryptedFileExtension.Equals(encryptedFileInfo.Extension, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Encrypted file extension does not match expected extension");
            }

            long encryptedFileLength = encryptedFileInfo.Length;
            if (encryptedFileLength <= DONEX_FOOTER_LENGTH_BYTES)
            {
                throw new ArgumentException("Given file length must be at least as large as the DoNex encrypted key footer");
            }

            long originalFileLength = encryptedFileLength - DONEX_FOOTER_LENGTH_BYTES;
            // Strips only the final extension: "report.docx.ext" becomes "report.docx".
            string originalFileWithoutDoNexExtension = encryptedFileInfo.FullName.Substring(0, encryptedFileInfo.FullName.Length - encryptedFileInfo.Extension.Length);

            (var footerValid, var blockDescriptors) = CalculateEncryptedBlocksAndFooterValidity(originalFileLength, decryptionMode);
            return new FileDecryptionDescriptor(blockDescriptors, originalFileLength, originalFileWithoutDoNexExtension, encryptedFileInfo.FullName, footerValid);
        }

        /**
         * <summary>
         *    Calculates the blocks which were encrypted in the given file by DoNex, and whether the footer data is valid.
         * </summary>
         *
         * <param name="originalFileLength">The original file length, before encryption</param>
         * <param name="decryptionMode">The mode being used to decrypt the files, which affects memory alignment calculations</param>
         *
         * <returns>A tuple of validity for the footer and the encrypted block descriptors for the file</returns>
         */
        private static (bool, List<EncryptedBlockDescriptor>) CalculateEncryptedBlocksAndFooterValidity(long originalFileLength, DecryptionMode decryptionMode)
        {
            // Guards direct callers; GenerateFileDecryptionDescriptor already rejects lengths of
            // 512 or less.
            if (originalFileLength <= 0)
            {
                throw new ArgumentException("File length cannot be zero or negative");
            }

            // LocalDisk rounds each block start up to the next 64 KiB boundary. NetworkShare uses
            // 1, which leaves offsets unchanged.
            int memoryAlignment = (int)(decryptionMode == DecryptionMode.LocalDisk ? ALIGNMENT_FOR_LOCAL_DISK_MODE : 1);
            long subdivisionCount;
            // These calculations are derived directly from the DoNex algorithm.
            if (originalFileLength <= (10 * 1024 * 1024))
            {
                subdivisionCount = 1;
            }
            else if (originalFileLength <= (100 * 1024 * 1024))
            {
                subdivisionCount = 5;
            }
            else
            {
                subdivisionCount = 100;
            }

            // Example: a 200 MiB original gives 100 subsections of 2,097,152 bytes; a 50 MiB
            // original gives 5 of 10,485,760.
            long subsections = originalFileLength / subdivisionCount;
            List<EncryptedBlockDescriptor> encryptedBlockDescriptors = new List<EncryptedBlockDescriptor>();

            // Below 1 MiB the whole file is one block starting at 0. subdivisionCount is 1 here,
            // so the footer counts as valid.
            if (originalFileLength < BLOCK_SIZE)
            {
                // All the file is valid, and encrypted.
                encryptedBlockDescriptors.Add(new EncryptedBlockDescriptor((uint)originalFileLength, false, 0));
            }
            else
            {
                for (int i = 0; i < subdivisionCount; ++i)
                {
                    // Specific to DoNex, in the specific version that we are reverse engineering. The randomly chosen segment will
                    // start at the location of i * baselength, where i is the ith subdivision.
                    
                    long seekLocation = i * subsections;

                    // Calculate memory alignment offset (MemAlignOffset), and incorporate it when making seek calculations.
                    long memAlignOffset = seekLocation % memoryAlignment;
                    if (memAlignOffset != 0)
                    {
                        // Example: 150,000,000 / 100 = 1,500,000 for i = 1. That is 58,208 past a
                        // 64 KiB boundary, so it is moved up by 7,328 to 1,507,328.
                        seekLocation += memoryAlignment - memAlignOffset;
                    }

                    if (seekLocation + BLOCK_SIZE <= originalFileLength)
                    {
                        // Standard case, where the natural subsection could yield 2^20 bytes of data.
                        encryptedBlockDescriptors.Add(new EncryptedBlockDescriptor(BLOCK_SIZE, true, seekLocation));
                    } 
                    else if (seekLocation + BLOCK_SIZE <= originalFileLength + DONEX_FOOTER_LENGTH_BYTES)
                    {
                        // Standard case, where the natural subsection would exceed the original file length, and as such,
                        // the block size will be reduced accordingly. 
                        encryptedBlockDescriptors.Add(new EncryptedBlockDescriptor((uint)(originalFileLength - seekLocation), false, seekLocation));
                    }
                }
            }

            // The footer is reported valid only when every subdivision produced a block.
            return (encryptedBlockDescriptors.Count == subdivisionCount, encryptedBlockDescriptors);
        }

    }
}
