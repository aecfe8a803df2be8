extern alias manager;

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace OWL.Tests
{
    public class PoolTests
    {
        [Fact]
        public void ConstantsOfEachKindAreReadFromTheManagersResource()
        {
            Assert.Equal(4, manager::ResourceTables.GetInt(17));
            Assert.Equal(100f, manager::ResourceTables.GetFloat(27));
            Assert.Equal(0.0000089831528, manager::ResourceTables.GetDouble(112));
        }

        [Fact]
        public void StringsAreReadFromTheManagersTableAndAnUnknownIdFails()
        {
            Assert.Equal("\\", manager::StringResources.GetString(23013));
            Assert.Equal("\\", manager::StringResources.gju(23013));
            Assert.Throws<KeyNotFoundException>(() => manager::StringResources.GetString(1));
        }

        [Theory]
        [InlineData(3, 1)]       // a fixed Huffman block with back-references
        [InlineData(400, 2)]     // a dynamic Huffman block
        public void CompressedPayloadIsInflatedThroughPayloadDecoder(int lines, int blockType)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < lines; i++) text.Append("立木 " + (i * 7919 % 1000) + " 樹高 胸高直径\n");
            byte[] data = Encoding.UTF8.GetBytes(text.ToString());

            MemoryStream frame = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(frame);
            writer.Write(false);
            writer.Write(true);                       // compressed
            MemoryStream header = new MemoryStream();
            new BinaryWriter(header).Write("data");
            byte[] key = { 1, 2, 3, 4 };
            byte[] headerBytes = header.ToArray();
            for (int i = 0; i < headerBytes.Length; i++) headerBytes[i] ^= key[i % 4];
            writer.Write((ushort)headerBytes.Length);
            writer.Write(headerBytes);
            writer.Write(key);
            writer.Write(ObfuscatedDeflate(data, blockType));
            frame.Position = 0;

            Assert.Equal(data, manager::PayloadDecoder.Decode(frame).ToArray());
        }

        // Deflates data in one block and rewrites the block header in the obfuscator's form:
        // BFINAL, then a 3-bit type (4 = fixed, 6 = dynamic) instead of RFC 1951's 2-bit type (1 = fixed, 2 = dynamic).
        private static byte[] ObfuscatedDeflate(byte[] data, int blockType)
        {
            MemoryStream deflated = new MemoryStream();
            using (DeflateStream deflate = new DeflateStream(deflated, CompressionMode.Compress, true)) deflate.Write(data, 0, data.Length);
            byte[] input = deflated.ToArray();
            int Bit(int n) => (input[n / 8] >> (n % 8)) & 1;
            Assert.Equal(1, Bit(0));                  // one final block
            int type = Bit(1) | Bit(2) << 1;
            Assert.Equal(blockType, type);
            List<int> bits = new List<int> { 1, 0, type == 2 ? 1 : 0, 1 };
            for (int n = 3; n < input.Length * 8; n++) bits.Add(Bit(n));
            byte[] output = new byte[(bits.Count + 7) / 8];
            for (int n = 0; n < bits.Count; n++) output[n / 8] |= (byte)(bits[n] << (n % 8));
            return output;
        }
    }
}
