/// <summary>
/// Holds two node references; both are null until assigned.
/// </summary>
sealed class NodePair
{
	internal HuffmanNode First;
	internal HuffmanNode Second;
}
