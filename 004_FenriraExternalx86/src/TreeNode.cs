internal sealed class TreeNode
{
	internal bool IsRed;

	internal ushort Rank;

	internal TreeNode Left;

	internal TreeNode Right;
}
