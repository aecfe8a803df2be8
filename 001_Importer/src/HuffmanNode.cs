/// <summary>
/// A tree node where DecodeSymbol follows left on 0 and right on 1 until it reaches a leaf.
/// </summary>
internal sealed class HuffmanNode
{
	internal bool isLeaf;
	internal ushort symbol;
	internal HuffmanNode left;
	internal HuffmanNode right;

	public HuffmanNode()
	{
	}
}
