/// <summary>
/// Holds the literal/length tree root and the distance tree root that block decoding uses.
/// </summary>
internal sealed class CodeTrees
{
	internal HuffmanNode literalLengthRoot;
	internal HuffmanNode distanceRoot;

	public CodeTrees()
	{
	}
}
