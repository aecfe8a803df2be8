/*
 * Decompresses a stream of Huffman-coded blocks. InflateState.Read reads a block header through
 * BitReader whenever no block is active, then pulls that block's bytes until ReadBlockData returns
 * 0. Every output byte is also written to OutputWindow, so back-references can copy earlier
 * output. BitReader's bit position and the window persist across Read calls, so a caller can use
 * small buffers. CopyStream pumps the whole input into an output stream.
 */
using System;
using System.IO;

internal sealed class DeflateDecompressor
{
	public sealed class InflateState
	{
		private DeflateDecompressor.BitReader bitReader;

		/// <summary>
		/// Back-reference distances are checked against this size and against the total bytes
		/// written before CopyRecent is called.
		/// </summary>
		private OutputWindow window = new OutputWindow(32769);

		private CodeTrees trees;

		private bool isFinalBlock;

		private int storedRemaining;

		private long blockStartBits;

		private long blockEndBits;

		/// <summary>
		/// A value of -1 means no block is active, so Read must parse a header before decoding.
		/// </summary>
		private int blockType = -1;

		/// <summary>
		/// This is kept together with pendingCopyLength so that a back-reference cut short by a
		/// full buffer resumes on the next call.
		/// </summary>
		private int copyDistance = -1;

		private bool finished;

		private int pendingCopyLength;

		private bool blockDone;

		public InflateState(Stream input)
		{
			this.bitReader = new DeflateDecompressor.BitReader(input);
		}

