/// <summary>
/// Pairs an integer tag with an arbitrary object payload.
/// </summary>
internal struct TaggedValue
{
	public int tag;

	public object payload;
}
