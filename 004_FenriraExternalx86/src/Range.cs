internal struct Range
{
	public int Start;

	public int End;
}