		/// <summary>
		/// Only returns fewer than count bytes once the final block is exhausted. When a block
		/// yields 0 bytes, blockType is reset so the next loop pass reads a new header.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || this.finished)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				while (this.blockType < 0 && !this.finished)
				{
					this.finished = !this.ReadBlockHeader();
				}
				if (this.finished)
				{
					break;
				}
				int read = this.ReadBlockData(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					this.blockType = -1;
				}
			}
			return total;
		}

		/// <summary>
		/// Returns false only after the final block has been consumed. The header is one
		/// final-block bit followed by a 3-bit type, and only types 1, 4 and 6 set up decoding.
		/// </summary>
		private bool ReadBlockHeader()
		{
			if (this.isFinalBlock)
			{
				return false;
			}
			this.blockStartBits = this.bitReader.bitPosition;
			this.isFinalBlock = this.bitReader.ReadBits(1) > 0;
			this.blockType = this.bitReader.ReadBits(3);
			if (this.blockType == 1)
			{
				// Stored data starts on a byte boundary, and its 16-bit length field is XORed with
				// a fixed constant to get the byte count.
				this.bitReader.AlignToByte();
				this.storedRemaining = this.bitReader.ReadBits(16) ^ 57488;
				this.trees = null;
				// Stored blocks are driven by storedRemaining, not blockDone, so this just keeps
				// the Huffman path off.
				this.blockDone = true;
			}
			else if (this.blockType == 4)
			{
				this.storedRemaining = 0;
				this.trees = DeflateTables.FixedCodeTrees;
				this.blockDone = false;
			}
			else if (this.blockType == 6)
			{
				CodeEntry[] literalCodes;
				CodeEntry[] distanceCodes;
				// Code lengths are read from the stream and then turned into trees.
				this.ReadDynamicCodes(this.bitReader, out literalCodes, out distanceCodes);
				this.storedRemaining = 0;
				this.trees = DeflateTables.BuildTrees(literalCodes, distanceCodes);
				this.blockDone = false;
			}
			this.blockEndBits = this.bitReader.bitPosition;
			return true;
		}

		/// <summary>
		/// Returns the number of bytes written. A return of 0 means the block is over, whether a
		/// stored block has run out or the end symbol has been seen.
		/// </summary>
		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (this.blockType == 1)
			{
				if (this.storedRemaining > 0)
				{
					int num = Math.Min(count, this.storedRemaining);
					// Raw stored bytes bypass the bit buffer, which AlignToByte has already
					// emptied.
					this.bitReader.FillFromStream(buffer, offset, num);
					this.window.Write(buffer, offset, num);
					this.storedRemaining -= num;
					count -= num;
					offset += num;
				}
			}
			else if (!this.blockDone)
			{
				// Finish the back-reference left over from the previous call before decoding
				// anything new.
				if (this.pendingCopyLength > 0)
				{
					this.CopyPending(buffer, ref offset, ref count);
				}
				while (count > 0)
				{
					int symbol = DecodeSymbol(this.bitReader, this.trees.literalLengthRoot);
					// Symbol 256 ends the block. If nothing has been written yet, this call
					// returns 0 and Read moves on to the next header.
					this.blockDone = (symbol == 256);
					if (this.blockDone)
					{
						break;
					}
					if (symbol < 256)
					{
						buffer[offset++] = (byte)symbol;
						this.window.WriteByte((byte)symbol);
						count--;
					}
					else if (symbol <= 285)
					{
						// Symbols 257 to 285 give a length from a base table plus extra bits, and
						// a distance code always follows.
						int length = ReadLength(this.bitReader, symbol);
						this.copyDistance = ReadDistance(this.bitReader, this.trees.distanceRoot);
						// The distance must be between 1 and the window size and must not reach
						// back before the first byte ever written.
						if (this.copyDistance <= 0 || this.copyDistance > this.window.windowSize || this.copyDistance > this.window.totalWritten)
						{
							throw new InvalidDataException("Invalid back-reference distance.");
						}
						this.pendingCopyLength = length;
						this.CopyPending(buffer, ref offset, ref count);
					}
				}
			}
			this.blockEndBits = this.bitReader.bitPosition;
			return offset - start;
		}

		/// <summary>
		/// Copies at most count bytes and leaves the rest in pendingCopyLength. Because the fetched
		/// chunk is at most distance bytes long, an overlapping copy repeats that chunk. For
		/// example, with distance 2, length 5 and a window ending in "ab", it writes "ab", "ab",
		/// then "a", giving "ababa". Each piece is also appended to the window.
		/// </summary>
		private void CopyPending(byte[] buffer, ref int offset, ref int count)
		{
			int num = Math.Min(this.pendingCopyLength, count);
			byte[] array = this.window.CopyRecent(this.copyDistance, Math.Min(num, this.copyDistance));
			count -= num;
			this.pendingCopyLength -= num;
			while (num > array.Length)
			{
				Array.Copy(array, 0, buffer, offset, array.Length);
				offset += array.Length;
				num -= array.Length;
				this.window.Write(array, 0, array.Length);
			}
			Array.Copy(array, 0, buffer, offset, num);
			offset += num;
			this.window.Write(array, 0, num);
		}

		/// <summary>
		/// Discards output in 1024-byte chunks, and returns false if the data ends before count
		/// bytes are skipped.
		/// </summary>
		public bool Skip(int count)
		{
			byte[] array = new byte[1024];
			int num;
			while (count > 0 && (num = this.Read(array, 0, Math.Min(1024, count))) > 0)
			{
				count -= num;
			}
			return count <= 0;
		}

		public void Drain()
		{
			byte[] array = new byte[1024];
			while (this.Read(array, 0, 1024) > 0)
			{
			}
		}

		/// <summary>
		/// Walks from the root, where a 1 bit goes right and a 0 bit goes left, until a leaf is
		/// reached.
		/// </summary>
		private static int DecodeSymbol(DeflateDecompressor.BitReader reader, HuffmanNode node)
		{
			while (node != null && !node.isLeaf)
			{
				node = ((reader.ReadBits(1) > 0) ? node.right : node.left);
			}
			return node.symbol;
		}

		private static int ReadLength(DeflateDecompressor.BitReader reader, int symbol)
		{
			int baseValue;
			int extraBits;
			DeflateTables.GetLengthBase(symbol, out baseValue, out extraBits);
			if (extraBits > 0)
			{
				return baseValue + reader.ReadBits(extraBits);
			}
			return baseValue;
		}

		private static int ReadDistance(DeflateDecompressor.BitReader reader, HuffmanNode node)
		{
			int code = DecodeSymbol(reader, node);
			int baseValue = DeflateTables.DistanceBase[code];
			int extraBits = DeflateTables.DistanceExtraBits[code];
			if (extraBits > 0)
			{
				return baseValue + reader.ReadBits(extraBits);
			}
			return baseValue;
		}

		/// <summary>
		/// Reads 5 bits plus 257 for the literal/length count, 5 bits plus 1 for the distance
		/// count, and 4 bits plus 4 (so 4 to 19) for the number of 3-bit code-length lengths. Those
		/// lengths arrive in CodeLengthOrder's permuted order, and entries that are not read stay
		/// 0.
		/// </summary>
		private void ReadDynamicCodes(DeflateDecompressor.BitReader reader, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
		{
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = DeflateTables.CodeLengthOrder;
			int[] codeLengthLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengthLengths[order[i]] = reader.ReadBits(3);
			}
			HuffmanNode codeLengthTree = DeflateTables.BuildTree(DeflateTables.CodesFromLengths(codeLengthLengths));
			// Both alphabets come from one run of lengths, so a repeat can cross from the literal
			// lengths into the distance lengths. The run is split at literalCount.
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalCodes = new CodeEntry[literalCount];
			for (int j = 0; j < literalCount; j++)
			{
				literalCodes[j].length = lengths[j];
			}
			DeflateTables.AssignCanonicalCodes(literalCodes);
			distanceCodes = new CodeEntry[distanceCount];
			for (int k = 0; k < distanceCount; k++)
			{
				distanceCodes[k].length = lengths[k + literalCount];
			}
			DeflateTables.AssignCanonicalCodes(distanceCodes);
		}

		/// <summary>
		/// Symbols 0 to 15 are literal lengths. Symbol 16 repeats the previous length 3 to 6 times,
		/// symbol 17 gives 3 to 10 zeros and symbol 18 gives 11 to 138 zeros. Zeros need no writes
		/// because the array starts zeroed.
		/// </summary>
		private static int[] ReadCodeLengths(DeflateDecompressor.BitReader reader, HuffmanNode tree, int count)
		{
			int[] lengths = new int[count];
			int index = 0;
			while (index < count)
			{
				int symbol = DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					lengths[index] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					if (index == 0 || index + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int i = 0; i < repeat; i++)
					{
						lengths[index + i] = lengths[index - 1];
					}
					// One less than the run, because the shared index++ below adds the last step.
					index += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = reader.ReadBits(3) + 3;
					if (index + zeros > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = reader.ReadBits(7) + 11;
					if (index + zeros > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					index += zeros - 1;
				}
				index++;
			}
			return lengths;
		}
	}

	/// <summary>
	/// Bits are read least-significant first. Each new byte is ORed in above the bits already
	/// buffered.
	/// </summary>
	private sealed class BitReader
	{
		private Stream stream;

		private uint bitBuffer;

		private int consumedBits;

		private int availableBits;

		internal long bitPosition;

		internal BitReader(Stream input)
		{
			this.stream = input;
		}

		/// <summary>
		/// Adds to bitPosition before reading. For example, ReadBits(3) on an empty buffer loads
		/// one byte, returns its low 3 bits and leaves 5 bits buffered. At end of stream, ReadByte
		/// returns -1 and the checked cast throws OverflowException.
		/// </summary>
		internal int ReadBits(int count)
		{
			this.bitPosition = this.bitPosition + count;
			int needed = count - (this.availableBits - this.consumedBits);
			while (needed > 0)
			{
				this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.availableBits;
				this.availableBits += 8;
				needed -= 8;
			}
			int result = (int)(this.bitBuffer >> this.consumedBits) & (1 << count) - 1;
			this.consumedBits += count;
			if (this.availableBits == this.consumedBits)
			{
				this.availableBits = 0;
				this.consumedBits = 0;
				this.bitBuffer = 0u;
				return result;
			}
			// Shifts out the consumed bytes so the 32-bit buffer keeps room for later reads.
			if (this.consumedBits >= 8)
			{
				this.bitBuffer >>= this.consumedBits;
				this.availableBits -= this.consumedBits;
				this.consumedBits = 0;
			}
			return result;
		}

		/// <summary>
		/// Drops any buffered bits but still counts them in bitPosition. Since the buffer only ever
		/// holds whole bytes, the next read starts on a byte boundary.
		/// </summary>
		internal void AlignToByte()
		{
			if (this.availableBits != this.consumedBits)
			{
				this.bitPosition += this.availableBits - this.consumedBits;
			}
			this.availableBits = 0;
			this.consumedBits = 0;
			this.bitBuffer = 0u;
		}

		internal void FillFromStream(byte[] buffer, int offset, int count)
		{
			int num = this.stream.Read(buffer, offset, count);
			this.bitPosition += num << 3;
		}
	}

	/// <summary>
	/// A circular buffer of recent output, where position is the next write index. totalWritten
	/// counts every byte ever written and is used to check distances.
	/// </summary>
	private sealed class OutputWindow
	{
		private int position;

		internal int windowSize;

		internal long totalWritten;

		private byte[] data;

		internal OutputWindow(int size)
		{
			this.windowSize = size;
			this.data = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			this.data[this.position++] = value;
			if (this.position >= this.windowSize)
			{
				this.position = 0;
			}
			this.totalWritten++;
		}

		internal void Write(byte[] buffer, int offset, int count)
		{
			this.totalWritten += count;
			if (count >= this.windowSize)
			{
				Array.Copy(buffer, offset, this.data, 0, this.windowSize);
				this.position = 0;
				return;
			}
			// Splits a write that wraps around. For example, with size 32769, position 32760 and
			// count 20, it writes 9 bytes at the end and 11 at the start, leaving position at 11.
			if (this.position + count > this.windowSize)
			{
				int num = this.windowSize - this.position;
				int rest = this.position + count - this.windowSize;
				Array.Copy(buffer, offset, this.data, this.position, num);
				Array.Copy(buffer, offset + num, this.data, 0, rest);
				this.position = rest;
			}
			else
			{
				Array.Copy(buffer, offset, this.data, this.position, count);
				this.position += count;
				if (this.position == this.windowSize)
				{
					this.position = 0;
				}
			}
		}

		/// <summary>
		/// Returns length bytes starting distance bytes before position, wrapping to the end of the
		/// array when needed. For example, with position 3, distance 5 and length 4, it takes 2
		/// bytes from the end and 2 from the start.
		/// </summary>
		internal byte[] CopyRecent(int distance, int length)
		{
			byte[] array = new byte[length];
			if (this.position >= distance)
			{
				Array.Copy(this.data, this.position - distance, array, 0, length);
				return array;
			}
			int num = distance - this.position;
			if (num >= length)
			{
				Array.Copy(this.data, this.windowSize - num, array, 0, length);
				return array;
			}
			Array.Copy(this.data, this.windowSize - num, array, 0, num);
			Array.Copy(this.data, 0, array, num, length - num);
			return array;
		}
	}

	public static void CopyStream(Stream input, Stream output)
	{
		byte[] array = new byte[4096];
		DeflateDecompressor.InflateState state = new DeflateDecompressor.InflateState(input);
		int num;
		while ((num = state.Read(array, 0, array.Length)) > 0)
		{
			output.Write(array, 0, num);
		}
	}

	/// <summary>
	/// Looks up a fixed table keyed on value minus 57, where for example 67 gives 7. Values outside
	/// the listed cases return -1.
	/// </summary>
	internal static int GetNextState(int value)
	{
		switch (value - 57)
		{
		case 10:
			return 7;
		case 4:
			return 0;
		case 11:
			return 3;
		case 14:
			return 1;
		case 7:
			return 5;
		case 12:
			return 2;
		case 6:
			return 13;
		case 5:
			return 12;
		case 13:
			return 4;
		case 8:
			return 9;
		case 9:
			return 6;
		case 0:
			return 19;
		case 3:
			return 8;
		default:
			return -1;
		}
	}
}
