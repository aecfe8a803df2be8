internal sealed class NodePair2
{
	internal TreeNode Head;

	internal TreeNode Tail;
}
