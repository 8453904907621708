/*
 * Checks that a KeyStream survives a round trip through WriteToStream and LoadFromStream in
 * memory, and that hand-built key files with one bad header field are rejected. The hand-built
 * layout is magic, version, key length, key bytes, footer length and footer bytes.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.IO;
using Xunit;

namespace DoNexDecrypt.Tests
{
    public class KeyFileTests
    {
        [Fact]
        public void KeepsTheKeyFooterAndExtension()
        {
            var key = new KeyStream(EncryptedSamples.RandomBytes(300000), EncryptedSamples.RandomBytes(512), 1, ".donex");
            var stream = new MemoryStream();
            key.WriteToStream(stream);
            // Rewinds the stream, or the load would start reading at the end of what was just
            // written.
            stream.Position = 0;

            KeyStream loaded = KeyStream.LoadFromStream(stream);

            Assert.Equal(key.Bytes, loaded.Bytes);
            Assert.Equal(key.FooterBytes, loaded.FooterBytes);
            Assert.Equal(".donex", loaded.EncryptedFileExtension);
            Assert.False(loaded.CompleteKey);
        }

        /// <summary>
        /// Each row breaks one field against the values the other rows share: wrong magic, version
        /// 2, a key length one byte over 1 MiB, or a 511-byte footer.
        /// </summary>
        [Theory]
        [InlineData("DXKZ", 1u, 16u, 512u)]
        [InlineData("DXKY", 2u, 16u, 512u)]
        [InlineData("DXKY", 1u, 1024u * 1024u + 1u, 512u)]
        [InlineData("DXKY", 1u, 16u, 511u)]
        public void RejectsInvalidKeyFiles(string magic, uint version, uint keyLength, uint footerLength)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(System.Text.Encoding.ASCII.GetBytes(magic));
            writer.Write(version);
            writer.Write(keyLength);
            // At most 16 key bytes are written, so in the oversized row the declared length is far
            // larger than the data that follows.
            writer.Write(new byte[Math.Min(keyLength, 16)]);
            writer.Write(footerLength);
            writer.Write(new byte[footerLength]);
            stream.Position = 0;

            Assert.Throws<ArgumentException>(() => KeyStream.LoadFromStream(stream));
        }
    }
}
