/// <summary>
/// Pairs a symbol value with the bit length read for it.
/// </summary>
internal struct CodeEntry
{
	public int symbol;

	public int length;
}
