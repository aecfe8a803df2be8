using System;

/// <summary>
/// The inflater's tables (DeflateDecompressor): the fixed Huffman trees, the length and distance bases
/// and the canonical Huffman code builder of RFC 1951.
/// </summary>
internal static class DeflateTables
{
	// order of the code length code lengths in a dynamic block header
	internal static readonly int[] CodeLengthOrder = new int[] { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

	// distance codes 0..29: base distance and extra bits
	internal static readonly int[] DistanceBase = new int[] { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
	internal static readonly int[] DistanceExtraBits = new int[] { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };

	// length codes 257..285: base length and extra bits
	private static readonly int[] lengthBase = new int[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
	private static readonly int[] lengthExtra = new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };

	// the trees of a fixed Huffman block
	internal static readonly CodeTrees FixedCodeTrees = FixedTrees();

	internal static void GetLengthBase(int symbol, out int baseValue, out int extraBits)
	{
		baseValue = lengthBase[symbol - 257];
		extraBits = lengthExtra[symbol - 257];
	}

	// code lengths -> canonical codes
	internal static CodeEntry[] CodesFromLengths(int[] lengths)
	{
		CodeEntry[] codes = new CodeEntry[lengths.Length];
		for (int i = 0; i < lengths.Length; i++)
		{
			codes[i].length = lengths[i];
		}
		AssignCanonicalCodes(codes);
		return codes;
	}

	// assigns each entry its canonical code (in symbol) from its length
	internal static void AssignCanonicalCodes(CodeEntry[] codes)
	{
		int[] lengthCount = new int[16];
		foreach (CodeEntry entry in codes)
		{
			lengthCount[entry.length]++;
		}
		lengthCount[0] = 0;
		int[] nextCode = new int[16];
		int code = 0;
		for (int bits = 1; bits < 16; bits++)
		{
			code = (code + lengthCount[bits - 1]) << 1;
			nextCode[bits] = code;
		}
		for (int i = 0; i < codes.Length; i++)
		{
			if (codes[i].length > 0)
			{
				codes[i].symbol = nextCode[codes[i].length]++;
			}
		}
	}

	// the decoding tree of a code set: a 1 bit goes right, the leaf holds the entry's index
	internal static HuffmanNode BuildTree(CodeEntry[] codes)
	{
		HuffmanNode root = new HuffmanNode();
		for (int i = 0; i < codes.Length; i++)
		{
			HuffmanNode node = root;
			for (int bit = codes[i].length - 1; bit >= 0; bit--)
			{
				if (((codes[i].symbol >> bit) & 1) != 0)
				{
					node = node.right ?? (node.right = new HuffmanNode());
				}
				else
				{
					node = node.left ?? (node.left = new HuffmanNode());
				}
			}
			if (codes[i].length > 0)
			{
				node.isLeaf = true;
				node.symbol = (ushort)i;
			}
		}
		return root;
	}

	internal static CodeTrees BuildTrees(CodeEntry[] literalCodes, CodeEntry[] distanceCodes)
	{
		CodeTrees trees = new CodeTrees();
		trees.literalLengthRoot = BuildTree(literalCodes);
		trees.distanceRoot = BuildTree(distanceCodes);
		return trees;
	}

	private static CodeTrees FixedTrees()
	{
		int[] literalLengths = new int[288];
		for (int i = 0; i < 288; i++)
		{
			literalLengths[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
		}
		int[] distanceLengths = new int[30];
		for (int i = 0; i < 30; i++)
		{
			distanceLengths[i] = 5;
		}
		return BuildTrees(CodesFromLengths(literalLengths), CodesFromLengths(distanceLengths));
	}
}
