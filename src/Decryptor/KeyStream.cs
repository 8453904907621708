/*
 * Holds a recovered keystream together with the encrypted file's footer, and serializes both into
 * a key file. The file holds the magic, the version, the key length and bytes, the footer length
 * and bytes, and then an optional extension string. LoadFromStream validates each field in that
 * same order and rejects oversized keys, wrong footer lengths and versions newer than the
 * decryptor supports. A key counts as loaded once both arrays are set, and as complete once it
 * reaches the maximum keystream length.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;

namespace DoNexDecrypt.Decryptor
{
    public class KeyStream
    {
        public static readonly byte[] KEYFILE_MAGIC = Encoding.ASCII.GetBytes("DXKY");
        public static readonly string KEYFILE_EXTENSION = "dxkey";

        public byte[] Bytes { get; private set; }
        public byte[] FooterBytes { get; private set; }
        public string EncryptedFileExtension { get; set; }
        /// <summary>
        /// The version-only constructor leaves both arrays null, so an object built that way
        /// reports not loaded.
        /// </summary>
        public bool Loaded { get { return Bytes != null && FooterBytes != null; } }
        /// <summary>
        /// A key shorter than MAX_KEYSTREAM_LENGTH_BYTES can only decrypt files shorter than the key.
        /// </summary>
        public bool CompleteKey { get { return Loaded && Bytes.Length >= Parameters.MAX_KEYSTREAM_LENGTH_BYTES; } }
        public UInt32 Version { get; private set; }

        public KeyStream(UInt32 version)
        {
            Version = version;
        }

        public KeyStream(byte[] keyStream, byte[] footer, UInt32 version) : this(version)
        {
            SetKeyStream(keyStream, footer);
        }

        public KeyStream(byte[] keyStream, byte[] footer, UInt32 version, string encryptedFileExtension) : this(keyStream, footer, version)
        {
            this.EncryptedFileExtension = encryptedFileExtension;
        }

        private void SetKeyStream(byte[] keyStream, byte[] footer)
        {
            // Only the upper bound is enforced; an empty keystream is accepted and produces a
            // loaded but incomplete key.
            if (keyStream.Length > Parameters.MAX_KEYSTREAM_LENGTH_BYTES)
                throw new ArgumentException("Keystream too long");
            Bytes = keyStream;
            FooterBytes = footer;
        }

        public void WriteToStream(Stream stream)
        {
            if (!Loaded)
                throw new InvalidOperationException("Key object is not loaded");
            // The writer is never disposed, so the caller's stream stays open for the caller to
            // close.
            BinaryWriter binaryWriter = new BinaryWriter(stream);
            binaryWriter.Write(KEYFILE_MAGIC);
            binaryWriter.Write(Version);
            // Lengths are written as little-endian UInt32 prefixes, matching the ReadUInt32 calls
            // in LoadFromStream.
            binaryWriter.Write((UInt32)Bytes.Length);
            binaryWriter.Write(Bytes);
            binaryWriter.Write((UInt32)FooterBytes.Length);
            binaryWriter.Write(FooterBytes);
            // The extension uses BinaryWriter's length-prefixed string format and is omitted
            // entirely when null or empty; the reader detects this through end of stream.
            if(!String.IsNullOrEmpty(EncryptedFileExtension))
                binaryWriter.Write(EncryptedFileExtension);
        }

        public static KeyStream LoadFromStream(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            var keystreamMagic = reader.ReadBytes(KEYFILE_MAGIC.Length);
            if (!keystreamMagic.SequenceEqual(KEYFILE_MAGIC))
                throw new ArgumentException("Invalid key file provided. Header mismatch");
            UInt32 version = reader.ReadUInt32();
            if (version > Parameters.MAX_SUPPORTED_VERSION)
                throw new ArgumentException("Key file was produced by a newer version of the decryptor. This decryptor will not work!");
            UInt32 keyLength = reader.ReadUInt32();
            // The length is bounded before it is cast to int and used for the read.
            if (keyLength > Parameters.MAX_KEYSTREAM_LENGTH_BYTES)
                throw new ArgumentException("Invalid key file provided. Unexpected key length");
            byte[] keyBytes = reader.ReadBytes((int)keyLength);
            // ReadBytes returns fewer bytes at end of stream instead of throwing, so a truncated
            // file is caught by this comparison.
            if (keyLength != keyBytes.Length)
                throw new ArgumentException("Invalid key file provided. Key length does not match file contents");
            UInt32 footerLength = reader.ReadUInt32();
            if (footerLength != Parameters.DONEX_FOOTER_LENGTH_BYTES)
                throw new ArgumentException("Invalid key file provided. Unexpected footer length");
            byte[] footerBytes = reader.ReadBytes((int)footerLength);
            if (footerLength != footerBytes.Length)
                throw new ArgumentException("Invalid key file provided. Footer length does not match file contents");
            string encryptedFileExtension = null;
            // A stream that ends right after the footer leaves the extension null; this is exactly
            // what WriteToStream produces when no extension is set.
            try
            {
                encryptedFileExtension = reader.ReadString();
            }
            catch (EndOfStreamException)
            {
                //the key file carries no encrypted file extension
            }
            // The loaded version is kept, so saving the key again writes the same version number.
            return new KeyStream(keyBytes, footerBytes, version, encryptedFileExtension);
        }
    }
}
