internal struct Position
{
	public int X;

	public int Y;
}
