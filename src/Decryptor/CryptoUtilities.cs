/*
 * Recovers a keystream by XORing a known original file against its encrypted copy, block by block,
 * using the block layout supplied by Parameters. The public entry tries the local-disk layout
 * first and then the network-share layout. An InvalidDataException in one mode moves on to the
 * next mode, while an ArgumentException from validation propagates at once. The first block's XOR
 * becomes the key bytes, and these are packed with the encrypted file's footer into a KeyStream
 * stamped with the maximum supported version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DoNexDecrypt.Decryptor
{
    public static class CryptoUtilities
    {
        public static KeyStream RecoverKeyStreamFromFilePair(FileInfo originalFile, FileInfo encryptedFile)
        {
            // Order matters: LocalDisk is attempted first, so a pair that is consistent under both
            // modes yields the LocalDisk result.
            foreach(var decryptionMode in new DecryptionMode[] { DecryptionMode.LocalDisk, DecryptionMode.NetworkShare})
            {
                try
                {
                    return RecoverKeyStreamFromFilePair(originalFile, encryptedFile, decryptionMode);
                }
                catch (InvalidDataException)
                {
                    continue;
                }
            }
            // Reached only when every mode threw InvalidDataException, which is turned into the
            // ArgumentException the GUI catches.
            throw new ArgumentException("File pair provided is invalid. Please use different file samples.");
        }

        private static KeyStream RecoverKeyStreamFromFilePair(FileInfo originalFile, FileInfo encryptedFile, DecryptionMode decryptionMode)
        {
            if (!Parameters.IsSuitableFilePair(originalFile, encryptedFile))
                throw new ArgumentException("Invalid file pair provided. Please use different file samples.");
            // FileShare.None stops other processes from opening either file while blocks are read
            // at arbitrary offsets.
            using (FileStream originalFileStream = new FileStream(originalFile.FullName, FileMode.Open, FileAccess.Read, FileShare.None),
                              encryptedFileStream = new FileStream(encryptedFile.FullName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // The block layout is derived from the encrypted file alone, using its own
                // extension; the original file only supplies plaintext at the same offsets.
                var descriptor = Parameters.GenerateFileDecryptionDescriptor(encryptedFile, encryptedFile.Extension, decryptionMode);
                var encryptedBlockDescriptors = descriptor.EncryptedBlockDescriptors;

                if (!descriptor.HasValidFooter)
                    throw new ArgumentException("Provided encrypted file does not have a valid footer. Please use different file samples.");
                // The footer is the last DONEX_FOOTER_LENGTH_BYTES bytes of the encrypted file and
                // is stored with the key.
                byte[] footerBytes = new byte[Parameters.DONEX_FOOTER_LENGTH_BYTES];
                // A negative offset from the end positions the stream exactly at the start of the
                // footer.
                encryptedFileStream.Seek(-Parameters.DONEX_FOOTER_LENGTH_BYTES, SeekOrigin.End);
                if (encryptedFileStream.Read(footerBytes, 0, footerBytes.Length) != footerBytes.Length)
                    throw new ArgumentException("Provided encrypted file has an incomplete footer. Please use different file samples.");
                // With no blocks there is nothing to XOR, and keyStreams[0] below would fail.
                if (encryptedBlockDescriptors.Count < 1)
                    throw new ArgumentException("Provided original file seems empty. Please use different file samples.");

                List<byte[]> keyStreams = new List<byte[]>();
                var firstBlockDescriptor = encryptedBlockDescriptors.First();
                foreach (var blockDescriptor in encryptedBlockDescriptors)
                {
                    byte[] origBuf = new byte[blockDescriptor.BlockSize];
                    byte[] encBuf = new byte[blockDescriptor.BlockSize];

                    originalFileStream.Seek(blockDescriptor.OffsetFromFileStart, SeekOrigin.Begin);
                    encryptedFileStream.Seek(blockDescriptor.OffsetFromFileStart, SeekOrigin.Begin);
                    var originalReadBytes = originalFileStream.Read(origBuf, 0, origBuf.Length);
                    var encryptedReadBytes = encryptedFileStream.Read(encBuf, 0, encBuf.Length);
                    // Both reads must return the full block; a short read on either side, such as
                    // a truncated original, means the files do not correspond.
                    if (originalReadBytes != encryptedReadBytes || originalReadBytes != blockDescriptor.BlockSize)
                        throw new ArgumentException("Files selected do not seem to match. Please use different file samples.");
                    // XORing matching bytes gives the keystream for this block, since XOR with the
                    // same value undoes itself.
                    keyStreams.Add(XOR(origBuf, encBuf));              
                }

                byte[] firstBlockKeyStream = keyStreams[0];
                // Blocks are compared only when the first block is flagged as
                // keystream-length-equivalent, and then only blocks as long as the first; with
                // blocks of 4096, 4096 and 1000 bytes, only the two 4096-byte keystreams must
                // match. A mismatch throws InvalidDataException so the caller moves on to the next
                // mode.
                if (firstBlockDescriptor.KeystreamLengthEquivalent &&
                    !keyStreams.Where(keystream => keystream.Length == firstBlockKeyStream.Length)
                     .All(keystream => keystream.SequenceEqual(firstBlockKeyStream)))
                    throw new InvalidDataException("Keystreams recovered from file pair mismatch. Possible encryption failure occurred");
                // Only the first block's keystream is kept; the other blocks served purely as a
                // consistency check.
                return new KeyStream(firstBlockKeyStream, footerBytes, Parameters.MAX_SUPPORTED_VERSION);
                
            }
        }

        public static byte[] XOR(Span<byte> a, Span<byte> b)
        {
            if (a == null || b == null)
                throw new ArgumentException("a or b is null");
            if (a.Length != b.Length)
                throw new ArgumentException("a and b must have the same length");
            // The result is a new array and neither input is modified; two empty spans yield an
            // empty array.
            byte[] ret = new byte[a.Length];
            for (int i = 0; i < a.Length; ++i)
                ret[i] = (byte)(a[i] ^ b[i]);
            return ret;
        }
    }
}
