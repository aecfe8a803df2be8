/// <summary>
/// Holds a pair of integer bounds named start and end.
/// </summary>
internal struct IntRange
{
	public int start;

	public int end;
}
